/*
 * Provides a property panel for a texture entity, showing its image, name, full name, category and
 * pixel size. It lets the user rename it, pick a category and export the image. When editing,
 * UpdateFields loads the fields from the TextureModifier and ApplyChanges writes them back,
 * including a cloned image. When creating, NewEntity builds a Texture from the embedded texture
 * control using the chosen name and category. OnControlAdded routes that control's change callback
 * to OnTextureChanged, which refreshes the fields and enables or disables naming and saving.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Reflection;

using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Core.Catalogue;
using CyteRel.UILibrary;
#endregion Using directives

namespace CyteRel.Works.Manager
{
  /// <summary>
  /// Texture properties form container
  /// </summary>
  [Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal class TextureProperties : EntityPropertyControl
  {
    /// <summary>
    /// Asset catalogue whose texture folder supplies the category list.
    /// </summary>
    private IItemCatalogue _catalogue;
    private IContainer components;
    [Obfuscation(Exclude = true)]
    private TextBox txtFullName;
    [Obfuscation(Exclude = true)]
    private TextureCtrl _textureCtrl;
    [Obfuscation(Exclude = true)]
    private Label label1;
    [Obfuscation(Exclude = true)]
    private Label label2;
    [Obfuscation(Exclude = true)]
    private TextBox edtName;
    [Obfuscation(Exclude = true)]
    private Label label3;
    [Obfuscation(Exclude = true)]
    private TextBox txtImageSize;
    [Obfuscation(Exclude = true)]
    private Button btnSaveImage;
    [Obfuscation(Exclude = true)]
    private ToolTip toolTip;
    [Obfuscation(Exclude = true)]
    private ComboBox cmbCategory;
    [Obfuscation(Exclude = true)]
    private Label txtCategory;

    /// <summary>
    /// Form constructor
    /// </summary>
    public TextureProperties(IUserContext context, Guid user) : base(context, user)
    {
      InitializeComponent();

      // The catalogue must be loaded before FillGroups runs from UpdateFields.
      _catalogue = _context.GetCatalogue("Works.Assets");

      // Runs the texture-change logic once, so the name, size and save controls match what the
      // texture control holds at start.
      OnTextureChanged(null, EventArgs.Empty);

      _textureCtrl.PickTextureVisible = false;
    }

    /// <summary>
    /// Rebuilds the category list from the groups of the texture folder and preselects the group
    /// equal to CreationContext; if none matches, the text stays empty.
    /// </summary>
    private void FillGroups()
    {
      var categories = _catalogue.GetFolder(EntitiesGuid.Texture);

      cmbCategory.Items.Clear();
      cmbCategory.Text = string.Empty;
      foreach (ICatalogueGroup ct in categories.Groups)
      {
        var group = ct.GetCatalogueName(null);
        cmbCategory.Items.Add(group);
        if (CreationContext == ct)
          cmbCategory.Text = group;
      }
    }

    /// <summary>
    /// Apply changes and pass to modifier
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected override void ApplyChanges()
    {
      // The base class is applied first, then the texture-specific fields are set on the modifier.
      base.ApplyChanges();

      TextureModifier modifier = (TextureModifier)_modifier;
      modifier.Name = edtName.Text;
      modifier.FullName = txtFullName.Text;
      modifier.Category = cmbCategory.Text;
      modifier._texture.FullName = txtFullName.Text;

      // The image is cloned so the modifier keeps its own copy; it is set to null when the control
      // has no image.
      if (_textureCtrl.Texture != null && _textureCtrl.Texture._image != null)
        modifier._texture._image = (Image)_textureCtrl.Texture._image.Clone();
      else
        modifier._texture._image = null;
    }

    /// <summary>
    /// Update all controls content
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected override void UpdateFields()
    {
      base.UpdateFields();

      // Fields load only while editing an existing entity with a modifier; otherwise they keep
      // their current content.
      if (IsEditing && _modifier != null)
      {
        TextureModifier modifier = (TextureModifier)_modifier;

        _textureCtrl.Texture = modifier._texture;

        txtFullName.Text = _textureCtrl.Texture.FullName;

        FillGroups();

        // The modifier's stored category replaces any preselection made by FillGroups.
        cmbCategory.Text = modifier.Category;

        if (_textureCtrl.Texture != null && _textureCtrl.Texture._image != null)
        {
          Size imageSize = _textureCtrl.Texture._image.Size;
          // A 512 by 256 image shows as "512x256".
          txtImageSize.Text = string.Format("{0}x{1}", imageSize.Width, imageSize.Height);
        }
        else
        {
          txtImageSize.Text = string.Empty;
        }
      }
    }

    /// <summary>
    /// Tracking name editor changes
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private void OnTextChanged(object sender, EventArgs e)
    {
      // An empty name or category reports an error; a non-empty one reports an empty message,
      // which clears it.
      string error = string.Empty;
      if (sender == edtName)
      {
        if (string.IsNullOrEmpty(edtName.Text))
          error = Properties.Strings.EmptyMaterialNameError;

        OnInputError(sender, error);
      }
      else if (sender == cmbCategory)
      {
        if (string.IsNullOrEmpty(cmbCategory.Text))
          error = Properties.Strings.EmptyMaterialNameError;

        OnInputError(sender, error);
      }

      // Text changes are always passed to the base handling, whether or not there was an error.
      ProcessTextChanges(sender, e);
    }

    /// <summary>
    /// Tracking texture changes
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private void OnTextureChanged(object sender, EventArgs e)
    {
      // Naming and saving are enabled only when a texture with an image is loaded; otherwise every
      // field is cleared.
      if (_textureCtrl.Texture != null && _textureCtrl.Texture._image != null)
      {
        txtFullName.Text = _textureCtrl.Texture.FullName;
        edtName.Enabled = true;
        btnSaveImage.Enabled = true;

        edtName.Text = _textureCtrl.Texture.Name;

        Size imageSize = _textureCtrl.Texture._image.Size;
        txtImageSize.Text = String.Format("{0}x{1}", imageSize.Width, imageSize.Height);
      }
      else
      {
        txtFullName.Text = String.Empty;
        edtName.Text = String.Empty;
        txtImageSize.Text = String.Empty;
        edtName.Enabled = false;
        btnSaveImage.Enabled = false;
      }

      // The error state is checked again because the enabled controls may have changed.
      OnToggleError();
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);

      if (e.Control == _textureCtrl)
      {
        // Attaches the context and hooks the change callback only for the texture control, as it
        // joins the panel.
        _textureCtrl.AttachView(_context);
        _textureCtrl._textureChanged = OnTextureChanged;
      }
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
      base.OnControlRemoved(e);
    }

    protected override IModifier CreateModifier()
    {
      return new TextureModifier(_context, EntityId);
    }

    /// <summary>
    /// Creates entity
    /// </summary>
    public override IUnique NewEntity()
    {
      // The name and category typed in the panel override those of the entity built by the texture
      // control.
      var entity = (Texture)_textureCtrl.NewTextureEntity();

      entity.Category = cmbCategory.Text;
      entity.Name = edtName.Text;

      return entity;
    }

    /// <summary>
    /// Save image with another name
    /// </summary>
    private void OnSaveImage(object sender, EventArgs e)
    {
      // With no image there is nothing to export.
      if (_textureCtrl.Texture == null || _textureCtrl.Texture._image == null)
        return;

      var dlg = new SaveFileDialog();

      dlg.Filter = Properties.Strings.ImageSaveFiles;
      dlg.FilterIndex = 5;
      dlg.FileName = edtName.Text;
      dlg.AddExtension = true;
      dlg.RestoreDirectory = true;
      dlg.CreatePrompt = false;
      dlg.OverwritePrompt = true;
      dlg.SupportMultiDottedExtensions = true;
      dlg.DefaultExt = "png";

      if (dlg.ShowDialog() != DialogResult.OK)
        return;

      string fileName = dlg.FileName;

      Image img = _textureCtrl.Texture._image;
      // The format defaults to the image's own format, and a known extension overrides it:
      // "Tile.JPEG" becomes ".jpeg" and saves as JPEG, while ".tif" keeps the image's format.
      ImageFormat format = img.RawFormat;
      string ext = Path.GetExtension(fileName).ToLower();

      if (ext == ".bmp")
        format = ImageFormat.Bmp;
      else if (ext == ".gif")
        format = ImageFormat.Gif;
      else if (ext == ".jpg" || ext == ".jpeg")
        format = ImageFormat.Jpeg;
      else if (ext == ".png")
        format = ImageFormat.Png;

      try
      {
        // A temporary bitmap copy is saved and disposed right after writing.
        using (Bitmap bitmap = new Bitmap(img))
        {
          bitmap.Save(fileName, format);
        }
      }
      catch (Exception ex)
      {
        // A failed save is reported, and the file at the chosen path is deleted.
        CyteRel.WinApp.Report.Exception(ex);
        File.Delete(fileName);
      }
    }

    /// <summary>
    /// Removes resources
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Инициализация компонентов UI
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextureProperties));
      this.txtImageSize = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.edtName = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.txtFullName = new System.Windows.Forms.TextBox();
      this._textureCtrl = new TextureCtrl();
      this.btnSaveImage = new System.Windows.Forms.Button();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.cmbCategory = new System.Windows.Forms.ComboBox();
      this.txtCategory = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // txtImageSize
      // 
      this.txtImageSize.AccessibleDescription = null;
      this.txtImageSize.AccessibleName = null;
      resources.ApplyResources(this.txtImageSize, "txtImageSize");
      this.txtImageSize.BackgroundImage = null;
      this.txtImageSize.Font = null;
      this.txtImageSize.Name = "txtImageSize";
      this.toolTip.SetToolTip(this.txtImageSize, resources.GetString("txtImageSize.ToolTip"));
      // 
      // label3
      // 
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      this.label3.Name = "label3";
      this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
      // 
      // edtName
      // 
      this.edtName.AccessibleDescription = null;
      this.edtName.AccessibleName = null;
      resources.ApplyResources(this.edtName, "edtName");
      this.edtName.BackgroundImage = null;
      this.edtName.Font = null;
      this.edtName.Name = "edtName";
      this.toolTip.SetToolTip(this.edtName, resources.GetString("edtName.ToolTip"));
      this.edtName.TextChanged += new EventHandler(this.OnTextChanged);
      // 
      // label2
      // 
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
      // 
      // txtFullName
      // 
      this.txtFullName.AccessibleDescription = null;
      this.txtFullName.AccessibleName = null;
      resources.ApplyResources(this.txtFullName, "txtFullName");
      this.txtFullName.BackgroundImage = null;
      this.txtFullName.Font = null;
      this.txtFullName.Name = "txtFullName";
      this.toolTip.SetToolTip(this.txtFullName, resources.GetString("txtFullName.ToolTip"));
      // 
      // _textureCtrl
      // 
      this._textureCtrl.AccessibleDescription = null;
      this._textureCtrl.AccessibleName = null;
      resources.ApplyResources(this._textureCtrl, "_textureCtrl");
      this._textureCtrl.AppearanceImage = null;
      this._textureCtrl.BackgroundImage = null;
      this._textureCtrl.EntityId = new System.Guid("00000000-0000-0000-0000-000000000000");
      this._textureCtrl.MinimumSize = new System.Drawing.Size(214, 237);
      this._textureCtrl.Name = "_textureCtrl";
      this._textureCtrl.TextureName = "";
      this.toolTip.SetToolTip(this._textureCtrl, resources.GetString("_textureCtrl.ToolTip"));
      // 
      // btnSaveImage
      // 
      this.btnSaveImage.AccessibleDescription = null;
      this.btnSaveImage.AccessibleName = null;
      resources.ApplyResources(this.btnSaveImage, "btnSaveImage");
      this.btnSaveImage.BackgroundImage = null;
      this.btnSaveImage.Font = null;
      this.btnSaveImage.Image = global::CyteRel.Works.Manager.Properties.Resources.save;
      this.btnSaveImage.Name = "btnSaveImage";
      this.toolTip.SetToolTip(this.btnSaveImage, resources.GetString("btnSaveImage.ToolTip"));
      this.btnSaveImage.UseVisualStyleBackColor = true;
      this.btnSaveImage.Click += new EventHandler(this.OnSaveImage);
      // 
      // cmbCategory
      // 
      this.cmbCategory.AccessibleDescription = null;
      this.cmbCategory.AccessibleName = null;
      resources.ApplyResources(this.cmbCategory, "cmbCategory");
      this.cmbCategory.BackgroundImage = null;
      this.cmbCategory.Font = null;
      this.cmbCategory.FormattingEnabled = true;
      this.cmbCategory.Name = "cmbCategory";
      this.toolTip.SetToolTip(this.cmbCategory, resources.GetString("cmbCategory.ToolTip"));
      this.cmbCategory.TextChanged += new EventHandler(this.OnTextChanged);
      // 
      // txtCategory
      // 
      this.txtCategory.AccessibleDescription = null;
      this.txtCategory.AccessibleName = null;
      resources.ApplyResources(this.txtCategory, "txtCategory");
      this.txtCategory.Font = null;
      this.txtCategory.Name = "txtCategory";
      this.toolTip.SetToolTip(this.txtCategory, resources.GetString("txtCategory.ToolTip"));
      // 
      // TextureProperties
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.cmbCategory);
      this.Controls.Add(this.txtCategory);
      this.Controls.Add(this.btnSaveImage);
      this.Controls.Add(this.txtImageSize);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.edtName);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this._textureCtrl);
      this.Controls.Add(this.txtFullName);
      this.MinimumSize = new System.Drawing.Size(300, 300);
      this.Name = "TextureProperties";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
