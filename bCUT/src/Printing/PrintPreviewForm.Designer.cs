namespace CyteRel.bCUT.Printing
{
    partial class PrintPreviewForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewForm));
			this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			this.pageUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnDoc1 = new System.Windows.Forms.Button();
			this.btnDoc2 = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnDoc2x1 = new System.Windows.Forms.Button();
			this.btnExcel = new System.Windows.Forms.Button();
			this.btnPageSettings = new System.Windows.Forms.Button();
			this._printDialog = new System.Windows.Forms.PrintDialog();
			((System.ComponentModel.ISupportInitialize)this.pageUpDown).BeginInit();
			this.SuspendLayout();
			// 
			// printPreviewControl
			// 
			resources.ApplyResources(this.printPreviewControl, "printPreviewControl");
			this.printPreviewControl.Name = "printPreviewControl";
			this.toolTip.SetToolTip(this.printPreviewControl, resources.GetString("printPreviewControl.ToolTip"));
			this.printPreviewControl.StartPageChanged += new System.EventHandler(this.PageChanged);
			// 
			// pageUpDown
			// 
			resources.ApplyResources(this.pageUpDown, "pageUpDown");
			this.pageUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.pageUpDown.Name = "pageUpDown";
			this.toolTip.SetToolTip(this.pageUpDown, resources.GetString("pageUpDown.ToolTip"));
			this.pageUpDown.ValueChanged += new System.EventHandler(this.PageNum);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.Image = global::CyteRel.bCUT.Properties.Resources.Print_x32;
			this.btnPrint.Name = "btnPrint";
			this.toolTip.SetToolTip(this.btnPrint, resources.GetString("btnPrint.ToolTip"));
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.OnPrint);
			// 
			// btnDoc1
			// 
			resources.ApplyResources(this.btnDoc1, "btnDoc1");
			this.btnDoc1.Image = global::CyteRel.bCUT.Properties.Resources.Document_1_x32;
			this.btnDoc1.Name = "btnDoc1";
			this.toolTip.SetToolTip(this.btnDoc1, resources.GetString("btnDoc1.ToolTip"));
			this.btnDoc1.UseVisualStyleBackColor = true;
			this.btnDoc1.Click += new System.EventHandler(this.OnePage);
			// 
			// btnDoc2
			// 
			resources.ApplyResources(this.btnDoc2, "btnDoc2");
			this.btnDoc2.Image = global::CyteRel.bCUT.Properties.Resources.Document_2_x32;
			this.btnDoc2.Name = "btnDoc2";
			this.toolTip.SetToolTip(this.btnDoc2, resources.GetString("btnDoc2.ToolTip"));
			this.btnDoc2.UseVisualStyleBackColor = true;
			this.btnDoc2.Click += new System.EventHandler(this.TwoPage);
			// 
			// btnExit
			// 
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Image = global::CyteRel.bCUT.Properties.Resources.delete_32;
			this.btnExit.Name = "btnExit";
			this.toolTip.SetToolTip(this.btnExit, resources.GetString("btnExit.ToolTip"));
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.OnExit);
			// 
			// btnDoc2x1
			// 
			resources.ApplyResources(this.btnDoc2x1, "btnDoc2x1");
			this.btnDoc2x1.Image = global::CyteRel.bCUT.Properties.Resources.Document_2_hor_x32;
			this.btnDoc2x1.Name = "btnDoc2x1";
			this.toolTip.SetToolTip(this.btnDoc2x1, resources.GetString("btnDoc2x1.ToolTip"));
			this.btnDoc2x1.UseVisualStyleBackColor = true;
			this.btnDoc2x1.Click += new System.EventHandler(this.TwoPageHorizontal);
			// 
			// btnExcel
			// 
			resources.ApplyResources(this.btnExcel, "btnExcel");
			this.btnExcel.Image = CyteRel.bCUT.Properties.Resources.excel_32;
			this.btnExcel.Name = "btnExcel";
			this.toolTip.SetToolTip(this.btnExcel, resources.GetString("btnExcel.ToolTip"));
			this.btnExcel.UseVisualStyleBackColor = true;
			this.btnExcel.Click += new System.EventHandler(this.OnExcel);
			// 
			// btnPageSettings
			// 
			resources.ApplyResources(this.btnPageSettings, "btnPageSettings");
			this.btnPageSettings.Image = global::CyteRel.bCUT.Properties.Resources.page_settings_x32;
			this.btnPageSettings.Name = "btnPageSettings";
			this.toolTip.SetToolTip(this.btnPageSettings, resources.GetString("btnPageSettings.ToolTip"));
			this.btnPageSettings.UseVisualStyleBackColor = true;
			this.btnPageSettings.Click += new System.EventHandler(this.OnChangePageSettings);
			// 
			// _printDialog
			// 
			this._printDialog.UseEXDialog = true;
			// 
			// PrintPreviewForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnPageSettings);
			this.Controls.Add(this.btnExcel);
			this.Controls.Add(this.btnDoc2x1);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnDoc2);
			this.Controls.Add(this.btnDoc1);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pageUpDown);
			this.Controls.Add(this.printPreviewControl);
			this.MinimizeBox = false;
			this.Name = "PrintPreviewForm";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.ComponentModel.ISupportInitialize)(this.pageUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.PrintPreviewControl printPreviewControl;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.NumericUpDown pageUpDown;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label1;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnPrint;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolTip toolTip;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnDoc1;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnDoc2;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnExit;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.PrintDialog _printDialog;
		[System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnDoc2x1;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnPageSettings;
    }
}
