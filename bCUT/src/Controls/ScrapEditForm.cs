/*
 * Runs a modal dialog for entering or editing a scrap piece cut from a sheet billet: its length
 * and width, four wane widths, quantity, comment and, when a scrap is given, its defects. One
 * constructor prefills the fields from the billet. The other chains to it and then overwrites them
 * from the scrap, allowing edits only when nothing is reserved and the lock counter is 0 or 1.
 * Value changes go through OnTextChanged and TopWaneChanged, which report problems through
 * OnInputError, and OnToggleError enables OK only while HasErrors is false. After OK the caller
 * reads the results through the properties, while defect changes go straight to the user context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.Works.Communication;
using CyteRel.WinApp;
using drarebex.ui;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Server;
using CyteRel.Works.Core;

namespace CyteRel.bCUT.Controls
{
    #region Declaration
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class ScrapEditForm : ErrorHandlingForm
    {
        /// <summary>
        /// Receives defect creation, modification and deletion, and has the defect list attached to
        /// it as a view.
        /// </summary>
        public IUserContext _context;
        /// <summary>
        /// The source billet; its length and width are the upper limits for the scrap size checked
        /// in OnTextChanged.
        /// </summary>
        private CyteRel.Works.Manufacturing.ISheetBillet _billet;
        /// <summary>
        /// May be null; the add and edit defect handlers then return without doing anything.
        /// </summary>
        private CyteRel.Works.Manufacturing.ISheetScrap _scrap;

        private System.ComponentModel.IContainer components = null;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox rgpWane;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnOK;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnCancel;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneRight;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneLeft;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneBottom;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtWaneTop;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.DimentionEditor edtScrapSize;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkAllEqual;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label1;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.NumericUpDown QuantityUpDown;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox edtComment;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label2;
        [Obfuscation(Exclude = true)]
        private ScrapEditForm.DefectView defectView;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ColumnHeader defectHeaderX;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ColumnHeader defectHeaderY;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ColumnHeader defectHeaderW;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ColumnHeader defectHeaderH;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnEdtDefect;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnDelDefect;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnAddDefect;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label3;
        #endregion

        #region Initialization
        /// <summary>
        /// The fields are assigned before InitializeComponent because adding defectView there calls
        /// OnControlAdded, which needs _context and _scrap. The editors exist only after
        /// InitializeComponent, so InitialValues and the prefill must follow it.
        /// </summary>
        public ScrapEditForm(CyteRel.Works.Manufacturing.ISheetBillet billet, IUserContext context, CyteRel.Works.Manufacturing.ISheetScrap scrap)
        {
            _context = context;
            _billet = billet;
            _scrap = scrap;

            InitializeComponent();
            InitialValues();
            // The scrap starts as the whole billet, with the billet's own wanes.
            edtScrapSize.First.Value = _billet.Dimension.Length;
            edtScrapSize.Second.Value = _billet.Dimension.Width;
            edtWaneBottom.Value = _billet.Wane.Bottom;
            edtWaneLeft.Value = _billet.Wane.Left;
            edtWaneRight.Value = _billet.Wane.Right;
            edtWaneTop.Value = _billet.Wane.Top;
            SetErrorIconInternal(edtScrapSize);
            SetErrorIconInternal(edtWaneBottom);
            SetErrorIconInternal(edtWaneLeft);
            SetErrorIconInternal(edtWaneRight);
            SetErrorIconInternal(edtWaneTop);

            // Defects cannot be edited in this mode; the scrap-based constructor decides whether
            // to enable them again.
            defectView.Enabled = false;
            btnAddDefect.Enabled = false;
            btnDelDefect.Enabled = false;
            btnEdtDefect.Enabled = false;
        }

        /// <summary>
        /// Chains with scrap.Billet so the size limits still come from the parent billet, then
        /// replaces the prefilled values with the scrap's own. The cast requires the scrap object
        /// to also implement ISheetBillet, otherwise it throws InvalidCastException.
        /// </summary>
        public ScrapEditForm(CyteRel.Works.Manufacturing.ISheetScrap scrap, IUserContext context)
            : this(scrap.Billet, context, scrap)
        {
            CyteRel.Works.Manufacturing.ISheetBillet scrapBillet = (CyteRel.Works.Manufacturing.ISheetBillet)scrap;
            edtWaneBottom.Value = scrapBillet.Wane.Bottom;
            edtWaneLeft.Value = scrapBillet.Wane.Left;
            edtWaneRight.Value = scrapBillet.Wane.Right;
            edtWaneTop.Value = scrapBillet.Wane.Top;
            edtScrapSize.Dimension = scrapBillet.Dimension;
            QuantityUpDown.Value = scrap.FreeQuantity;
            this.Comment = scrap.Comment;

            // Example: with ReservedQuantity 2, or with a LockedCounter of 2, every size and wane
            // editor and the add-defect button are disabled, but quantity and comment stay
            // editable.
            bool enabled = scrap.ReservedQuantity == 0 && (scrapBillet.LockedCounter == 1 || scrapBillet.LockedCounter == 0);
            chkAllEqual.Enabled = enabled;
            edtScrapSize.Enabled = enabled;
            edtWaneBottom.Enabled = enabled;
            edtWaneLeft.Enabled = enabled;
            edtWaneRight.Enabled = enabled;
            edtWaneTop.Enabled = enabled;

            defectView.Enabled = enabled;
            btnAddDefect.Enabled = enabled;
            // Edit and delete wait for a selection; see defectView_SelectedIndexChanged.
            btnDelDefect.Enabled = false;
            btnEdtDefect.Enabled = false;
        }

        /// <summary>
        /// Runs when InitializeComponent adds defectView to the form. It binds the view to the
        /// scrap and the defect type, then attaches it to the context so the view can be filled
        /// with matching defects.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (_context != null && e.Control == defectView)
            {
                defectView.SuitableType = typeof(CyteRel.Works.Manufacturing.IDefect);
                defectView.Scrap = _scrap;
                _context.AttachView(defectView);
            }
        }

        /// <summary>
        /// Unlike OnControlAdded, this does not check _context for null before detaching.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control == defectView)
                _context.DetachView(defectView);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads the editors live, so these properties reflect whatever is on screen; callers read
        /// them after the dialog returns OK.
        /// </summary>
        public CyteRel.Works.Core.Measures.SquareDimension Dimension
        {
            get { return edtScrapSize.Dimension; }
        }

        public CyteRel.Works.Core.Measures.MeasuredValue LeftWane
        {
            get { return edtWaneLeft.Value; }
        }

        public CyteRel.Works.Core.Measures.MeasuredValue RightWane
        {
            get { return edtWaneRight.Value; }
        }

        public CyteRel.Works.Core.Measures.MeasuredValue TopWane
        {
            get { return edtWaneTop.Value; }
        }

        public CyteRel.Works.Core.Measures.MeasuredValue BottomWane
        {
            get { return edtWaneBottom.Value; }
        }

        public int Quantity
        {
            // Truncates the decimal value; the designer sets the up-down's maximum to 100000 and
            // its starting value to 1.
            get { return (int)QuantityUpDown.Value; }
        }

        public string Comment
        {
            get { return edtComment.Text; }
            set { edtComment.Text = value; }
        }
        #endregion

        #region Implementations
        /// <summary>
        /// Sets up the size editor and the four wane editors with their starting values and
        /// validation mode; it runs from the first constructor before any value is assigned.
        /// </summary>
        private void InitialValues()
        {
            edtScrapSize.Initialize(CyteRel.Works.Core.Measures.MeasureSystem.Length.CreateDefault(1.0), CyteRel.Works.Core.Measures.MeasureSystem.Length.CreateDefault(1.0), EV_MODE.EVM_WARNING_ABOVEMAX, UI.CreateFromMillimeter(1.0));
            UI.InitLengthEditor(edtWaneBottom, 0.0, EV_MODE.EVM_WARNING_ABOVEMAX, 0.0);
            UI.InitLengthEditor(edtWaneLeft, 0.0, EV_MODE.EVM_WARNING_ABOVEMAX, 0.0);
            UI.InitLengthEditor(edtWaneRight, 0.0, EV_MODE.EVM_WARNING_ABOVEMAX, 0.0);
            UI.InitLengthEditor(edtWaneTop, 0.0, EV_MODE.EVM_WARNING_ABOVEMAX, 0.0);
        }

        #region Event handlers

        /// <summary>
        /// Wired to the size editor's Load event, not the form's. Because ValueChanged is
        /// subscribed only here, values set in the constructors do not pass through OnTextChanged.
        /// The editor's Leave event is already wired to OnTextChanged in the designer.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            edtScrapSize.Unit = UI.DefaultLengthUnit;
            edtWaneTop.Unit = UI.DefaultLengthUnit;
            edtWaneBottom.Unit = UI.DefaultLengthUnit;
            edtWaneLeft.Unit = UI.DefaultLengthUnit;
            edtWaneRight.Unit = UI.DefaultLengthUnit;
            edtScrapSize.ValueChanged += new drarebex.ui.DimentionEditor.ValueChangedDelegate(OnTextChanged);
        }

        protected override void OnToggleError()
        {
            // Keeps OK disabled while any input error is registered, so out-of-range values cannot
            // be confirmed with the button.
            btnOK.Enabled = !HasErrors;
        }

        private void TopWaneChanged(object sender, EventArgs e)
        {
            // Example: with a size of 1000 x 400, the smaller side is 400, so a top wane of 250
            // exceeds 200 and is reported as too large, leaving the other borders unchanged, while
            // 150 is copied to all three. This half-of-smaller-side limit applies only in shared
            // mode.
            string error = string.Empty;
            // In the shared-value mode the value is copied to the other borders. Otherwise the top
            // editor is checked like the other three borders, through OnTextChanged.
            if (edtWaneTop.Enabled && chkAllEqual.Checked)
            {
                error = String.Empty;
                if (!this.edtWaneTop.IsValid)
                {
                    error = CyteRel.bCUT.Properties.Strings.InvalidWaneValue;
                    OnInputError(sender, error);
                    return;
                }
                var value = edtWaneTop.Value;
                // Picks the smaller of length and width.
                var mid = edtScrapSize.First.Value;
                if (mid > edtScrapSize.Second.Value)
                    mid = edtScrapSize.Second.Value;
                if (value > mid / 2.0)
                    error = CyteRel.bCUT.Properties.Strings.LargeWaneValue;
                else
                {
                    edtWaneBottom.Value = value;
                    edtWaneLeft.Value = value;
                    edtWaneRight.Value = value;
                }
                OnInputError(sender, error);
            }
            else
                OnTextChanged(sender, e);
        }

        /// <summary>
        /// Checking the box copies the top value to the other three borders and locks them so that
        /// only the top editor drives them. Unchecking unlocks them but keeps the copied values.
        /// </summary>
        private void OnSetEqualWaneChanged(object sender, EventArgs e)
        {
            bool visible = chkAllEqual.Checked;
            if (visible)
            {
                var value = edtWaneTop.Value;
                edtWaneBottom.Value = value;
                edtWaneLeft.Value = value;
                edtWaneRight.Value = value;
            }
            edtWaneBottom.Enabled = !visible;
            edtWaneLeft.Enabled = !visible;
            edtWaneRight.Enabled = !visible;
        }

        /// <summary>
        /// Shared validator that picks its checks by sender. A valid size change also validates all
        /// four wanes again by calling itself once with each wane editor as sender, because the
        /// wane limits depend on the size.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            string error = string.Empty;
            if (sender == edtScrapSize)
            {
                if (!this.edtScrapSize.First.IsValid || !this.edtScrapSize.Second.IsValid)
                    error = CyteRel.bCUT.Properties.Strings.InvalidBilletSize;
                else
                {
                    // Each side may be at most the billet's matching side. Example: a 1200 x 300
                    // billet rejects a 1250 length or a 310 width.
                    if (edtScrapSize.First.Value > _billet.Dimension.Length ||
                        edtScrapSize.Second.Value > _billet.Dimension.Width)
                        error = CyteRel.bCUT.Properties.Strings.LargeScrapSize;
                }
                OnInputError(sender, error);
                if (error.Length == 0)
                {
                    OnTextChanged(edtWaneBottom, e);
                    OnTextChanged(edtWaneLeft, e);
                    OnTextChanged(edtWaneRight, e);
                    OnTextChanged(edtWaneTop, e);
                }
            }

            // Cleared so that a size error is not reported again for a wane sender. When the
            // sender is the size editor, the wane block below is skipped.
            error = string.Empty;
            if (sender == edtWaneBottom || sender == edtWaneLeft || sender == edtWaneRight || sender == edtWaneTop)
            {
                if (!this.edtWaneBottom.IsValid || !this.edtWaneLeft.IsValid || !this.edtWaneRight.IsValid || !this.edtWaneTop.IsValid)
                    error = CyteRel.bCUT.Properties.Strings.InvalidWaneValue;
                else
                {
                    // Opposite wanes must leave material between them. Example: with a width of
                    // 400, top 150 plus bottom 250 gives 400 >= 400, which is an error, while 150
                    // plus 249 passes. Top and bottom are measured against the width, left and
                    // right against the length.
                    if (edtWaneBottom.Value + edtWaneTop.Value >= edtScrapSize.Second.Value ||
                        edtWaneLeft.Value + edtWaneRight.Value >= edtScrapSize.First.Value)
                        error = CyteRel.bCUT.Properties.Strings.LargeWaneValue;
                }
                OnInputError(sender, error);
            }
        }

        /// <summary>
        /// Checks only the editors' own validity, not the range rules. Those are enforced by
        /// OnToggleError disabling the button. As AcceptButton, Enter also reaches this handler.
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            if (this.edtScrapSize.First.IsValid &&
                this.edtScrapSize.Second.IsValid &&
                this.edtWaneBottom.IsValid &&
                this.edtWaneLeft.IsValid &&
                this.edtWaneRight.IsValid &&
                this.edtWaneTop.IsValid)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }


        private void OnCancel(object sender, EventArgs e)
        {
            // btnCancel already carries DialogResult.Cancel in the designer; the handler also sets
            // it and closes explicitly.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void defectView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row, while deleting works on any number of rows.
            int selectedCount = defectView.SelectedItems.Count;
            this.btnEdtDefect.Enabled = (selectedCount == 1);
            this.btnDelDefect.Enabled = (selectedCount > 0);
        }

        /// <summary>
        /// Opens DefectForm with null to create a new defect. After OK it adds the result to the
        /// scrap's defect list unless it is already there, then registers it with the context. The
        /// cast requires _scrap to be a SheetScrapSet.
        /// </summary>
        private void OnAddDefect(object sender, EventArgs e)
        {
            if (_scrap == null)
                return;
            DefectForm form = new DefectForm(_scrap, null);
            if (form.ShowDialog() != DialogResult.OK)
                return;
            Defect defect = form._defect;
            SheetScrapSet set = (SheetScrapSet) _scrap;
            if (!set._defects.DefectList.Contains(defect))
                set._defects.AddDefect(defect);
            _context.CreateEntity(defect);
        }

        private void OnDelDefect(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = defectView.SelectedItems;
            try
            {
                // Walks backwards so that rows leaving the selection while defects are deleted do
                // not shift the indices that remain to be visited.
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = items[i];
                    Defect defect = (Defect) defectView.GetItemObject(item);
                    ((SheetScrapSet) _scrap)._defects.DefectList.Remove(defect);
                    string reason = string.Empty;
                    // A refused deletion shows the returned reason and the loop goes on with the
                    // next row.
                    if (!_context.DeleteEntity(defect, out reason))
                        CyteRel.WinApp.Report.Error(reason);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop; rows not yet reached stay untouched.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// With several rows selected, only the first is edited. The defect returned by DefectForm
        /// is wrapped in a DefectModifier that carries the scrap's ID as parent and the defect's
        /// ID, and is sent to the context.
        /// </summary>
        private void OnEditDefect(object sender, EventArgs e)
        {
            if (_scrap == null)
                return;
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = defectView.SelectedItems;
            if (items.Count < 1)
                return;
            ListViewItem item = items[0];
            Defect defect = (Defect) defectView.GetItemObject(item);
            DefectForm form = new DefectForm(_scrap, defect);
            if (form.ShowDialog() != DialogResult.OK)
                return;
            defect = form._defect;
            var modifier = new DefectModifier(defect);
            modifier._parentID = _scrap.ID;
            modifier._ID = defect.ID;
            _context.ModifyEntity(defect.ID, modifier);
        }

        /// <summary>
        /// Double-click skips the edit button's enabled state, but OnEditDefect still requires a
        /// selection and a non-null scrap.
        /// </summary>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            OnEditDefect(sender, e);
        }
        #endregion
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top wane editor is wired to TopWaneChanged while the other three go to
        /// OnTextChanged. Adding defectView to the form's controls here fires OnControlAdded.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrapEditForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rgpWane = new System.Windows.Forms.GroupBox();
            this.chkAllEqual = new System.Windows.Forms.CheckBox();
            this.edtWaneRight = new drarebex.ui.NamedValueEditor();
            this.edtWaneLeft = new drarebex.ui.NamedValueEditor();
            this.edtWaneBottom = new drarebex.ui.NamedValueEditor();
            this.edtWaneTop = new drarebex.ui.NamedValueEditor();
            this.edtScrapSize = new drarebex.ui.DimentionEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.QuantityUpDown = new System.Windows.Forms.NumericUpDown();
            this.edtComment = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.defectView = new ScrapEditForm.DefectView();
            this.defectHeaderX = new System.Windows.Forms.ColumnHeader();
            this.defectHeaderY = new System.Windows.Forms.ColumnHeader();
            this.defectHeaderW = new System.Windows.Forms.ColumnHeader();
            this.defectHeaderH = new System.Windows.Forms.ColumnHeader();
            this.btnEdtDefect = new System.Windows.Forms.Button();
            this.btnDelDefect = new System.Windows.Forms.Button();
            this.btnAddDefect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.rgpWane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuantityUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOk);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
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
            this.edtWaneRight.State = drarebex.ui.TDVR.TDVR_VALID;
            this.edtWaneRight.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // edtWaneLeft
            // 
            resources.ApplyResources(this.edtWaneLeft, "edtWaneLeft");
            this.edtWaneLeft.Name = "edtWaneLeft";
            this.edtWaneLeft.Precision = 0;
            this.edtWaneLeft.ReadOnly = false;
            this.edtWaneLeft.State = drarebex.ui.TDVR.TDVR_VALID;
            this.edtWaneLeft.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // edtWaneBottom
            // 
            resources.ApplyResources(this.edtWaneBottom, "edtWaneBottom");
            this.edtWaneBottom.Name = "edtWaneBottom";
            this.edtWaneBottom.Precision = 0;
            this.edtWaneBottom.ReadOnly = false;
            this.edtWaneBottom.State = drarebex.ui.TDVR.TDVR_VALID;
            this.edtWaneBottom.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // edtWaneTop
            // 
            resources.ApplyResources(this.edtWaneTop, "edtWaneTop");
            this.edtWaneTop.Name = "edtWaneTop";
            this.edtWaneTop.Precision = 0;
            this.edtWaneTop.ReadOnly = false;
            this.edtWaneTop.State = drarebex.ui.TDVR.TDVR_VALID;
            this.edtWaneTop.ValueChanged += new System.EventHandler(this.TopWaneChanged);
            // 
            // edtScrapSize
            // 
            resources.ApplyResources(this.edtScrapSize, "edtScrapSize");
            this.edtScrapSize.Name = "edtScrapSize";
            this.edtScrapSize.ReadOnly = false;
            this.edtScrapSize.Load += new System.EventHandler(this.OnLoad);
            this.edtScrapSize.Leave += new System.EventHandler(this.OnTextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // QuantityUpDown
            // 
            resources.ApplyResources(this.QuantityUpDown, "QuantityUpDown");
            this.QuantityUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.QuantityUpDown.Name = "QuantityUpDown";
            this.QuantityUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // edtComment
            // 
            resources.ApplyResources(this.edtComment, "edtComment");
            this.edtComment.Name = "edtComment";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // defectView
            // 
            this.defectView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.defectHeaderX,
                this.defectHeaderY,
                this.defectHeaderW,
                this.defectHeaderH});
            resources.ApplyResources(this.defectView, "defectView");
            this.defectView.FullRowSelect = true;
            this.defectView.GridLines = true;
            this.defectView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("defectView.Items")))});
            this.defectView.Name = "defectView";
            this.defectView.Scrap = null;
            this.defectView.SuitableType = null;
            this.defectView.UseCompatibleStateImageBehavior = false;
            this.defectView.View = System.Windows.Forms.View.Details;
            this.defectView.SelectedIndexChanged += new System.EventHandler(this.defectView_SelectedIndexChanged);
            this.defectView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            // 
            // defectHeaderX
            // 
            resources.ApplyResources(this.defectHeaderX, "defectHeaderX");
            // 
            // defectHeaderY
            // 
            resources.ApplyResources(this.defectHeaderY, "defectHeaderY");
            // 
            // defectHeaderW
            // 
            resources.ApplyResources(this.defectHeaderW, "defectHeaderW");
            // 
            // defectHeaderH
            // 
            resources.ApplyResources(this.defectHeaderH, "defectHeaderH");
            // 
            // btnEdtDefect
            // 
            resources.ApplyResources(this.btnEdtDefect, "btnEdtDefect");
            this.btnEdtDefect.Image = CyteRel.bCUT.Properties.Resources.pencil;
            this.btnEdtDefect.Name = "btnEdtDefect";
            this.btnEdtDefect.UseVisualStyleBackColor = true;
            this.btnEdtDefect.Click += new System.EventHandler(this.OnEditDefect);
            // 
            // btnDelDefect
            // 
            resources.ApplyResources(this.btnDelDefect, "btnDelDefect");
            this.btnDelDefect.Image = CyteRel.bCUT.Properties.Resources.delete;
            this.btnDelDefect.Name = "btnDelDefect";
            this.btnDelDefect.UseVisualStyleBackColor = true;
            this.btnDelDefect.Click += new System.EventHandler(this.OnDelDefect);
            // 
            // btnAddDefect
            // 
            resources.ApplyResources(this.btnAddDefect, "btnAddDefect");
            this.btnAddDefect.Image = CyteRel.bCUT.Properties.Resources.add;
            this.btnAddDefect.Name = "btnAddDefect";
            this.btnAddDefect.UseVisualStyleBackColor = true;
            this.btnAddDefect.Click += new System.EventHandler(this.OnAddDefect);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ScrapEditForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnEdtDefect);
            this.Controls.Add(this.btnDelDefect);
            this.Controls.Add(this.btnAddDefect);
            this.Controls.Add(this.defectView);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtComment);
            this.Controls.Add(this.QuantityUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edtScrapSize);
            this.Controls.Add(this.rgpWane);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScrapEditForm";
            this.ShowInTaskbar = false;
            this.rgpWane.ResumeLayout(false);
            this.rgpWane.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QuantityUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// List view that shows only the defects belonging to Scrap. IsSuitable filters model
        /// objects by parent ID, and each row keeps a DefectObserver in its Tag that supplies the
        /// four coordinate columns.
        /// </summary>
        public class DefectView : MvcListView
        {
            #region Declaration
            /// <summary>
            /// Captured once when the view is created and never changed afterwards.
            /// </summary>
            private readonly CyteRel.Works.Core.Measures.IMeasureUnit _displayUnit;
            private CyteRel.Works.Manufacturing.ISheetScrap _scrap;
            #endregion

            #region Initialization
            public DefectView()
            {
                _displayUnit = drarebex.ui.UI.DefaultLengthUnit;
            }
            #endregion

            #region Properties
            public CyteRel.Works.Core.Measures.IMeasureUnit DisplayUnit
            {
                get { return _displayUnit; }
            }

            public CyteRel.Works.Manufacturing.ISheetScrap Scrap
            {
                get { return _scrap; }
                set { _scrap = value; }
            }
            #endregion
            #region Implementation
            /// <summary>
            /// Example: a defect with _parentID 7 is shown only while Scrap.ID is 7; with no Scrap
            /// set, nothing is shown.
            /// </summary>
            public override bool IsSuitable(ModelObject obj)
            {
                Defect defect = obj as Defect;
                return defect != null && _scrap != null && defect._parentID == _scrap.ID;
            }

            /// <summary>
            /// Each model object gets its own new observer; the object itself is not inspected
            /// here.
            /// </summary>
            public override Observer CreateObserverFor(ModelObject obj)
            {
                return new DefectObserver();
            }

            public CyteRel.Works.Core.ModelObject GetItemObject(System.Windows.Forms.ListViewItem item)
            {
                // Assumes the row's Tag holds a DefectObserver, as set through CreateObserverFor;
                // any other Tag throws InvalidCastException.
                return ((DefectObserver)item.Tag).ModelObject;
            }

            public DefectObserver GetObserver(System.Windows.Forms.ListViewItem item)
            {
                return (DefectObserver)item.Tag;
            }
            #endregion

            public class DefectObserver : MvcListView.ListViewObserver
            {
                /// <summary>
                /// Shows the raw rectangle values with one decimal in the current culture. Example:
                /// X 12.345 becomes "12.3". The defected and locked flags are left as passed in.
                /// </summary>
                protected override string[] ItemColumns(ref bool defected, ref bool locked)
                {
                    Defect defect = (Defect) ModelObject;
                    string x = string.Format("{0:F1}", defect._rect.X);
                    string y = string.Format("{0:F1}", defect._rect.Y);
                    string w = string.Format("{0:F1}", defect._rect.W);
                    string h = string.Format("{0:F1}", defect._rect.H);
                    return new[] {x, y, w, h};
                }
            }
        }
    }
}
