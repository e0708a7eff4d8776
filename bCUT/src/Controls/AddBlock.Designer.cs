using System;
using System.Windows.Forms;

namespace CyteRel.bCUT.Controls
{
    public partial class AddBlock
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

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private CheckBox chkRotate;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private Panel blockPanel;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private Label label1;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private Label label2;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private TextBox txtX;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private TextBox txtY;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddBlock));
            this.chkRotate = new System.Windows.Forms.CheckBox();
            this.blockPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.txtY = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // chkRotate
            // 
            resources.ApplyResources(this.chkRotate, "chkRotate");
            this.chkRotate.Name = "chkRotate";
            this.chkRotate.UseVisualStyleBackColor = true;
            this.chkRotate.CheckedChanged += new System.EventHandler(this.OnRotate);
            // 
            // blockPanel
            // 
            resources.ApplyResources(this.blockPanel, "blockPanel");
            this.blockPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.blockPanel.Name = "blockPanel";
            this.blockPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.blockPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.blockPanel.Click += new System.EventHandler(this.OnBlockClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtX
            // 
            resources.ApplyResources(this.txtX, "txtX");
            this.txtX.Name = "txtX";
            this.txtX.ReadOnly = true;
            // 
            // txtY
            // 
            resources.ApplyResources(this.txtY, "txtY");
            this.txtY.Name = "txtY";
            this.txtY.ReadOnly = true;
            // 
            // AddBlock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.chkRotate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.blockPanel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBlock";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
