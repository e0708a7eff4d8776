/*
 * Edits the machining and output options for a program generator and the tool library they refer
 * to. It loads both when the form is built and writes both back when OK is handled. The
 * constructor runs OnInit, which copies values from the shared ServerSettings.Default into
 * controls and backing fields. OnInit also reads the tools from BeaverTools.xml in the database
 * directory and fills the tool combo boxes by matching stored GUID strings against the loaded
 * tools. Combo positions map into _millingList, which each fill method rebuilds from the milling
 * tools in _toolList. OnOK copies controls and fields back into the settings, saves them, then
 * rewrites the XML tool file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using drarebex.util;
using CyteRel.Works;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Size=System.Drawing.Size;

namespace CyteRel.Works.Manager
{
    public partial class BeaverConfigurationForm : CyteRel.WinApp.ErrorHandlingForm
    {
        /// <summary>
        /// Blade width passed to the constructor, converted to millimetres on entry.
        /// </summary>
        private double _cutBladeWidth;
        private double _additionalDepth;
        private double _addDrillingDepth;
        private double _lifting;
        private double _smallDetailSize;
        private double _smallDetailLast;
        private double _outDetailLast;
        private double _inDetailLast;
        private double _outAllowance;
        private double _inAllowance;
        /// <summary>
        /// Set from the settings in OnInit and saved from this field by OnOK, so the check box
        /// state is not what gets saved directly.
        /// </summary>
        private bool _enlarge;
        private double _sizeEnlarge;
        /// <summary>
        /// Tools chosen for each operation. OnOK stores a tool's GUID only when its field is
        /// non-null; otherwise the stored setting keeps its previous value.
        /// </summary>
        private GcodeTool _outsideMillingTool;
        private GcodeTool _insideMillingTool;
        private GcodeTool _drillingMillingTool;
        private GcodeTool _xSawCutMillingTool;
        private GcodeTool _slotTool;
        /// <summary>
        /// Mirrors rbtArc at load time and is what OnOK saves as BeaverRoundContour, rather than
        /// the radio button state itself.
        /// </summary>
        private bool _roundContour;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ToolTip toolTip;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        private Button btnTemplate;
        private Label txtLabel;
        private TextBox edtLabelTemplate;
        private Label txtFolder;
        private TextBox edtProgramFolder;
        private Button btnBrowse;
        private GroupBox grpAddToFileName;
        private CheckBox chkTaskYear;
        private CheckBox chkTaskMonth;
        private CheckBox chkTaskDay;
        private CheckBox chkMaterialName;
        private CheckBox chkTaskName;
        private GroupBox groupBox1;
        private Button btnEdit;
        private Button btnDel;
        private Button btnAdd;
        private TabPage tabPage4;
        private GroupBox groupBox3;
        private ComboBox cmbInnerContour;
        private GroupBox groupBox2;
        private ComboBox cmbOutsideContour;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private GroupBox groupBox4;
        private RadioButton rbtCounterclockwiseOut;
        private RadioButton rbtClockwiseOut;
        private Label label2;
        private Label label1;
        private GroupBox groupBox5;
        private GroupBox groupBox7;
        private RadioButton rbtDiameter;
        private RadioButton rbtMinimalMovement;
        private Label label23;
        private TextBox edtToolName;
        private Label label25;
        private TextBox edtSpindleNumber;
        private Label label26;
        private TextBox edtDiameter;
        private Label label27;
        private TextBox edtRotationSpeed;
        private Label label29;
        private TextBox edtWorkingFeed;
        private Label label30;
        private ListView ToolList;
        private Button btnCopy;
        private CheckBox chkMilling;
        private GroupBox groupBox8;
        private RadioButton rbtCounterclockwiseIn;
        private RadioButton rbtClockwiseIn;
        private TextBox edtAddDrillingDepth;
        private ErrorProvider errorProvider;
        private CheckBox chkThroughFromFront;
        private ComboBox cmbXsawcut;
        private GroupBox groupBox9;
        private Label label5;
        private TextBox edtSmallDetailSize;
        private Label label4;
        private GroupBox groupBox10;
        private RadioButton rbtNoSorting;
        private RadioButton rbtSmallFirst;
        private Label label11;
        private GroupBox groupBox6;
        private Label labelMillDrilling;
        private ComboBox cmbDrillingTool;
        private RadioButton rbtDrillingByMill;
        private RadioButton rbtDrillingByDrill;
        private GroupBox groupBox11;
        private RadioButton rbtBackSide;
        private RadioButton rbtFronSide;
        private Label label13;
        private TextBox edtDrillinStep;
        private Label labelMillStep;
        private CheckBox chkInsideStepsDeepening;
        private CheckBox chkOusideStepsDeepening;
        private GroupBox groupBox12;
        private CheckBox chkGenerateLabels;
        private CheckBox chkSawcut;
        private CheckBox chkOuterContourMilling;
        private CheckBox chkInnerContourMilling;
        private CheckBox chkFaceDrilling;
        private CheckBox chkFileAsFolder;
        private CheckBox chkCreateFolder;
        private GroupBox groupBox13;
        private RadioButton rbtArc;
        private RadioButton rbtLines;
        private GroupBox groupBox14;
        private RadioButton rbtOutDeepeningZigzag;
        private RadioButton rbtOutDeepeningLine;
        private GroupBox groupBox15;
        private RadioButton rbtInnerDeepeningZigzag;
        private RadioButton rbtInnerDeepeningLine;
        private Label label15;
        private TextBox edtZigzagInner;
        private Label label16;
        private Label label14;
        private TextBox edtZigzagOut;
        private Label label12;
        private CheckBox chkSteps;
        private Label label8;
        private TextBox edtLifting;
        private Label label38;
        private ComboBox cmbSlot;
        private Label label9;
        private TextBox edtSmallDetailLast;
        private Label lblLastStep;
        private Label label10;
        private NumericUpDown smallUD;
        private Label label18;
        private NumericUpDown outUD;
        private Label label20;
        private NumericUpDown innerUD;
        private Label label19;
        private Label label17;
        private TextBox edtMinScrap;
        private CheckBox chkRectScrap;
        private RadioButton rbtBySize;
        private CheckBox chkPickUpTool;
        private GroupBox grpSlots;
        private RadioButton rbtSlotsInDetail;
        private RadioButton rbtSlotsFirst;
        private Label label21;
        private GroupBox grpSawcats;
        private RadioButton rbtSawCatsInDetail;
        private RadioButton rbtSawCatsFirst;
        private Label label22;
        private TabPage tabPage2;
        private CheckBox chkCompensation;
        private Label label3;
        private TextBox edtAdditionalDepth;
        private Label label7;
        private Label label6;
        private ComboBox cmbTicketRotation;
        private ComboBox cmbExtension;
        private RadioButton rbtByPerimeter;
        private Label label24;
        private TextBox edtOutLast;
        private Label label28;
        private RadioButton rbtBySquare;
        private Label label37;
        private TextBox edtOutAllowance;
        private Label label36;
        private Label label31;
        private TextBox edtInLast;
        private Label label32;
        private Label label39;
        private TextBox edtInAllowance;
        private Label label40;
        private GroupBox groupBox17;
        private RadioButton rbrCopyLabels;
        private RadioButton rbrOneLabel;
        private RadioButton rbtStructure;
        private RadioButton rbtFolder;
        private GroupBox groupBox18;
        private GroupBox groupBox16;
        private Label label41;
        private TextBox edtSmallEnlarge;
        private CheckBox chkEnlarge;
        private TextBox edtLastSpeed;
        private Label label42;

        /// <summary>
        /// Every tool read from BeaverTools.xml, in file order. saveToolList writes this list back,
        /// so its contents decide the saved file.
        /// </summary>
        private readonly System.Collections.Generic.List<GcodeTool> _toolList = new System.Collections.Generic.List<GcodeTool>();

        /// <summary>
        /// Milling tools only (those with _millingTool set), in _toolList order. Each fill method
        /// clears and rebuilds it with the same filter, so item i of any tool combo corresponds to
        /// _millingList[i], and findMilling returns indices into this list.
        /// </summary>
        private readonly System.Collections.Generic.List<GcodeTool> _millingList = new System.Collections.Generic.List<GcodeTool>();
        /// <summary>
        /// Fallback directory. OnInit replaces it from SystemConfiguration before readToolList, and
        /// the tool file path is built by appending a backslash and the file name to it.
        /// </summary>
        private string databaseFolder = "C:\\";
        /// <summary>
        /// Shared settings instance: OnInit reads from it and OnOK writes into the same object, and
        /// nothing is persisted until Save is called in OnOK.
        /// </summary>
        private readonly ServerSettings _settings = ServerSettings.Default;
        /// <summary>
        /// Starting values for these numeric fields. OnInit overwrites each from the settings, so
        /// they only hold before OnInit runs.
        /// </summary>
        private double _drillinStep = 3;
        private double _zigzagOut = 10;
        private double _zigzagInner = 10;
        private double _scrapSize = 100;
        private double _lastStepSpeed = 1;

        /// <summary>
        /// cutBladeWidth is converted through ToMillimeter before the controls exist. OnInit must
        /// run after InitializeComponent because it writes to the controls that InitializeComponent
        /// creates; reversing the two would dereference null control fields.
        /// </summary>
        public BeaverConfigurationForm(MeasuredValue cutBladeWidth)
        {
            _cutBladeWidth = cutBladeWidth.ToMillimeter;
            InitializeComponent();
            OnInit();
        }

        /// <summary>
        /// Loads every option from _settings into its control. For numeric options it also fills
        /// the backing field that OnOK later saves. Numeric text is produced by Round.round from
        /// the field, so the field and its box start in agreement. Handlers such as OnDrillingTool
        /// and OnStepDrilling are invoked directly with a null sender and EventArgs.Empty once the
        /// controls they follow have been set.
        /// </summary>
        private void OnInit()
        {
            chkTaskName.Checked = _settings.BeaverAddTaskName;
            chkMaterialName.Checked = _settings.BeaverAddMaterialName;
            chkTaskDay.Checked = _settings.BeaverAddTaskDay;
            chkTaskMonth.Checked = _settings.BeaverAddTaskMonth;
            chkTaskYear.Checked = _settings.BeaverAddTaskYear;
            edtProgramFolder.Text = _settings.BeaverTaskFolder;
            edtLabelTemplate.Text = _settings.BeaverLabelTemplate;

            chkFaceDrilling.Checked = _settings.BeaverFaceDrilling;
            chkInnerContourMilling.Checked = _settings.BeaverInnerContourMilling;
            chkOuterContourMilling.Checked = _settings.BeaverOuterContourMilling;
            chkSawcut.Checked = _settings.BeaverSawCut;
            chkGenerateLabels.Checked = _settings.BeaverGenerateLabels;

            // Each radio pair is set from one boolean and its negation, so exactly one button of
            // the pair starts checked whatever the stored value.
            rbtClockwiseOut.Checked = _settings.BeaverClockwiseOut;
            rbtCounterclockwiseOut.Checked = !_settings.BeaverClockwiseOut;
            rbtClockwiseIn.Checked = _settings.BeaverClockwiseIn;
            rbtCounterclockwiseIn.Checked = !_settings.BeaverClockwiseIn;

            bool outzigzag = (_settings.BeaverOutZigzag);
            rbtOutDeepeningLine.Checked = !outzigzag;
            rbtOutDeepeningZigzag.Checked = outzigzag;

            bool innerzigzag = (_settings.BeaverInnerZigzag);
            rbtInnerDeepeningZigzag.Checked = innerzigzag;
            rbtInnerDeepeningLine.Checked = !innerzigzag;

            rbtFronSide.Checked = _settings.BeaverFrontSide;
            rbtBackSide.Checked = !_settings.BeaverFrontSide;

            // The field keeps the loaded value; OnOK saves this field, not the rbtArc state.
            _roundContour = _settings.BeaverRoundContour;
            rbtArc.Checked = _roundContour;
            rbtLines.Checked = !_roundContour;

            _lifting = _settings.BeaverLifting;
            edtLifting.Text = Round.round(_lifting, 1, '.', true);

            rbtMinimalMovement.Checked = !_settings.BeaverDrillingMovementDiameter;
            rbtDiameter.Checked = _settings.BeaverDrillingMovementDiameter;

            rbtDrillingByDrill.Checked = _settings.BeaverDrillingByDrill;
            rbtDrillingByMill.Checked = !_settings.BeaverDrillingByDrill;
            // Runs the drilling-tool handler once with the loaded choice, before any user click
            // has raised it.
            OnDrillingTool(null,EventArgs.Empty);
            _additionalDepth = _settings.BeaverAdditionalDepth;
            chkOusideStepsDeepening.Checked = _settings.BeaverOusideStepsDeepening;
            chkInsideStepsDeepening.Checked = _settings.BeaverInsideStepsDeepening;
            chkCreateFolder.Checked = _settings.BeaverCreateFolder;
            chkFileAsFolder.Checked = _settings.BeaverFileAsFolder;

            // BeaverSmallFirst is an ordering code: 0 small first, 1 no sorting, 2 by size, 3 by
            // perimeter, 4 by square. A value outside 0 to 4 leaves all five buttons unchecked,
            // and OnOK then writes 0 because it falls through every test.
            rbtSmallFirst.Checked = (_settings.BeaverSmallFirst == 0);
            rbtNoSorting.Checked = (_settings.BeaverSmallFirst == 1);
            rbtBySize.Checked = (_settings.BeaverSmallFirst == 2);
            rbtByPerimeter.Checked = (_settings.BeaverSmallFirst == 3);
            rbtBySquare.Checked = (_settings.BeaverSmallFirst == 4);

            _smallDetailSize = _settings.BeaverSmallDetailSize;
            edtSmallDetailSize.Text = Round.round(_smallDetailSize, 1, '.', true);

            _smallDetailLast = _settings.BeaverSmallDetailLast;
            edtSmallDetailLast.Text = Round.round(_smallDetailLast, 1, '.', true);

            _outDetailLast = _settings.BeaverOutlDetailLast;
            edtOutLast.Text = Round.round(_outDetailLast, 1, '.', true);

            _inDetailLast = _settings.BeaverInDetailLast;
            edtInLast.Text = Round.round(_inDetailLast, 1, '.', true);

            _outAllowance = _settings.BeaverOutAllowance;
            // Allowances pass 2 as the digits argument, where the other distances pass 1.
            edtOutAllowance.Text = Round.round(_outAllowance, 2, '.', true);

            _inAllowance = _settings.BeaverInAllowance;
            edtInAllowance.Text = Round.round(_inAllowance, 2, '.', true);

            chkSteps.Checked = _settings.BeaverDrillingBySteps;
            _drillinStep = _settings.BeaverDrillingStep;
            edtDrillinStep.Text = Round.round(_drillinStep, 1, '.', true);

            // Called after chkSteps and the step value are set, so the handler sees the loaded
            // drilling-by-steps state.
            OnStepDrilling(null, EventArgs.Empty);

            _addDrillingDepth = _settings.BeaverAddDpth;
            // _additionalDepth was loaded earlier, next to the step-deepening check boxes; its box
            // is filled here together with the drilling depth box.
            edtAdditionalDepth.Text = Round.round(_additionalDepth, 1, '.', true);
            edtAddDrillingDepth.Text = Round.round(_addDrillingDepth, 1, '.', true);
            chkThroughFromFront.Checked = _settings.BeaverThroughDrillingFromFront;
            _zigzagOut = _settings.BeaverZigzagOut;
            edtZigzagOut.Text = Round.round(_zigzagOut, 1, '.', true);
            _zigzagInner = _settings.BeaverZigzagInner;
            edtZigzagInner.Text = Round.round(_zigzagInner, 1, '.', true);

            // Single, full-row selection lets one selected row stand for one tool.
            ToolList.MultiSelect = false;
            ToolList.FullRowSelect = true;
            ToolList.Alignment = ListViewAlignment.SnapToGrid;

            // The database directory must be known before readToolList builds the file path from
            // it.
            databaseFolder = SystemConfiguration.GetDatabaseDirectory();
            // Order matters: the tool list has to be read before updateList and the three fill
            // methods, which all draw from _toolList. FillSlotCombo runs last, so after OnInit
            // _millingList holds the list it built.
            readToolList();
            updateList();
            FillMillingComdo();
            FillSawcutCombo();
            FillSlotCombo();

            // NumericUpDown.Value throws ArgumentOutOfRangeException if a stored step count lies
            // outside the control's Minimum and Maximum.
            smallUD.Value = (decimal)_settings.BeaverSmallSteps;
            outUD.Value = (decimal)_settings.BeaverOutSteps;
            innerUD.Value = (decimal)_settings.BeaverInnerSteps;

            rbtSawCatsFirst.Checked = _settings.BeaverSawCatsFirst;
            rbtSawCatsInDetail.Checked = !_settings.BeaverSawCatsFirst;

            rbtSlotsFirst.Checked = _settings.BeaverSlotFirst;
            rbtSlotsInDetail.Checked = !_settings.BeaverSlotFirst;

            _scrapSize = _settings.BeaverCutScrapSize;

            edtMinScrap.Text = Round.round(_scrapSize, 1, '.', true);
            chkRectScrap.Checked = _settings.BeaverCutScrap;
            // Runs after chkRectScrap and the scrap size box have been set from the settings.
            OnMinScrap(null, EventArgs.Empty);
            chkPickUpTool.Checked = _settings.BeaverPickUpTool;

            chkCompensation.Checked = _settings.BeaverCompensation;
            // Stored indices are applied directly. An index beyond the item count makes
            // SelectedIndex throw, and -1 clears the selection.
            cmbTicketRotation.SelectedIndex = _settings.BeaverTicketRotation;
            cmbExtension.SelectedIndex = _settings.BeaverExtension;

            rbtFolder.Checked = _settings.BeaverLabelFolder;
            rbtStructure.Checked = !_settings.BeaverLabelFolder;
            rbrOneLabel.Checked = _settings.BeaverOneLabel;
            rbrCopyLabels.Checked = !_settings.BeaverOneLabel;
            OnOutSteps(null, EventArgs.Empty);
            OnInnerStep(null, EventArgs.Empty);
            _enlarge = _settings.BeaverEnlarge;
            chkEnlarge.Checked = _enlarge;
            _sizeEnlarge = _settings.BeaverSmallEnlarge;
            edtSmallEnlarge.Text = Round.round(_sizeEnlarge, 1, '.', true);
            // OnEnlarge runs after both chkEnlarge and the size box hold loaded values.
            OnEnlarge(null, EventArgs.Empty);

            _lastStepSpeed= _settings.BeaverLastStepSpeed;

            // Last-step speed, like the allowances, is shown with 2 as the digits argument.
            edtLastSpeed.Text= Round.round(_lastStepSpeed, 2, '.', true);

        }

        /// <summary>
        /// Linear search of _millingList for the first tool whose _guid equals find. It returns
        /// that tool's index, or -1 when no tool matches or the list is empty. Combo items are
        /// added in the same order as _millingList, so the result can be assigned straight to a
        /// combo's SelectedIndex, where -1 shows no selection. Example: milling tools A, B, C with
        /// find equal to B's GUID gives 1.
        /// </summary>
        private int findMilling(Guid find)
        {
            for (int i = 0; i < _millingList.Count; i++) {
                if (_millingList[i]._guid.Equals(find)) {
                    return i;
                }
            }
            return -1;
        }


        /// <summary>
        /// Rebuilds _millingList and the cross saw-cut combo from the milling tools, then selects
        /// the tool whose GUID is stored in BeaverXsawcut. A null or empty setting leaves index at
        /// -1, so nothing is selected. A non-empty string that is not a GUID makes the Guid
        /// constructor throw FormatException.
        /// </summary>
        private void FillSawcutCombo()
        {
            cmbXsawcut.Items.Clear();
            // _millingList is cleared here too, so the indices findMilling returns are relative to
            // the list just rebuilt, which matches this combo's items one for one.
            _millingList.Clear();
            for (int i = 0; i < _toolList.Count; i++) {
                GcodeTool tool = _toolList[i];
                if (tool._millingTool) {
                    _millingList.Add(tool);
                    cmbXsawcut.Items.Add(tool._toolName);
                }
            }
            string id = _settings.BeaverXsawcut;
            int index = -1;
            if (!string.IsNullOrEmpty(id)) {
                Guid find = new Guid(id);
                index = findMilling(find);
            }
            cmbXsawcut.SelectedIndex = index;
        }

        /// <summary>
        /// Same pattern as FillSawcutCombo, for the slot tool stored in BeaverSlot. Because the
        /// filter is identical, the rebuilt _millingList has the same contents and order as before.
        /// </summary>
        private void FillSlotCombo()
        {
            cmbSlot.Items.Clear();
            _millingList.Clear();
            for (int i = 0; i < _toolList.Count; i++) {
                GcodeTool tool = _toolList[i];
                if (tool._millingTool) {
                    _millingList.Add(tool);
                    cmbSlot.Items.Add(tool._toolName);
                }
            }
            string id = _settings.BeaverSlot;
            int index = -1;
            if (!string.IsNullOrEmpty(id)) {
                Guid find = new Guid(id);
                index = findMilling(find);
            }
            cmbSlot.SelectedIndex = index;
        }

        /// <summary>
        /// Fills the outside contour, inner contour and drilling tool combos with the same milling
        /// tools in one pass, so one _millingList index is valid for all three. Each stored GUID is
        /// looked up separately, and index is reset to -1 before each lookup so a missing setting
        /// does not inherit the previous combo's selection.
        /// </summary>
        private void FillMillingComdo()
        {
            _millingList.Clear();
            cmbOutsideContour.Items.Clear();
            cmbInnerContour.Items.Clear();
            cmbDrillingTool.Items.Clear();
            for (int i = 0; i < _toolList.Count; i++) {
                GcodeTool tool = _toolList[i];
                if (tool._millingTool) {
                    _millingList.Add(tool);
                    cmbOutsideContour.Items.Add(tool._toolName);
                    cmbInnerContour.Items.Add(tool._toolName);
                    cmbDrillingTool.Items.Add(tool._toolName);
                }
            }
            string id = _settings.BeaverOutsideMilling;
            int index = -1;
            if (!string.IsNullOrEmpty(id)) {
                Guid find = new Guid(id);
                index = findMilling(find);
            }
            cmbOutsideContour.SelectedIndex = index;
            index = -1;
            id = _settings.BeaverInsideMilling;
            if (!string.IsNullOrEmpty(id)) {
                Guid find = new Guid(id);
                index = findMilling(find);
            }
            cmbInnerContour.SelectedIndex = index;
            index = -1;
            id = _settings.BeaverDrillingMilling;
            if (!string.IsNullOrEmpty(id)) {
                Guid find = new Guid(id);
                index = findMilling(find);
            }
            cmbDrillingTool.SelectedIndex = index;
        }


        /// <summary>
        /// Wraps the folder text box directly with no separate field, so the getter returns
        /// whatever is currently typed, untrimmed.
        /// </summary>
        public string ProgramFolder
        {
            get { return edtProgramFolder.Text; }
            set { edtProgramFolder.Text = value; }
        }

        /// <summary>
        /// Opens the folder picker at the current folder text. The chosen path is written back only
        /// when the user confirms with OK; cancelling leaves the box unchanged.
        /// </summary>
        private void BrowseFolder(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            dlg.SelectedPath = ProgramFolder;
            if (dlg.ShowDialog() == DialogResult.OK) {
                ProgramFolder = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Advances past the remaining content of the current element by reading until the depth
        /// returns to the element's own level or the stream ends. It is used for unknown elements
        /// so their children are not mistaken for tool fields.
        /// </summary>
        private void Skip(XmlReader reader)
        {
            int level = reader.Depth;
            while (reader.Read() && reader.Depth > level) {
                // Intentionally blank
            }
        }

        /// <summary>
        /// Reads the element text as a string and converts it through Parser.ParseDouble, rather
        /// than through XmlReader's own double conversion.
        /// </summary>
        private double ReadElementAsDouble(XmlReader reader)
        {
            return Parser.ParseDouble(reader.ReadElementContentAsString());
        }

        /// <summary>
        /// Appends tools from BeaverTools.xml to _toolList; if the file does not exist, the list
        /// stays as it is and no error is raised. The expected shape is a root element holding Tool
        /// elements, each with optional children Name, SpindleNumber, Diameter, Step,
        /// RotationSpeed, WorkingFeed, MillingTool and Guid. Fields whose element is absent keep
        /// the values a new GcodeTool starts with. Malformed XML, number or GUID text throws out of
        /// this method.
        /// </summary>
        private void readToolList()
        {
            string fname = databaseFolder + "\\BeaverTools.xml";
            if (!File.Exists(fname)) {
                return;
            }
            FileInfo fileInfo = new FileInfo(fname);
            using (Stream stream = fileInfo.OpenRead()) {
                XmlReaderSettings settings = new XmlReaderSettings();
                // CloseInput makes disposing the reader close the stream as well; the outer using
                // also disposes it.
                settings.CloseInput = true;
                using (XmlReader reader = XmlReader.Create(stream, settings)) {
                    reader.MoveToContent();
                    // Depth of the root element; the loop ends when reading climbs back to this
                    // level, at the root's end tag.
                    int outerLevel = reader.Depth;
                    while (reader.Read() && reader.Depth > outerLevel) {
                        if (reader.NodeType == XmlNodeType.Element) {
                            if (reader.Name == "Tool") {
                                GcodeTool tool = new GcodeTool();
                                // Per-tool depth, so the inner loop stops at this Tool's end tag
                                // and each Tool element yields one GcodeTool.
                                int level = reader.Depth;
                                while (reader.Read() && reader.Depth > level) {
                                    if (reader.NodeType == XmlNodeType.Element) {
                                        if (reader.Name == "Name") {
                                            tool._toolName = StringToXML.ReadElementStringContent(reader);
                                        } else if (reader.Name == "SpindleNumber") {
                                            tool._spindleNumber = reader.ReadElementContentAsInt();
                                        } else if (reader.Name == "Diameter") {
                                            tool._diameter = ReadElementAsDouble(reader);
                                        } else if (reader.Name == "Step") {
                                            tool._step = ReadElementAsDouble(reader);
                                        } else if (reader.Name == "RotationSpeed") {
                                            tool._rotationSpeed = ReadElementAsDouble(reader);
                                        } else if (reader.Name == "WorkingFeed") {
                                            tool._workingFeed = ReadElementAsDouble(reader);
                                        } else if (reader.Name == "MillingTool") {
                                            tool._millingTool = reader.ReadElementContentAsBoolean();
                                        } else if (reader.Name == "Guid") {
                                            // When the stored value equals Guid.Empty, a newly
                                            // generated GUID is used instead, so the tool still
                                            // has an identifier that settings can point to. The
                                            // new value reaches the file only when saveToolList
                                            // next runs.
                                            string id = StringToXML.ReadElementStringContent(reader);
                                            Guid guid = new Guid(id);
                                            if (guid != Guid.Empty) {
                                                tool._guid = guid;
                                            } else {
                                                guid = Guid.NewGuid();
                                                tool._guid = guid;
                                            }
                                        } else {
                                            Skip(reader);
                                        }
                                    }
                                }
                                // Added once its end tag is reached, even if some child elements
                                // were missing.
                                _toolList.Add(tool);
                            } else {
                                Skip(reader);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites BeaverTools.xml with every tool in _toolList, using the element names
        /// readToolList expects, so a save followed by a read yields the same tools. An empty list
        /// returns before File.Create, leaving any existing file untouched.
        /// </summary>
        private void saveToolList()
        {
            if (_toolList.Count == 0) {
                return;
            }
            // File.Create truncates an existing file, so from here on the previous contents are
            // gone even if the writing below throws.
            FileStream stream = File.Create(databaseFolder + "\\BeaverTools.xml");
            if (stream != null) {
                using (stream) {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.IndentChars = " ";
                    using (XmlWriter writer = XmlWriter.Create(stream, settings)) {
                        // The true argument marks the document as standalone in the XML
                        // declaration.
                        writer.WriteStartDocument(true);
                        writer.WriteStartElement("BeaverTools");
                        for (int i = 0; i < _toolList.Count; i++) {
                            GcodeTool tool = _toolList[i];
                            writer.WriteStartElement("Tool");
                            string pref = StringToXML.stringToXML(tool._toolName);
                            ElementsXML.WriteStringElement(writer, "Name", pref);
                            ElementsXML.WriteIntElement(writer, "SpindleNumber", tool._spindleNumber);
                            ElementsXML.WriteDoubleElement(writer, "Diameter", tool._diameter);
                            ElementsXML.WriteDoubleElement(writer, "Step", tool._step);
                            ElementsXML.WriteDoubleElement(writer, "RotationSpeed", tool._rotationSpeed);
                            ElementsXML.WriteDoubleElement(writer, "WorkingFeed", tool._workingFeed);
                            ElementsXML.WriteBoolElement(writer, "MillingTool", tool._millingTool);
                            // The GUID is written in its default string form, which the Guid
                            // constructor in readToolList accepts back.
                            string id = tool._guid.ToString();
                            ElementsXML.WriteStringElement(writer, "Guid", id);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                        writer.Flush();
                        writer.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Copies every option back into _settings, persists them with Save, then rewrites the tool
        /// file. Check boxes and radio buttons are read from the controls, but numeric options come
        /// from the backing fields. Whatever last updated those fields therefore decides what is
        /// saved, not the text currently shown.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            // Folder and template are trimmed before saving, unlike the value the ProgramFolder
            // getter returns.
            _settings.BeaverTaskFolder = edtProgramFolder.Text.Trim();
            _settings.BeaverLabelTemplate = edtLabelTemplate.Text.Trim();

            _settings.BeaverAddTaskName = chkTaskName.Checked;
            _settings.BeaverAddMaterialName = chkMaterialName.Checked;
            _settings.BeaverAddTaskDay = chkTaskDay.Checked;
            _settings.BeaverAddTaskMonth = chkTaskMonth.Checked;
            _settings.BeaverAddTaskYear = chkTaskYear.Checked;
            _settings.BeaverFaceDrilling = chkFaceDrilling.Checked;
            _settings.BeaverInnerContourMilling = chkInnerContourMilling.Checked;
            _settings.BeaverOuterContourMilling = chkOuterContourMilling.Checked;
            _settings.BeaverSawCut = chkSawcut.Checked;
            _settings.BeaverGenerateLabels = chkGenerateLabels.Checked;
            _settings.BeaverAddDpth = _addDrillingDepth;
            _settings.BeaverClockwiseOut = rbtClockwiseOut.Checked;
            _settings.BeaverClockwiseIn = rbtClockwiseIn.Checked;
            _settings.BeaverAdditionalDepth = _additionalDepth;
            _settings.BeaverCreateFolder = chkCreateFolder.Checked;
            _settings.BeaverFileAsFolder = chkFileAsFolder.Checked;
            _settings.BeaverZigzagOut = _zigzagOut;
            _settings.BeaverZigzagInner = _zigzagInner;
            edtZigzagInner.Text = Round.round(_zigzagInner, 1, '.', true);
            _settings.BeaverOutZigzag = rbtOutDeepeningZigzag.Checked;
            _settings.BeaverInnerZigzag = rbtInnerDeepeningZigzag.Checked;
            _settings.BeaverFrontSide = rbtFronSide.Checked;
            _settings.BeaverRoundContour = _roundContour;
            _settings.BeaverSmallDetailSize = _smallDetailSize;
            // Converts the sorting radio buttons back into the code read in OnInit. rbtSmallFirst
            // has no test of its own and gives the default 0 when none of the others is checked.
            int small = 0;
            if (rbtNoSorting.Checked) {
                small = 1;
            } else if (rbtBySize.Checked) {
                small = 2;
            } else if (rbtByPerimeter.Checked) {
                small = 3;
            } else if (rbtBySquare.Checked) {
                small = 4;
            }
            _settings.BeaverSmallFirst = small;
            _settings.BeaverSmallDetailLast = _smallDetailLast;
            _settings.BeaverOutlDetailLast = _outDetailLast;
            _settings.BeaverInDetailLast = _inDetailLast;
            _settings.BeaverOutAllowance = _outAllowance;
            _settings.BeaverInAllowance = _inAllowance;
            _settings.BeaverOusideStepsDeepening = chkOusideStepsDeepening.Checked;
            _settings.BeaverInsideStepsDeepening = chkInsideStepsDeepening.Checked;
            _settings.BeaverLifting = _lifting;
            _settings.BeaverDrillingStep = _drillinStep;
            _settings.BeaverDrillingBySteps = chkSteps.Checked;
            _settings.BeaverDrillingMovementDiameter = rbtDiameter.Checked;
            _settings.BeaverDrillingByDrill = rbtDrillingByDrill.Checked;
            _settings.BeaverThroughDrillingFromFront = chkThroughFromFront.Checked;
            // Each tool GUID is written only when its field holds a tool; a null field keeps the
            // GUID already in the settings.
            if (_outsideMillingTool != null) {
                _settings.BeaverOutsideMilling = _outsideMillingTool._guid.ToString();
            }
            if (_insideMillingTool != null) {
                _settings.BeaverInsideMilling = _insideMillingTool._guid.ToString();
            }
            if (_drillingMillingTool != null) {
                _settings.BeaverDrillingMilling = _drillingMillingTool._guid.ToString();
            }
            if (_xSawCutMillingTool != null) {
                _settings.BeaverXsawcut = _xSawCutMillingTool._guid.ToString();
            }
            _settings.BeaverSawCatsFirst = rbtSawCatsFirst.Checked;
            if (_slotTool != null) {
                _settings.BeaverSlot = _slotTool._guid.ToString();
            }
            _settings.BeaverSlotFirst = rbtSlotsFirst.Checked;
            // Casting the NumericUpDown decimals to int drops any fractional part.
            _settings.BeaverSmallSteps = (int)smallUD.Value;
            _settings.BeaverOutSteps = (int)outUD.Value;
            _settings.BeaverInnerSteps = (int)innerUD.Value;
            _settings.BeaverCutScrapSize = _scrapSize;
            _settings.BeaverCutScrap = chkRectScrap.Checked;
            _settings.BeaverPickUpTool = chkPickUpTool.Checked;
            _settings.BeaverCompensation = chkCompensation.Checked;
            // SelectedIndex is -1 when nothing is selected; that value is stored as is and, on the
            // next load, clears the selection again.
            _settings.BeaverTicketRotation = cmbTicketRotation.SelectedIndex;
            _settings.BeaverExtension = cmbExtension.SelectedIndex;
            _settings.BeaverLabelFolder = rbtFolder.Checked;
            _settings.BeaverOneLabel = rbrOneLabel.Checked;
            _settings.BeaverEnlarge = _enlarge;
            _settings.BeaverSmallEnlarge = _sizeEnlarge;
            _settings.BeaverLastStepSpeed= _lastStepSpeed;
            // Settings are saved before the tool list, so an exception while writing the XML
            // leaves the settings already persisted.
            _settings.Save();
            saveToolList();
        }
    }
}
