/*
 * Loads the HoldLnc options from ServerSettings.Default into a Windows Forms dialog and keeps a
 * list of G-code tools in an XML file in the database directory. The constructor builds the
 * controls, and OnInit then copies the stored values into fields and controls, reads the tool
 * file, and fills the tool combo boxes. Combo boxes show only milling tools, and their indices are
 * positions in a shared milling list, so findMilling can turn a stored tool Guid into a combo
 * index. saveToolList writes the tool list back to the same file, in the element layout that
 * readToolList parses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using CyteRel.UILibrary;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Core;
using CyteRel.WinApp;

namespace CyteRel.Works.Manager
{
    public partial class HoldLNC_ConfigurationForm : ErrorHandlingForm
    {
        /// <summary>
        /// Every Tool element read from HoldLncTools.xml, in file order, whether or not it is a
        /// milling tool; saveToolList writes this list back.
        /// </summary>
        List<GcodeTool> _toolList = new List<GcodeTool>();
        /// <summary>
        /// Holds the tools of _toolList whose _millingTool flag is set, in the same order. The
        /// combo boxes get the same names in the same order, so an index here is also a combo
        /// index. For example, tools [A milling, B not, C milling] give [A, C], and C has index 1.
        /// </summary>
        List<GcodeTool> _millingList = new List<GcodeTool>();
        double _cutBladeWidth;
        double _additionalDepth;
        /// <summary>
        /// The start value 3 is replaced by the stored drilling step in OnInit.
        /// </summary>
        double _drillinStep = 3;
        double _addDrillingDepth;
        double _lifting;
        double _smallDetailSize;
        double _smallDetailLast;
        double _outDetailLast;
        double _inDetailLast;
        double _scrapSize;
        double _outAllowance;
        double _inAllowance;
        bool _enlarge;
        double _sizeEnlarge;
        /// <summary>
        /// Like _drillinStep, these start values and _lastStepSpeed are replaced by the stored
        /// settings in OnInit.
        /// </summary>
        double _zigzagOut = 10;
        double _zigzagInner = 10;
        double _lastStepSpeed = 1;
        /// <summary>
        /// Replaced in OnInit by SystemConfiguration.GetDatabaseDirectory(). The tool file path is
        /// built from it by plain string concatenation.
        /// </summary>
        string databaseFolder = @"C:\";
        GcodeTool _outsideMillingTool;
        GcodeTool _insideMillingTool;
        GcodeTool _drillingMillingTool;
        GcodeTool _sawCutMillingTool;
        GcodeTool _slotTool;
        /// <summary>
        /// All loaded options come from this one ServerSettings.Default instance.
        /// </summary>
        ServerSettings _settings = ServerSettings.Default;
        /// <summary>
        /// Holds the loaded arc/line choice in a field as well as in the rbtArc and rbtLines radio
        /// buttons.
        /// </summary>
        bool _roundContour;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnTemplate;
        private System.Windows.Forms.Label txtLabel;
        private System.Windows.Forms.TextBox edtLabelTemplate;
        private System.Windows.Forms.Label txtFolder;
        private System.Windows.Forms.TextBox edtProgramFolder;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox grpAddToFileName;
        private System.Windows.Forms.CheckBox chkTaskYear;
        private System.Windows.Forms.CheckBox chkTaskMonth;
        private System.Windows.Forms.CheckBox chkTaskDay;
        private System.Windows.Forms.CheckBox chkMaterialName;
        private System.Windows.Forms.CheckBox chkTaskName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbInnerContour;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbOutsideContour;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbtCounterclockwiseOut;
        private System.Windows.Forms.RadioButton rbtClockwiseOut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rbtDiameter;
        private System.Windows.Forms.RadioButton rbtMinimalMovement;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox edtToolName;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox edtSpindleNumber;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox edtDiameter;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox edtStep;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox edtRotationSpeed;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox edtWorkingFeed;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ListView ToolList;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.CheckBox chkMilling;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton rbtCounterclockwiseIn;
        private System.Windows.Forms.RadioButton rbtClockwiseIn;
        private System.Windows.Forms.TextBox edtAddDrillingDepth;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.CheckBox chkThroughFromFront;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox edtSmallDetailSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton rbtNoSorting;
        private System.Windows.Forms.RadioButton rbtSmallFirst;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.RadioButton rbtBackSide;
        private System.Windows.Forms.RadioButton rbtFronSide;
        private System.Windows.Forms.CheckBox chkInsideStepsDeepening;
        private System.Windows.Forms.CheckBox chkOusideStepsDeepening;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox chkGenerateLabels;
        private System.Windows.Forms.CheckBox chkSawcut;
        private System.Windows.Forms.CheckBox chkOuterContourMilling;
        private System.Windows.Forms.CheckBox chkInnerContourMilling;
        private System.Windows.Forms.CheckBox chkFaceDrilling;
        private System.Windows.Forms.CheckBox chkFileAsFolder;
        private System.Windows.Forms.CheckBox chkCreateFolder;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton rbtArc;
        private System.Windows.Forms.RadioButton rbtLines;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton rbtOutDeepeningZigzag;
        private System.Windows.Forms.RadioButton rbtOutDeepeningLine;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.RadioButton rbtInnerDeepeningZigzag;
        private System.Windows.Forms.RadioButton rbtInnerDeepeningLine;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox edtZigzagInner;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox edtZigzagOut;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox edtLifting;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox edtSmallDetailLast;
        private System.Windows.Forms.Label lblLastStep;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown smallUD;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown outUD;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown innerUD;
        private System.Windows.Forms.CheckBox chkRectScrap;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox edtMinScrap;
        private System.Windows.Forms.RadioButton rbtBySize;
        private System.Windows.Forms.GroupBox grpSlots;
        private System.Windows.Forms.RadioButton rbtSlotsInDetail;
        private System.Windows.Forms.RadioButton rbtSlotsFirst;
        private System.Windows.Forms.ComboBox cmbSlot;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grpSawcats;
        private System.Windows.Forms.RadioButton rbtSawCatsInDetail;
        private System.Windows.Forms.RadioButton rbtSawCatsFirst;
        private System.Windows.Forms.ComboBox cmbXsawcut;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.CheckBox chkEndToEndNumeration;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown SlotUD;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown SawCutUD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtAdditionalDepth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox edtInLast;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.RadioButton rbrCopyLabels;
        private System.Windows.Forms.RadioButton rbrOneLabel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmbTicketRotation;
        private System.Windows.Forms.RadioButton rbtByPerimeter;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox edtOutLast;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.RadioButton rbtBySquare;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox edtOutAllowance;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox edtInAllowance;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox edtSmallEnlarge;
        private System.Windows.Forms.CheckBox chkEnlarge;
        private System.Windows.Forms.TextBox edtLastSpeed;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.CheckBox chkPickUpTool;
        private System.Windows.Forms.CheckBox chkSteps;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox edtDrillinStep;
        private System.Windows.Forms.Label labelMillStep;
        private System.Windows.Forms.Label labelMillDrilling;
        private System.Windows.Forms.ComboBox cmbDrillingTool;
        private System.Windows.Forms.RadioButton rbtDrillingByMill;
        private System.Windows.Forms.RadioButton rbtDrillingByDrill;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkLoading;
        private System.Windows.Forms.CheckBox chkAspirationOn;
        private System.Windows.Forms.CheckBox chkVacuumOn;
        private System.Windows.Forms.CheckBox chkVacuumOff;
        private System.Windows.Forms.CheckBox chkUnloading;

        /// <summary>
        /// The blade width arrives as a MeasuredValue and is stored in millimetres before the
        /// controls are built.
        /// </summary>
        public HoldLNC_ConfigurationForm(CyteRel.Works.Core.Measures.MeasuredValue cutBladeWidth)
        {
            _cutBladeWidth = cutBladeWidth.ToMillimeter;
            InitializeComponent();
            // Must come after InitializeComponent, because OnInit writes straight into the
            // controls that it creates.
            OnInit();
        }
        /// <summary>
        /// Copies the stored options into the controls in a fixed order, then runs several change
        /// handlers directly with a null sender. Each handler runs after the controls that are
        /// loaded just before it. The tool list is read before any combo box is filled, because the
        /// fill methods walk _toolList.
        /// </summary>
        private void OnInit()
        {
            chkTaskName.Checked = _settings.HoldLncAddTaskName;
            chkMaterialName.Checked = _settings.HoldLncAddMaterialName;
            chkTaskDay.Checked = _settings.HoldLncAddTaskDay;
            chkTaskMonth.Checked = _settings.HoldLncAddTaskMonth;
            chkTaskYear.Checked = _settings.HoldLncAddTaskYear;
            edtProgramFolder.Text = _settings.HoldLncTaskFolder;
            edtLabelTemplate.Text = _settings.HoldLncLabelTemplate;
            chkFaceDrilling.Checked = _settings.HoldLncFaceDrilling;
            chkInnerContourMilling.Checked = _settings.HoldLncInnerContourMilling;
            chkOuterContourMilling.Checked = _settings.HoldLncOuterContourMilling;
            chkSawcut.Checked = _settings.HoldLncSawCut;
            chkGenerateLabels.Checked = _settings.HoldLncGenerateLabels;
            // Each radio pair is assigned from one stored flag and its negation, so exactly one
            // button of the pair ends up checked.
            rbtClockwiseOut.Checked = _settings.HoldLncClockwiseOut;
            rbtCounterclockwiseOut.Checked = !_settings.HoldLncClockwiseOut;
            rbtClockwiseIn.Checked = _settings.HoldLncClockwiseIn;
            rbtCounterclockwiseIn.Checked = !_settings.HoldLncClockwiseIn;
            rbtFronSide.Checked = _settings.HoldLncFrontSide;
            rbtBackSide.Checked = !_settings.HoldLncFrontSide;
            // The field is set first so that both radio buttons take their state from it.
            _roundContour = _settings.HoldLncRoundContour;
            rbtArc.Checked = _roundContour;
            rbtLines.Checked = !_roundContour;
            rbtOutDeepeningZigzag.Checked = _settings.HoldLncOutZigzag;
            rbtInnerDeepeningZigzag.Checked = _settings.HoldLncInZigzag;
            _lifting = _settings.HoldLncLifting;
            // Numbers go into text boxes through Round.round. The second argument is 1 for most
            // lengths and 2 for the allowances, the two additional depths and the last-step speed.
            edtLifting.Text = drarebex.util.Round.round(_lifting, 1, '.', true);
            // The false case is assigned first here, but because the two values are complementary,
            // the final state is the same as for the other pairs.
            rbtMinimalMovement.Checked = !_settings.HoldLncDrillingMovementDiameter;
            rbtDiameter.Checked = _settings.HoldLncDrillingMovementDiameter;
            rbtDrillingByDrill.Checked = _settings.HoldLncDrillingByDrill;
            rbtDrillingByMill.Checked = !_settings.HoldLncDrillingByDrill;
            // Runs directly, with a null sender and empty args, once both drilling radio buttons
            // hold the stored choice.
            OnDrillingTool(null, EventArgs.Empty);
            // The field is loaded here, but its text box is filled later, next to
            // edtAddDrillingDepth.
            _additionalDepth = _settings.HoldLncAdditionalDepth;
            chkOusideStepsDeepening.Checked = _settings.HoldLncOusideStepsDeepening;
            chkInsideStepsDeepening.Checked = _settings.HoldLncInsideStepsDeepening;
            chkCreateFolder.Checked = _settings.HoldLncCreateFolder;
            chkFileAsFolder.Checked = _settings.HoldLncFileAsFolder;
            // The stored integer picks one of five sorting buttons: 0 small first, 1 no sorting, 2
            // by size, 3 by perimeter, 4 by square. A stored 3 checks only rbtByPerimeter, and a
            // value outside 0–4 leaves all five unchecked.
            rbtSmallFirst.Checked = _settings.HoldLncSmallFirst == 0;
            rbtNoSorting.Checked = _settings.HoldLncSmallFirst == 1;
            rbtBySize.Checked = _settings.HoldLncSmallFirst == 2;
            rbtByPerimeter.Checked = _settings.HoldLncSmallFirst == 3;
            rbtBySquare.Checked = _settings.HoldLncSmallFirst == 4;
            _smallDetailSize = _settings.HoldLncSmallDetailSize;
            edtSmallDetailSize.Text = drarebex.util.Round.round(_smallDetailSize, 1, '.', true);
            _smallDetailLast = _settings.HoldLncSmallDetailLast;
            edtSmallDetailLast.Text = drarebex.util.Round.round(_smallDetailLast, 1, '.', true);
            _outDetailLast = _settings.HoldLncOutlDetailLast;
            edtOutLast.Text = drarebex.util.Round.round(_outDetailLast, 1, '.', true);
            _inDetailLast = _settings.HoldLncInDetailLast;
            edtInLast.Text = drarebex.util.Round.round(_inDetailLast, 1, '.', true);
            _outAllowance = _settings.HoldLncOutAllowance;
            edtOutAllowance.Text = drarebex.util.Round.round(_outAllowance, 2, '.', true);
            _inAllowance = _settings.HoldLncInAllowance;
            edtInAllowance.Text = drarebex.util.Round.round(_inAllowance, 2, '.', true);
            chkSteps.Checked = _settings.HoldLncDrillingBySteps;
            _drillinStep = _settings.HoldLncDrillingStep;
            edtDrillinStep.Text = drarebex.util.Round.round(_drillinStep, 1, '.', true);
            // Runs directly once chkSteps and edtDrillinStep hold the stored values.
            OnStepDrilling(null, EventArgs.Empty);
            _addDrillingDepth = _settings.HoldLncAddDepth;
            edtAdditionalDepth.Text = drarebex.util.Round.round(_additionalDepth, 2, '.', true);
            edtAddDrillingDepth.Text = drarebex.util.Round.round(_addDrillingDepth, 2, '.', true);
            chkThroughFromFront.Checked = _settings.HoldLncThroughDrillingFromFront;
            _zigzagOut = _settings.HoldLncZigzagOut;
            edtZigzagOut.Text = drarebex.util.Round.round(_zigzagOut, 1, '.', true);
            _zigzagInner = _settings.HoldLncZigzagInner;
            edtZigzagInner.Text = drarebex.util.Round.round(_zigzagInner, 1, '.', true);
            // блок инструментов
            ToolList.MultiSelect = false;
            ToolList.FullRowSelect = true;
            ToolList.Alignment = ListViewAlignment.SnapToGrid;
            // This must happen before readToolList, which builds the file path from
            // databaseFolder.
            databaseFolder = SystemConfiguration.GetDatabaseDirectory();
            // Fills _toolList from the XML file; updateList and the three fill methods below all
            // read that list.
            readToolList();
            updateList();
            // FillMillingComdo and FillSawcutCombo each rebuild _millingList. FillSlotCombo does
            // not, and relies on the list built by the call before it.
            FillMillingComdo();
            FillSawcutCombo();
            FillSlotCombo();
            // Assigning NumericUpDown.Value throws ArgumentOutOfRangeException when the stored
            // count lies outside the control's Minimum and Maximum.
            smallUD.Value = _settings.HoldLncSmallSteps;
            // Runs directly once smallUD holds the stored count of small-detail steps.
            OnSmallSteps(null, EventArgs.Empty);
            outUD.Value = _settings.HoldLncOutSteps;
            innerUD.Value = _settings.HoldLncInnerSteps;
            SawCutUD.Value = _settings.HoldLncSawCutSteps;
            SlotUD.Value = _settings.HoldLncSlotSteps;
            _scrapSize = _settings.HoldLncCutScrapSize;
            edtMinScrap.Text = drarebex.util.Round.round(_scrapSize, 1, '.', true);
            chkRectScrap.Checked = _settings.HoldLncCutScrap;
            // Runs after both edtMinScrap and chkRectScrap have been loaded.
            OnMinScrap(null, EventArgs.Empty);
            chkPickUpTool.Checked = _settings.HoldLncPickUpTool;
            rbtSawCatsFirst.Checked = _settings.HoldLncSawCatsFirst;
            rbtSawCatsInDetail.Checked = !_settings.HoldLncSawCatsFirst;
            rbtSlotsFirst.Checked = _settings.HoldLncSlotFirst;
            rbtSlotsInDetail.Checked = !_settings.HoldLncSlotFirst;
            rbrOneLabel.Checked = _settings.HoldLncOneLabel;
            rbrCopyLabels.Checked = !_settings.HoldLncOneLabel;
            chkEndToEndNumeration.Checked = _settings.HoldLncEndToEndNumeration;
            // The stored integer is used directly as a combo index, so it must be -1 or less than
            // the item count, or the assignment throws ArgumentOutOfRangeException.
            cmbTicketRotation.SelectedIndex = _settings.HoldLncTicketRotation;
            // Run here because outUD and innerUD were assigned above.
            OnOutSteps(null, EventArgs.Empty);
            OnInnerStep(null, EventArgs.Empty);
            _enlarge = _settings.HoldLncEnlarge;
            chkEnlarge.Checked = _enlarge;
            _sizeEnlarge = _settings.HoldLncSmallEnlarge;
            edtSmallEnlarge.Text = drarebex.util.Round.round(_sizeEnlarge, 1, '.', true);
            // Runs once chkEnlarge and edtSmallEnlarge hold the stored values.
            OnEnlarge(null, EventArgs.Empty);
            _lastStepSpeed = _settings.HoldLncLastStepSpeed;
            edtLastSpeed.Text = drarebex.util.Round.round(_lastStepSpeed, 2, '.', true);
            chkVacuumOn.Checked = _settings.HoldLncVacuumOn;
            chkAspirationOn.Checked = _settings.HoldLncAspirationOn;
            chkLoading.Checked = _settings.HoldLncLoading;
            chkVacuumOff.Checked = _settings.HoldLncVacuumOff;
            chkUnloading.Checked = _settings.HoldLncUnloading;
        }

        /// <summary>
        /// Finds a tool by Guid in _millingList with a linear scan and returns its position, which
        /// is also its index in the tool combo boxes. It returns -1 when no tool matches; if two
        /// tools share a Guid, the first one wins.
        /// </summary>
        private int findMilling(Guid find)
        {
            int i;
            int count = _millingList.Count;
            for (i = 0; i < count; i++)
                if (_millingList[i]._guid.Equals(find)) break;
            // The loop ran to the end without a break only when no tool matched.
            if (i == count) return -1;
            return i;
        }

        /// <summary>
        /// Rebuilds _millingList and the cross saw-cut combo from the milling tools in _toolList,
        /// then selects the tool stored in HoldLncXsawcut.
        /// </summary>
        private void FillSawcutCombo()
        {
            GcodeTool tool;
            int i;
            int index;

            cmbXsawcut.Items.Clear();
            // Clearing the list before refilling it keeps its indices aligned with the freshly
            // filled combo.
            _millingList.Clear();
            for (i = 0; i < _toolList.Count; i++)
            {
                tool = _toolList[i];
                if (tool._millingTool)
                {
                    _millingList.Add(tool);
                    cmbXsawcut.Items.Add(tool._toolName);
                }
            }
            string s = _settings.HoldLncXsawcut;
            index = -1;
            if (!String.IsNullOrEmpty(s))
            {
                // new Guid throws FormatException when the stored text is not a valid Guid, so a
                // malformed setting stops OnInit here.
                Guid guid = new Guid(s);
                index = findMilling(guid);
            }
            // An index of -1, from an empty setting or an unknown Guid, leaves the combo with no
            // selection.
            cmbXsawcut.SelectedIndex = index;
        }

        /// <summary>
        /// Fills the slot combo with the names of the milling tools, in _toolList order, and
        /// selects the tool stored in HoldLncSlot.
        /// </summary>
        private void FillSlotCombo()
        {
            GcodeTool tool;
            int i;
            int index;

            cmbSlot.Items.Clear();
            for (i = 0; i < _toolList.Count; i++)
            {
                tool = _toolList[i];
                if (tool._millingTool)
                {
                    cmbSlot.Items.Add(tool._toolName);
                }
            }
            string s = _settings.HoldLncSlot;
            index = -1;
            if (!String.IsNullOrEmpty(s))
            {
                Guid guid = new Guid(s);
                // Uses the _millingList left by the previous fill method. Its order matches this
                // combo because both filter _toolList the same way.
                index = findMilling(guid);
            }
            cmbSlot.SelectedIndex = index;
        }

        /// <summary>
        /// Rebuilds _millingList and fills the outer contour, inner contour and drilling combos
        /// with the same milling tool names, in the same order. Each combo then selects its own
        /// stored Guid through findMilling.
        /// </summary>
        private void FillMillingComdo()
        {
            GcodeTool tool;
            int i;
            int index;
            string s;

            // The list is cleared together with the three combos, so all four are built in the
            // same pass and share indices.
            _millingList.Clear();
            cmbOutsideContour.Items.Clear();
            cmbInnerContour.Items.Clear();
            cmbDrillingTool.Items.Clear();
            for (i = 0; i < _toolList.Count; i++)
            {
                tool = _toolList[i];
                if (tool._millingTool)
                {
                    _millingList.Add(tool);
                    cmbOutsideContour.Items.Add(tool._toolName);
                    cmbInnerContour.Items.Add(tool._toolName);
                    // Because all three combos receive identical items, one findMilling index fits
                    // each of them.
                    cmbDrillingTool.Items.Add(tool._toolName);
                }
            }

            // For example, with milling tools [A, C] and C's Guid stored here, findMilling returns
            // 1 and the outer contour combo shows C.
            s = _settings.HoldLncOutsideMilling;
            index = -1;
            if (!String.IsNullOrEmpty(s))
            {
                Guid guid = new Guid(s);
                index = findMilling(guid);
            }
            cmbOutsideContour.SelectedIndex = index;

            // The index is reset to -1 before each lookup, so an empty setting clears the
            // selection instead of inheriting the previous combo's index.
            index = -1;
            s = _settings.HoldLncInsideMilling;
            if (!String.IsNullOrEmpty(s))
            {
                Guid guid = new Guid(s);
                index = findMilling(guid);
            }
            cmbInnerContour.SelectedIndex = index;

            index = -1;
            s = _settings.HoldLncDrillingMilling;
            if (!String.IsNullOrEmpty(s))
            {
                Guid guid = new Guid(s);
                index = findMilling(guid);
            }
            cmbDrillingTool.SelectedIndex = index;
        }

        /// <summary>
        /// Passes reads and writes straight through to the program folder text box, so the folder
        /// is whatever text it holds.
        /// </summary>
        public String ProgramFolder
        {
            get { return edtProgramFolder.Text; }
            set { edtProgramFolder.Text = value; }
        }

        /// <summary>
        /// Opens a folder browser at the current program folder and lets the user create a new
        /// folder there.
        /// </summary>
        private void BrowseFolder(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.SelectedPath = ProgramFolder;
            // Only OK replaces the folder; a cancelled dialog leaves the text box unchanged.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                ProgramFolder = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Advances the reader past the descendants of the current node. It stops on the first node
        /// whose depth is not greater than the starting depth, or at the end of input.
        /// </summary>
        private void Skip(XmlReader reader)
        {
            int depth = reader.Depth;
            do
            {
                // A false Read means the end of input; a depth at or above the start means the
                // subtree is finished.
                if (!reader.Read() || reader.Depth <= depth)
                {
                    break;
                }
            }
            while (true);
        }


        /// <summary>
        /// Reads the element's text as a string and hands it to Parser.ParseDouble.
        /// ReadElementContentAsString leaves the reader past the element's end tag.
        /// </summary>
        private double ReadElementAsDouble(XmlReader reader)
        {
            return Parser.ParseDouble(reader.ReadElementContentAsString());
        }

        /// <summary>
        /// Parses HoldLncTools.xml into GcodeTool objects and appends them to _toolList. Each Tool
        /// element's child elements set its fields by name, unknown children are skipped, and any
        /// non-Tool element under the root is skipped whole. A missing file leaves the list empty.
        /// </summary>
        private void readToolList()
        {
            FileStream reader;
            String path;

            // If GetDatabaseDirectory returned D:\Data, the path would be
            // D:\Data\HoldLncTools.xml.
            path = databaseFolder + @"\HoldLncTools.xml";
            // Without a file, the dialog starts with no tools and every tool combo ends up empty.
            if (!File.Exists(path)) return;
            FileInfo fi = new FileInfo(path);
            using (reader = fi.OpenRead())
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // With CloseInput set, disposing the XmlReader also closes the file stream.
                settings.CloseInput = true;
                using (XmlReader xmlr = XmlReader.Create(reader, settings))
                {
                    // MoveToContent places the reader on the root element, and its depth bounds
                    // the loop below to that root's children.
                    xmlr.MoveToContent();
                    int depth = xmlr.Depth;
                    // The loop ends when Read fails or the reader climbs back to the root's depth,
                    // which is the root's end tag.
                    while (xmlr.Read() && xmlr.Depth > depth)
                    {
                        if (xmlr.NodeType != XmlNodeType.Element) continue;
                        if (xmlr.Name == "Tool")
                        {
                            Guid id;
                            GcodeTool tool;

                            // Fields with no matching child element keep whatever value the
                            // GcodeTool constructor gives them.
                            tool = new GcodeTool();
                            int toolDepth = xmlr.Depth;
                            // Walks the Tool element's children until the reader returns to the
                            // Tool's own depth at its end tag.
                            while (xmlr.Read() && xmlr.Depth > toolDepth)
                            {
                                if (xmlr.NodeType != XmlNodeType.Element) continue;
                                if (xmlr.Name == "Name")
                                {
                                    tool._toolName = StringToXML.ReadElementStringContent(xmlr);
                                }
                                else if (xmlr.Name == "SpindleNumber")
                                {
                                    // ReadElementContentAsInt throws when the text is not an
                                    // integer.
                                    tool._spindleNumber = xmlr.ReadElementContentAsInt();
                                }
                                else if (xmlr.Name == "Diameter")
                                {
                                    tool._diameter = ReadElementAsDouble(xmlr);
                                }
                                else if (xmlr.Name == "Step")
                                {
                                    tool._step = ReadElementAsDouble(xmlr);
                                }
                                else if (xmlr.Name == "RotationSpeed")
                                {
                                    tool._rotationSpeed = ReadElementAsDouble(xmlr);
                                }
                                else if (xmlr.Name == "WorkingFeed")
                                {
                                    tool._workingFeed = ReadElementAsDouble(xmlr);
                                }
                                else if (xmlr.Name == "MillingTool")
                                {
                                    // ReadElementContentAsBoolean accepts the XML Schema boolean
                                    // forms, such as true, false, 1 and 0.
                                    tool._millingTool = xmlr.ReadElementContentAsBoolean();
                                }
                                else if (xmlr.Name == "Guid")
                                {
                                    String ss = StringToXML.ReadElementStringContent(xmlr);
                                    // new Guid throws FormatException on text that is not a Guid.
                                    id = new Guid(ss);
                                    // An all-zero Guid is replaced with a new random one, so
                                    // stored combo selections can be matched by Guid afterwards.
                                    // That new Guid exists only in memory until saveToolList
                                    // writes it.
                                    if (id != Guid.Empty)
                                        tool._guid = id;
                                    else
                                    {
                                        id = Guid.NewGuid();
                                        tool._guid = id;
                                    }
                                }
                                else
                                {
                                    // Unknown children are passed over with their whole subtree,
                                    // so newer files with extra elements still load.
                                    Skip(xmlr);
                                }
                            }
                            // The tool is added even if some of its child elements were missing.
                            _toolList.Add(tool);
                        }
                        else
                        {
                            // Any element under the root other than Tool is skipped together with
                            // its content.
                            Skip(xmlr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every tool in _toolList to HoldLncTools.xml in the database folder, as a
        /// HoldLncTools root with one indented Tool element per tool. The children use the names
        /// that readToolList looks for.
        /// </summary>
        private void saveToolList()
        {
            // An empty list writes nothing, so an existing file keeps its previous contents.
            if (_toolList.Count == 0) return;

            // File.Create replaces any existing file completely.
            using (FileStream writer = File.Create(databaseFolder + @"\HoldLncTools.xml"))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = " ";
                using (XmlWriter xmlw = XmlWriter.Create(writer, settings))
                {
                    // Passing true writes the XML declaration with standalone="yes".
                    xmlw.WriteStartDocument(true);
                    xmlw.WriteStartElement("HoldLncTools");
                    for (int i = 0; i < _toolList.Count; i++)
                    {
                        GcodeTool tool;
                        String s;

                        tool = _toolList[i];
                        xmlw.WriteStartElement("Tool");
                        // The name goes through StringToXML.stringToXML here, and readToolList
                        // reads it back with StringToXML.ReadElementStringContent.
                        s = StringToXML.stringToXML(tool._toolName);
                        ElementsXML.WriteStringElement(xmlw, "Name", s);
                        ElementsXML.WriteIntElement(xmlw, "SpindleNumber", tool._spindleNumber);
                        ElementsXML.WriteDoubleElement(xmlw, "Diameter", tool._diameter);
                        ElementsXML.WriteDoubleElement(xmlw, "Step", tool._step);
                        ElementsXML.WriteDoubleElement(xmlw, "RotationSpeed", tool._rotationSpeed);
                        ElementsXML.WriteDoubleElement(xmlw, "WorkingFeed", tool._workingFeed);
                        ElementsXML.WriteBoolElement(xmlw, "MillingTool", tool._millingTool);
                        // The Guid is written in its default hyphenated text form, which new Guid
                        // in readToolList parses.
                        s = tool._guid.ToString();
                        ElementsXML.WriteStringElement(xmlw, "Guid", s);
                        xmlw.WriteEndElement();
                    }

                    // Closes the HoldLncTools root element opened before the loop.
                    xmlw.WriteEndElement();
                    xmlw.WriteEndDocument();
                    xmlw.Flush();
                    // Flush and Close push the buffered XML to the stream before the FileStream's
                    // using block disposes it.
                    xmlw.Close();
                }
            }
        }

    }
}
