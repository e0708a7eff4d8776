/*
 * Shows one texture and lets the user replace it, either with an image file or with a texture from
 * the database context that AttachView sets. Every change, whether from loading, picking or the
 * EntityId and Texture setters, goes through the Texture setter, which updates the picture and
 * name and then calls _textureChanged. EntityId looks an ID up through that context, so AttachView
 * must come first for a texture to be found.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Server;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Shows a texture image with its name. Load takes an image file into a new texture; Pick
	/// chooses a texture of the database. _textureChanged is called whenever the texture shown changes.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class TextureCtrl : UserControl
	{
		/// <summary>
		/// Called with this control as sender on every assignment to Texture, including null or the
		/// same texture again.
		/// </summary>
		public EventHandler _textureChanged;

		/// <summary>
		/// Null until AttachView; without it Pick does nothing and setting EntityId clears the
		/// texture.
		/// </summary>
		private IUserContext _context;
		private Texture _texture;
		private readonly PictureBox imageView;
		private readonly Label txtName;
		private readonly Button btnLoad;
		private readonly Button btnPick;

		public TextureCtrl()
		{
			Size = new Size(214, 237);
			imageView = new PictureBox();
			imageView.BorderStyle = BorderStyle.FixedSingle;
			imageView.SizeMode = PictureBoxSizeMode.Zoom;
			imageView.SetBounds(0, 0, 214, 180);
			imageView.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;

			txtName = new Label();
			txtName.AutoEllipsis = true;
			txtName.SetBounds(0, 184, 214, 20);
			txtName.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;

			btnLoad = new Button();
			btnLoad.Name = "btnLoad";
			btnLoad.Image = Properties.Resources.picture;
			btnLoad.SetBounds(0, 208, 28, 28);
			btnLoad.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			btnLoad.Click += OnLoadImage;

			btnPick = new Button();
			btnPick.Name = "btnPick";
			btnPick.Image = Properties.Resources.images;
			btnPick.SetBounds(32, 208, 28, 28);
			btnPick.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			btnPick.Click += OnPickTexture;

			Controls.AddRange(new Control[] { imageView, txtName, btnLoad, btnPick });
		}

		public void AttachView(IUserContext context)
		{
			_context = context;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Texture Texture
		{
			get { return _texture; }
			set
			{
				_texture = value;
				// A null texture clears the picture and shows an empty name.
				AppearanceImage = value != null ? value._image : null;
				TextureName = value != null ? value.Name : string.Empty;
				OnTextureChanged();
			}
		}

		/// <summary>
		/// ID of the texture shown; Guid.Empty when none.
		/// </summary>
		[Browsable(false)]
		public Guid EntityId
		{
			get { return _texture != null ? _texture.ID : Guid.Empty; }
			// Example: setting Guid.Empty, or any ID before AttachView, shows no texture and still
			// calls _textureChanged.
			set { Texture = value != Guid.Empty && _context != null ? _context.GetObject<Texture>(value) : null; }
		}

		public Image AppearanceImage
		{
			get { return imageView.Image; }
			set { imageView.Image = value; }
		}

		public string TextureName
		{
			get { return txtName.Text; }
			set { txtName.Text = value; }
		}

		public bool PickTextureVisible
		{
			get { return btnPick.Visible; }
			set { btnPick.Visible = value; }
		}

		/// <summary>
		/// A new texture entity holding the image shown, or null when there is none.
		/// </summary>
		public IUnique NewTextureEntity()
		{
			if (_texture == null)
				return null;

			Texture entity = new Texture(Guid.NewGuid());
			// The entity gets a fresh ID but the same Image reference, name and full name as the
			// texture shown.
			entity._image = _texture._image;
			entity.FullName = _texture.FullName;
			entity.Name = _texture.Name;
			return entity;
		}

		private void OnLoadImage(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = Properties.Strings.ImageLoadFiles;
			dialog.CheckFileExists = true;
			if (dialog.ShowDialog() != DialogResult.OK)
				return;

			// A fresh ID marks the loaded file as a new texture, not one already in the database.
			Texture texture = new Texture(Guid.NewGuid());
			texture._image = Image.FromFile(dialog.FileName);
			texture.FullName = dialog.FileName;
			texture.Name = Path.GetFileName(dialog.FileName);
			Texture = texture;
		}

		private void OnPickTexture(object sender, EventArgs e)
		{
			if (_context == null)
				return;

			TextureSelectForm dialog = new TextureSelectForm(_context.TextureList());
			// Cancelling, or closing with nothing selected, leaves the texture shown unchanged.
			if (dialog.ShowDialog() != DialogResult.OK || dialog.selectedTexture == null)
				return;

			Texture = (Texture)dialog.selectedTexture;
		}

		private void OnTextureChanged()
		{
			// With no handler attached the change is only shown.
			if (_textureChanged != null)
				_textureChanged(this, EventArgs.Empty);
		}
	}
}
