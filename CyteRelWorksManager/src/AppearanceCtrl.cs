/*
 * Shows a list of appearances next to a 48 by 48 swatch, with _appearance as the one selection
 * shared by both. Call AttachView to fill the list first; until then SelectObject has no entries
 * to match. Setting Appearance from code selects the matching entry, with _updating set so
 * OnSelected does not report the change. A pick by the user stores the chosen object, repaints the
 * swatch and invokes _appearanceChanged. The swatch is filled with the face material's preview
 * brush only while no AppearanceImage is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.Render;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Picks an appearance from the database (a list of the appearances) and shows a swatch of its
	/// face material. _appearanceChanged is called when the user picks another one.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class AppearanceCtrl : UserControl
	{
		/// <summary>
		/// Invoked only after a pick by the user, never when Appearance is set from code.
		/// </summary>
		public EventHandler _appearanceChanged;

		private IAppearance _appearance;
		/// <summary>
		/// True while SelectAppearance changes the combo box, so OnSelected ignores the
		/// SelectedIndexChanged event this raises.
		/// </summary>
		private bool _updating;
		private readonly MvcComboBox cmbAppearance;
		private readonly PictureBox imageView;

		public AppearanceCtrl()
		{
			Size = new Size(216, 48);
			imageView = new PictureBox();
			imageView.BorderStyle = BorderStyle.FixedSingle;
			imageView.SizeMode = PictureBoxSizeMode.StretchImage;
			imageView.SetBounds(0, 0, 48, 48);
			imageView.Paint += OnPaintPreview;

			cmbAppearance = new MvcComboBox();
			cmbAppearance.Name = "cmbAppearance";
			cmbAppearance.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbAppearance.SetBounds(56, 0, 160, 23);
			cmbAppearance.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			cmbAppearance.SuitableType = typeof(IAppearance);
			cmbAppearance.SelectedIndexChanged += OnSelected;

			new ToolTip().SetToolTip(cmbAppearance, Properties.Strings.PickAppearance);
			Controls.Add(imageView);
			Controls.Add(cmbAppearance);
		}

		/// <summary>
		/// Fills the list with the appearances of the context.
		/// </summary>
		public void AttachView(IUserContext context)
		{
			if (context == null)
				return;
			context.AttachView(cmbAppearance);
			// The list was empty before the context filled it, so the current appearance is
			// selected again here.
			SelectAppearance();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IAppearance Appearance
		{
			get { return _appearance; }
			set
			{
				_appearance = value;
				SelectAppearance();
				imageView.Invalidate();
			}
		}

		/// <summary>
		/// A picture shown instead of the swatch.
		/// </summary>
		public Image AppearanceImage
		{
			get { return imageView.Image; }
			set { imageView.Image = value; }
		}

		private void SelectAppearance()
		{
			_updating = true;
			if (_appearance != null)
				cmbAppearance.SelectObject(_appearance.ID);
			else
				cmbAppearance.SelectedIndex = -1;
			_updating = false;
		}

		private void OnSelected(object sender, EventArgs e)
		{
			if (_updating)
				return;
			_appearance = cmbAppearance.GetSelectedObject<IAppearance>();
			imageView.Invalidate();
			if (_appearanceChanged != null)
				_appearanceChanged(this, EventArgs.Empty);
		}

		private void OnPaintPreview(object sender, PaintEventArgs e)
		{
			// An assigned picture takes priority, and without an appearance or face material the
			// swatch is left unfilled.
			if (imageView.Image != null || _appearance == null || _appearance.FaceMaterial == null)
				return;
			// The brush is disposed after every paint by the using block.
			using (Brush brush = _appearance.FaceMaterial.Preview.FillBrush)
				e.Graphics.FillRectangle(brush, imageView.ClientRectangle);
		}
	}
}
