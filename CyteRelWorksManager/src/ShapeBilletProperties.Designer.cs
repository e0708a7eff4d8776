namespace CyteRel.Works.Manager
{
  partial class ShapeBilletProperties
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeBilletProperties));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.edtWaneEnd = new drarebex.ui.NamedValueEditor();
      this.edtWaneStart = new drarebex.ui.NamedValueEditor();
      this.edtLength = new drarebex.ui.NamedValueEditor();
      this.grpWane = new System.Windows.Forms.GroupBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.grpWane.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.AccessibleDescription = null;
      this.btnOK.AccessibleName = null;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.BackgroundImage = null;
      this.btnOK.Name = "btnOK";
      this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.OnOk);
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
      this.btnCancel.Click += new System.EventHandler(this.OnCancel);
      // 
      // edtWaneEnd
      // 
      this.edtWaneEnd.AccessibleDescription = null;
      this.edtWaneEnd.AccessibleName = null;
      resources.ApplyResources(this.edtWaneEnd, "edtWaneEnd");
      this.edtWaneEnd.BackgroundImage = null;
      this.edtWaneEnd.Name = "edtWaneEnd";
      this.edtWaneEnd.Precision = 0;
      this.edtWaneEnd.ReadOnly = false;
      this.edtWaneEnd.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtWaneEnd, resources.GetString("edtWaneEnd.ToolTip"));
      this.edtWaneEnd.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // edtWaneStart
      // 
      this.edtWaneStart.AccessibleDescription = null;
      this.edtWaneStart.AccessibleName = null;
      resources.ApplyResources(this.edtWaneStart, "edtWaneStart");
      this.edtWaneStart.BackgroundImage = null;
      this.edtWaneStart.Name = "edtWaneStart";
      this.edtWaneStart.Precision = 0;
      this.edtWaneStart.ReadOnly = false;
      this.edtWaneStart.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtWaneStart, resources.GetString("edtWaneStart.ToolTip"));
      this.edtWaneStart.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // edtLength
      // 
      this.edtLength.AccessibleDescription = null;
      this.edtLength.AccessibleName = null;
      resources.ApplyResources(this.edtLength, "edtLength");
      this.edtLength.BackgroundImage = null;
      this.edtLength.Name = "edtLength";
      this.edtLength.Precision = 0;
      this.edtLength.ReadOnly = false;
      this.edtLength.State = drarebex.ui.TDVR.DVR_VALID;
      this.toolTip1.SetToolTip(this.edtLength, resources.GetString("edtLength.ToolTip"));
      this.edtLength.ValueChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // grpWane
      // 
      this.grpWane.AccessibleDescription = null;
      this.grpWane.AccessibleName = null;
      resources.ApplyResources(this.grpWane, "grpWane");
      this.grpWane.BackgroundImage = null;
      this.grpWane.Controls.Add(this.edtWaneStart);
      this.grpWane.Controls.Add(this.edtWaneEnd);
      this.grpWane.Font = null;
      this.grpWane.Name = "grpWane";
      this.grpWane.TabStop = false;
      this.toolTip1.SetToolTip(this.grpWane, resources.GetString("grpWane.ToolTip"));
      // 
      // ShapeBilletProperties
      // 
      this.AcceptButton = this.btnOK;
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.grpWane);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.edtLength);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ShapeBilletProperties";
      this.ShowInTaskbar = false;
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.Load += new System.EventHandler(this.OnLoad);
      this.grpWane.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnOK;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnCancel;
    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWaneEnd;
    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWaneStart;
    [System.Reflection.Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtLength;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpWane;
    [System.Reflection.Obfuscation(Exclude = true)]
    private System.Windows.Forms.ToolTip toolTip1;
  }
}
