namespace drarebex.ui {
    partial class DimentionEditor {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimentionEditor));
            grpName = new System.Windows.Forms.GroupBox();
            edtLength = new NamedValueEditor();
            edtWidth = new NamedValueEditor();
            grpName.SuspendLayout();
            SuspendLayout();
            // 
            // grpName
            // 
            grpName.AccessibleDescription = null;
            grpName.AccessibleName = null;
            resources.ApplyResources(grpName, "grpName");
            grpName.BackgroundImage = null;
            grpName.Controls.Add(edtLength);
            grpName.Controls.Add(edtWidth);
            grpName.Font = null;
            grpName.Name = "grpName";
            grpName.TabStop = false;
            // 
            // edtLength
            // 
            edtLength.AccessibleDescription = null;
            edtLength.AccessibleName = null;
            resources.ApplyResources(edtLength, "edtLength");
            edtLength.BackgroundImage = null;
            edtLength.Name = "edtLength";
            edtLength.Precision = 0;
            edtLength.ReadOnly = false;
            edtLength.State = TDVR.ValidValue;
            // 
            // edtWidth
            // 
            edtWidth.AccessibleDescription = null;
            edtWidth.AccessibleName = null;
            resources.ApplyResources(edtWidth, "edtWidth");
            edtWidth.BackgroundImage = null;
            edtWidth.Name = "edtWidth";
            edtWidth.Precision = 0;
            edtWidth.ReadOnly = false;
            edtWidth.State = TDVR.ValidValue;
            // 
            // DimentionEditor
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(grpName);
            Name = "DimentionEditor";
            grpName.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox grpName;
        [System.Reflection.Obfuscation(Exclude = true)]
        private NamedValueEditor edtLength;
        [System.Reflection.Obfuscation(Exclude = true)]
        private NamedValueEditor edtWidth;
    }
}
