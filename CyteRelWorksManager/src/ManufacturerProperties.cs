/*
 * Edits a manufacturer's name, comment, logo texture, and the asset subtypes it produces in each
 * category. A category combo, bound to the context's "AssetCategory" named items, fills a checked
 * list with that category's subtypes. ApplyChanges rebuilds the productions: entries under the
 * other categories are kept, and the shown category's entries are replaced by the checked items.
 * UpdateFields fills the controls from a ManufacturerModifier and selects the first category the
 * manufacturer produces in. A logo chosen in the texture control is created in the context if it
 * does not exist yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CyteRel.Works.Address;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Manager
{
  /// <summary>
  /// Manufacturer properties panel (controller).
  /// Header description: name of manufacturer.
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal class ManufacturerProperties : EntityPropertyControl
  {
    /// <summary>
    /// Wired to the context and to OnTextureChanged in OnControlAdded.
    /// </summary>
    private TextureCtrl _textureCtrl;
    /// <summary>
    /// The comment written by ApplyChanges. It is rebuilt from txtComment on every edit and
    /// replaced by the modifier's comment in UpdateFields.
    /// </summary>
    private ContactInformation _comment;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox groupBox1;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.ComboBox cmbAssets;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.CheckedListBox assetSubtypesList;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label1;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtName;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox txtComment;
    private System.Windows.Forms.Label lblComment;

    #region Public
    public ManufacturerProperties()
      : this(null, Guid.Empty)
    {
    }

    public ManufacturerProperties(IUserContext context, Guid user)
      : base(context, user)
    {
      InitializeComponent();

      // An empty placeholder until UpdateFields or a comment edit replaces it.
      _comment = new ContactInformation(null);
    }
    #endregion

    protected override void OnLoad(EventArgs e)
    {
      // base.OnLoad runs first here, so the checks below see the values UpdateFields loaded.
      base.OnLoad(e);

      // Check to create header.
      OnTextChanged(edtName, EventArgs.Empty);
      // Rebuilds _comment from the text box lines, so the stored comment matches what is shown.
      OnTextChanged(txtComment, EventArgs.Empty);
    }

    // Logo changed.
    private void OnTextureChanged(object sender, EventArgs e)
    {
      Texture texture = _textureCtrl.Texture;
      // Only a texture the context does not hold yet is registered with AssetTree and created as
      // an entity.
      if (texture != null && !_context.ObjectExist<Texture>(texture.ID))
      {
        // Create new entity.
        AssetTree.AddNewEntity(texture.ID, EntitiesGuid.Texture);
        _context.CreateEntity(texture);
      }
      OnToggleError();
    }

    // Manufacturer's logo control ready to populate? 
    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);

      // _textureCtrl is added during construction, after the base constructor set _context. The
      // assignment replaces any earlier handler.
      if (e.Control == _textureCtrl)
      {
        _textureCtrl.AttachView(_context);
        _textureCtrl._textureChanged = OnTextureChanged;
      }
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
      base.OnControlRemoved(e);
    }

    // Create empty modifier for manufacturer's object.
    protected override IModifier CreateModifier()
    {
      // The modifier is tied to the current EntityId.
      return new ManufacturerModifier(_context, EntityId);
    }

    // Create new Manufacturer entity on base of properties.
    public override IUnique NewEntity()
    {
      // Runs ApplyChanges against a ManufacturerBuilder, so the builder gets the current control
      // values.
      return CreateNewEntity(new ManufacturerBuilder());
    }

    // Apply changes to the edited header.
    protected override void ApplyChanges()
    {
      // Productions of the category shown are rebuilt from the checked items on every apply, so
      // unchecking an item removes it.
      ManufacturerModifier modifier = (ManufacturerModifier)_modifier;

      modifier.Name = edtName.Text;

      // Productions under the other categories are kept.
      List<IAsset> kept = new List<IAsset>();
      // Example: categories A and B, B shown, productions a1 in A and b1, b2 in B, with only b2
      // checked. kept becomes [a1], so the result is [a1, b2]. With no category selected, every
      // category's entries are kept and the checked items are added on top.
      foreach (IAssetCategory category in cmbAssets.Items)
        if (AssetCategory == null || category.ID != AssetCategory.ID)
          kept.AddRange(modifier.GetProductions(category));
      // The kept entries must be gathered before clearing, because GetProductions reads the
      // current productions.
      modifier.ClearProductions();
      foreach (IAsset asset in kept)
        modifier.AddProductType(asset);
      for (int i = 0; i < assetSubtypesList.CheckedItems.Count; i++)
        modifier.AddProductType((IAsset)assetSubtypesList.CheckedItems[i]);

      modifier.Comment = _comment;
      modifier.Logo = _textureCtrl.Texture;
    }

    // Check if group is item of AssetCategory[i].
    protected bool FindInProduceAssets(int i, IAssetCategory category)
    {
      // Checks whether the subtype at list position i is one the modifier produces in the
      // category, comparing by reference.
      ManufacturerModifier modifier = (ManufacturerModifier)_modifier;

      if (!modifier.ProduceAssets(category))
        return false;

      foreach (IAsset asset in modifier.GetProductions(category))
        if (asset == assetSubtypesList.Items[i])
          return true;

      return false;
    }

    // Update UI for edited header.
    protected override void UpdateFields()
    {
      // Fill category list.
      var list = _context != null ? _context.GetNamedItems("AssetCategory") : null;

      // DataSource is bound only once; later calls reuse the binding. The list is fetched on every
      // call because the loop below walks it.
      if (_context != null && cmbAssets.DataSource == null)
      {
        cmbAssets.Items.Clear();
        cmbAssets.DataSource = list;
      }

      if (IsEditing)
      {
        // Show the edited manufacturer.
        ManufacturerModifier modifier = (ManufacturerModifier)_modifier;

        edtName.Text = modifier.Name;

        // Takes the modifier's comment, so any unsaved comment text is dropped.
        _comment = modifier.Comment;

        // Setting Lines raises TextChanged, and OnTextChanged then rebuilds _comment from those
        // lines.
        if (_comment != null && _comment.Content != null)
          // Show the edited manufacturer.
          txtComment.Lines = _comment.Content;
        else
          txtComment.Clear();

        // Finding assets that manufacturer produce.
        _textureCtrl.Texture = modifier.Logo;
        int i = 0;
        foreach (IAssetCategory category in list)
        {
          if (modifier.ProduceAssets(category))
          {
            // i matches the combo index because both use the same list. Setting SelectedIndex
            // fires OnAssetChanged, which refills the subtype list; the checks are then reset
            // explicitly below. If the manufacturer produces in no category, the selection and
            // checks stay as they were.
            cmbAssets.SelectedIndex = i;

            // Uncheck all assets.
            for (int j = 0; j < assetSubtypesList.Items.Count; j++)
              assetSubtypesList.SetItemChecked(j, false);

            foreach (IAsset asset in modifier.GetProductions(category))
            {
              // IndexOf compares with Equals; a subtype missing from the list (-1) is skipped.
              int index = assetSubtypesList.Items.IndexOf(asset);
              if (index != -1)
                assetSubtypesList.SetItemChecked(index, true);
            }
            break;
          }
          i++;
        }
      }
      else
        edtName.Text = String.Empty;
    }
    #region Event handlers
    public IAssetCategory AssetCategory
    {
      // Null when no category is selected.
      get { return (IAssetCategory)cmbAssets.SelectedItem; }
    }

    public IEnumerable<IAsset> Assets
    {
      get
      {
        // Returns the items checked at the time of enumeration, not at the time of the call.
        for (int j = 0; j < assetSubtypesList.CheckedItems.Count; j++)
          yield return (IAsset)assetSubtypesList.CheckedItems[j];
      }
    }

    // Category drop down list events.
    private void OnAssetChanged(object sender, EventArgs e)
    {
      assetSubtypesList.Items.Clear();
      // Rebuilding the items clears every check, so the checks are restored below.
      foreach (IAsset asset in AssetCategory)
        assetSubtypesList.Items.Add(asset);

      // An edited manufacturer shows the subtypes it produces in this category checked, so
      // ApplyChanges keeps them.
      if (IsEditing)
        for (int i = 0; i < assetSubtypesList.Items.Count; i++)
          if (FindInProduceAssets(i, AssetCategory))
            assetSubtypesList.SetItemChecked(i, true);

      // A single subtype is checked automatically, and the list is disabled when it has one item
      // or none, so that check cannot be removed.
      if (assetSubtypesList.Items.Count == 1)
        assetSubtypesList.SetItemChecked(0, true);

      assetSubtypesList.Enabled = assetSubtypesList.Items.Count > 1;
    }

    // Name/comment changed.
    private void OnTextChanged(object sender, EventArgs e)
    {
      string message = String.Empty;

      // Both edtName and txtComment are wired to this handler. Only the name has a validity rule,
      // and comment edits just rebuild _comment.
      if (sender == edtName)
      {
        if (String.IsNullOrEmpty(edtName.Text))
          message = Properties.Strings.EmptyNameError;

        OnInputError(sender, message);
      }
      else if (sender == txtComment)
        _comment = new ContactInformation(txtComment.Lines);

      ProcessTextChanges(sender, e);
    }

    // New texture was created on inner page.
    public void NewTextureEntity(Texture texture)
    {
      // Creates the texture in the context without registering it with AssetTree, unlike
      // OnTextureChanged.
      _context.CreateEntity(texture);
    }
    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManufacturerProperties));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cmbAssets = new System.Windows.Forms.ComboBox();
      this.assetSubtypesList = new System.Windows.Forms.CheckedListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.edtName = new System.Windows.Forms.TextBox();
      this.txtComment = new System.Windows.Forms.TextBox();
      this._textureCtrl = new CyteRel.Works.Manager.TextureCtrl();
      this.lblComment = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleDescription = null;
      this.groupBox1.AccessibleName = null;
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.BackgroundImage = null;
      this.groupBox1.Controls.Add(this.cmbAssets);
      this.groupBox1.Controls.Add(this.assetSubtypesList);
      this.groupBox1.Font = null;
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // cmbAssets
      // 
      this.cmbAssets.AccessibleDescription = null;
      this.cmbAssets.AccessibleName = null;
      resources.ApplyResources(this.cmbAssets, "cmbAssets");
      this.cmbAssets.BackgroundImage = null;
      this.cmbAssets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAssets.Font = null;
      this.cmbAssets.FormattingEnabled = true;
      this.cmbAssets.Name = "cmbAssets";
      this.cmbAssets.SelectedIndexChanged += new System.EventHandler(this.OnAssetChanged);
      // 
      // assetSubtypesList
      // 
      this.assetSubtypesList.AccessibleDescription = null;
      this.assetSubtypesList.AccessibleName = null;
      resources.ApplyResources(this.assetSubtypesList, "assetSubtypesList");
      this.assetSubtypesList.BackgroundImage = null;
      this.assetSubtypesList.CheckOnClick = true;
      this.assetSubtypesList.Font = null;
      this.assetSubtypesList.FormattingEnabled = true;
      this.assetSubtypesList.Name = "assetSubtypesList";
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // edtName
      // 
      this.edtName.AccessibleDescription = null;
      this.edtName.AccessibleName = null;
      resources.ApplyResources(this.edtName, "edtName");
      this.edtName.BackgroundImage = null;
      this.edtName.Font = null;
      this.edtName.Name = "edtName";
      this.edtName.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // txtComment
      // 
      this.txtComment.AccessibleDescription = null;
      this.txtComment.AccessibleName = null;
      resources.ApplyResources(this.txtComment, "txtComment");
      this.txtComment.BackgroundImage = null;
      this.txtComment.Font = null;
      this.txtComment.Name = "txtComment";
      this.txtComment.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // _textureCtrl
      // 
      this._textureCtrl.AccessibleDescription = null;
      this._textureCtrl.AccessibleName = null;
      resources.ApplyResources(this._textureCtrl, "_textureCtrl");
      this._textureCtrl.AppearanceImage = null;
      this._textureCtrl.BackgroundImage = null;
      this._textureCtrl.MinimumSize = new System.Drawing.Size(214, 237);
      this._textureCtrl.Name = "_textureCtrl";
      this._textureCtrl.TextureName = "";
      // 
      // lblComment
      // 
      this.lblComment.AccessibleDescription = null;
      this.lblComment.AccessibleName = null;
      resources.ApplyResources(this.lblComment, "lblComment");
      this.lblComment.Font = null;
      this.lblComment.Name = "lblComment";
      // 
      // ManufacturerProperties
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Controls.Add(this._textureCtrl);
      this.Controls.Add(this.lblComment);
      this.Controls.Add(this.txtComment);
      this.Controls.Add(this.edtName);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.groupBox1);
      this.Font = null;
      this.Name = "ManufacturerProperties";
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
