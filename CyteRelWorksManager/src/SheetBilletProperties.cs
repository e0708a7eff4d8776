/*
 * Runs a modal dialog for entering a sheet billet's two-sided size and a wane width for each of
 * its four sides. Problems are reported through OnInputError from ErrorHandlingForm. The form then
 * calls OnToggleError, which keeps OK disabled while HasErrors is true. A size change re-checks
 * every wane against the new size. While "all equal" is checked, the top wane is mirrored to the
 * other three sides and those editors are locked. After OK, the caller reads the result from
 * Dimension and the four wane properties.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.WinApp;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manager.Properties;

namespace CyteRel.Works.Manager
{
    [Obfuscation(Exclude=true, ApplyToMembers=false)]
    internal class SheetBilletProperties : ErrorHandlingForm
	{
		private System.ComponentModel.IContainer components;
        [Obfuscation(Exclude=true)]
		private GroupBox rgpWane;
        [Obfuscation(Exclude = true)]
		private Button btnOK;
        [Obfuscation(Exclude = true)]
		private Button btnCancel;
        [Obfuscation(Exclude = true)]
		private NamedValueEditor edtWaneRight;
        [Obfuscation(Exclude = true)]
		private NamedValueEditor edtWaneLeft;
        [Obfuscation(Exclude = true)]
		private NamedValueEditor edtWaneBottom;
        [Obfuscation(Exclude = true)]
		private NamedValueEditor edtWaneTop;
        [Obfuscation(Exclude = true)]
		private DimentionEditor edtBilletSize;
        [Obfuscation(Exclude = true)]
		private CheckBox chkAllEqual;

        public SheetBilletProperties()
		{
			// Creates the editors that InitialValues and the SetErrorIconInternal calls use.
			InitializeComponent();
             
            InitialValues();
    		// Registers the five editors that are later passed as sender to OnInputError.
    		SetErrorIconInternal(edtBilletSize);
            SetErrorIconInternal(edtWaneBottom);
            SetErrorIconInternal(edtWaneLeft);
            SetErrorIconInternal(edtWaneRight);
            SetErrorIconInternal(edtWaneTop);
        }

        /// <summary>
        /// Fills the editors from an existing billet. The size is set before the wane sides, so
        /// the wanes are checked against the real size rather than the defaults.
        /// </summary>
        public SheetBilletProperties(ISheetBillet billet ): this()
		{
            // A null billet throws NullReferenceException here, after the default constructor has
            // already run.
            edtBilletSize.Dimension = billet.Dimension;
            edtWaneBottom.Value = billet.Wane.Bottom;
            edtWaneLeft.Value = billet.Wane.Left;
            edtWaneRight.Value = billet.Wane.Right;
            edtWaneTop.Value = billet.Wane.Top;
        }

        /// <summary>
        /// These properties read the live editor values, so they are meaningful only after the
        /// dialog closes with OK.
        /// </summary>
        public SquareDimension Dimension { get { return edtBilletSize.Dimension; } }

        public MeasuredValue LeftWane { get { return edtWaneLeft.Value; } }
        public MeasuredValue RightWane { get { return edtWaneRight.Value; } }
        public MeasuredValue TopWane { get { return edtWaneTop.Value; } }
        public MeasuredValue BottomWane { get { return edtWaneBottom.Value; } }

        private void InitialValues()
        {
            edtBilletSize.Initialize(MeasureSystem.Length.CreateDefault(1.0),
                MeasureSystem.Length.CreateDefault(1.0), EV_MODE.EM_KEY_UP, UI.CreateFromMillimeter(10));


            // Every wane starts at 0, and its value is updated on each key press.
            UI.InitLengthEditor(edtWaneBottom, 0, EV_MODE.EM_KEY_UP, 0);
            UI.InitLengthEditor(edtWaneLeft, 0, EV_MODE.EM_KEY_UP, 0);
            UI.InitLengthEditor(edtWaneRight, 0, EV_MODE.EM_KEY_UP, 0);
            UI.InitLengthEditor(edtWaneTop, 0, EV_MODE.EM_KEY_UP, 0);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // OnLoad is attached to the size editor's Load event, so these units are applied after
            // the constructors have set any values.
            edtBilletSize.Unit = UI.DefaultLengthUnit;
            edtWaneTop.Unit = UI.DefaultLengthUnit;
            edtWaneBottom.Unit = UI.DefaultLengthUnit;
            edtWaneLeft.Unit = UI.DefaultLengthUnit;
            edtWaneRight.Unit = UI.DefaultLengthUnit;

            // ValueChanged on the size editor is subscribed only here. Before Load, only its Leave
            // event reaches OnTextChanged, so setting Dimension in the billet constructor does not
            // start validation through ValueChanged.
            edtBilletSize.ValueChanged += OnTextChanged;
        }

        protected override void OnToggleError()
        {
            // The OK button is the gate for range errors, because OnOk itself checks only IsValid.
            btnOK.Enabled = !HasErrors;
        }

        /// <summary>
        /// While "all equal" is checked, the top value is copied to the other three sides.
        /// Otherwise the top value is checked like the other sides.
        /// </summary>
        private void TopWaneChanged(object sender, EventArgs e)
        {
            String msg = String.Empty;
            if (edtWaneTop.Enabled && chkAllEqual.Checked)
            {
                msg = String.Empty;
                // An unparseable top value is reported, and nothing is copied to the other sides.
                if (!edtWaneTop.IsValid)
                {
                    msg = Strings.InvalidWaneValue;
                    OnInputError(sender, msg);
                    return;
                }

                MeasuredValue topWane = edtWaneTop.Value;
                // The smaller side is used. For a 100 x 60 size, the limit is 30, so a top of 35
                // fails and a top of 20 passes. With all four sides equal, this matches the
                // paired-sides check in OnTextChanged.
                MeasuredValue size = edtBilletSize.First.Value;
                if (size > edtBilletSize.Second.Value) size = edtBilletSize.Second.Value;
                if (topWane > size / 2.0)
                {
                    msg = Strings.LargeWaneValue;
                    OnInputError(sender, msg);
                    return;
                }
                else
                {
                    // The empty message goes to the top editor before its value is copied to the
                    // other three sides.
                    OnInputError(sender, msg);
                    edtWaneBottom.Value = topWane;
                    edtWaneLeft.Value = topWane;
                    edtWaneRight.Value = topWane;
                }
            }
            else
            {
                // Without "all equal", the top side is checked by the same rules as the other
                // sides.
                OnTextChanged(sender, e);
            }
        }

        private void OnSetEqualWaneChanged(object sender, EventArgs e)
        {
            Boolean isEqual = chkAllEqual.Checked;
            if (isEqual)
            {
                // The top value is copied as it is, without the half-size check in TopWaneChanged.
                MeasuredValue topWane = edtWaneTop.Value;

                edtWaneBottom.Value = topWane;
                edtWaneLeft.Value = topWane;
                edtWaneRight.Value = topWane;
            }

            // Clearing the box unlocks the three sides but keeps the copied values.
            edtWaneBottom.Enabled = !isEqual;
            edtWaneLeft.Enabled = !isEqual;
            edtWaneRight.Enabled = !isEqual;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            String msg = String.Empty;
            // The size is validated first. If it is valid, each wane is re-checked with itself as
            // sender, so each wane's error reflects the new size. These nested calls go to the
            // wane branch below, and the top editor is checked here without mirroring.
            if (sender == edtBilletSize)
            {
                if (!edtBilletSize.First.IsValid || !edtBilletSize.Second.IsValid)
                {
                    msg = Strings.InvalidBilletSize;
                }
                OnInputError(sender, msg);
                if (msg.Length == 0)
                {
                    OnTextChanged(edtWaneBottom, e);
                    OnTextChanged(edtWaneLeft, e);
                    OnTextChanged(edtWaneRight, e);
                    OnTextChanged(edtWaneTop, e);
                }
            }
            // The message is reset so the size result does not leak into the wane branch, which is
            // skipped when the size editor is the sender.
            msg = String.Empty;
            if (sender == edtWaneBottom || sender == edtWaneLeft ||
                sender == edtWaneRight || sender == edtWaneTop)
            {
                if (!edtWaneBottom.IsValid || !edtWaneLeft.IsValid ||
                    !edtWaneRight.IsValid || !edtWaneTop.IsValid)
                {
                    msg = Strings.InvalidWaneValue;
                }
                else
                {
                    // Top and bottom are measured against Second, and left and right against
                    // First. For example, with Second = 60, a top of 25 and a bottom of 40 sum to
                    // 65, which is LargeWaneValue.
                    if (edtWaneBottom.Value + edtWaneTop.Value > edtBilletSize.Second.Value ||
                        edtWaneLeft.Value + edtWaneRight.Value > edtBilletSize.First.Value)
                    {
                        msg = Strings.LargeWaneValue;
                    }
                }
                // Only the sender's error is set or cleared here.
                OnInputError(sender, msg);
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (edtBilletSize.First.IsValid &&
                edtBilletSize.Second.IsValid &&
                edtWaneBottom.IsValid &&
                edtWaneLeft.IsValid &&
                edtWaneRight.IsValid &&
                edtWaneTop.IsValid)
            {
                // Reached only when every editor parses. Range errors are handled through the OK
                // button's Enabled state.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Also reached by Escape, because btnCancel is the CancelButton and its DialogResult
            // is Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form is disposed after any components, whether or not disposing is true.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetBilletProperties));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rgpWane = new System.Windows.Forms.GroupBox();
            this.chkAllEqual = new System.Windows.Forms.CheckBox();
            this.edtWaneRight = new drarebex.ui.NamedValueEditor();
            this.edtWaneLeft = new drarebex.ui.NamedValueEditor();
            this.edtWaneBottom = new drarebex.ui.NamedValueEditor();
            this.edtWaneTop = new drarebex.ui.NamedValueEditor();
            this.edtBilletSize = new drarebex.ui.DimentionEditor();
            this.rgpWane.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(OnOk);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(OnCancel);
            // 
            // rgpWane
            // 
            this.rgpWane.Controls.Add(this.chkAllEqual);
            this.rgpWane.Controls.Add(this.edtWaneRight);
            this.rgpWane.Controls.Add(this.edtWaneLeft);
            this.rgpWane.Controls.Add(this.edtWaneBottom);
            this.rgpWane.Controls.Add(this.edtWaneTop);
            resources.ApplyResources(this.rgpWane, "rgpWane");
            this.rgpWane.Name = "rgpWane";
            this.rgpWane.TabStop = false;
            // 
            // chkAllEqual
            // 
            resources.ApplyResources(this.chkAllEqual, "chkAllEqual");
            this.chkAllEqual.Name = "chkAllEqual";
            this.chkAllEqual.UseVisualStyleBackColor = true;
            this.chkAllEqual.CheckedChanged += new System.EventHandler(this.OnSetEqualWaneChanged);
            // 
            // edtWaneRight
            // 
            resources.ApplyResources(this.edtWaneRight, "edtWaneRight");
            this.edtWaneRight.Name = "edtWaneRight";
            this.edtWaneRight.Precision = 0;
            this.edtWaneRight.ReadOnly = false;
            this.edtWaneRight.ValueChanged += new System.EventHandler(OnTextChanged);
            // 
            // edtWaneLeft
            // 
            resources.ApplyResources(this.edtWaneLeft, "edtWaneLeft");
            this.edtWaneLeft.Name = "edtWaneLeft";
            this.edtWaneLeft.Precision = 0;
            this.edtWaneLeft.ReadOnly = false;
            this.edtWaneLeft.ValueChanged += new System.EventHandler(OnTextChanged);
            // 
            // edtWaneBottom
            // 
            resources.ApplyResources(this.edtWaneBottom, "edtWaneBottom");
            this.edtWaneBottom.Name = "edtWaneBottom";
            this.edtWaneBottom.Precision = 0;
            this.edtWaneBottom.ReadOnly = false;
            this.edtWaneBottom.ValueChanged += new System.EventHandler(OnTextChanged);
            // 
            // edtWaneTop
            // 
            resources.ApplyResources(this.edtWaneTop, "edtWaneTop");
            this.edtWaneTop.Name = "edtWaneTop";
            this.edtWaneTop.Precision = 0;
            this.edtWaneTop.ReadOnly = false;
            this.edtWaneTop.ValueChanged += new System.EventHandler(this.TopWaneChanged);
            // 
            // edtBilletSize
            // 
            resources.ApplyResources(this.edtBilletSize, "edtBilletSize");
            this.edtBilletSize.Name = "edtBilletSize";
            this.edtBilletSize.ReadOnly = false;
            this.edtBilletSize.Load += OnLoad;
            this.edtBilletSize.Leave += new System.EventHandler(this.OnTextChanged);
            // 
            // SheetBilletProperties
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.edtBilletSize);
            this.Controls.Add(this.rgpWane);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SheetBilletProperties";
            this.ShowInTaskbar = false;
            this.rgpWane.ResumeLayout(false);
            this.rgpWane.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
