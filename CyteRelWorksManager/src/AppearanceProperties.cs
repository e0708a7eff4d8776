/*
 * Provides the property page for an appearance entity: a name, a catalogue category and a render
 * material that is either a solid colour or an image or texture. UpdateFields copies an existing
 * AppearanceModifier into the controls and private fields, and ApplyChanges writes them back into
 * the modifier. _faceMaterial is the shared state between the two: UpdateFields, OnLoadImage,
 * OnPickTexture and ClearTexture replace it, and ApplyChanges stores it only while image mode is
 * selected. The shading fields from _R to _textured are only copied in UpdateFields and written
 * back in ApplyChanges, so they pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.Render;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Server;
using CyteRel.WinApp;
using CyteRel.WinApp.Controls;

namespace CyteRel.Works.Manager
{
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class AppearanceProperties : EntityPropertyControl
	{
		/// <summary>
		/// Created in OnLoad, so OnLoadImage depends on OnLoad having run first.
		/// </summary>
		private OpenFileDialog _imageDialog;

		private IItemCatalogue _catalogue;


        /// <summary>
        /// Material used in image mode; colour mode ignores it, because ApplyChanges builds a fresh
        /// SolidFillMaterial from the colour picker.
        /// </summary>
        private IRenderMaterial _faceMaterial;
        /// <summary>
        /// A new entity, for which UpdateFields copies nothing, receives these initial values: zero
        /// colour channels, shininess 40, roughness 60, reflection 25, refraction 1 and texture
        /// amount 1.
        /// </summary>
        private int _R;
		private int _G;
		private int _B;
		private double _shininess = 40;
		private double _roughness = 60;
		private double _transparensy;
		private double _selfillum;
		private double _reflection = 25;
		private double _randomness;
		private double _refraction = 1;
		private double _textureAmount = 1;
		private bool _textured;

		[Obfuscation(Exclude = true)]
		private PictureBox imageView;

		[Obfuscation(Exclude = true)]
		private CheckBox chkIsotropic;

		[Obfuscation(Exclude = true)]
		private Button btnLoadImage;

		[Obfuscation(Exclude = true)]
		private ToolTip toolTip;

		[Obfuscation(Exclude = true)]
		private Button btnImageDelete;

		[Obfuscation(Exclude = true)]
		private ColorButton colorPicker;

		[Obfuscation(Exclude = true)]
		private RadioButton rbRenderMaterial;

		[Obfuscation(Exclude = true)]
		private RadioButton rbImage;

		[Obfuscation(Exclude = true)]
		private ComboBox cmbCategory;

		[Obfuscation(Exclude = true)]
		private HeaderLabel headerLabel1;

        [Obfuscation(Exclude = true)]
        private Button btnPickTexture;

		[Obfuscation(Exclude = true)]
		private Label txtName;

		[Obfuscation(Exclude = true)]
		private TextBox edtName;

		[Obfuscation(Exclude = true)]
		private Label txtCategory;
		private System.ComponentModel.IContainer components;

		public AppearanceProperties()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor sets _catalogue, and FillGroups, which OnLoad calls, needs it.
		/// </summary>
		public AppearanceProperties(IUserContext context, Guid user)
			: base(context, user)
		{
			InitializeComponent();
			_catalogue = _context.GetCatalogue("Works.Assets");
		}

		protected override void OnLoad(System.EventArgs e)
		{
			_imageDialog = new OpenFileDialog();
			_imageDialog.Filter = Manager.Properties.Strings.ImageLoadFiles;
			_imageDialog.FilterIndex = 0;
			_imageDialog.CheckFileExists = true;
			_imageDialog.CheckPathExists = true;
			// Resetting the preview also checks and disables the isotropic box, so the page starts
			// in the no-image state.
			SetImage(null);
			FillGroups();

			// Runs the name check once, so an empty name is flagged before the user types
			// anything.
			OnTextChanged(edtName, EventArgs.Empty);
			// Brings the enabled state of the buttons in line with the radio button checked by the
			// designer.
			OnAppearanceTypeChanged(this, EventArgs.Empty);
			base.OnLoad(e);
		}

		protected override void UpdateFields()
		{
			// Runs only when editing an existing entity; a new entity keeps the defaults set
			// above.
			if (IsEditing && _modifier != null)
			{
				AppearanceModifier appearance = (AppearanceModifier)_modifier;
				edtName.Text = appearance.Name;
				// Must run before Category is assigned, because FillGroups clears the combo text.
				FillGroups();
				cmbCategory.Text = appearance.Category;
				chkIsotropic.Checked = appearance.Isotropic;
			
				_faceMaterial = appearance.RenderMaterial;
				// Both ImageFillMaterial and TexturedMaterial select image mode; any other
				// material is cast to SolidFillMaterial for its colour.
				if (_faceMaterial is ImageFillMaterial)
				{
					rbImage.Checked = true;
					SetImage(((ImageFillMaterial)_faceMaterial).Image);
				}
                else if(_faceMaterial is TexturedMaterial)
                {
                    rbImage.Checked = true;
					SetImage(((TexturedMaterial)_faceMaterial)._texture.DrawImage);
                }
				else
				{
					rbRenderMaterial.Checked = true;
					SetImage(null);
					colorPicker.Color = ((SolidFillMaterial)_faceMaterial).FillColor;
				}

				_R = appearance._R;
				_G = appearance._G;
				_B = appearance._B;
				_shininess = appearance._shininess;
				_roughness = appearance._roughness;
				_transparensy = appearance._transparensy;
				_selfillum = appearance._selfillum;
				_reflection = appearance._reflection;
				_randomness = appearance._randomness;
				_refraction = appearance._refraction;
				_textureAmount = appearance._textureAmount;
				_textured = appearance._textured;
			}
		}

		/// <summary>
		/// Lists the group names of the Appearance folder and preselects the group that equals
		/// CreationContext; if no group matches, the text stays empty.
		/// </summary>
		private void FillGroups()
		{
			cmbCategory.Items.Clear();
			IEnumerator<ICatalogueGroup> it = _catalogue.GetFolder(EntitiesGuid.Appearance).Groups.GetEnumerator();
			cmbCategory.Text = String.Empty;
			while(it.MoveNext())
			{
				string name = it.Current.GetCatalogueName(null);
				cmbCategory.Items.Add(name);
				if(CreationContext == it.Current)
				{
					cmbCategory.Text = name;
				}
			}
		}

		protected override void ApplyChanges()
		{
			AppearanceModifier appearance = (AppearanceModifier)_modifier;
			appearance.Name = edtName.Text;
			appearance.Category = cmbCategory.Text;
			// Image mode stores the current _faceMaterial together with the isotropic choice;
			// colour mode forces isotropic to true and builds a new solid material.
			if (rbImage.Checked)
			{
				appearance.RenderMaterial = _faceMaterial;
				appearance.Isotropic = chkIsotropic.Checked;
			}
			else
			{
				appearance.Isotropic = true;
				appearance.RenderMaterial = new SolidFillMaterial(colorPicker.Color);
			}

			appearance._R = _R;
			appearance._G = _G;
			appearance._B = _B;
			appearance._shininess = _shininess;
			appearance._roughness = _roughness;
			appearance._transparensy = _transparensy;
			appearance._selfillum = _selfillum;
			appearance._reflection = _reflection;
			appearance._randomness = _randomness;
			appearance._refraction = _refraction;
			appearance._textureAmount = _textureAmount;
			appearance._textured = _textured;
		}

		protected override IModifier CreateModifier()
		{
			return new AppearanceModifier(_context, EntityId);
		}

		public override IUnique NewEntity()
		{
			return CreateNewEntity(new AppearanceBuilder());
		}

		#region Texture image handling

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private void OnLoadImage(object sender, System.EventArgs e)
		{
			// Loads the chosen file and registers it as a new Texture entity with a fresh Guid
			// before wrapping it in a TexturedMaterial. The full path serves as both FullName and
			// Name. The asset tree is then told that the texture was modified.
			if (_imageDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = _imageDialog.FileName;
				Image image = Image.FromFile(fileName);
				Texture texture = new Texture(Guid.NewGuid());
				texture._image = image;
				texture.FullName = fileName;
				texture.Name = fileName;
				_context.CreateEntity(texture);
				_faceMaterial = new TexturedMaterial(texture);
				SetImage(texture._image);
				AssetTree.AddModifiedEntity(texture.ID, EntitiesGuid.Texture);
			}
		}

		private void ClearTexture(object sender, EventArgs e)
		{
			// The radio buttons are not changed, so if image mode stays selected, ApplyChanges
			// stores this solid material.
			_faceMaterial = new SolidFillMaterial(colorPicker.Color);
			SetImage(null);
		}

		/// <summary>
		/// A null image checks the isotropic box and disables both it and the delete button; any
		/// other image enables them.
		/// </summary>
		private void SetImage(Image image)
		{
			imageView.Image = image;
			if (image == null)
			{
				chkIsotropic.Checked = true;
			}
			btnImageDelete.Enabled = image != null;
			chkIsotropic.Enabled = image != null;
		}

		#endregion

		private void OnAppearanceTypeChanged(object sender, EventArgs e)
		{
			// Only rbRenderMaterial's CheckedChanged is wired to this handler, but the two radio
			// buttons share a container, so switching either one changes both and fires it.
			bool isBitmapType = rbImage.Checked;
			chkIsotropic.Enabled = isBitmapType;
			// Colour mode always counts as isotropic.
			if (!isBitmapType)
			{
				chkIsotropic.Checked = true;
			}
			btnLoadImage.Enabled = isBitmapType;
			btnPickTexture.Enabled = isBitmapType;
			btnImageDelete.Enabled = isBitmapType;
			colorPicker.Enabled = !isBitmapType;
		}


		private void OnTextChanged(object sender, EventArgs e)
		{
			// An empty errorText clears any earlier error on the name box; every sender still
			// passes on to ProcessTextChanges.
			string errorText = String.Empty;
			if (sender == edtName)
			{
				if (String.IsNullOrEmpty(edtName.Text))
				{
					errorText = Manager.Properties.Strings.EmptyMaterialNameError;
				}
				OnInputError(sender, errorText);
			}
			ProcessTextChanges(sender, e);
		}

		#region Texture library selection

		private void OnPickTexture(object sender, EventArgs e)
		{
			// Cancelling the dialog, or confirming it with no selection, leaves the current
			// material unchanged.
			TextureSelectForm _texturesel = new TextureSelectForm(Program.Context.TextureList());
			
			if (_texturesel.ShowDialog() == DialogResult.OK)
			{
				ITexture newTexture = _texturesel.selectedTexture;
                if(newTexture != null)
                {
				    _faceMaterial = new TexturedMaterial(newTexture);
				    SetImage(((TexturedMaterial)_faceMaterial)._texture.DrawImage);
				}
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip, because the tooltip was created with this container.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(AppearanceProperties));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.colorPicker = new CyteRel.WinApp.ColorButton();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.chkIsotropic = new System.Windows.Forms.CheckBox();
            this.btnLoadImage = new System.Windows.Forms.Button();
            this.btnImageDelete = new System.Windows.Forms.Button();
            this.rbImage = new System.Windows.Forms.RadioButton();
            this.btnPickTexture = new System.Windows.Forms.Button();
            this.headerLabel1 = new CyteRel.WinApp.Controls.HeaderLabel();
            this.rbRenderMaterial = new System.Windows.Forms.RadioButton();
            this.txtCategory = new System.Windows.Forms.Label();
            this.edtName = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.Label();
            this.imageView = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imageView)).BeginInit();
            this.SuspendLayout();
            // 
            // colorPicker
            // 
            resources.ApplyResources(this.colorPicker, "colorPicker");
            this.colorPicker.Color = System.Drawing.Color.FromArgb(255, 192, 128);
            this.colorPicker.Name = "colorPicker";
            this.toolTip.SetToolTip(this.colorPicker, resources.GetString("colorPicker.ToolTip"));
            // 
            // cmbCategory
            // 
            this.cmbCategory.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCategory, "cmbCategory");
            this.cmbCategory.Name = "cmbCategory";
            this.toolTip.SetToolTip(this.cmbCategory, resources.GetString("cmbCategory.ToolTip"));
            // 
            // chkIsotropic
            // 
            resources.ApplyResources(this.chkIsotropic, "chkIsotropic");
            this.chkIsotropic.Name = "chkIsotropic";
            this.toolTip.SetToolTip(this.chkIsotropic, resources.GetString("chkIsotropic.ToolTip"));
            this.chkIsotropic.UseVisualStyleBackColor = true;
            // 
            // btnLoadImage
            // 
            resources.ApplyResources(this.btnLoadImage, "btnLoadImage");
            this.btnLoadImage.Image = global::CyteRel.Works.Manager.Properties.Resources.picture;
            this.btnLoadImage.Name = "btnLoadImage";
            this.toolTip.SetToolTip(this.btnLoadImage, resources.GetString("btnLoadImage.ToolTip"));
            this.btnLoadImage.UseVisualStyleBackColor = true;
            this.btnLoadImage.Click += new System.EventHandler(this.OnLoadImage);
            // 
            // btnImageDelete
            // 
            resources.ApplyResources(this.btnImageDelete, "btnImageDelete");
            this.btnImageDelete.Image = global::CyteRel.Works.Manager.Properties.Resources.picture_delete;
            this.btnImageDelete.Name = "btnImageDelete";
            this.toolTip.SetToolTip(this.btnImageDelete, resources.GetString("btnImageDelete.ToolTip"));
            this.btnImageDelete.UseVisualStyleBackColor = true;
            this.btnImageDelete.Click += new System.EventHandler(this.ClearTexture);
            // 
            // rbImage
            // 
            resources.ApplyResources(this.rbImage, "rbImage");
            this.rbImage.Name = "rbImage";
            this.toolTip.SetToolTip(this.rbImage, resources.GetString("rbImage.ToolTip"));
            this.rbImage.UseVisualStyleBackColor = true;
            // 
            // btnPickTexture
            // 
            this.btnPickTexture.Image = global::CyteRel.Works.Manager.Properties.Resources.images;
            resources.ApplyResources(this.btnPickTexture, "btnPickTexture");
            this.btnPickTexture.Name = "btnPickTexture";
            this.toolTip.SetToolTip(this.btnPickTexture, resources.GetString("btnPickTexture.ToolTip"));
            this.btnPickTexture.UseVisualStyleBackColor = true;
            this.btnPickTexture.Click += new System.EventHandler(this.OnPickTexture);
            // 
            // headerLabel1
            // 
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.TabStop = false;
            // 
            // rbRenderMaterial
            // 
            resources.ApplyResources(this.rbRenderMaterial, "rbRenderMaterial");
            this.rbRenderMaterial.Checked = true;
            this.rbRenderMaterial.Name = "rbRenderMaterial";
            this.rbRenderMaterial.TabStop = true;
            this.rbRenderMaterial.UseVisualStyleBackColor = true;
            this.rbRenderMaterial.CheckedChanged += new System.EventHandler(this.OnAppearanceTypeChanged);
            // 
            // txtCategory
            // 
            resources.ApplyResources(this.txtCategory, "txtCategory");
            this.txtCategory.Name = "txtCategory";
            // 
            // edtName
            // 
            resources.ApplyResources(this.edtName, "edtName");
            this.edtName.Name = "edtName";
            this.edtName.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // imageView
            // 
            this.imageView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.imageView, "imageView");
            this.imageView.Name = "imageView";
            this.imageView.TabStop = false;
            // 
            // AppearanceProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPickTexture);
            this.Controls.Add(this.headerLabel1);
            this.Controls.Add(this.rbImage);
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.btnLoadImage);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.btnImageDelete);
            this.Controls.Add(this.rbRenderMaterial);
            this.Controls.Add(this.chkIsotropic);
            this.Controls.Add(this.imageView);
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.edtName);
            this.Controls.Add(this.txtName);
            this.MinimumSize = new System.Drawing.Size(180, 220);
            this.Name = "AppearanceProperties";
            ((System.ComponentModel.ISupportInitialize)(this.imageView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
		
}
