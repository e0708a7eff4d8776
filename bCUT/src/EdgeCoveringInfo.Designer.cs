namespace CyteRel.bCUT
{
    /// <summary>
    /// Description of EdgeCoveringInfo.
    /// </summary>
    public class EdgeCoveringInfo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label machineName;
        private System.Windows.Forms.GroupBox grpDetailEdges;
        private drarebex.ui.NamedValueEditor edtMinLength;
        private drarebex.ui.NamedValueEditor edtMaxLength;
        private System.Windows.Forms.GroupBox grpMaterialThickness;
        private drarebex.ui.NamedValueEditor edtMinThickness;
        private drarebex.ui.NamedValueEditor edtMaxThickness;
        private System.Windows.Forms.GroupBox grpProcessing;
        private drarebex.ui.NamedValueEditor edtOverhang;
        private drarebex.ui.NamedValueEditor edtMinRadius;
        private System.Windows.Forms.CheckBox chkCurvilinear;
        private System.Windows.Forms.Button btnClose;
        
        public EdgeCoveringInfo()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }
        
        public CyteRel.Works.Assets.IEdgeCoveringMachine Machine {
            set { 
                this.machineName.Text = value.FullName;
                this.edtMaxLength.Value = value.MaxEdgeLength;
                this.edtMinLength.Value = value.MinEdgeLength;
                this.edtMaxThickness.Value = value.MaxThickness;
                this.edtMinThickness.Value = value.MinThickness;
                this.edtOverhang.Value = value.Overhang;
                this.chkCurvilinear.Checked = !value.Rectilinear;
                this.edtMinRadius.Value = value.MinRadius;
            }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        #region Windows Forms Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdgeCoveringInfo));
        	this.machineName = new System.Windows.Forms.Label();
        	this.grpDetailEdges = new System.Windows.Forms.GroupBox();
        	this.edtMinLength = new drarebex.ui.NamedValueEditor();
        	this.edtMaxLength = new drarebex.ui.NamedValueEditor();
        	this.grpMaterialThickness = new System.Windows.Forms.GroupBox();
        	this.edtMinThickness = new drarebex.ui.NamedValueEditor();
        	this.edtMaxThickness = new drarebex.ui.NamedValueEditor();
        	this.grpProcessing = new System.Windows.Forms.GroupBox();
        	this.edtOverhang = new drarebex.ui.NamedValueEditor();
        	this.edtMinRadius = new drarebex.ui.NamedValueEditor();
        	this.chkCurvilinear = new System.Windows.Forms.CheckBox();
        	this.btnClose = new System.Windows.Forms.Button();
        	this.grpDetailEdges.SuspendLayout();
        	this.grpMaterialThickness.SuspendLayout();
        	this.grpProcessing.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// machineName
        	// 
        	this.machineName.AccessibleDescription = null;
        	this.machineName.AccessibleName = null;
        	resources.ApplyResources(this.machineName, "machineName");
        	this.machineName.Font = null;
        	this.machineName.Name = "machineName";
        	// 
        	// grpDetailEdges
        	// 
        	this.grpDetailEdges.AccessibleDescription = null;
        	this.grpDetailEdges.AccessibleName = null;
        	resources.ApplyResources(this.grpDetailEdges, "grpDetailEdges");
        	this.grpDetailEdges.BackgroundImage = null;
        	this.grpDetailEdges.Controls.Add(this.edtMinLength);
        	this.grpDetailEdges.Controls.Add(this.edtMaxLength);
        	this.grpDetailEdges.Font = null;
        	this.grpDetailEdges.Name = "grpDetailEdges";
        	this.grpDetailEdges.TabStop = false;
        	// 
        	// edtMinLength
        	// 
        	this.edtMinLength.AccessibleDescription = null;
        	this.edtMinLength.AccessibleName = null;
        	resources.ApplyResources(this.edtMinLength, "edtMinLength");
        	this.edtMinLength.BackgroundImage = null;
        	this.edtMinLength.Name = "edtMinLength";
        	this.edtMinLength.Precision = 0;
        	this.edtMinLength.ReadOnly = true;
        	this.edtMinLength.State = ((drarebex.ui.TDVR)(2));
        	// 
        	// edtMaxLength
        	// 
        	this.edtMaxLength.AccessibleDescription = null;
        	this.edtMaxLength.AccessibleName = null;
        	resources.ApplyResources(this.edtMaxLength, "edtMaxLength");
        	this.edtMaxLength.BackgroundImage = null;
        	this.edtMaxLength.Name = "edtMaxLength";
        	this.edtMaxLength.Precision = 0;
        	this.edtMaxLength.ReadOnly = true;
        	this.edtMaxLength.State = ((drarebex.ui.TDVR)(2));
        	// 
        	// grpMaterialThickness
        	// 
        	this.grpMaterialThickness.AccessibleDescription = null;
        	this.grpMaterialThickness.AccessibleName = null;
        	resources.ApplyResources(this.grpMaterialThickness, "grpMaterialThickness");
        	this.grpMaterialThickness.BackgroundImage = null;
        	this.grpMaterialThickness.Controls.Add(this.edtMinThickness);
        	this.grpMaterialThickness.Controls.Add(this.edtMaxThickness);
        	this.grpMaterialThickness.Font = null;
        	this.grpMaterialThickness.Name = "grpMaterialThickness";
        	this.grpMaterialThickness.TabStop = false;
        	// 
        	// edtMinThickness
        	// 
        	this.edtMinThickness.AccessibleDescription = null;
        	this.edtMinThickness.AccessibleName = null;
        	resources.ApplyResources(this.edtMinThickness, "edtMinThickness");
        	this.edtMinThickness.BackgroundImage = null;
        	this.edtMinThickness.Name = "edtMinThickness";
        	this.edtMinThickness.Precision = 0;
        	this.edtMinThickness.ReadOnly = true;
        	this.edtMinThickness.State = ((drarebex.ui.TDVR)(2));
        	// 
        	// edtMaxThickness
        	// 
        	this.edtMaxThickness.AccessibleDescription = null;
        	this.edtMaxThickness.AccessibleName = null;
        	resources.ApplyResources(this.edtMaxThickness, "edtMaxThickness");
        	this.edtMaxThickness.BackgroundImage = null;
        	this.edtMaxThickness.Name = "edtMaxThickness";
        	this.edtMaxThickness.Precision = 0;
        	this.edtMaxThickness.ReadOnly = true;
        	this.edtMaxThickness.State = ((drarebex.ui.TDVR)(2));
        	// 
        	// grpProcessing
        	// 
        	this.grpProcessing.AccessibleDescription = null;
        	this.grpProcessing.AccessibleName = null;
        	resources.ApplyResources(this.grpProcessing, "grpProcessing");
        	this.grpProcessing.BackgroundImage = null;
        	this.grpProcessing.Controls.Add(this.edtOverhang);
        	this.grpProcessing.Controls.Add(this.edtMinRadius);
        	this.grpProcessing.Controls.Add(this.chkCurvilinear);
        	this.grpProcessing.Font = null;
        	this.grpProcessing.Name = "grpProcessing";
        	this.grpProcessing.TabStop = false;
        	// 
        	// edtOverhang
        	// 
        	this.edtOverhang.AccessibleDescription = null;
        	this.edtOverhang.AccessibleName = null;
        	resources.ApplyResources(this.edtOverhang, "edtOverhang");
        	this.edtOverhang.BackgroundImage = null;
        	this.edtOverhang.Name = "edtOverhang";
        	this.edtOverhang.Precision = 1;
        	this.edtOverhang.ReadOnly = true;
        	this.edtOverhang.State = ((drarebex.ui.TDVR)(2));
        	// 
        	// edtMinRadius
        	// 
        	this.edtMinRadius.AccessibleDescription = null;
        	this.edtMinRadius.AccessibleName = null;
        	resources.ApplyResources(this.edtMinRadius, "edtMinRadius");
        	this.edtMinRadius.BackgroundImage = null;
        	this.edtMinRadius.Name = "edtMinRadius";
        	this.edtMinRadius.Precision = 0;
        	this.edtMinRadius.ReadOnly = true;
        	this.edtMinRadius.State = ((drarebex.ui.TDVR)(2));
        	// 
        	// chkCurvilinear
        	// 
        	this.chkCurvilinear.AccessibleDescription = null;
        	this.chkCurvilinear.AccessibleName = null;
        	resources.ApplyResources(this.chkCurvilinear, "chkCurvilinear");
        	this.chkCurvilinear.BackgroundImage = null;
        	this.chkCurvilinear.Font = null;
        	this.chkCurvilinear.Name = "chkCurvilinear";
        	this.chkCurvilinear.UseVisualStyleBackColor = true;
        	// 
        	// btnClose
        	// 
        	this.btnClose.AccessibleDescription = null;
        	this.btnClose.AccessibleName = null;
        	resources.ApplyResources(this.btnClose, "btnClose");
        	this.btnClose.BackgroundImage = null;
        	this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.btnClose.Font = null;
        	this.btnClose.Name = "btnClose";
        	this.btnClose.UseVisualStyleBackColor = true;
        	// 
        	// EdgeCoveringInfo
        	// 
        	this.AccessibleDescription = null;
        	this.AccessibleName = null;
        	resources.ApplyResources(this, "$this");
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.BackgroundImage = null;
        	this.Controls.Add(this.btnClose);
        	this.Controls.Add(this.grpProcessing);
        	this.Controls.Add(this.grpMaterialThickness);
        	this.Controls.Add(this.grpDetailEdges);
        	this.Controls.Add(this.machineName);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        	this.Icon = null;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "EdgeCoveringInfo";
        	this.ShowIcon = false;
        	this.grpDetailEdges.ResumeLayout(false);
        	this.grpMaterialThickness.ResumeLayout(false);
        	this.grpProcessing.ResumeLayout(false);
        	this.grpProcessing.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #endregion
    }
}
