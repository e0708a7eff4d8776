/*
 * Dialog for placing a rectangular defect on a sheet scrap. The constructor shows the scrap's size
 * and wane as read-only values and fills the X, Y, width and height editors from the given defect,
 * or from 0, 0, 1, 1 mm when none is given. Each edit checks the value against the scrap's length
 * and width, reports the editor's state through OnInputError, and, unless the value is negative,
 * copies all four editors into _defect. OK copies them once more and closes, and the caller reads
 * the result from the public _defect field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using CyteRel.WinApp;
using CyteRel.Works.Communication;
using CyteRel.Works.Server;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT.Controls
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class DefectForm : ErrorHandlingForm
    {
        /// <summary>
        /// The defect being edited; a new one is created when the constructor gets null, and its
        /// rectangle follows the editors as they change.
        /// </summary>
        public Defect _defect;       
        ISheetScrap _scrap;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Stores the bare numbers from InCurrentUnits, while the constructor reads the rectangle
        /// back as millimetres, so both sides rely on the editors staying in millimetres.
        /// </summary>
        private void ReadProcessValues()
        {                        
            _defect._rect.X = edtXpos.Value.InCurrentUnits;
            _defect._rect.Y = edtYpos.Value.InCurrentUnits;
            _defect._rect.W = edtWsize.Value.InCurrentUnits;
            _defect._rect.H = edtHsize.Value.InCurrentUnits; 
        }
        #region CreateDispose
        /// <summary>
        /// Lower bound used by OnTextChanged to detect a negative length.
        /// </summary>
        private readonly CyteRel.Works.Core.Measures.MeasuredValue zeroValue = new CyteRel.Works.Core.Measures.MeasuredValue(0, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
        private readonly CyteRel.Works.Core.Measures.MeasuredValue minValue = new CyteRel.Works.Core.Measures.MeasuredValue(0.1, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

        public DefectForm(ISheetScrap scrap, Defect defect)            
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _scrap = scrap;

            // The scrap size and wane are for display only: they are disabled below and never read
            // back.
            edtScrapSize.First.Value = scrap.Dimension.Length;
            edtScrapSize.Second.Value = scrap.Dimension.Width;

            edtWaneTop.Value = scrap.Wane.Top;
            edtWaneBottom.Value = scrap.Wane.Bottom;
            edtWaneRight.Value = scrap.Wane.Right;
            edtWaneLeft.Value = scrap.Wane.Left;

            edtScrapSize.First.Enabled = false;
            edtScrapSize.Second.Enabled = false;
            edtWaneTop.Enabled = false;
            edtWaneBottom.Enabled = false;
            edtWaneRight.Enabled = false;
            edtWaneLeft.Enabled = false;


            // With no defect the editors start at position 0, 0 and size 1 by 1 mm.
            double x = defect== null ? 0 : defect._rect.X;
            double y = defect == null ? 0 : defect._rect.Y;
            double w = defect == null ? 1 : defect._rect.W;
            double h = defect == null ? 1 : defect._rect.H;

            if (defect == null)
            {
                _defect = new Defect();                
            }
            else
                _defect = defect;

            edtXpos.Value = new MeasuredValue(x, MeasureSystem.Millimeter);
            edtYpos.Value = new MeasuredValue(y, MeasureSystem.Millimeter);
            edtWsize.Value = new MeasuredValue(w, MeasureSystem.Millimeter);
            edtHsize.Value = new MeasuredValue(h, MeasureSystem.Millimeter);
            
            // Set on both a new and a passed-in defect, tying it to this scrap.
            _defect._parentID = scrap.ID;          
            
            SetErrorIconInternal(edtXpos);
            SetErrorIconInternal(edtYpos);
            SetErrorIconInternal(edtWsize);
            SetErrorIconInternal(edtHsize);
            SetErrorIconAlignmentFor(edtXpos, ErrorIconAlignment.TopRight);
            SetErrorIconAlignmentFor(edtYpos, ErrorIconAlignment.TopRight);
            SetErrorIconAlignmentFor(edtWsize, ErrorIconAlignment.TopRight);
            SetErrorIconAlignmentFor(edtHsize, ErrorIconAlignment.TopRight);
        }
        #endregion // CreateDispose

        #region Handlers
        private void OnTextChanged(object sender, EventArgs e)
        {                           
            drarebex.ui.NamedValueEditor edit = sender as drarebex.ui.NamedValueEditor;
            if (edit == null)
                 return;  

            MeasuredValue value = edit.Value;
            string msg = string.Empty;
            

            // A negative value only sets msg, which stops ReadProcessValues below; the error that
            // is shown comes from the editor's own state string.
            if (value < zeroValue)
                msg = Properties.Strings.Error_NegativeLength;
            
                
                // Position must lie inside the scrap: with a length of 1000, X = 1000 is invalid
                // and X = 999 is allowed.
                if (sender == edtXpos)
                {
                    if (value >= _scrap.Dimension.Length)
                        edit.State = drarebex.ui.TDVR.Invalid;
                }
                else if (sender == edtYpos)
                {
                    if (value >= _scrap.Dimension.Width)
                        edit.State = drarebex.ui.TDVR.Invalid;
                }
                else if (sender == edtWsize)
                {
                    // The right edge may touch the scrap but not pass it: with length 1000 and X =
                    // 900, a width of 100 gives 1000 and is allowed, while 150 gives 1050 and
                    // marks the editor invalid. This uses the current X, so changing X later does
                    // not recheck the width.
                    if ((value + edtXpos.Value) > _scrap.Dimension.Length)
                        edit.State = drarebex.ui.TDVR.Invalid;
                }
                else if (sender == edtHsize)
                {
                    if ((value + edtYpos.Value) > _scrap.Dimension.Width)
                        edit.State = drarebex.ui.TDVR.Invalid;
                }

                // Reports whatever state the editor now holds, including an Invalid set just
                // above, so the base form can disable OK.
                OnInputError(edit, edit.GetStateString());

            if (msg == string.Empty)
            {
                ReadProcessValues();
            }

        }

        /// <summary>
        /// OK stays enabled only while no editor reports an error.
        /// </summary>
        protected override void OnToggleError()
        {
            btnOK.Enabled = !this.HasErrors;
        }

        /// <summary>
        /// Copies the values again so _defect matches the editors even if the last edit was skipped
        /// as negative; the button's DialogResult of OK is what the caller sees.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            ReadProcessValues();
            this.Close();
        }

        #endregion //Handlers
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Here components holds toolTip1, so disposing the form also releases the tooltip.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefectForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.edtXpos = new drarebex.ui.NamedValueEditor();
            this.edtYpos = new drarebex.ui.NamedValueEditor();
            this.edtWsize = new drarebex.ui.NamedValueEditor();
            this.edtHsize = new drarebex.ui.NamedValueEditor();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.edtScrapSize = new drarebex.ui.DimentionEditor();
            this.rgpWane = new System.Windows.Forms.GroupBox();
            this.edtWaneRight = new drarebex.ui.NamedValueEditor();
            this.edtWaneLeft = new drarebex.ui.NamedValueEditor();
            this.edtWaneBottom = new drarebex.ui.NamedValueEditor();
            this.edtWaneTop = new drarebex.ui.NamedValueEditor();
            this.groupBox2.SuspendLayout();
            this.rgpWane.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // edtXpos
            // 
            resources.ApplyResources(this.edtXpos, "edtXpos");
            this.edtXpos.Name = "edtXpos";
            this.edtXpos.Precision = 1;
            this.edtXpos.ReadOnly = false;
            this.edtXpos.State = drarebex.ui.TDVR.DATA_FORM;
            this.toolTip1.SetToolTip(this.edtXpos, resources.GetString("edtXpos.ToolTip"));
            this.edtXpos.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // edtYpos
            // 
            resources.ApplyResources(this.edtYpos, "edtYpos");
            this.edtYpos.Name = "edtYpos";
            this.edtYpos.Precision = 1;
            this.edtYpos.ReadOnly = false;
            this.edtYpos.State = drarebex.ui.TDVR.DATA_FORM;
            this.toolTip1.SetToolTip(this.edtYpos, resources.GetString("edtYpos.ToolTip"));
            this.edtYpos.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // edtWsize
            // 
            resources.ApplyResources(this.edtWsize, "edtWsize");
            this.edtWsize.Name = "edtWsize";
            this.edtWsize.Precision = 1;
            this.edtWsize.ReadOnly = false;
            this.edtWsize.State = drarebex.ui.TDVR.DATA_FORM;
            this.toolTip1.SetToolTip(this.edtWsize, resources.GetString("edtWsize.ToolTip"));
            this.edtWsize.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // edtHsize
            // 
            resources.ApplyResources(this.edtHsize, "edtHsize");
            this.edtHsize.Name = "edtHsize";
            this.edtHsize.Precision = 1;
            this.edtHsize.ReadOnly = false;
            this.edtHsize.State = drarebex.ui.TDVR.DATA_FORM;
            this.toolTip1.SetToolTip(this.edtHsize, resources.GetString("edtHsize.ToolTip"));
            this.edtHsize.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.edtXpos);
            this.groupBox2.Controls.Add(this.edtYpos);
            this.groupBox2.Controls.Add(this.edtHsize);
            this.groupBox2.Controls.Add(this.edtWsize);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // edtScrapSize
            // 
            resources.ApplyResources(this.edtScrapSize, "edtScrapSize");
            this.edtScrapSize.Name = "edtScrapSize";
            this.edtScrapSize.ReadOnly = false;
            // 
            // rgpWane
            // 
            this.rgpWane.Controls.Add(this.edtWaneRight);
            this.rgpWane.Controls.Add(this.edtWaneLeft);
            this.rgpWane.Controls.Add(this.edtWaneBottom);
            this.rgpWane.Controls.Add(this.edtWaneTop);
            resources.ApplyResources(this.rgpWane, "rgpWane");
            this.rgpWane.Name = "rgpWane";
            this.rgpWane.TabStop = false;
            // 
            // edtWaneRight
            // 
            resources.ApplyResources(this.edtWaneRight, "edtWaneRight");
            this.edtWaneRight.Name = "edtWaneRight";
            this.edtWaneRight.Precision = 1;
            this.edtWaneRight.ReadOnly = false;
            this.edtWaneRight.State = drarebex.ui.TDVR.DATA_FORM;
            // 
            // edtWaneLeft
            // 
            resources.ApplyResources(this.edtWaneLeft, "edtWaneLeft");
            this.edtWaneLeft.Name = "edtWaneLeft";
            this.edtWaneLeft.Precision = 1;
            this.edtWaneLeft.ReadOnly = false;
            this.edtWaneLeft.State = drarebex.ui.TDVR.DATA_FORM;
            // 
            // edtWaneBottom
            // 
            resources.ApplyResources(this.edtWaneBottom, "edtWaneBottom");
            this.edtWaneBottom.Name = "edtWaneBottom";
            this.edtWaneBottom.Precision = 1;
            this.edtWaneBottom.ReadOnly = false;
            this.edtWaneBottom.State = drarebex.ui.TDVR.DATA_FORM;
            // 
            // edtWaneTop
            // 
            resources.ApplyResources(this.edtWaneTop, "edtWaneTop");
            this.edtWaneTop.Name = "edtWaneTop";
            this.edtWaneTop.Precision = 1;
            this.edtWaneTop.ReadOnly = false;
            this.edtWaneTop.State = drarebex.ui.TDVR.DATA_FORM;
            // 
            // DefectForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.rgpWane);
            this.Controls.Add(this.edtScrapSize);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefectForm";
            this.ShowInTaskbar = false;
            this.groupBox2.ResumeLayout(false);
            this.rgpWane.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion //Windows Form Designer generated code

        [Obfuscation(Exclude = true)]
        private Button btnOK;
        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private ToolTip toolTip1;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtXpos;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtYpos;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWsize;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtHsize;
        [Obfuscation(Exclude = true)]
        private GroupBox groupBox2;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.DimentionEditor edtScrapSize;
        [Obfuscation(Exclude = true)]
        private GroupBox rgpWane;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneRight;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneLeft;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneBottom;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneTop;        
    }
}
