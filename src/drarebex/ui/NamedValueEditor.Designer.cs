namespace drarebex.ui {
    partial class NamedValueEditor {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NamedValueEditor));
            txtName = new System.Windows.Forms.Label();
            txtSign = new System.Windows.Forms.Label();
            edtValue = new CtrlEdit();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            // 
            // txtSign
            // 
            resources.ApplyResources(txtSign, "txtSign");
            txtSign.Name = "txtSign";
            // 
            // edtValue
            // 
            resources.ApplyResources(edtValue, "edtValue");
            edtValue.AutoCorrectOnLostFocus = false;
            edtValue.Name = "edtValue";
            edtValue.TDE = null;
            edtValue.TextChanged += new System.EventHandler(edtValue_TextChanged);
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // NamedValueEditor
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(edtValue);
            Controls.Add(txtSign);
            Controls.Add(txtName);
            Name = "NamedValueEditor";
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();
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
