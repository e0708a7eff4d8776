namespace CyteRel.Works.Manager
{
  partial class SawingRegimeForm
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SawingRegimeForm));
      this.edtAllowance0 = new drarebex.ui.NamedValueEditor();
      this.edtBladeWidth0 = new drarebex.ui.NamedValueEditor();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.grpDirectCut = new System.Windows.Forms.GroupBox();
      this.txtName = new System.Windows.Forms.Label();
      this.edtName = new System.Windows.Forms.TextBox();
      this.grpCrossCut = new System.Windows.Forms.GroupBox();
      this.edtBladeWidth1 = new drarebex.ui.NamedValueEditor();
      this.edtAllowance1 = new drarebex.ui.NamedValueEditor();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.grpDirectCut.SuspendLayout();
      this.grpCrossCut.SuspendLayout();
      this.SuspendLayout();
      // 
      // edtAllowance0
      // 
      this.edtAllowance0.AccessibleDescription = null;
      this.edtAllowance0.AccessibleName = null;
      resources.ApplyResources(this.edtAllowance0, "edtAllowance0");
      this.edtAllowance0.BackgroundImage = null;
      this.edtAllowance0.Name = "edtAllowance0";
      this.edtAllowance0.Precision = 0;
      this.edtAllowance0.ReadOnly = false;
      this.edtAllowance0.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtAllowance0, resources.GetString("edtAllowance0.ToolTip"));
      this.edtAllowance0.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // edtBladeWidth0
      // 
      this.edtBladeWidth0.AccessibleDescription = null;
      this.edtBladeWidth0.AccessibleName = null;
      resources.ApplyResources(this.edtBladeWidth0, "edtBladeWidth0");
      this.edtBladeWidth0.BackgroundImage = null;
      this.edtBladeWidth0.Name = "edtBladeWidth0";
      this.edtBladeWidth0.Precision = 0;
      this.edtBladeWidth0.ReadOnly = false;
      this.edtBladeWidth0.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtBladeWidth0, resources.GetString("edtBladeWidth0.ToolTip"));
      this.edtBladeWidth0.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // btnOK
      // 
      this.btnOK.AccessibleDescription = null;
      this.btnOK.AccessibleName = null;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.BackgroundImage = null;
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Font = null;
      this.btnOK.Name = "btnOK";
      this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.OnOK);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = null;
      this.btnCancel.Name = "btnCancel";
      this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.OnClose);
      // 
      // grpDirectCut
      // 
      this.grpDirectCut.AccessibleDescription = null;
      this.grpDirectCut.AccessibleName = null;
      resources.ApplyResources(this.grpDirectCut, "grpDirectCut");
      this.grpDirectCut.BackgroundImage = null;
      this.grpDirectCut.Controls.Add(this.edtBladeWidth0);
      this.grpDirectCut.Controls.Add(this.edtAllowance0);
      this.grpDirectCut.Font = null;
      this.grpDirectCut.Name = "grpDirectCut";
      this.grpDirectCut.TabStop = false;
      this.toolTip1.SetToolTip(this.grpDirectCut, resources.GetString("grpDirectCut.ToolTip"));
      // 
      // txtName
      // 
      this.txtName.AccessibleDescription = null;
      this.txtName.AccessibleName = null;
      resources.ApplyResources(this.txtName, "txtName");
      this.txtName.Font = null;
      this.txtName.Name = "txtName";
      this.toolTip1.SetToolTip(this.txtName, resources.GetString("txtName.ToolTip"));
      // 
      // edtName
      // 
      this.edtName.AccessibleDescription = null;
      this.edtName.AccessibleName = null;
      resources.ApplyResources(this.edtName, "edtName");
      this.edtName.BackgroundImage = null;
      this.edtName.Font = null;
      this.edtName.Name = "edtName";
      this.toolTip1.SetToolTip(this.edtName, resources.GetString("edtName.ToolTip"));
      this.edtName.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // grpCrossCut
      // 
      this.grpCrossCut.AccessibleDescription = null;
      this.grpCrossCut.AccessibleName = null;
      resources.ApplyResources(this.grpCrossCut, "grpCrossCut");
      this.grpCrossCut.BackgroundImage = null;
      this.grpCrossCut.Controls.Add(this.edtBladeWidth1);
      this.grpCrossCut.Controls.Add(this.edtAllowance1);
      this.grpCrossCut.Font = null;
      this.grpCrossCut.Name = "grpCrossCut";
      this.grpCrossCut.TabStop = false;
      this.toolTip1.SetToolTip(this.grpCrossCut, resources.GetString("grpCrossCut.ToolTip"));
      // 
      // edtBladeWidth1
      // 
      this.edtBladeWidth1.AccessibleDescription = null;
      this.edtBladeWidth1.AccessibleName = null;
      resources.ApplyResources(this.edtBladeWidth1, "edtBladeWidth1");
      this.edtBladeWidth1.BackgroundImage = null;
      this.edtBladeWidth1.Name = "edtBladeWidth1";
      this.edtBladeWidth1.Precision = 0;
      this.edtBladeWidth1.ReadOnly = false;
      this.edtBladeWidth1.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtBladeWidth1, resources.GetString("edtBladeWidth1.ToolTip"));
      this.edtBladeWidth1.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // edtAllowance1
      // 
      this.edtAllowance1.AccessibleDescription = null;
      this.edtAllowance1.AccessibleName = null;
      resources.ApplyResources(this.edtAllowance1, "edtAllowance1");
      this.edtAllowance1.BackgroundImage = null;
      this.edtAllowance1.Name = "edtAllowance1";
      this.edtAllowance1.Precision = 0;
      this.edtAllowance1.ReadOnly = false;
      this.edtAllowance1.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtAllowance1, resources.GetString("edtAllowance1.ToolTip"));
      this.edtAllowance1.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // SawingRegimeForm
      // 
      this.AcceptButton = this.btnOK;
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.edtName);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.grpCrossCut);
      this.Controls.Add(this.grpDirectCut);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Font = null;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SawingRegimeForm";
      this.ShowInTaskbar = false;
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.grpDirectCut.ResumeLayout(false);
      this.grpCrossCut.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtAllowance0;
    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtBladeWidth0;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnOK;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnCancel;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpDirectCut;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtName;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtName;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpCrossCut;
    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtBladeWidth1;
    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtAllowance1;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.ToolTip toolTip1;
  }
}
