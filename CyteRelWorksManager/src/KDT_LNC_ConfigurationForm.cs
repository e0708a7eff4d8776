/*
 * Lets the user view and edit the KDT LNC G-code generation settings and the machine tool library,
 * and saves both when OK is pressed. OnInit copies every value from the shared ServerSettings
 * instance into private fields and controls, reads the tool list from an XML file in the database
 * directory, and fills the tool combo boxes. The combos resolve their saved selections by looking
 * up stored Guid strings in _millingList. OnOK copies the fields and control states back into the
 * settings, saves them, and rewrites the tool XML file.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using CyteRel.Works.Core;
using CyteRel.Works.Communication;
using CyteRel.Works.Server;
using CyteRel.UILibrary;
using CyteRel.WinApp;

namespace CyteRel.Works.Manager
{
  public partial class KDT_LNC_ConfigurationForm : ErrorHandlingForm
  {
    #region Private fields

    /// <summary>
    /// _cutBladeWidth comes from the constructor in millimeters; the other numeric fields here are
    /// loaded from settings in OnInit and written back by OnOK, so each field holds the full value
    /// while its text box shows a rounded copy.
    /// </summary>
    private double _cutBladeWidth;
    private double _additionalDepth;
    private double _addDrillingDepth;
    private double _lifting;
    private double _smallDetailSize;
    private double _smallDetailLast;
    private double _outDetailLast;
    private double _inDetailLast;
    private double _scrapSize;
    private double _outAllowance;
    private double _inAllowance;
    /// <summary>
    /// _enlarge and _sizeEnlarge go through the same load/save path as the numeric fields above;
    /// OnInit sets chkEnlarge and edtSmallEnlarge from them before calling OnEnlarge.
    /// </summary>
    private bool _enlarge;
    private double _sizeEnlarge;


    /// <summary>
    /// These initial values only apply until OnInit overwrites them from the settings.
    /// </summary>
    private double _drillinStep = 3;
    private double _zigzagOut   = 10;
    private double _zigzagInner = 10;

    /// <summary>
    /// Tools picked for each operation; OnOK writes a tool's Guid to settings only when that field
    /// is non-null, so a null field leaves the previously saved Guid in place.
    /// </summary>
    private GcodeTool _outsideMillingTool;
    private GcodeTool _insideMillingTool;
    private GcodeTool _drillingMillingTool;
    private GcodeTool _sawCutMillingTool;
    private GcodeTool _slotTool;
    /// <summary>
    /// Loaded from KdtLncLastStepSpeed in OnInit and shown with two decimals in edtLastSpeed.
    /// </summary>
    private double _lastStepSpeed = 1.0;

    /// <summary>
    /// _toolList holds every tool read from KdtLncTools.xml. _millingList holds only the tools
    /// whose _millingTool flag is set, in _toolList order, so a combo item index equals the tool's
    /// position in _millingList.
    /// </summary>
    private System.Collections.Generic.List<GcodeTool> _toolList = new System.Collections.Generic.List<GcodeTool>();
    //инструменты для фрезерования
    private System.Collections.Generic.List<GcodeTool> _millingList = new System.Collections.Generic.List<GcodeTool>();

    /// <summary>
    /// The default path is replaced in OnInit by SystemConfiguration.GetDatabaseDirectory() before
    /// the tool file is read.
    /// </summary>
    private string databaseFolder = "C:\\";
    /// <summary>
    /// Shared default settings object; values changed here persist only when OnOK calls Save.
    /// </summary>
    private CyteRel.Works.Server.Properties.ServerSettings _settings = CyteRel.Works.Server.Properties.ServerSettings.Default;
    /// <summary>
    /// Loaded and saved as the arc/lines contour choice; OnInit sets rbtArc and rbtLines from it.
    /// </summary>
    bool _roundContour;

    #endregion

    #region Controls

    private System.ComponentModel.IContainer components;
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
    private TextBox edtStep;
    private Label label28;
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
    private Label label9;
    private TextBox edtSmallDetailLast;
    private Label lblLastStep;
    private Label label10;
    private NumericUpDown smallUD;
    private Label label18;
    private NumericUpDown outUD;
    private Label label20;
    private NumericUpDown innerUD;
    private CheckBox chkRectScrap;
    private Label label19;
    private Label label17;
    private TextBox edtMinScrap;
    private RadioButton rbtBySize;
    private CheckBox chkPickUpTool;
    private GroupBox grpSlots;
    private RadioButton rbtSlotsInDetail;
    private RadioButton rbtSlotsFirst;
    private ComboBox cmbSlot;
    private Label label6;
    private GroupBox grpSawcats;
    private RadioButton rbtSawCatsInDetail;
    private RadioButton rbtSawCatsFirst;
    private ComboBox cmbXsawcut;
    private Label label34;
    private CheckBox chkEndToEndNumeration;
    private Label label22;
    private NumericUpDown SlotUD;
    private Label label21;
    private NumericUpDown SawCutUD;
    private Label label3;
    private TextBox edtAdditionalDepth;
    private Label label7;
    private Label label24;
    private TextBox edtInLast;
    private Label label31;
    private GroupBox groupBox16;
    private RadioButton rbrCopyLabels;
    private RadioButton rbrOneLabel;
    private Label label32;
    private ComboBox cmbTicketRotation;
    private RadioButton rbtByPerimeter;
    private Label label33;
    private TextBox edtOutLast;
    private Label label35;
    private RadioButton rbtBySquare;
    private Label label37;
    private TextBox edtOutAllowance;
    private Label label36;
    private Label label39;
    private TextBox edtInAllowance;
    private Label label40;
    private Label label41;
    private TextBox edtSmallEnlarge;
    private CheckBox chkEnlarge;
    private TextBox edtLastSpeed;
    private Label label42;
    private GroupBox groupBox17;
    private ComboBox cmbExtension;

    #endregion

    #region Ctor

    /// <summary>
    /// The blade width is converted to millimeters first. OnInit must run after InitializeComponent
    /// because it writes to controls that InitializeComponent creates.
    /// </summary>
    public KDT_LNC_ConfigurationForm(CyteRel.Works.Core.Measures.MeasuredValue cutBladeWidth)
    {
      _cutBladeWidth = cutBladeWidth.ToMillimeter;
      InitializeComponent();

      OnInit();
    }

    /// <summary>
    /// Runs once from the constructor and pushes every stored setting into fields and controls.
    /// Several handlers are called directly with a null sender and EventArgs.Empty, so their logic
    /// runs once for the loaded values without a user event.
    /// </summary>
    void OnInit()
    {
      // Initialize task file paths
      chkTaskName.Checked = _settings.KdtLncAddTaskName;
      chkMaterialName.Checked = _settings.KdtLncAddMaterialName;
      chkTaskDay.Checked = _settings.KdtLncAddTaskDay;
      chkTaskMonth.Checked = _settings.KdtLncAddTaskMonth;
      chkTaskYear.Checked = _settings.KdtLncAddTaskYear;
      edtProgramFolder.Text = _settings.KdtLncTaskFolder;
      edtLabelTemplate.Text = _settings.KdtLncLabelTemplate;

      chkFaceDrilling.Checked = _settings.KdtLncFaceDrilling;
      chkInnerContourMilling.Checked = _settings.KdtLncInnerContourMilling;
      chkOuterContourMilling.Checked = _settings.KdtLncOuterContourMilling;
      chkSawcut.Checked = _settings.KdtLncSawCut;
      chkGenerateLabels.Checked = _settings.KdtLncGenerateLabels;
      // Each direction pair is set from one bool and its negation, so exactly one radio button of
      // the pair ends up checked.
      rbtClockwiseOut.Checked = _settings.KdtLncClockwiseOut;
      rbtCounterclockwiseOut.Checked = !_settings.KdtLncClockwiseOut;

      rbtClockwiseIn.Checked = _settings.KdtLncClockwiseIn;
      rbtCounterclockwiseIn.Checked = !_settings.KdtLncClockwiseIn;
      rbtFronSide.Checked = _settings.KdtLncFrontSide;
      rbtBackSide.Checked = !_settings.KdtLncFrontSide;

      _roundContour = _settings.KdtLncRoundContour;
      rbtArc.Checked = _roundContour;
      rbtLines.Checked = !_roundContour;

      rbtOutDeepeningZigzag.Checked = _settings.KdtLncOutZigzag;
      rbtInnerDeepeningZigzag.Checked = _settings.KdtLncInZigzag;

      _lifting = _settings.KdtLncLifting;
      // The field keeps the unrounded setting. The text box gets a rounded string with '.' as the
      // separator, regardless of culture.
      edtLifting.Text = drarebex.util.Round.round(_lifting, 1, '.', true);

      rbtMinimalMovement.Checked = !_settings.KdtLncDrillingMovementDiameter;
      rbtDiameter.Checked = _settings.KdtLncDrillingMovementDiameter;
      // Called only after both drilling-movement radio buttons are set, so the handler sees the
      // loaded choice.
      OnDrillingTool(null, EventArgs.Empty);

      _additionalDepth = _settings.KdtLncAdditionalDepth;

      chkOusideStepsDeepening.Checked = _settings.KdtLncOusideStepsDeepening;
      chkInsideStepsDeepening.Checked = _settings.KdtLncInsideStepsDeepening;

      chkCreateFolder.Checked = _settings.KdtLncCreateFolder;
      chkFileAsFolder.Checked = _settings.KdtLncFileAsFolder;

      // KdtLncSmallFirst is an index: 0 small first, 1 no sorting, 2 by size, 3 by perimeter, 4 by
      // square. A stored value outside 0–4 leaves all five unchecked, and OnOK would then save 0.
      rbtSmallFirst.Checked = _settings.KdtLncSmallFirst == 0;
      rbtNoSorting.Checked = _settings.KdtLncSmallFirst == 1;
      rbtBySize.Checked = _settings.KdtLncSmallFirst == 2;
      rbtByPerimeter.Checked = _settings.KdtLncSmallFirst == 3;
      rbtBySquare.Checked = _settings.KdtLncSmallFirst == 4;

      _smallDetailSize = _settings.KdtLncSmallDetailSize;
      edtSmallDetailSize.Text = drarebex.util.Round.round(_smallDetailSize, 1, '.', true);

      _smallDetailLast = _settings.KdtLncSmallDetailLast;
      edtSmallDetailLast.Text = drarebex.util.Round.round(_smallDetailLast, 1, '.', true);

      _outDetailLast = _settings.KdtLncOutlDetailLast;
      edtOutLast.Text = drarebex.util.Round.round(_outDetailLast, 1, '.', true);

      _inDetailLast = _settings.KdtLncInDetailLast;
      edtInLast.Text = drarebex.util.Round.round(_inDetailLast, 1, '.', true);

      _outAllowance = _settings.KdtLncOutAllowance;
      edtOutAllowance.Text = drarebex.util.Round.round(_outAllowance, 2, '.', true);

      _inAllowance = _settings.KdtLncInAllowance;
      edtInAllowance.Text = drarebex.util.Round.round(_inAllowance, 2, '.', true);

      chkSteps.Checked = _settings.KdtLncDrillingBySteps;

      _drillinStep = _settings.KdtLncDrillingStep;
      edtDrillinStep.Text = drarebex.util.Round.round(_drillinStep, 1, '.', true);
      // Called after both chkSteps and edtDrillinStep are loaded, so the handler works with the
      // stored drilling-by-steps state.
      OnStepDrilling(null, EventArgs.Empty);

      _addDrillingDepth = _settings.KdtLncAddDpth;

      // _additionalDepth was read earlier; both depth boxes use two decimals, while most other
      // boxes use one.
      edtAdditionalDepth.Text = drarebex.util.Round.round(_additionalDepth, 2, '.', true);
      edtAddDrillingDepth.Text = drarebex.util.Round.round(_addDrillingDepth, 2, '.', true);
      chkThroughFromFront.Checked = _settings.KdtLncThroughDrillingFromFront;

      _zigzagOut = _settings.KdtLncZigzagOut;
      edtZigzagOut.Text = drarebex.util.Round.round(_zigzagOut, 1, '.', true);
      _zigzagInner = _settings.KdtLncZigzagInner;
      edtZigzagInner.Text = drarebex.util.Round.round(_zigzagInner, 1, '.', true);

      ToolList.MultiSelect = false;
      ToolList.FullRowSelect = true;
      ToolList.Alignment = ListViewAlignment.SnapToGrid;
      // The directory must be set before readToolList, which builds the file path from it.
      databaseFolder = SystemConfiguration.GetDatabaseDirectory();
      // The tool list must be read before the Fill methods, which all iterate _toolList.
      readToolList();
      updateList();

      // FillMillingComdo builds _millingList, and FillSawcutCombo then clears and rebuilds it with
      // the same filter, producing identical contents. FillSlotCombo relies on that list for
      // findMilling, so these calls must stay after readToolList and in this order.
      FillMillingComdo();
      FillSawcutCombo();
      FillSlotCombo();

      // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored step count is outside
      // the control's Minimum–Maximum range.
      smallUD.Value = _settings.KdtLncSmallSteps;
      OnSmallSteps(null, EventArgs.Empty);

      outUD.Value = _settings.KdtLncOutSteps;

      innerUD.Value = _settings.KdtLncInnerSteps;

      SawCutUD.Value = _settings.KdtLncSawCutSteps;

      SlotUD.Value = _settings.KdtLncSlotSteps;

      _scrapSize = _settings.KdtLncCutScrapSize;
      edtMinScrap.Text = drarebex.util.Round.round(_scrapSize, 1, '.', true);
      chkRectScrap.Checked = _settings.KdtLncCutScrap;
      // Called after both edtMinScrap and chkRectScrap are loaded, so the handler sees the stored
      // scrap settings together.
      OnMinScrap(null, EventArgs.Empty);

      chkPickUpTool.Checked = _settings.KdtLncPickUpTool;

      rbtSawCatsFirst.Checked = _settings.KdtLncSawCatsFirst;
      rbtSawCatsInDetail.Checked = !_settings.KdtLncSawCatsFirst;
      rbtSlotsFirst.Checked = _settings.KdtLncSlotFirst;
      rbtSlotsInDetail.Checked = !_settings.KdtLncSlotFirst;

      rbrOneLabel.Checked = _settings.KdtLncOneLabel;
      rbrCopyLabels.Checked = !_settings.KdtLncOneLabel;

      chkEndToEndNumeration.Checked = _settings.KdtLncEndToEndNumeration;
      // The stored index is assigned directly. A value of -1 clears the selection, and a value
      // beyond the item count throws.
      cmbTicketRotation.SelectedIndex = _settings.KdtLncTicketRotation;

      // Called only after outUD and innerUD were assigned above, so the handlers work with the
      // stored step counts.
      OnOutSteps(null, EventArgs.Empty);
      OnInnerStep(null, EventArgs.Empty);

      _enlarge = _settings.KdtLncEnlarge;
      chkEnlarge.Checked = _enlarge;
      _sizeEnlarge = _settings.KdtLncSmallEnlarge;
      edtSmallEnlarge.Text = drarebex.util.Round.round(_sizeEnlarge, 1, '.', true);

      // Called after chkEnlarge and edtSmallEnlarge are set, so the handler starts from the saved
      // enlarge state.
      OnEnlarge(null, EventArgs.Empty);

      _lastStepSpeed = _settings.KdtLncLastStepSpeed;
      edtLastSpeed.Text = drarebex.util.Round.round(_lastStepSpeed, 2, '.', true);

      // Same direct index assignment as the ticket rotation combo, with the same -1 and
      // out-of-range behavior.
      cmbExtension.SelectedIndex = _settings.KdtLncExtension;
    }

    /// <summary>
    /// Linear search of _millingList by Guid. It returns the first matching index or -1, and -1
    /// given to SelectedIndex leaves the combo with no selection. Example: if _millingList holds
    /// tools A, B, C and the stored Guid is B's, the result is 1, which selects the second combo
    /// item.
    /// </summary>
    int findMilling(Guid find)
    {
      for(int i = 0; i < _millingList.Count; i++)
      {
        if(_millingList[i]._guid.Equals(find))
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Rebuilds the saw-cut combo from the milling tools and selects the one whose Guid is stored
    /// in KdtLncXsawcut.
    /// </summary>
    void FillSawcutCombo()
    {
      cmbXsawcut.Items.Clear();

      // Clearing and refilling _millingList here keeps it aligned with the items just added to
      // cmbXsawcut.
      _millingList.Clear();

      for(int i = 0; i < _toolList.Count; i++)
      {
        GcodeTool t = _toolList[i];
        if(!t._millingTool)
          continue;
        _millingList.Add(t);
        cmbXsawcut.Items.Add(t._toolName);
      }

      string sawcutMilling = _settings.KdtLncXsawcut;
      int index = -1;
      if(!String.IsNullOrEmpty(sawcutMilling))
      {
        // new Guid throws FormatException if the stored text is not a valid Guid. An empty or null
        // setting skips the lookup and leaves no selection.
        Guid find = new Guid(sawcutMilling);
        index = findMilling(find);
      }
      cmbXsawcut.SelectedIndex = index;
    }

    /// <summary>
    /// Adds items in the same order and with the same filter as _millingList but does not rebuild
    /// that list. The findMilling index matches cmbSlot only because _millingList was already
    /// filled from the same _toolList.
    /// </summary>
    void FillSlotCombo()
    {
      cmbSlot.Items.Clear();

      for(int i = 0; i < _toolList.Count; i++)
      {
        GcodeTool t = _toolList[i];
        if(!t._millingTool)
          continue;
        cmbSlot.Items.Add(t._toolName);
      }

      string slotMilling = _settings.KdtLncSlot;
      int index = -1;
      if(!String.IsNullOrEmpty(slotMilling))
      {
        Guid find = new Guid(slotMilling);
        index = findMilling(find);
      }
      cmbSlot.SelectedIndex = index;
    }


    /// <summary>
    /// Fills the outside-contour, inner-contour and drilling combos with the same milling tools, so
    /// all three and _millingList share one index space. Each combo then selects the tool whose
    /// Guid is stored in its own setting.
    /// </summary>
    void FillMillingComdo()
    {
      _millingList.Clear();
      cmbOutsideContour.Items.Clear();
      cmbInnerContour.Items.Clear();
      cmbDrillingTool.Items.Clear();

      for(int i = 0; i < _toolList.Count; i++)
      {
        GcodeTool t = _toolList[i];
        if(!t._millingTool)
          continue;
        _millingList.Add(t);
        cmbOutsideContour.Items.Add(t._toolName);
        cmbInnerContour.Items.Add(t._toolName);
        cmbDrillingTool.Items.Add(t._toolName);
      }

      // Each of the three lookups resets index to -1 first, so a missing setting cannot inherit
      // the previous combo's selection.
      string outMilling = _settings.KdtLncOutsideMilling;
      int index = -1;
      if(!String.IsNullOrEmpty(outMilling))
      {
        Guid find = new Guid(outMilling);
        index = findMilling(find);
      }
      cmbOutsideContour.SelectedIndex = index;

      index = -1;
      string inMilling = _settings.KdtLncInsideMilling;
      if(!String.IsNullOrEmpty(inMilling))
      {
        Guid find = new Guid(inMilling);
        index = findMilling(find);
      }
      cmbInnerContour.SelectedIndex = index;

      index = -1;
      string drillingMilling = _settings.KdtLncDrillingMilling;
      if(!String.IsNullOrEmpty(drillingMilling))
      {
        Guid find = new Guid(drillingMilling);
        index = findMilling(find);
      }
      cmbDrillingTool.SelectedIndex = index;

    }

    #endregion

    #region public properties

    /// <summary>
    /// Has no backing field; it reads and writes the text box directly, and OnOK trims the text
    /// when saving it.
    /// </summary>
    public string ProgramFolder
    {
      get { return edtProgramFolder.Text; }
      set { edtProgramFolder.Text = value; }
		}

    #endregion

    #region Event handling

    /// <summary>
    /// Opens the folder picker at the current program folder and changes the text only when the
    /// user confirms with OK.
    /// </summary>
    private void BrowseFolder(object sender, EventArgs e)
    {
      FolderBrowserDialog dlg = new FolderBrowserDialog();
      dlg.ShowNewFolderButton = true;
      dlg.SelectedPath = this.ProgramFolder;
      if(dlg.ShowDialog() == DialogResult.OK)
      {
        this.ProgramFolder = dlg.SelectedPath;
      }
    }

    #endregion

    #region  read-write 

    /// <summary>
    /// Reads forward until the reader reaches the first node that is not deeper than the node where
    /// it started, which consumes that node's descendants. readToolList uses it to pass over
    /// elements it does not recognize.
    /// </summary>
    private void Skip(XmlReader reader)
    {
      int startDepth = reader.Depth;
      do
      {
      } while(reader.Read() && reader.Depth > startDepth);
    }

    //поскольку дробная часть числа может вводиться с помощью запятой или точки,
    //нужно считывать значения подковерно
    private double ReadElementAsDouble(XmlReader reader)
    {
      return Parser.ParseDouble(reader.ReadElementContentAsString());
    }

    /// <summary>
    /// Builds _toolList from KdtLncTools.xml. If the file does not exist, the method returns and
    /// the list stays empty. Each Tool element becomes one GcodeTool, and its known child elements
    /// set the matching fields. Other elements at either level are skipped, so extra content in the
    /// file does not stop the read.
    /// </summary>
    void readToolList()
    {
      string fileName = databaseFolder + "\\KdtLncTools.xml";
      if(!File.Exists(fileName))
        return;

      FileInfo info = new FileInfo(fileName);

      using(FileStream stream = info.OpenRead())
      {
        XmlReaderSettings setting = new XmlReaderSettings();
        setting.CloseInput = true;

        using(XmlReader reader = XmlReader.Create(stream, setting))
        {
          // MoveToContent positions the reader on the root element. Its depth is then the limit
          // for the outer loop, which stops when the reader leaves the root's subtree.
          reader.MoveToContent();
          int startDepth = reader.Depth;

          while(reader.Read() && reader.Depth > startDepth)
          {
            if(reader.NodeType == XmlNodeType.Element)
            {
              if(reader.Name == "Tool")
              {
                GcodeTool tool = new GcodeTool();
                int toolDepth = reader.Depth;
                // The inner loop uses the Tool element's depth the same way, so it ends when the
                // reader leaves that tool's children.
                while(reader.Read() && reader.Depth > toolDepth)
                {
                  if(reader.NodeType == XmlNodeType.Element)
                  {
                    if(reader.Name == "Name")
                    {
                      tool._toolName = StringToXML.ReadElementStringContent(reader);
                    }
                    else if(reader.Name == "SpindleNumber")
                    {
                      tool._spindleNumber = reader.ReadElementContentAsInt();
                    }
                    else if(reader.Name == "Diameter")
                    {
                      tool._diameter = ReadElementAsDouble(reader);
                    }
                    else if(reader.Name == "Step")
                    {
                      tool._step = ReadElementAsDouble(reader);
                    }
                    else if(reader.Name == "RotationSpeed")
                    {
                      tool._rotationSpeed = ReadElementAsDouble(reader);
                    }
                    else if(reader.Name == "WorkingFeed")
                    {
                      tool._workingFeed = ReadElementAsDouble(reader);
                    }
                    else if(reader.Name == "MillingTool")
                    {
                      tool._millingTool = reader.ReadElementContentAsBoolean();
                    }
                    else if(reader.Name == "Guid")
                    {
                      string value = StringToXML.ReadElementStringContent(reader);
                      // new Guid throws on malformed text. An empty Guid is replaced with a newly
                      // generated one so each tool read gets a non-empty identifier for
                      // findMilling and the settings.
                      Guid guid = new Guid(value);

                      if(guid != Guid.Empty)
                      {
                        tool._guid = guid;
                      }
                      else
                      {
                        guid = Guid.NewGuid();
                        tool._guid = guid;
                      }
                    }
                    else
                    {
                      Skip(reader);
                    }
                  }
                }
                // The tool is added once its element is finished, even if some child elements were
                // absent.
                _toolList.Add(tool);
              }
              else
              {
                Skip(reader);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Writes _toolList back to KdtLncTools.xml using the same element names readToolList expects.
    /// An empty list returns early, so an existing file is not replaced with an empty one.
    /// </summary>
    void saveToolList()
    {
      if(_toolList.Count == 0)
        return;

      // File.Create truncates any existing file, so the whole list is rewritten each time.
      using(FileStream stream = File.Create(databaseFolder + "\\KdtLncTools.xml"))
      {
        XmlWriterSettings setting = new XmlWriterSettings();
        setting.Indent = true;
        setting.IndentChars = " ";

        using(XmlWriter writer = XmlWriter.Create(stream, setting))
        {
          // The root element is named KdtLncTools, with one Tool child per list entry;
          // readToolList accepts any root name and only looks at Tool children.
          writer.WriteStartDocument(true);
          writer.WriteStartElement("KdtLncTools");

          for(int i = 0; i < _toolList.Count; i++)
          {
            GcodeTool tool = _toolList[i];
            writer.WriteStartElement("Tool");
            // The name goes through StringToXML.stringToXML before writing, and readToolList reads
            // it back through StringToXML.ReadElementStringContent.
            string name = StringToXML.stringToXML(tool._toolName);
            ElementsXML.WriteStringElement(writer, "Name", name);
            ElementsXML.WriteIntElement(writer, "SpindleNumber", tool._spindleNumber);
            ElementsXML.WriteDoubleElement(writer, "Diameter", tool._diameter);
            ElementsXML.WriteDoubleElement(writer, "Step", tool._step);
            ElementsXML.WriteDoubleElement(writer, "RotationSpeed", tool._rotationSpeed);
            ElementsXML.WriteDoubleElement(writer, "WorkingFeed", tool._workingFeed);
            ElementsXML.WriteBoolElement(writer, "MillingTool", tool._millingTool);
            // The Guid is written in its default string form, which new Guid accepts when the file
            // is read again.
            string guid = tool._guid.ToString();
            ElementsXML.WriteStringElement(writer, "Guid", guid);
            writer.WriteEndElement();
          }

          writer.WriteEndElement();
          writer.WriteEndDocument();
          writer.Flush();
          writer.Close();
        }
      }
    }

    #endregion 

    /// <summary>
    /// Copies every field and control state into the settings, persists them with Save, and then
    /// rewrites the tool file. Values are taken from the fields as they stand; no parsing of the
    /// text boxes happens here.
    /// </summary>
    private void OnOK(object sender, EventArgs e)
    {
      _settings.KdtLncTaskFolder = edtProgramFolder.Text.Trim();
      _settings.KdtLncLabelTemplate = edtLabelTemplate.Text.Trim();
      _settings.KdtLncAddTaskName = chkTaskName.Checked;
      _settings.KdtLncAddMaterialName = chkMaterialName.Checked;
      _settings.KdtLncAddTaskDay = chkTaskDay.Checked;
      _settings.KdtLncAddTaskMonth = chkTaskMonth.Checked;
      _settings.KdtLncAddTaskYear = chkTaskYear.Checked;

      _settings.KdtLncFaceDrilling = chkFaceDrilling.Checked;
      _settings.KdtLncInnerContourMilling = chkInnerContourMilling.Checked;
      _settings.KdtLncOuterContourMilling = chkOuterContourMilling.Checked;
      _settings.KdtLncSawCut = chkSawcut.Checked;
      _settings.KdtLncGenerateLabels = chkGenerateLabels.Checked;

      _settings.KdtLncAddDpth = _addDrillingDepth;
      _settings.KdtLncClockwiseOut = rbtClockwiseOut.Checked;
      _settings.KdtLncClockwiseIn = rbtClockwiseIn.Checked;
      _settings.KdtLncAdditionalDepth = _additionalDepth;
      _settings.KdtLncCreateFolder = chkCreateFolder.Checked;
      _settings.KdtLncFileAsFolder = chkFileAsFolder.Checked;

      _settings.KdtLncZigzagOut = _zigzagOut;
      _settings.KdtLncZigzagInner = _zigzagInner;

      _settings.KdtLncFrontSide = rbtFronSide.Checked;
      _settings.KdtLncRoundContour = _roundContour;

      _settings.KdtLncOutZigzag = rbtOutDeepeningZigzag.Checked;
      _settings.KdtLncInZigzag = rbtInnerDeepeningZigzag.Checked;

      _settings.KdtLncSmallDetailSize = _smallDetailSize;
      _settings.KdtLncSmallDetailLast = _smallDetailLast;
      _settings.KdtLncOutlDetailLast = _outDetailLast;
      _settings.KdtLncInDetailLast = _inDetailLast;
      _settings.KdtLncOutAllowance = _outAllowance;
      _settings.KdtLncInAllowance = _inAllowance;
      // Reverses the OnInit mapping. If none of the four other sort buttons is checked, the value
      // stays 0, which is the small-first choice.
      int detailsOrder = 0;
      if(rbtNoSorting.Checked)
        detailsOrder = 1;
      else if(rbtBySize.Checked)
        detailsOrder = 2;
      else if(rbtByPerimeter.Checked)
        detailsOrder = 3;
      else if(rbtBySquare.Checked)
        detailsOrder = 4;
      _settings.KdtLncSmallFirst = detailsOrder;

      _settings.KdtLncOusideStepsDeepening = chkOusideStepsDeepening.Checked;
      _settings.KdtLncInsideStepsDeepening = chkInsideStepsDeepening.Checked;

      _settings.KdtLncLifting = _lifting;
      _settings.KdtLncDrillingStep = _drillinStep;
      _settings.KdtLncDrillingBySteps = chkSteps.Checked;
      _settings.KdtLncDrillingMovementDiameter = rbtDiameter.Checked;

      _settings.KdtLncThroughDrillingFromFront = chkThroughFromFront.Checked;

      // Each tool Guid is saved only when a tool object is held; otherwise the stored Guid from
      // the previous save is kept.
      if(_outsideMillingTool != null)
        _settings.KdtLncOutsideMilling = _outsideMillingTool._guid.ToString();
      if(_insideMillingTool != null)
        _settings.KdtLncInsideMilling = _insideMillingTool._guid.ToString();
      if(_drillingMillingTool != null)
        _settings.KdtLncDrillingMilling = _drillingMillingTool._guid.ToString();
      if(_sawCutMillingTool != null)
        _settings.KdtLncXsawcut = _sawCutMillingTool._guid.ToString();

      _settings.KdtLncSawCatsFirst = rbtSawCatsFirst.Checked;
      if(_slotTool != null)
        _settings.KdtLncSlot = _slotTool._guid.ToString();
      _settings.KdtLncSlotFirst = rbtSlotsFirst.Checked;
      
      _settings.KdtLncOneLabel = rbrOneLabel.Checked;
      // NumericUpDown.Value is a decimal, and the int cast drops any fractional part.
      _settings.KdtLncSmallSteps = (int)smallUD.Value;
      _settings.KdtLncOutSteps = (int)outUD.Value;
      _settings.KdtLncInnerSteps = (int)innerUD.Value;
      _settings.KdtLncSawCutSteps = (int)SawCutUD.Value;
      _settings.KdtLncSlotSteps = (int)SlotUD.Value;

      _settings.KdtLncCutScrapSize = _scrapSize;
      _settings.KdtLncCutScrap = chkRectScrap.Checked;

      _settings.KdtLncPickUpTool = chkPickUpTool.Checked;

      _settings.KdtLncEndToEndNumeration = chkEndToEndNumeration.Checked;
      _settings.KdtLncTicketRotation = cmbTicketRotation.SelectedIndex;
      _settings.KdtLncEnlarge = _enlarge;
      _settings.KdtLncSmallEnlarge = _sizeEnlarge;
      _settings.KdtLncLastStepSpeed = _lastStepSpeed;
      _settings.KdtLncExtension = cmbExtension.SelectedIndex;
      // Settings are saved before the tool file, so settings are already persisted if writing
      // KdtLncTools.xml throws.
      _settings.Save();
      saveToolList();
    }


  }
}
