namespace drarebex.ui
{
    partial class UnNamedValueEditor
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnNamedValueEditor));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.edtValue = new drarebex.ui.CtrlEdit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // edtValue
            // 
            resources.ApplyResources(this.edtValue, "edtValue");
            this.edtValue.AutoCorrectOnLostFocus = false;
            this.edtValue.Name = "edtValue";
            this.edtValue.TDE = null;
            this.edtValue.TextChanged += new System.EventHandler(this.edtValue_TextChanged);
            // 
            // UnNamedValueEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edtValue);
            this.Name = "UnNamedValueEditor";
            this.Leave += new System.EventHandler(this.edtValue_TextChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        [System.Reflection.Obfuscation(Exclude = true)]
        private drarebex.ui.CtrlEdit edtValue;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
