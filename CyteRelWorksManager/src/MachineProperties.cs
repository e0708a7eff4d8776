/*
 * Edits a machine's name, model and manufacturer. The manufacturer combo is registered with the
 * context as a view when it is added to the panel. It filters candidate manufacturers through the
 * page's IsSuitable, which rejects every manufacturer here, so subclasses decide. ApplyChanges and
 * UpdateFields move values between the controls and a MachineModifier, while the base class
 * decides when each one runs. On load, and again after the manufacturers dialog closes, an empty
 * manufacturer list is reported as a permanent error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using drarebex.ui;


using CyteRel.UILibrary;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Manager
{
  /// <summary>
  /// Machine properties panel (controller).
  /// Header description: machine name + model.
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal class MachineProperties : EntityPropertyControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnManufacturers;
    [System.Reflection.Obfuscation(Exclude = true)]
    public MachinesManufacturers cmbManufacturer;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtManufacturer;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtModel;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtName;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtModel;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtName;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtMachineManufacturer;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.ToolTip toolTip1;
    [System.Reflection.Obfuscation(Exclude = true)]
    private CyteRel.WinApp.Controls.HeaderLabel headerLabel1;

    /// <summary>
    /// The cast relies on SuitableType being IManufacturer, and _page must be set before filtering.
    /// OnControlAdded sets both.
    /// </summary>
    public class MachinesManufacturers : MvcComboBox
    {
      public MachineProperties _page;

      public override bool IsSuitable(ModelObject obj)
      {
        if (!base.IsSuitable(obj))
          return false;

        return _page.IsSuitable((IManufacturer)obj);
      }
    }

    #region Public
    public MachineProperties()
      : this(null, Guid.Empty)
    {
    }

    /// <summary>
    /// The base constructor has already stored _context, so when InitializeComponent adds
    /// cmbManufacturer, OnControlAdded can attach it to the context.
    /// </summary>
    public MachineProperties(IUserContext context, Guid user)
      : base(context, user)
    {
      InitializeComponent();
    }
    #endregion

    #region Protected
    /// <summary>
    /// Validation and the name check run before base.OnLoad fills the fields. When UpdateFields
    /// later changes edtName.Text, TextChanged runs the name check again.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      ValidateManufacturers();   
      OnTextChanged(edtName, EventArgs.Empty);
      base.OnLoad(e);
    }

    private void ValidateManufacturers()
    {
      string validateMessage = String.Empty;
      // The count reflects the list after IsSuitable has filtered it.
      if (cmbManufacturer.Items.Count == 0)
        validateMessage = Properties.Strings.AbsentManufacturer;
      // Called with an empty message when manufacturers exist.
      OnPermanentError(cmbManufacturer, validateMessage);
    }

    // Check if particular manufacturer is suitable for machine description.
    virtual protected bool IsSuitable(IManufacturer manufacturer)
    {
      // Returning false rejects every manufacturer unless a subclass overrides this.
      return false;
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);

      // With the parameterless constructor there is no context, so the combo is never attached and
      // stays unfiltered.
      if (_context != null && e.Control == cmbManufacturer)
      {
        cmbManufacturer.SuitableType = typeof(IManufacturer);
        cmbManufacturer._page = this;
        _context.AttachView(cmbManufacturer);
      }
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
      base.OnControlRemoved(e);

      if (_context != null && e.Control == cmbManufacturer)
        _context.DetachView(cmbManufacturer);
    }

    // Apply changes to the edited header.
    protected override void ApplyChanges()
    {
      // _modifier must be a MachineModifier, supplied by a subclass's CreateModifier.
      MachineModifier modifier = (MachineModifier)_modifier;

      modifier.Name = edtName.Text;
      modifier.Model = edtModel.Text;
      modifier.Manufacturer = cmbManufacturer.GetSelectedObject<IManufacturer>();
    }

    // Update UI for edited header.
    protected override void UpdateFields()
    {
      if (IsEditing)
      {
        // Show the edited one.
        MachineModifier modifier = (MachineModifier)_modifier;

        edtName.Text = modifier.Name;
        edtModel.Text = modifier.Model;
        // The combo is selected by ID, so modifier.Manufacturer must be set at this point.
        cmbManufacturer.SelectObject(modifier.Manufacturer.ID);

        // The lock state enables or disables the edit controls, the button and three labels.
        // headerLabel1 and txtManufacturer are left as they are.
        bool enable = GetEnable();
        edtName.Enabled = enable;
        edtModel.Enabled = enable;
        cmbManufacturer.Enabled = enable;
        btnManufacturers.Enabled = enable;
        txtMachineManufacturer.Enabled = enable;
        txtModel.Enabled = enable;
        txtName.Enabled = enable;
      }
    }
    #endregion

    /// <summary>
    /// Passed to ManufacturersForm and empty by default.
    /// </summary>
    virtual protected IEnumerable<IAsset> AssetKind
    {
      get { return new EmptyCollection<IAsset>(); }
    }

    #region Events handlers
    // Name changed.
    private void OnTextChanged(object sender, EventArgs e)
    {
      string message = String.Empty;

      // Only edtName is wired to this handler, so the name check always applies and
      // ProcessTextChanges runs afterwards.
      if (sender == edtName)
      {
        if (String.IsNullOrEmpty(edtName.Text))
          message = Properties.Strings.EmptyNameError;

        OnInputError(sender, message);
      }

      ProcessTextChanges(sender, e);
    }
    #endregion

    private void OnManageManufacturers(object sender, EventArgs e)
    {
      // The dialog is modal. The manufacturer list is checked again afterwards because the dialog
      // may have changed it.
      ManufacturersForm form = new ManufacturersForm(_context, AssetKind);
      form.ShowDialog();

      ValidateManufacturers();
    }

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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineProperties));
      this.txtManufacturer = new System.Windows.Forms.Label();
      this.txtMachineManufacturer = new System.Windows.Forms.Label();
      this.edtModel = new System.Windows.Forms.TextBox();
      this.edtName = new System.Windows.Forms.TextBox();
      this.txtModel = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.Label();
      this.btnManufacturers = new System.Windows.Forms.Button();
      this.cmbManufacturer = new CyteRel.Works.Manager.MachineProperties.MachinesManufacturers();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.headerLabel1 = new CyteRel.WinApp.Controls.HeaderLabel();
      this.SuspendLayout();
      // 
      // txtManufacturer
      // 
      resources.ApplyResources(this.txtManufacturer, "txtManufacturer");
      this.txtManufacturer.Name = "txtManufacturer";
      // 
      // txtMachineManufacturer
      // 
      resources.ApplyResources(this.txtMachineManufacturer, "txtMachineManufacturer");
      this.txtMachineManufacturer.Name = "txtMachineManufacturer";
      // 
      // edtModel
      // 
      resources.ApplyResources(this.edtModel, "edtModel");
      this.edtModel.Name = "edtModel";
      this.toolTip1.SetToolTip(this.edtModel, resources.GetString("edtModel.ToolTip"));
      // 
      // edtName
      // 
      resources.ApplyResources(this.edtName, "edtName");
      this.edtName.Name = "edtName";
      this.toolTip1.SetToolTip(this.edtName, resources.GetString("edtName.ToolTip"));
      this.edtName.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // txtModel
      // 
      resources.ApplyResources(this.txtModel, "txtModel");
      this.txtModel.Name = "txtModel";
      // 
      // txtName
      // 
      resources.ApplyResources(this.txtName, "txtName");
      this.txtName.Name = "txtName";
      // 
      // btnManufacturers
      // 
      resources.ApplyResources(this.btnManufacturers, "btnManufacturers");
      this.btnManufacturers.Name = "btnManufacturers";
      this.toolTip1.SetToolTip(this.btnManufacturers, resources.GetString("btnManufacturers.ToolTip"));
      this.btnManufacturers.UseVisualStyleBackColor = true;
      this.btnManufacturers.Click += new System.EventHandler(this.OnManageManufacturers);
      // 
      // cmbManufacturer
      // 
      this.cmbManufacturer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbManufacturer, "cmbManufacturer");
      this.cmbManufacturer.FormattingEnabled = true;
      this.cmbManufacturer.Name = "cmbManufacturer";
      this.cmbManufacturer.SuitableType = null;
      this.toolTip1.SetToolTip(this.cmbManufacturer, resources.GetString("cmbManufacturer.ToolTip"));
      // 
      // headerLabel1
      // 
      resources.ApplyResources(this.headerLabel1, "headerLabel1");
      this.headerLabel1.Name = "headerLabel1";
      this.headerLabel1.TabStop = false;
      // 
      // MachineProperties
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.headerLabel1);
      this.Controls.Add(this.txtMachineManufacturer);
      this.Controls.Add(this.edtModel);
      this.Controls.Add(this.edtName);
      this.Controls.Add(this.txtModel);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.btnManufacturers);
      this.Controls.Add(this.cmbManufacturer);
      this.MinimumSize = new System.Drawing.Size(230, 90);
      this.Name = "MachineProperties";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
