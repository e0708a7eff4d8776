namespace CyteRel.bCUT
{
    partial class ImportXmlForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportXmlForm));
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.edtSetCount = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkSetFilenameAsTaskName = new System.Windows.Forms.CheckBox();
            this.cmbSaWMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
            this.btnPanelSawInfo = new System.Windows.Forms.Button();
            this.cmbEdgeMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
            this.btnEdgeMachineInfo = new System.Windows.Forms.Button();
            this.txtCuttingMachine = new System.Windows.Forms.Label();
            this.txtEdgeMachine = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkSetFilenameAddNumber = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProvider1.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.errorProvider1.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider1.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // edtSetCount
            // 
            resources.ApplyResources(this.edtSetCount, "edtSetCount");
            this.errorProvider1.SetError(this.edtSetCount, resources.GetString("edtSetCount.Error"));
            this.errorProvider1.SetIconAlignment(this.edtSetCount, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSetCount.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.edtSetCount, ((int)(resources.GetObject("edtSetCount.IconPadding"))));
            this.edtSetCount.Name = "edtSetCount";
            this.toolTip1.SetToolTip(this.edtSetCount, resources.GetString("edtSetCount.ToolTip"));
            this.edtSetCount.TextChanged += new System.EventHandler(this.OnCountChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // chkSetFilenameAsTaskName
            // 
            resources.ApplyResources(this.chkSetFilenameAsTaskName, "chkSetFilenameAsTaskName");
            this.errorProvider1.SetError(this.chkSetFilenameAsTaskName, resources.GetString("chkSetFilenameAsTaskName.Error"));
            this.errorProvider1.SetIconAlignment(this.chkSetFilenameAsTaskName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSetFilenameAsTaskName.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.chkSetFilenameAsTaskName, ((int)(resources.GetObject("chkSetFilenameAsTaskName.IconPadding"))));
            this.chkSetFilenameAsTaskName.Name = "chkSetFilenameAsTaskName";
            this.toolTip1.SetToolTip(this.chkSetFilenameAsTaskName, resources.GetString("chkSetFilenameAsTaskName.ToolTip"));
            this.chkSetFilenameAsTaskName.UseVisualStyleBackColor = true;
            this.chkSetFilenameAsTaskName.CheckedChanged += new System.EventHandler(this.OnTaskName);
            // 
            // cmbSaWMachine
            // 
            resources.ApplyResources(this.cmbSaWMachine, "cmbSaWMachine");
            this.cmbSaWMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cmbSaWMachine, resources.GetString("cmbSaWMachine.Error"));
            this.cmbSaWMachine.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cmbSaWMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbSaWMachine.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cmbSaWMachine, ((int)(resources.GetObject("cmbSaWMachine.IconPadding"))));
            this.cmbSaWMachine.Name = "cmbSaWMachine";
            this.cmbSaWMachine.SuitableType = null;
            this.toolTip1.SetToolTip(this.cmbSaWMachine, resources.GetString("cmbSaWMachine.ToolTip"));
            // 
            // btnPanelSawInfo
            // 
            resources.ApplyResources(this.btnPanelSawInfo, "btnPanelSawInfo");
            this.errorProvider1.SetError(this.btnPanelSawInfo, resources.GetString("btnPanelSawInfo.Error"));
            this.errorProvider1.SetIconAlignment(this.btnPanelSawInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPanelSawInfo.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnPanelSawInfo, ((int)(resources.GetObject("btnPanelSawInfo.IconPadding"))));
            this.btnPanelSawInfo.Image = global::CyteRel.bCUT.Properties.Resources.information;
            this.btnPanelSawInfo.Name = "btnPanelSawInfo";
            this.toolTip1.SetToolTip(this.btnPanelSawInfo, resources.GetString("btnPanelSawInfo.ToolTip"));
            this.btnPanelSawInfo.UseVisualStyleBackColor = true;
            this.btnPanelSawInfo.Click += new System.EventHandler(this.OnShowSawMachineInfo);
            // 
            // cmbEdgeMachine
            // 
            resources.ApplyResources(this.cmbEdgeMachine, "cmbEdgeMachine");
            this.cmbEdgeMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cmbEdgeMachine, resources.GetString("cmbEdgeMachine.Error"));
            this.cmbEdgeMachine.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cmbEdgeMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbEdgeMachine.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cmbEdgeMachine, ((int)(resources.GetObject("cmbEdgeMachine.IconPadding"))));
            this.cmbEdgeMachine.Name = "cmbEdgeMachine";
            this.cmbEdgeMachine.SuitableType = null;
            this.toolTip1.SetToolTip(this.cmbEdgeMachine, resources.GetString("cmbEdgeMachine.ToolTip"));
            // 
            // btnEdgeMachineInfo
            // 
            resources.ApplyResources(this.btnEdgeMachineInfo, "btnEdgeMachineInfo");
            this.errorProvider1.SetError(this.btnEdgeMachineInfo, resources.GetString("btnEdgeMachineInfo.Error"));
            this.errorProvider1.SetIconAlignment(this.btnEdgeMachineInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEdgeMachineInfo.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnEdgeMachineInfo, ((int)(resources.GetObject("btnEdgeMachineInfo.IconPadding"))));
            this.btnEdgeMachineInfo.Image = global::CyteRel.bCUT.Properties.Resources.information;
            this.btnEdgeMachineInfo.Name = "btnEdgeMachineInfo";
            this.toolTip1.SetToolTip(this.btnEdgeMachineInfo, resources.GetString("btnEdgeMachineInfo.ToolTip"));
            this.btnEdgeMachineInfo.UseVisualStyleBackColor = true;
            this.btnEdgeMachineInfo.Click += new System.EventHandler(this.OnShowEdgeCoveringMachineInfo);
            // 
            // txtCuttingMachine
            // 
            resources.ApplyResources(this.txtCuttingMachine, "txtCuttingMachine");
            this.errorProvider1.SetError(this.txtCuttingMachine, resources.GetString("txtCuttingMachine.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCuttingMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCuttingMachine.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCuttingMachine, ((int)(resources.GetObject("txtCuttingMachine.IconPadding"))));
            this.txtCuttingMachine.Name = "txtCuttingMachine";
            this.toolTip1.SetToolTip(this.txtCuttingMachine, resources.GetString("txtCuttingMachine.ToolTip"));
            // 
            // txtEdgeMachine
            // 
            resources.ApplyResources(this.txtEdgeMachine, "txtEdgeMachine");
            this.errorProvider1.SetError(this.txtEdgeMachine, resources.GetString("txtEdgeMachine.Error"));
            this.errorProvider1.SetIconAlignment(this.txtEdgeMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtEdgeMachine.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtEdgeMachine, ((int)(resources.GetObject("txtEdgeMachine.IconPadding"))));
            this.txtEdgeMachine.Name = "txtEdgeMachine";
            this.toolTip1.SetToolTip(this.txtEdgeMachine, resources.GetString("txtEdgeMachine.ToolTip"));
            // 
            // chkSetFilenameAddNumber
            // 
            resources.ApplyResources(this.chkSetFilenameAddNumber, "chkSetFilenameAddNumber");
            this.errorProvider1.SetError(this.chkSetFilenameAddNumber, resources.GetString("chkSetFilenameAddNumber.Error"));
            this.errorProvider1.SetIconAlignment(this.chkSetFilenameAddNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSetFilenameAddNumber.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.chkSetFilenameAddNumber, ((int)(resources.GetObject("chkSetFilenameAddNumber.IconPadding"))));
            this.chkSetFilenameAddNumber.Name = "chkSetFilenameAddNumber";
            this.toolTip1.SetToolTip(this.chkSetFilenameAddNumber, resources.GetString("chkSetFilenameAddNumber.ToolTip"));
            this.chkSetFilenameAddNumber.UseVisualStyleBackColor = true;
            // 
            // ImportXmlForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkSetFilenameAddNumber);
            this.Controls.Add(this.btnEdgeMachineInfo);
            this.Controls.Add(this.cmbEdgeMachine);
            this.Controls.Add(this.txtEdgeMachine);
            this.Controls.Add(this.cmbSaWMachine);
            this.Controls.Add(this.btnPanelSawInfo);
            this.Controls.Add(this.txtCuttingMachine);
            this.Controls.Add(this.chkSetFilenameAsTaskName);
            this.Controls.Add(this.edtSetCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportXmlForm";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private System.Windows.Forms.Label label1;
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private System.Windows.Forms.Button btnOK;
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private System.Windows.Forms.Button btnCancel;
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private System.Windows.Forms.TextBox edtSetCount;
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private System.Windows.Forms.ErrorProvider errorProvider1;
        [global::System.Reflection.Obfuscation(Exclude=true)]
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkSetFilenameAsTaskName;
        private System.Windows.Forms.Label txtEdgeMachine;
        private System.Windows.Forms.Button btnPanelSawInfo;
        private System.Windows.Forms.Label txtCuttingMachine;
        private System.Windows.Forms.Button btnEdgeMachineInfo;
        private System.Windows.Forms.CheckBox chkSetFilenameAddNumber;
        private WinApp.MvcControls.MvcComboBox cmbEdgeMachine;
        private WinApp.MvcControls.MvcComboBox cmbSaWMachine;
    }
}
