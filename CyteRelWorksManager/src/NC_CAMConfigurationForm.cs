/*
 * Edits the NC/CAM generation settings held in ServerSettings.Default and maintains the tool table
 * stored as NC_StudioTools.xml in the database directory. The constructor builds the controls,
 * then OnInit copies each setting into a control and, for numeric values, into a backing field.
 * OnInit then loads the tool file into _toolList and fills the tool combo boxes. Those combos list
 * only milling tools and preselect the tool whose Guid matches a stored setting string.
 * _millingList is shared scratch state that each fill method clears and rebuilds, and findMilling
 * searches it. saveToolList writes _toolList back in the same element layout that readToolList
 * parses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using drarebex.util;
using CyteRel.WinApp;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Manager
{
	public partial class NC_CAMConfigurationForm : ErrorHandlingForm
	{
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
		private System.Windows.Forms.ComboBox cmbXsawcut;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox edtSmallDetailSize;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.RadioButton rbtNoSorting;
		private System.Windows.Forms.RadioButton rbtSmallFirst;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label labelMillDrilling;
		private System.Windows.Forms.ComboBox cmbDrillingTool;
		private System.Windows.Forms.RadioButton rbtDrillingByMill;
		private System.Windows.Forms.RadioButton rbtDrillingByDrill;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.RadioButton rbtBackSide;
		private System.Windows.Forms.RadioButton rbtFronSide;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox edtDrillinStep;
		private System.Windows.Forms.Label labelMillStep;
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
		private System.Windows.Forms.CheckBox chkSteps;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox edtLifting;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.ComboBox cmbSlot;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox edtSmallDetailLast;
		private System.Windows.Forms.Label lblLastStep;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown smallUD;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.NumericUpDown outUD;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown innerUD;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox edtMinScrap;
		private System.Windows.Forms.CheckBox chkRectScrap;
		private System.Windows.Forms.RadioButton rbtBySize;
		private System.Windows.Forms.CheckBox chkPickUpTool;
		private System.Windows.Forms.GroupBox grpSlots;
		private System.Windows.Forms.RadioButton rbtSlotsInDetail;
		private System.Windows.Forms.RadioButton rbtSlotsFirst;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox grpSawcats;
		private System.Windows.Forms.RadioButton rbtSawCatsInDetail;
		private System.Windows.Forms.RadioButton rbtSawCatsFirst;
		private System.Windows.Forms.Label label22;

		/// <summary>
		/// Blade width in millimetres, converted once in the constructor from the caller's
		/// MeasuredValue.
		/// </summary>
		private double _cutBladeWidth;
		private double _additionalDepth;
		private double _addDrillingDepth;
		private double _lifting;

		/// <summary>
		/// Every tool read from the XML file, in file order. readToolList appends to it, and
		/// saveToolList writes it out.
		/// </summary>
		private List<GcodeTool>	_toolList = new List<GcodeTool>();
		/// <summary>
		/// Milling tools only, in _toolList order. Position i matches item i of each combo filled
		/// by the most recent Fill method, which is what lets findMilling's result be used directly
		/// as a SelectedIndex.
		/// </summary>
		private List<GcodeTool>	_millingList = new List<GcodeTool>();
		/// <summary>
		/// Initial value only; OnInit replaces it with SystemConfiguration.GetDatabaseDirectory()
		/// before the tool file is read.
		/// </summary>
		private string databaseFolder = "C:\\";

		private double _smallDetailSize;
		private double _smallDetailLast;
		private double _outDetailLast;
		private double _inDetailLast;
		private double _outAllowance;
		private double _inAllowance;
		private TabPage tabPage2;
		private CheckBox chkCompensation;
		private CheckBox chkPersent;
		private Label label3;
		private TextBox edtAdditionalDepth;
		private Label label7;
		private Label label6;
		private ComboBox cmbTicketRotation;
		private ComboBox cmbExtension;

		/// <summary>
		/// Every value the form loads comes from this shared default settings instance.
		/// </summary>
		private ServerSettings _settings = ServerSettings.Default;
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
		private bool _enlarge;
		private double _sizeEnlarge;
		private TextBox edtLastSpeed;
		private Label label42;
		private GroupBox grpDrilling;
		private GcodeTool _outsideMillingTool;
		private GcodeTool _insideMillingTool;
		private GcodeTool _drillingMillingTool;
		private GcodeTool _xSawCutMillingTool;
		private GcodeTool _slotTool;
		private CheckBox chkDrillingM33;
		private CheckBox chkDrillingM13;

		/// <summary>
		/// These initial values are overwritten by the matching settings in OnInit.
		/// </summary>
		private double _drillinStep = 3;
		private double _zigzagOut = 10;
		private double _zigzagInner = 10;
		private double _scrapSize = 100;
		private bool _roundContour;
		private double _lastStepSpeed = 1;

		/// <summary>
		/// InitializeComponent must run before OnInit, because OnInit writes to controls that exist
		/// only after the designer code has created them.
		/// </summary>
		public NC_CAMConfigurationForm(MeasuredValue cutBladeWidth)
		{
			_cutBladeWidth = cutBladeWidth.ToMillimeter;
			InitializeComponent();

			OnInit();
		}
	

		/// <summary>
		/// Copies each setting into its control in a fixed order. The On... handlers are called
		/// directly with a null sender only after all the controls they read have been loaded, so
		/// they see the stored values rather than designer defaults.
		/// </summary>
		private void OnInit()
		{
			chkTaskName.Checked		= _settings.NC_AddTaskName;
			chkMaterialName.Checked	= _settings.NC_AddMaterialName;
			chkTaskDay.Checked		= _settings.NC_AddTaskDay;
			chkTaskMonth.Checked	= _settings.NC_AddTaskMonth;
			chkTaskYear.Checked		= _settings.NC_AddTaskYear;
			edtProgramFolder.Text	= _settings.NC_TaskFolder;
			edtLabelTemplate.Text	= _settings.NC_LabelTemplate;

			chkFaceDrilling.Checked				= _settings.NC_FaceDrilling;
			chkInnerContourMilling.Checked		= _settings.NC_InnerContourMilling;
			chkOuterContourMilling.Checked		= _settings.NC_OuterContourMilling;
			chkSawcut.Checked					= _settings.NC_SawCut;
			chkGenerateLabels.Checked			= _settings.NC_GenerateLabels;

			rbtClockwiseOut.Checked				= _settings.NC_ClockwiseOut;
			// Both buttons of each pair are set from a single bool, so exactly one of the pair
			// ends up checked regardless of the designer state.
			rbtCounterclockwiseOut.Checked		= !_settings.NC_ClockwiseOut;

			rbtClockwiseIn.Checked				= _settings.NC_ClockwiseIn;
			rbtCounterclockwiseIn.Checked		= !_settings.NC_ClockwiseIn;

			bool zigzag							= _settings.NC_OutZigzag;
			rbtOutDeepeningLine.Checked			= !zigzag;
			rbtOutDeepeningZigzag.Checked		= zigzag;

			zigzag								= _settings.NC_InnerZigzag;
			rbtInnerDeepeningZigzag.Checked		= zigzag;
			rbtInnerDeepeningLine.Checked		= !zigzag;

			rbtFronSide.Checked					= _settings.NC_FrontSide;
			rbtBackSide.Checked					= !_settings.NC_FrontSide;

			_roundContour						= _settings.NC_RoundContour;
			rbtArc.Checked						= _roundContour;
			rbtLines.Checked					= !_roundContour;


			_lifting							= _settings.NC_Lifting;
			edtLifting.Text						= Round.round(_lifting, 1, '.', true);

			rbtMinimalMovement.Checked			= !_settings.NC_DrillingMovementDiameter;
			rbtDiameter.Checked					= _settings.NC_DrillingMovementDiameter;


			rbtDrillingByDrill.Checked			= _settings.NC_DrillingByDrill;
			rbtDrillingByMill.Checked			= !_settings.NC_DrillingByDrill;
			// Runs after both drilling-method radio buttons are set, so the handler sees the
			// loaded choice.
			OnDrillingTool(null, EventArgs.Empty);

			_additionalDepth					= _settings.NC_AdditionalDepth;
			chkOusideStepsDeepening.Checked		= _settings.NC_OusideStepsDeepening;
			chkInsideStepsDeepening.Checked		= _settings.NC_InsideStepsDeepening;


			chkCreateFolder.Checked				= _settings.NC_CreateFolder;
			chkFileAsFolder.Checked				= _settings.NC_FileAsFolder;


			// NC_SmallFirst is an index into five mutually exclusive options. For example, a value
			// of 3 checks only rbtByPerimeter, and a value outside 0..4 leaves all five unchecked.
			rbtSmallFirst.Checked				= _settings.NC_SmallFirst == 0;
			rbtNoSorting.Checked				= _settings.NC_SmallFirst == 1;
			rbtBySize.Checked					= _settings.NC_SmallFirst == 2;
			rbtByPerimeter.Checked				= _settings.NC_SmallFirst == 3;
			rbtBySquare.Checked					= _settings.NC_SmallFirst == 4;

			_smallDetailSize					= _settings.NC_SmallDetailSize;
			edtSmallDetailSize.Text				= Round.round(_smallDetailSize, 1, '.', true);

			_smallDetailLast					= _settings.NC_SmallDetailLast;
			edtSmallDetailLast.Text				= Round.round(_smallDetailLast, 1, '.', true);

			_outDetailLast						= _settings.NC_OutlDetailLast;
			edtOutLast.Text						= Round.round(_outDetailLast, 1, '.', true);

			_inDetailLast						= _settings.NC_InDetailLast;
			edtInLast.Text						= Round.round(_inDetailLast, 1, '.', true);

			_outAllowance						= _settings.NC_OutAllowance;
			edtOutAllowance.Text				= Round.round(_outAllowance, 2, '.', true);

			_inAllowance						= _settings.NC_InAllowance;
			edtInAllowance.Text					= Round.round(_inAllowance, 2, '.', true);
			
			chkSteps.Checked					= _settings.NC_DrillingBySteps;
			_drillinStep						= _settings.NC_DrillingStep;
			edtDrillinStep.Text					= Round.round(_drillinStep, 1, '.', true);
			
			// Called after chkSteps and the step text are loaded, so the handler works from the
			// stored values.
			OnStepDrilling(null, EventArgs.Empty);

			_addDrillingDepth					= _settings.NC_AddDpth;
			// _additionalDepth was loaded earlier alongside the deepening checkboxes; its text box
			// is filled here next to the drilling depth.
			edtAdditionalDepth.Text				= Round.round(_additionalDepth, 1, '.', true);
			edtAddDrillingDepth.Text			= Round.round(_addDrillingDepth, 1, '.', true);
			chkThroughFromFront.Checked			= _settings.NC_ThroughDrillingFromFront;

			_zigzagOut							= _settings.NC_ZigzagOut;
			edtZigzagOut.Text					= Round.round(_zigzagOut, 1, '.', true);

			_zigzagInner						= _settings.NC_ZigzagInner;
			edtZigzagInner.Text					= Round.round(_zigzagInner, 1, '.', true);

			// Single, full-row selection on the tool list view.
			ToolList.MultiSelect				= false;
			ToolList.FullRowSelect				= true;
			ToolList.Alignment					= ListViewAlignment.SnapToGrid;

			// Must precede readToolList, which builds the file path from databaseFolder.
			databaseFolder						= SystemConfiguration.GetDatabaseDirectory();
			// readToolList appends rather than replaces, so it runs once here, before updateList
			// and the combo fills that depend on _toolList.
			readToolList();
			updateList();

			// All three fill methods apply the same milling filter to the same _toolList, so their
			// combos have identical item orders. After these calls, _millingList still matches
			// every one of them.
			FillMillingComdo();
			FillSawcutCombo();
			FillSlotCombo();

			// NumericUpDown.Value throws ArgumentOutOfRangeException if a stored count lies
			// outside the control's Minimum..Maximum.
			smallUD.Value						= _settings.NC_SmallSteps;
			outUD.Value							= _settings.NC_OutSteps;
			innerUD.Value						= _settings.NC_InnerSteps;

			rbtSawCatsFirst.Checked				= _settings.NC_SawCatsFirst;
			rbtSawCatsInDetail.Checked			= !_settings.NC_SawCatsFirst;

			rbtSlotsFirst.Checked				= _settings.NC_SlotFirst;
			rbtSlotsInDetail.Checked			= !_settings.NC_SlotFirst;

			_scrapSize							= _settings.NC_CutScrapSize;
			edtMinScrap.Text					= Round.round(_scrapSize, 1, '.', true);

			chkRectScrap.Checked				= _settings.NC_CutScrap;
			// Called after both the size and the checkbox are loaded.
			OnMinScrap(null, EventArgs.Empty);

			chkPickUpTool.Checked				= _settings.NC_PickUpTool;
			chkPersent.Checked					= _settings.NC_Persent;
			chkCompensation.Checked				= _settings.NC_Compensation;

			// SelectedIndex accepts -1 through Items.Count - 1. A stored index outside that range
			// throws ArgumentOutOfRangeException.
			cmbTicketRotation.SelectedIndex		= _settings.NC_TicketRotation;
			cmbExtension.SelectedIndex			= _settings.NC_Extension;

			rbtFolder.Checked					= _settings.NC_LabelFolder;
			rbtStructure.Checked				= !_settings.NC_LabelFolder;
			rbrOneLabel.Checked					= _settings.NC_OneLabel;
			rbrCopyLabels.Checked				= !_settings.NC_OneLabel;

			// Both step handlers run after the step counts and the deepening options have been
			// loaded.
			OnOutSteps(null, EventArgs.Empty);
			OnInnerStep(null, EventArgs.Empty);

			_enlarge							= _settings.NC_Enlarge;
			chkEnlarge.Checked					= _enlarge;

			_sizeEnlarge						= _settings.NC_SmallEnlarge;
			edtSmallEnlarge.Text				= Round.round(_sizeEnlarge, 1, '.', true);

			// Called after both the flag and the size are set.
			OnEnlarge(null, EventArgs.Empty);

			_lastStepSpeed						= _settings.NC_LastStepSpeed;
			edtLastSpeed.Text					= Round.round(_lastStepSpeed, 2, '.', true);

			chkDrillingM13.Checked				= _settings.NC_DrillingM13;
			chkDrillingM33.Checked				= _settings.NC_DrillingM33;
		}

		/// <summary>
		/// Linear search of _millingList by Guid. It returns the first matching position, so a
		/// duplicate Guid resolves to the earlier tool. It returns -1 when nothing matches, which,
		/// assigned as SelectedIndex, leaves the combo with no selection.
		/// </summary>
		private int findMilling(Guid find)
		{
			for (int i = 0; i < _millingList.Count; i++)
			{
				GcodeTool	gcode = _millingList[i];
				if (gcode._guid.Equals(find))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Rebuilds _millingList and the saw-cut combo together, then selects the tool named by
		/// NC_Xsawcut.
		/// </summary>
		private void FillSawcutCombo()
		{
			cmbXsawcut.Items.Clear();
			_millingList.Clear();

			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool	gcode = _toolList[i];
				if (gcode._millingTool)
				{
					_millingList.Add(gcode);
					cmbXsawcut.Items.Add(gcode._toolName);
				}
			}
			// A null or empty setting keeps select at -1, so the combo shows no selection. A
			// non-empty string that is not a valid Guid makes new Guid throw FormatException.
			string id = _settings.NC_Xsawcut;
			int select = -1;
			if (!string.IsNullOrEmpty(id))
			{
				Guid	find = new Guid(id);
				select = findMilling(find);
			}
			cmbXsawcut.SelectedIndex = select;
		}

		/// <summary>
		/// Same pattern as FillSawcutCombo, driven by the NC_Slot setting. It also rebuilds
		/// _millingList, which keeps that list aligned with cmbSlot's items.
		/// </summary>
		private void FillSlotCombo()
		{
			cmbSlot.Items.Clear();
			_millingList.Clear();

			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool	gcode = _toolList[i];
				if (gcode._millingTool)
				{
					_millingList.Add(gcode);
					cmbSlot.Items.Add(gcode._toolName);
				}
			}
			string id = _settings.NC_Slot;
			int select = -1;
			if (!string.IsNullOrEmpty(id))
			{
				Guid	find = new Guid(id);
				select = findMilling(find);
			}
			cmbSlot.SelectedIndex = select;
		}

		/// <summary>
		/// Fills the outside-contour, inner-contour and drilling combos from one pass over
		/// _toolList, so all three share the item order of _millingList. It then selects each one
		/// from its own Guid setting.
		/// </summary>
		private void FillMillingComdo()
		{
			_millingList.Clear();
			cmbOutsideContour.Items.Clear();
			cmbInnerContour.Items.Clear();
			cmbDrillingTool.Items.Clear();

			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool	gcode = _toolList[i];
				if (gcode._millingTool)
				{
					_millingList.Add(gcode);
					cmbOutsideContour.Items.Add(gcode._toolName);
					cmbInnerContour.Items.Add(gcode._toolName);
					cmbDrillingTool.Items.Add(gcode._toolName);
				}
			}

			string	id;
			int		select = -1;

			id = _settings.NC_OutsideMilling;
			if (!string.IsNullOrEmpty(id))
			{
				Guid	find = new Guid(id);

				select = findMilling(find);
			}

			cmbOutsideContour.SelectedIndex = select;

			// Reset before each lookup so that an empty setting yields no selection instead of
			// reusing the previous combo's index.
			select = -1;
			id = _settings.NC_InsideMilling;
			if (!string.IsNullOrEmpty(id))
			{
				Guid	find = new Guid(id);

				select = findMilling(find);
			}

			cmbInnerContour.SelectedIndex = select;

			select = -1;
			id = _settings.NC_DrillingMilling;
			if (!string.IsNullOrEmpty(id))
			{
				Guid	find = new Guid(id);

				select = findMilling(find);
			}

			cmbDrillingTool.SelectedIndex = select;
		}
		
		/// <summary>
		/// The output folder is held only in the text box; this property reads and writes it
		/// directly.
		/// </summary>
		public string			ProgramFolder
		{
			get {return edtProgramFolder.Text;}
			set {edtProgramFolder.Text = value;}		
		}
		/// <summary>
		/// Opens the folder picker at the current folder text. Only an OK result replaces the text;
		/// cancelling leaves it unchanged.
		/// </summary>
		private void BrowseFolder(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			dlg.SelectedPath = ProgramFolder;
			if (dlg.ShowDialog() == DialogResult.OK)
				ProgramFolder = dlg.SelectedPath;
		}

		/// <summary>
		/// Reads forward until the reader's depth is no longer greater than the depth it started
		/// at, passing over that node's whole subtree. It stops on the first node back at the
		/// starting depth or shallower.
		/// </summary>
		private void Skip(XmlReader reader)
		{
			int	depth = reader.Depth;
			while (reader.Read() && reader.Depth > depth)
			{
			}
		}

		/// <summary>
		/// Reads the element's text content and converts it with Parser.ParseDouble rather than the
		/// reader's typed double conversion.
		/// </summary>
		private double ReadElementAsDouble(XmlReader reader)
		{
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		/// <summary>
		/// Parses a root element whose Tool children each hold named value elements, appending one
		/// GcodeTool per Tool. A missing file returns immediately, leaving _toolList as it was.
		/// </summary>
		private void readToolList()
		{
			string	fileName = databaseFolder + @"\NC_StudioTools.xml";
			if (!System.IO.File.Exists(fileName))
				return;

			System.IO.FileInfo		fi = new System.IO.FileInfo(fileName);
			using (System.IO.Stream	stream = fi.OpenRead())
			{
				XmlReaderSettings		readerSettings = new XmlReaderSettings();

				// With CloseInput set, disposing the reader also closes the underlying stream.
				readerSettings.CloseInput = true;
				using (XmlReader reader = XmlReader.Create(stream, readerSettings))
				{
					// Positions the reader on the root element. The loop below then visits only
					// nodes deeper than the root, so it ends at the root's end tag.
					reader.MoveToContent();					
					int	depth = reader.Depth;
					while (reader.Read() && reader.Depth > depth)
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							if (reader.Name == "Tool")
							{
								// Element names it does not recognise are skipped. Any field whose
								// element is absent keeps the value GcodeTool starts with.
								GcodeTool			tool = new GcodeTool();
								int					toolDepth = reader.Depth;
								while (reader.Read() && reader.Depth > toolDepth)
								{
									if (reader.NodeType == XmlNodeType.Element)
									{					
										if (reader.Name == "Name")
											tool._toolName = StringToXML.ReadElementStringContent(reader);
										else if (reader.Name == "SpindleNumber")
											tool._spindleNumber = reader.ReadElementContentAsInt();
										else if (reader.Name == "Diameter")
											tool._diameter = ReadElementAsDouble(reader);
										else if (reader.Name == "Step")
											tool._step = ReadElementAsDouble(reader);
										else if (reader.Name == "RotationSpeed")
											tool._rotationSpeed = ReadElementAsDouble(reader);
										else if (reader.Name == "WorkingFeed")
											tool._workingFeed = ReadElementAsDouble(reader);
										else if (reader.Name == "MillingTool")
											tool._millingTool = reader.ReadElementContentAsBoolean();
										else if (reader.Name == "Guid")
										{
											// Read as a string and converted with new Guid, which
											// throws FormatException on malformed text.
											string id = StringToXML.ReadElementStringContent(reader);
											Guid guid = new Guid(id);
											if (guid != Guid.Empty)
												tool._guid = guid;
											else
											{
												// An empty Guid is replaced with Guid.NewGuid().
												// That value differs on every load until
												// saveToolList writes it to the file.
												guid = Guid.NewGuid();
												tool._guid = guid;
											}
										}
										else
											Skip(reader);
									}
								}
								// Each Tool element is added, including one that has only some of
								// its fields.
								_toolList.Add(tool);
							}
							else
								Skip(reader);
						}
					}
				}
			}
		}

		/// <summary>
		/// Overwrites NC_StudioTools.xml with the current _toolList. An empty list returns before
		/// the file is created, so an existing file is left as it was.
		/// </summary>
		private void saveToolList()
		{
			if (_toolList.Count == 0)
				return;

			System.IO.FileStream fs;
			if ((fs = System.IO.File.Create(databaseFolder + @"\NC_StudioTools.xml")) != null)
			{
				using(fs)
				{
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					// Child elements are indented with one space each.
					settings.IndentChars = (" ");

					using (XmlWriter writer = XmlWriter.Create(fs, settings))
					{
						// Writes an XML declaration marked standalone.
						writer.WriteStartDocument(true);
						writer.WriteStartElement("NC_Tools");

						for (int i = 0; i < _toolList.Count; i++)
						{
							GcodeTool		tool = _toolList[i];

							writer.WriteStartElement("Tool");

							// The name is passed through StringToXML.stringToXML before writing;
							// readToolList reads it back through
							// StringToXML.ReadElementStringContent.
							string		name = StringToXML.stringToXML(tool._toolName);
							ElementsXML.WriteStringElement(writer, "Name", name);
							ElementsXML.WriteIntElement(writer, "SpindleNumber", tool._spindleNumber);

							ElementsXML.WriteDoubleElement(writer, "Diameter", tool._diameter);
							ElementsXML.WriteDoubleElement(writer, "Step", tool._step);
							ElementsXML.WriteDoubleElement(writer, "RotationSpeed", tool._rotationSpeed);
							ElementsXML.WriteDoubleElement(writer, "WorkingFeed", tool._workingFeed);
							ElementsXML.WriteBoolElement(writer, "MillingTool", tool._millingTool);
							// Guid.ToString() produces the hyphenated 32-digit form, which new
							// Guid(string) in readToolList parses back to the same value.
							string		id = tool._guid.ToString();
							ElementsXML.WriteStringElement(writer, "Guid", id);

							writer.WriteEndElement();
						}


						// Closes the NC_Tools root. readToolList does not check the root element's
						// name, only its Tool children.
						writer.WriteEndElement();
						writer.WriteEndDocument();
						writer.Flush();
						writer.Close();
					}
				}
			}
		}
	}
}
