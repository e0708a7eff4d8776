namespace CyteRel.WinApp
{
    partial class NamedValueEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NamedValueEditor));
            this.txtName = new System.Windows.Forms.Label();
            this.txtSign = new System.Windows.Forms.Label();
            this.edtValue = new CyteRel.WinApp.CtrlEdit();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtSign
            // 
            resources.ApplyResources(this.txtSign, "txtSign");
            this.txtSign.Name = "txtSign";
            // 
            // edtValue
            // 
            resources.ApplyResources(this.edtValue, "edtValue");
            this.edtValue.AutoCorrectOnLostFocus = false;
            this.edtValue.Name = "edtValue";
            this.edtValue.TDE = null;
            this.edtValue.TextChanged += new System.EventHandler(this.edtValue_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // NamedValueEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edtValue);
            this.Controls.Add(this.txtSign);
            this.Controls.Add(this.txtName);
            this.Name = "NamedValueEditor";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label txtName;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label txtSign;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CtrlEdit edtValue;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
