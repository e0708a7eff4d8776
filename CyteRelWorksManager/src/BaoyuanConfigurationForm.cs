/*
 * Edits the Baoyuan output settings and a tool library in a tabbed dialog. OnInit copies values
 * from ServerSettings.Default into the controls and into private fields, loads tools from
 * BaoyuanTools.xml in the database directory, and fills the tool combo boxes. While the dialog is
 * open, the Leave, CheckedChanged and ValueChanged handlers validate typed numbers and enable or
 * disable dependent controls. Numeric text is copied into its field only when it passes
 * validation, so those fields hold the last accepted value. OnOK writes the fields and control
 * states back into the settings, saves them and rewrites the tool file; choosing a label template
 * is saved at once instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Strings = CyteRel.Works.Manager.Properties.Strings;
using CyteRel.WinApp;
using System.Collections.Generic;
using CyteRel.Works.Core.Measures;

using Communicator;
using drarebex.util;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Form for configuration of the default settings.
	/// </summary>
	public class BaoyuanConfigurationForm : ErrorHandlingForm
	{
		/// <summary>
		/// Every tool read from the XML file or added in the dialog. updateList keeps it sorted by
		/// name, and saveToolList writes it out.
		/// </summary>
		List<GcodeTool> _toolList = new List<GcodeTool>();
		/// <summary>
		/// Holds only milling tools, in the same order as the items of each tool combo box, so a
		/// combo SelectedIndex is also an index into this list. FillMillingComdo and
		/// FillSawcutCombo rebuild it; FillSlotCombo reuses it without clearing, which lines up
		/// because it adds the same tools in the same order.
		/// </summary>
		List<GcodeTool> _millingList = new List<GcodeTool>();
		/// <summary>
		/// OnInit replaces this with the database directory before readToolList builds the path of
		/// BaoyuanTools.xml from it.
		/// </summary>
		string databaseFolder = @"C:\";
		/// <summary>
		/// Blade width in millimetres. An outside allowance is accepted only while the chosen
		/// outside tool's diameter plus the allowance stays below it.
		/// </summary>
		double _cutBladeWidth;
		/// <summary>
		/// Settings object shared across the form: OnInit and the Fill methods read it, and OnOK
		/// and BrowseTemplate write and save it.
		/// </summary>
		ServerSettings _settings = ServerSettings.Default;
		double _additionalDepth;
		double _addDrillingDepth;
		double _lifting;
		double _drillinStep = 3;
		double _smallDetailSize;
		double _smallDetailLast;
		double _outDetailLast;
		double _inDetailLast;
		double _scrapSize;
		double _zigzagOut = 10;
		double _zigzagInner = 10;
		double _outAllowance;
		double _inAllowance;
		bool _enlarge;
		double _sizeEnlarge;
		double _lastStepSpeed = 1;
		/// <summary>
		/// Tools picked in the combo boxes. They stay null until a combo change handler sets them,
		/// and OnOK overwrites a stored GUID only for a tool that is not null.
		/// </summary>
		GcodeTool _outsideMillingTool;
		GcodeTool _insideMillingTool;
		GcodeTool _drillingMillingTool;
        GcodeTool _sawCutMillingTool;
		GcodeTool _slotTool;
        bool _roundContour;

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ToolTip toolTip;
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
		private TextBox edtOutLast;
		private Label label31;
		private Label label32;
		private ComboBox cmbTicketRotation;
        private RadioButton rbtByPerimeter;
        private RadioButton rbtBySquare;
		private Label label37;
		private TextBox edtOutAllowance;
		private Label label36;
		private Label label39;
		private TextBox edtInAllowance;
		private Label label40;
		private Label label33;
		private TextBox edtInLast;
		private Label label35;
		private Label label41;
		private TextBox edtSmallEnlarge;
		private CheckBox chkEnlarge;
		private TextBox edtLastSpeed;
		private Label label42;
		#endregion Windows Forms Designer generated code

		/// <summary>
		/// Constructor.
		/// </summary>
		public BaoyuanConfigurationForm(MeasuredValue cutBladeWidth)
		{
			// The width is converted first, while InitializeComponent must come before OnInit,
			// because OnInit writes into the controls and their change handlers fire while it
			// does.
			_cutBladeWidth = cutBladeWidth.ToMillimeter;
			InitializeComponent();
			OnInit();
		}

		/// <summary>
		/// Loads each setting into its control and backing field, then calls the enable handlers so
		/// that dependent controls match the loaded values. Order matters: OnStepDrilling runs
		/// after OnDrillingTool, which enables the step controls unconditionally, and the tool
		/// combos are filled only after readToolList and updateList have loaded and sorted the
		/// tools.
		/// </summary>
		void OnInit()
		{
            chkTaskName.Checked = _settings.BaoyuanAddTaskName;
            chkMaterialName.Checked = _settings.BaoyuanAddMaterialName;
            chkTaskDay.Checked = _settings.BaoyuanAddTaskDay;
            chkTaskMonth.Checked = _settings.BaoyuanAddTaskMonth;
            chkTaskYear.Checked = _settings.BaoyuanAddTaskYear;
            edtProgramFolder.Text = _settings.BaoyuanTaskFolder;
			edtLabelTemplate.Text = _settings.BaoyuanLabelTemplate;
			chkFaceDrilling.Checked = _settings.BaoyuanFaceDrilling;
			chkInnerContourMilling.Checked = _settings.BaoyuanInnerContourMilling;
			chkOuterContourMilling.Checked = _settings.BaoyuanOuterContourMilling;
			chkSawcut.Checked = _settings.BaoyuanSawCut;
			chkGenerateLabels.Checked = _settings.BaoyuanGenerateLabels;

			// Each radio pair is set from one flag and its negation, so exactly one button of the
			// pair starts checked.
			rbtClockwiseOut.Checked = _settings.BaoyuanClockwiseOut;
			rbtCounterclockwiseOut.Checked = !_settings.BaoyuanClockwiseOut;

			rbtClockwiseIn.Checked = _settings.BaoyuanClockwiseIn;
			rbtCounterclockwiseIn.Checked = !_settings.BaoyuanClockwiseIn;

			rbtFronSide.Checked = _settings.BaoyuanFrontSide;
			rbtBackSide.Checked = !_settings.BaoyuanFrontSide;

            // Kept in a field because OnRoundContour updates it from rbtLines whenever either
            // button of the pair changes, and OnOK saves the field.
            _roundContour = _settings.BaoyuanRoundContour;
			rbtArc.Checked = _roundContour;
			rbtLines.Checked = !_roundContour;

			// These two buttons are set again later from BaoyuanOutDeepeningLine and
			// BaoyuanInnerDeepeningLine, and those later values decide the final state.
			rbtOutDeepeningZigzag.Checked = _settings.BaoyuanOutZigzag;
			rbtInnerDeepeningZigzag.Checked = _settings.BaoyuanInZigzag;

			_outAllowance = _settings.BaoyuanOutAllowance;
			edtOutAllowance.Text = _outAllowance.round(2);

			_inAllowance = _settings.BaoyuanInAllowance;
			edtInAllowance.Text = _inAllowance.round(2);

			_lifting = _settings.BaoyuanLifting;
			edtLifting.Text = _lifting.round(1);

			rbtMinimalMovement.Checked = !_settings.BaoyuanDrillingMovementDiameter;
			rbtDiameter.Checked = _settings.BaoyuanDrillingMovementDiameter;
			// A null sender is enough because the enable handlers read only the controls, never
			// their arguments.
			OnDrillingTool(null, EventArgs.Empty);

			_additionalDepth = _settings.BaoyuanAdditionalDepth;
			chkOusideStepsDeepening.Checked = _settings.BaoyuanOusideStepsDeepening;
			chkInsideStepsDeepening.Checked = _settings.BaoyuanInsideStepsDeepening;
            chkCreateFolder.Checked = _settings.BaoyuanCreateFolder;
            chkFileAsFolder.Checked = _settings.BaoyuanFileAsFolder;

            // The stored sort mode is an integer from 0 to 4 mapped onto five radio buttons, and
            // OnOK maps it back in the same order. Any other value leaves all five unchecked.
            rbtSmallFirst.Checked = _settings.BaoyuanSmallFirst == 0;
            rbtNoSorting.Checked = _settings.BaoyuanSmallFirst == 1;
            rbtBySize.Checked = _settings.BaoyuanSmallFirst == 2;
            rbtByPerimeter.Checked = _settings.BaoyuanSmallFirst == 3;
            rbtBySquare.Checked = _settings.BaoyuanSmallFirst == 4;

            _smallDetailSize = _settings.BaoyuanSmallDetailSize;
            edtSmallDetailSize.Text = _smallDetailSize.round(1);
            _smallDetailLast = _settings.BaoyuanSmallDetailLast;
            edtSmallDetailLast.Text = _smallDetailLast.round(1);
            _outDetailLast = _settings.BaoyuanOutDetailLast;
            edtOutLast.Text = _outDetailLast.round(1);
            _inDetailLast = _settings.BaoyuanInDetailLast;
            edtInLast.Text = _inDetailLast.round(1);
			chkSteps.Checked = _settings.BaoyuanDrillingBySteps;
			_drillinStep = _settings.BaoyuanDrillingStep;
			edtDrillinStep.Text = _drillinStep.round(1);
			OnStepDrilling(null, EventArgs.Empty);
            // _additionalDepth was read earlier. Both depths are shown with two decimals, which
            // matches the formatting OnLeaveDouble applies to them.
            _addDrillingDepth = _settings.BaoyuanAddDpth;
            edtAdditionalDepth.Text = _additionalDepth.round(2);
            edtAddDrillingDepth.Text = _addDrillingDepth.round(2);
            chkThroughFromFront.Checked = _settings.BaoyuanThroughDrillingFromFront;
            _zigzagOut = _settings.BaoyuanZigzagOut;
            edtZigzagOut.Text = _zigzagOut.round(1);
            _zigzagInner = _settings.BaoyuanZigzagInner;
            edtZigzagInner.Text = _zigzagInner.round(1);

			// With single selection, SelectedItems holds at most one item, which is the items[0]
			// the tool button handlers take.
			ToolList.MultiSelect = false;
			ToolList.FullRowSelect = true;
			ToolList.Alignment = ListViewAlignment.SnapToGrid;
 
			databaseFolder = SystemConfiguration.GetDatabaseDirectory();
			// updateList sorts the tools before the combos are filled, so combo order and
			// _millingList follow the sorted names.
			readToolList();
            updateList();
            FillMillingComdo();
			FillSawcutCombo();
			FillSlotCombo();
            // The step counters accept 1 to 10, and a stored value outside that range makes
            // NumericUpDown throw. A value different from the designer default of 1 fires
            // ValueChanged, so OnSmallSteps, OnOutSteps and OnInnerStep update their controls
            // here. A stored 1 fires nothing, and those controls keep their designer state.
            smallUD.Value = _settings.BaoyuanSmallSteps;
            outUD.Value = _settings.BaoyuanOutSteps;
            innerUD.Value = _settings.BaoyuanInnerSteps;
			SawCutUD.Value = _settings.BaoyuanSawCutSteps;
			SlotUD.Value = _settings.BaoyuanSlotSteps;
			_scrapSize = _settings.BaoyuanCutScrapSize;
			edtMinScrap.Text = _scrapSize.round(1);
			chkRectScrap.Checked = _settings.BaoyuanCutScrap;
			OnMinScrap(null, EventArgs.Empty);
			chkPickUpTool.Checked = _settings.BaoyuanPickUpTool;
			rbtSawCatsFirst.Checked = _settings.BaoyuanSawCatsFirst;
			rbtSawCatsInDetail.Checked = !_settings.BaoyuanSawCatsFirst;
			rbtSlotsFirst.Checked = _settings.BaoyuanSlotFirst;
			rbtSlotsInDetail.Checked = !_settings.BaoyuanSlotFirst;
			chkEndToEndNumeration.Checked = _settings.BaoyuanEndToEndNumeration;

			rbtOutDeepeningLine.Checked = _settings.BaoyuanOutDeepeningLine;
			rbtOutDeepeningZigzag.Checked = !_settings.BaoyuanOutDeepeningLine;
			OnOutDeeping(null, EventArgs.Empty);
			rbtInnerDeepeningLine.Checked = _settings.BaoyuanInnerDeepeningLine;
			rbtInnerDeepeningZigzag.Checked = !_settings.BaoyuanInnerDeepeningLine;
			OnInnerDeeping(null, EventArgs.Empty);
			// The combo holds four items, so a stored rotation index outside -1 to 3 throws.
			cmbTicketRotation.SelectedIndex = _settings.BaoyuanTicketRotation;
			_enlarge = _settings.BaoyuanEnlarge;
			chkEnlarge.Checked = _enlarge;
			_sizeEnlarge = _settings.BaoyuanSmallEnlarge;
			edtSmallEnlarge.Text = _sizeEnlarge.round(1);
			// OnEnlarge also copies the check state into _enlarge, keeping the field and the box
			// in step.
			OnEnlarge(null, EventArgs.Empty);
			_lastStepSpeed = _settings.BaoyuanLastStepSpeed;
			edtLastSpeed.Text = _lastStepSpeed.round(2);
		}

		/// <summary>
		/// Searches _millingList by GUID and returns its position, which equals the combo index. It
		/// returns -1 when the tool is absent, for example after it was deleted, and that leaves
		/// the combo with no selection.
		/// </summary>
		int findMilling(Guid find)
		{
			for (int i = 0; i < _millingList.Count; i++)
			{
				if(_millingList[i]._guid.Equals(find))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Rebuilds _millingList together with the saw-cut combo from the milling tools in
		/// _toolList, then selects the tool whose GUID is stored in the settings. A stored GUID
		/// that is not empty but malformed makes the Guid constructor throw.
		/// </summary>
		void FillSawcutCombo()
		{
			cmbXsawcut.Items.Clear();
			_millingList.Clear();
			int index;
			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool tool = _toolList[i];
				if(tool._millingTool)
				{
					_millingList.Add(tool);
					cmbXsawcut.Items.Add(tool._toolName);
				}
			}
			string id = _settings.BaoyuanXsawcut;
			index = -1;
			if (!String.IsNullOrEmpty(id))
			{
				Guid guid = new Guid(id);
				index = findMilling(guid);
			}
			cmbXsawcut.SelectedIndex = index;
		}

		/// <summary>
		/// Adds the milling tools to the slot combo without touching _millingList. It must
		/// therefore run after FillMillingComdo or FillSawcutCombo has built that list from the
		/// same _toolList, so that the combo indices line up with it.
		/// </summary>
		void FillSlotCombo()
		{
			cmbSlot.Items.Clear();
			int index;
			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool tool = _toolList[i];
				if (tool._millingTool)
				{
					cmbSlot.Items.Add(tool._toolName);
				}
			}
			string id = _settings.BaoyuanSlot;
			index = -1;
			if (!String.IsNullOrEmpty(id))
			{
				Guid guid = new Guid(id);
				index = findMilling(guid);
			}
			cmbSlot.SelectedIndex = index;
		}

        /// <summary>
        /// Fills the outside, inside and drilling combos with the same milling tools and rebuilds
        /// _millingList in that order. Each combo's selection comes from its stored GUID. Setting
        /// SelectedIndex fires the handler that stores the tool in its field, while -1 leaves the
        /// field as it was.
        /// </summary>
        void FillMillingComdo()
        {
			int index;
			// Milling comboxes.
			_millingList.Clear();
			cmbOutsideContour.Items.Clear();
            cmbInnerContour.Items.Clear();
			cmbDrillingTool.Items.Clear();
			for (int i = 0; i < _toolList.Count; i++)
            {
                GcodeTool tool = _toolList[i] as GcodeTool;
				if (tool._millingTool)
				{
					_millingList.Add(tool);
					cmbOutsideContour.Items.Add(tool._toolName);
					cmbInnerContour.Items.Add(tool._toolName);
					cmbDrillingTool.Items.Add(tool._toolName);
				}
			}
			string id = _settings.BaoyuanOutsideMilling;
			index = -1;
			if (!String.IsNullOrEmpty(id))
			{
				Guid guid = new Guid(id);
				index = findMilling(guid);
			}
			cmbOutsideContour.SelectedIndex = index;
			index = -1;
			id = _settings.BaoyuanInsideMilling;
			if (!String.IsNullOrEmpty(id))
			{
				Guid guid = new Guid(id);
				index = findMilling(guid);
			}
			cmbInnerContour.SelectedIndex = index;
			index = -1;
			id = _settings.BaoyuanDrillingMilling;
			if (!String.IsNullOrEmpty(id))
			{
				Guid guid = new Guid(id);
				index = findMilling(guid);
			}
			cmbDrillingTool.SelectedIndex = index;
        }

        /// <summary>
        /// Returns the raw text box content; OnOK trims it before saving.
        /// </summary>
        public string ProgramFolder
		{
			get
			{
				return edtProgramFolder.Text;
			}
			set
			{
				edtProgramFolder.Text = value;
			}
		}

		/// <summary>
		/// Starts the folder dialog at the current text and changes it only when the user confirms.
		/// </summary>
		void BrowseFolder(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			dlg.SelectedPath = ProgramFolder;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				ProgramFolder = dlg.SelectedPath;
			}
		}

		/// <summary>
		/// Reads forward from the current element until a node at its depth or shallower is reached
		/// or the input ends, which moves past the element's whole subtree.
		/// </summary>
		void Skip(XmlReader reader)
		{
			int elementDepth = reader.Depth;
			do
			{
			} while (reader.Read() && reader.Depth > elementDepth);
		}

		#region Strings

		/// <summary>
		/// Reads the element text as a string and converts it with Parser.ParseDouble rather than
		/// with XmlReader's own number conversion.
		/// </summary>
		double ReadElementAsDouble(XmlReader reader)
		{
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		#endregion Strings

		/// <summary>
		/// Appends tool entries from BaoyuanTools.xml to _toolList, and a missing file leaves the
		/// list as it is. The children of each Tool element are matched by name and unknown ones
		/// are skipped. A Tool is added even when some of its children are absent.
		/// </summary>
		void readToolList()
		{
			string fileName = databaseFolder + "\\BaoyuanTools.xml";
			if (!File.Exists(fileName))
			{
				return;
			}

			FileInfo database = new FileInfo(fileName);
			using (Stream stream = database.OpenRead())
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// CloseInput lets the reader close the file stream when the reader is disposed.
				settings.CloseInput = true;
				using (XmlReader reader = XmlReader.Create(stream, settings))
				{
					// MoveToContent stops on the root element, whose depth marks the level whose
					// children the loop scans.
					reader.MoveToContent();
					int elementDepth = reader.Depth;
					while (reader.Read() && reader.Depth > elementDepth)
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							if (reader.Name == "Tool")
							{
								GcodeTool tool = new GcodeTool();
								int nodeDepth = reader.Depth;
								while (reader.Read() && reader.Depth > nodeDepth)
								{
									if (reader.NodeType == XmlNodeType.Element)
									{
										if (reader.Name == "Name")
										{
											tool._toolName = StringToXML.ReadElementStringContent(reader);
										}
										else if (reader.Name == "SpindleNumber")
										{
	    									tool._spindleNumber = reader.ReadElementContentAsInt();
										}
										else if (reader.Name == "Diameter")
										{
											tool._diameter = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "Step")
										{
	    									tool._step = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "RotationSpeed")
										{
											tool._rotationSpeed = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "WorkingFeed")
										{
											tool._workingFeed = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "MillingTool")
										{
											tool._millingTool = reader.ReadElementContentAsBoolean();
										}
										else if (reader.Name == "Guid")
										{
											// An empty GUID is replaced by a new one, so every
											// tool read with a Guid element gets a non-empty id
											// that findMilling and the settings can match. A
											// malformed id string throws.
											string id = StringToXML.ReadElementStringContent(reader);
											Guid guid = new Guid(id);
											if (guid != Guid.Empty)
											{ // Correct id.
												tool._guid = guid;
											}
											else
											{ // Is not correct, generate new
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
		/// Writes _toolList to BaoyuanTools.xml, replacing the file. With no tools it returns
		/// first, so deleting every tool leaves the previous file on disk. Element names are the
		/// ones readToolList looks for, and tool names pass through StringToXML before writing.
		/// </summary>
		void saveToolList()
		{
			if (_toolList.Count == 0)
			{
				return;
			}
			FileStream stream = File.Create(databaseFolder + "\\BaoyuanTools.xml");
			if (stream != null)
			{
				using (stream)
				{
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.IndentChars = " ";
					using (XmlWriter writer = XmlWriter.Create(stream, settings))
					{
						writer.WriteStartDocument(true);
						writer.WriteStartElement("BaoyuanTools");
						for (int i = 0; i < _toolList.Count; i++)
						{
							GcodeTool tool = _toolList[i];
							writer.WriteStartElement("Tool");
							string s = StringToXML.stringToXML(tool._toolName);
							ElementsXML.WriteStringElement(writer, "Name", s);
							ElementsXML.WriteIntElement(writer, "SpindleNumber", tool._spindleNumber);
							ElementsXML.WriteDoubleElement(writer, "Diameter", tool._diameter);
							ElementsXML.WriteDoubleElement(writer, "Step", tool._step);
							ElementsXML.WriteDoubleElement(writer, "RotationSpeed", tool._rotationSpeed);
							ElementsXML.WriteDoubleElement(writer, "WorkingFeed", tool._workingFeed);
							ElementsXML.WriteBoolElement(writer, "MillingTool", tool._millingTool);
							String _guid = tool._guid.ToString();
							ElementsXML.WriteStringElement(writer, "Guid", _guid);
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
		/// Copies the accepted field values and control states into _settings, saves them, then
		/// writes the tool file. A value that was typed but rejected on Leave is not saved; its
		/// field keeps the last accepted value.
		/// </summary>
		void OnOK(object sender, EventArgs e)
		{
			_settings.BaoyuanTaskFolder = edtProgramFolder.Text.Trim();
			_settings.BaoyuanLabelTemplate = edtLabelTemplate.Text.Trim();
			_settings.BaoyuanAddTaskName = chkTaskName.Checked;
			_settings.BaoyuanAddMaterialName = chkMaterialName.Checked;
			_settings.BaoyuanAddTaskDay = chkTaskDay.Checked;
			_settings.BaoyuanAddTaskMonth = chkTaskMonth.Checked;
			_settings.BaoyuanAddTaskYear = chkTaskYear.Checked;
			_settings.BaoyuanFaceDrilling = chkFaceDrilling.Checked;
			_settings.BaoyuanInnerContourMilling = chkInnerContourMilling.Checked;
			_settings.BaoyuanOuterContourMilling = chkOuterContourMilling.Checked;
			_settings.BaoyuanSawCut = chkSawcut.Checked;
			_settings.BaoyuanGenerateLabels = chkGenerateLabels.Checked;
			_settings.BaoyuanAddDpth = _addDrillingDepth;

            _settings.BaoyuanClockwiseOut = rbtClockwiseOut.Checked;
            _settings.BaoyuanClockwiseIn = rbtClockwiseIn.Checked;
			_settings.BaoyuanAdditionalDepth = _additionalDepth;
			_settings.BaoyuanCreateFolder = chkCreateFolder.Checked;
            _settings.BaoyuanFileAsFolder = chkFileAsFolder.Checked;
            _settings.BaoyuanZigzagOut = _zigzagOut;
            _settings.BaoyuanZigzagInner = _zigzagInner;
            _settings.BaoyuanFrontSide = rbtFronSide.Checked;
            _settings.BaoyuanRoundContour = _roundContour;
            _settings.BaoyuanOutZigzag = rbtOutDeepeningZigzag.Checked;
            _settings.BaoyuanInZigzag = rbtInnerDeepeningZigzag.Checked;
			_settings.BaoyuanSmallDetailSize = _smallDetailSize;
			_settings.BaoyuanSmallDetailLast = _smallDetailLast;
			_settings.BaoyuanOutDetailLast = _outDetailLast;
			_settings.BaoyuanInDetailLast = _inDetailLast;
			_settings.BaoyuanOutAllowance = _outAllowance;
			_settings.BaoyuanInAllowance = _inAllowance;
			// Mirrors OnInit: small-first is 0 and is also the result when no other button is
			// checked, no sorting is 1, by size 2, by perimeter 3 and rbtBySquare 4.
			int index = 0;
            if (rbtNoSorting.Checked)
            {
                index = 1;
            }
			else if (rbtBySize.Checked)
			{
				index = 2;
			}
			else if (rbtByPerimeter.Checked)
			{
				index = 3;
			}
			else if (rbtBySquare.Checked)
			{
				index = 4;
			}
            _settings.BaoyuanSmallFirst = index;
            _settings.BaoyuanOusideStepsDeepening = chkOusideStepsDeepening.Checked;
			_settings.BaoyuanInsideStepsDeepening = chkInsideStepsDeepening.Checked;
			_settings.BaoyuanLifting = _lifting;
			_settings.BaoyuanDrillingStep = _drillinStep;
			_settings.BaoyuanDrillingBySteps = chkSteps.Checked;
			_settings.BaoyuanDrillingMovementDiameter = rbtDiameter.Checked;
			_settings.BaoyuanThroughDrillingFromFront = chkThroughFromFront.Checked;
            // A tool reference is written only when a tool was chosen, so a combo with no
            // selection keeps the GUID already stored.
            if (_outsideMillingTool != null)
			{
				_settings.BaoyuanOutsideMilling = _outsideMillingTool._guid.ToString();
			}
			if (_insideMillingTool != null)
			{
				_settings.BaoyuanInsideMilling = _insideMillingTool._guid.ToString();
			}
			if (_drillingMillingTool != null)
			{
				_settings.BaoyuanDrillingMilling = _drillingMillingTool._guid.ToString();
			}
			if (_sawCutMillingTool != null)
			{
				_settings.BaoyuanXsawcut = _sawCutMillingTool._guid.ToString();
			}
			_settings.BaoyuanSawCatsFirst = rbtSawCatsFirst.Checked;
			if (_slotTool != null)
			{
				_settings.BaoyuanSlot = _slotTool._guid.ToString();
			}
			_settings.BaoyuanSlotFirst = rbtSlotsFirst.Checked;
            _settings.BaoyuanSmallSteps = (int)smallUD.Value;
            _settings.BaoyuanOutSteps = (int)outUD.Value;
			_settings.BaoyuanInnerSteps = (int)innerUD.Value;
			_settings.BaoyuanSawCutSteps = (int)SawCutUD.Value;
			_settings.BaoyuanSlotSteps = (int)SlotUD.Value;
			_settings.BaoyuanCutScrapSize = _scrapSize;
			_settings.BaoyuanCutScrap = chkRectScrap.Checked;
			_settings.BaoyuanPickUpTool = chkPickUpTool.Checked;
			_settings.BaoyuanEndToEndNumeration = chkEndToEndNumeration.Checked;
			_settings.BaoyuanOutDeepeningLine = rbtOutDeepeningLine.Checked;
			_settings.BaoyuanInnerDeepeningLine = rbtInnerDeepeningLine.Checked;
			_settings.BaoyuanTicketRotation = cmbTicketRotation.SelectedIndex;
			_settings.BaoyuanEnlarge = _enlarge;
			_settings.BaoyuanSmallEnlarge = _sizeEnlarge;
			_settings.BaoyuanLastStepSpeed = _lastStepSpeed;
			_settings.Save();

            saveToolList();
		}

		/// <summary>
		/// Opens the label template chooser at the stored path, and an empty result means the user
		/// cancelled. A chosen template is saved to the settings at once, so it is kept even if the
		/// dialog is later cancelled.
		/// </summary>
		void BrowseTemplate(object sender, EventArgs e)
		{
			CyteRel.WinApp.Label.Label template = new CyteRel.WinApp.Label.Label();
			String templatFile = template.OpenXml(_settings.BaoyuanLabelTemplate, true);
			if (String.IsNullOrEmpty(templatFile))
			{ // User abort.
				return;
			}
			_settings.BaoyuanLabelTemplate = templatFile;
			_settings.Save();
			edtLabelTemplate.Text = _settings.BaoyuanLabelTemplate;
		}

		/// <summary>
		/// Orders tools by name with String.Compare, which compares by the current culture and
		/// sorts a null name before any string.
		/// </summary>
		public static int ToolCompare(GcodeTool x, GcodeTool y)
		{
			return String.Compare(x._toolName, y._toolName);
		}

		/// <summary>
		/// Sorts _toolList in place and rebuilds the list view, tagging each item with its
		/// GcodeTool so the button handlers can get the tool back. BeginUpdate and EndUpdate stop
		/// repainting while the items are added.
		/// </summary>
		void updateList()
		{
			_toolList.Sort(ToolCompare);
			ToolList.BeginUpdate();
			ToolList.Items.Clear();
			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool tool = _toolList[i];
				ListViewItem listItem = ToolList.Items.Add(tool._toolName);
				listItem.Tag = tool;
			}
			ToolList.EndUpdate();
		}

		/// <summary>
		/// A tool confirmed in SyntecToolForm is copied into a new GcodeTool and added, then the
		/// list and every tool combo are rebuilt. The combos select the tools whose GUIDs are
		/// stored in the settings, not choices made since the dialog opened.
		/// </summary>
		void OnAddTool(object sender, EventArgs e)
		{
			SyntecToolForm form = new SyntecToolForm(null);
			if (form.ShowDialog() == DialogResult.OK)
			{
				GcodeTool tool = new GcodeTool(form.Tool);
				_toolList.Add(tool);
				updateList();
                FillMillingComdo();
                FillSawcutCombo();
                FillSlotCombo();
            }
        }

		/// <summary>
		/// Shows the selected tool in the read-only detail boxes, or clears them when nothing is
		/// selected. The milling check box changes only when a tool is shown.
		/// </summary>
		void OnIndexChanged(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem current = null;
			if (items.Count > 0)
			{
				current = items[0];
			}
			if(current == null || current.Tag == null)
			{
				edtToolName.Text = string.Empty;
				edtSpindleNumber.Text = string.Empty;
				edtDiameter.Text = string.Empty;
				edtRotationSpeed.Text = string.Empty;
				edtWorkingFeed.Text = string.Empty;
				return;
			}
			GcodeTool tool = current.Tag as GcodeTool;
			if (tool != null)
			{
				edtToolName.Text = tool._toolName;
                edtSpindleNumber.Text = tool._spindleNumber.ToString();
				edtDiameter.Text = tool._diameter.round(1);
				edtRotationSpeed.Text = tool._rotationSpeed.round(1);
				edtWorkingFeed.Text = tool._workingFeed.round(1);
				chkMilling.Checked = tool._millingTool;
			}
		}

		/// <summary>
		/// Edits the selected tool in SyntecToolForm. On OK, the list entry with the same GUID is
		/// replaced by a new GcodeTool built from the result. The lookup is by GUID, not by
		/// reference, and nothing changes when no entry matches.
		/// </summary>
		void OnEditTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem current = null;
			if (items.Count > 0)
			{
				current = items[0];
			}
			if (current == null || current.Tag == null)
			{
				return;
			}
			GcodeTool tool = current.Tag as GcodeTool;
			if (tool != null)
			{
				SyntecToolForm form = new SyntecToolForm(tool);
				if (form.ShowDialog() == DialogResult.OK)
				{
					int index = -1;
					for (int i = 0; i < _toolList.Count; i++)
					{
						if (_toolList[i]._guid.Equals(tool._guid))
						{
							index = i;
							break;
						}
					}
					if (index >= 0)
					{
						tool = new GcodeTool(form.Tool);
						_toolList[index] = tool;
						updateList();
						FillMillingComdo();
						FillSawcutCombo();
						FillSlotCombo();
					}
				}
			}
		}

		/// <summary>
		/// Removes the selected tool by reference and rebuilds the list and combos. A stored GUID
		/// that pointed at it no longer matches, so that combo shows no selection.
		/// </summary>
		void OnDelTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem current = null;
			if (items.Count > 0)
			{
				current = items[0];
			}
			if (current == null || current.Tag == null)
			{
				return;
			}
			GcodeTool tool = current.Tag as GcodeTool;
			if (tool != null)
			{
				_toolList.Remove(tool);
				updateList();
                FillMillingComdo();
                FillSawcutCombo();
                FillSlotCombo();
            }
		}

		/// <summary>
		/// Copies the selected tool and gives the copy a new GUID, so findMilling and the settings
		/// can tell the two apart.
		/// </summary>
		void OnCopyTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem current = null;
			if (items.Count > 0)
			{
				current = items[0];
			}
			if (current == null || current.Tag == null)
			{
				return;
			}
			GcodeTool tool = current.Tag as GcodeTool;
			if (tool != null)
			{
				GcodeTool newTool = new GcodeTool(tool);
				newTool._guid = Guid.NewGuid();
				_toolList.Add(newTool);
				updateList();
			}
		}

		/// <summary>
		/// Maps the combo index into _millingList. An index of -1 or one beyond the list leaves the
		/// current tool unchanged; the other four tool handlers work the same way.
		/// </summary>
		void OutsideMillingToolChanged(object sender, EventArgs e)
		{
			int index = cmbOutsideContour.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
			{
				_outsideMillingTool = _millingList[index];
			}
		}

		void InsideMillingToolChanged(object sender, EventArgs e)
		{
			int index = cmbInnerContour.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
			{
				_insideMillingTool = _millingList[index];
			}
		}

		void DrillingMillingToolChanged(object sender, EventArgs e)
		{
			int index = cmbDrillingTool.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
			{
				_drillingMillingTool = _millingList[index];
			}
		}

        void SawcutToolChanged(object sender, EventArgs e)
        {
            int index = cmbXsawcut.SelectedIndex;
            if (index >= 0 && index < _millingList.Count)
            {
				_sawCutMillingTool = _millingList[index];
            }
        }

		void SlotToolChanged(object sender, EventArgs e)
		{
			int index = cmbSlot.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
			{
				_slotTool = _millingList[index];
			}
		}

		/// <summary>
		/// Leave handler shared by the numeric text boxes. The text is parsed, NaN and negative
		/// values are rejected, and each box then applies its own rule before storing into its
		/// field. A rejected value sets an ErrorProvider message and leaves the field unchanged.
		/// </summary>
		void OnLeaveDouble(object sender, EventArgs e)
		{
			TextBox edit = sender as TextBox;
			if (edit == null)
			{
				return;
			}
			double value = Parser.ParseDouble(edit.Text);
			string error = string.Empty;
			if (Double.IsNaN(value))
			{ // Incorrect input.
				error = "NaN";
			}
			else if (value < 0)
			{
				error = Strings.NegativValue;
			}
			else
			{
				// Additional depth, additional drilling depth and inner allowance must lie between
				// 0 and 1: for example 1.2 is rejected with Exceed_1, while 0.8 is stored.
				if (sender == edtAdditionalDepth)
				{
                    if (value > 1)
                    {
                        error = Strings.Exceed_1;
                    }
                    else
                    {
                        _additionalDepth = value;
                    }
				}
				else if (sender == edtAddDrillingDepth)
				{
					if (value > 1)
					{
						error = Strings.Exceed_1;
					}
					else
					{
						_addDrillingDepth = value;
					}
				}
				else if (sender == edtLifting)
				{
					_lifting = value;
				}
				else if (sender == edtSmallDetailSize)
				{
					_smallDetailSize = value;
				}
				else if (sender == edtSmallDetailLast)
				{
					_smallDetailLast = value;
				}
				else if (sender == edtOutLast)
				{
					_outDetailLast = value;
				}
				else if (sender == edtInLast)
				{
					_inDetailLast = value;
				}
				else if (sender == edtDrillinStep)
				{
					_drillinStep = value;
				}
				else if (sender == edtZigzagOut)
				{
					_zigzagOut = value;
				}
				else if (sender == edtZigzagInner)
				{
					_zigzagInner = value;
				}
				else if (sender == edtMinScrap)
				{
					_scrapSize = value;
				}
				else if (sender == edtOutAllowance)
				{
					if (value > 1)
					{
						error = Strings.Exceed_1;
					}
					else if (_outsideMillingTool != null)
					{
						// With an outside tool chosen, diameter plus allowance must stay below the
						// blade width. With diameter 6 and width 6.5, an allowance of 0.4 gives
						// 6.4 and is accepted, while 0.5 gives 6.5 and is rejected.
						if ((_outsideMillingTool._diameter + value) < _cutBladeWidth )
						{
							_outAllowance = value;
						}
						else
						{
							error = Strings.CuttingWidthExceeded;
						}
					}
					else
					{
						_outAllowance = value;
					}
				}
				else if (sender == edtInAllowance)
				{
					if (value > 1)
					{
						error = Strings.Exceed_1;
					}
					else
					{
						_inAllowance = value;
					}
				}
				else if (sender == edtSmallEnlarge)
				{
					_sizeEnlarge = value;
				}

				// Only the two depth boxes are rewritten with two decimals. Every other accepted
				// box gets one, including the allowance boxes that OnInit shows with two.
				if (String.IsNullOrEmpty(error))
				{ // Ok.
					if (sender == edtAdditionalDepth || sender == edtAddDrillingDepth)
					{
						edit.Text = value.round(2);
					}
					else
					{
						edit.Text = value.round(1);
					}
				}
			}
            // An empty string clears the ErrorProvider mark, so a corrected value removes an
            // earlier error.
            errorProvider.SetError(edit, error);
		}

        /// <summary>
        /// Enables all drilling tool and step controls unconditionally. OnStepDrilling must run
        /// afterwards to disable the step controls when step drilling is off.
        /// </summary>
        void OnDrillingTool(object sender, EventArgs e)
        {
			bool _enable = true;
			labelMillDrilling.Enabled = _enable;
			cmbDrillingTool.Enabled = _enable;
			labelMillStep.Enabled = _enable;
			edtDrillinStep.Enabled = _enable;
			label13.Enabled = _enable;
        }

        /// <summary>
        /// Both round-contour buttons are wired to this handler. Reading rbtLines keeps the field
        /// correct whichever button raised the event.
        /// </summary>
        void OnRoundContour(object sender, EventArgs e)
        {
            _roundContour = !rbtLines.Checked;
        }

		/// <summary>
		/// Line deepening enables the steps check box, while zigzag enables the zigzag length box
		/// and its labels instead.
		/// </summary>
		void OnOutDeeping(object sender, EventArgs e)
		{
			bool lineDeeping = rbtOutDeepeningLine.Checked;
			chkOusideStepsDeepening.Enabled = lineDeeping;
			label12.Enabled = !lineDeeping;
			edtZigzagOut.Enabled = !lineDeeping;
			label14.Enabled = !lineDeeping;
		}

		void OnInnerDeeping(object sender, EventArgs e)
		{
			bool lineDeeping = rbtInnerDeepeningLine.Checked;
			chkInsideStepsDeepening.Enabled = lineDeeping;
			label16.Enabled = !lineDeeping;
			edtZigzagInner.Enabled = !lineDeeping;
			label15.Enabled = !lineDeeping;
		}

		/// <summary>
		/// label19 is also toggled by OnSmallSteps, so its state follows whichever handler ran
		/// last. In OnInit that is this one.
		/// </summary>
		void OnMinScrap(object sender, EventArgs e)
		{
			bool enable = chkRectScrap.Checked;
			label19.Enabled = enable;
			edtMinScrap.Enabled = enable;
			label17.Enabled = enable;
		}

		void OnStepDrilling(object sender, EventArgs e)
        {
			bool _enable = chkSteps.Checked;
			labelMillStep.Enabled = _enable;
			edtDrillinStep.Enabled = _enable;
			label13.Enabled = _enable;
        }

		/// <summary>
		/// The outside allowance can be edited only when small parts or outer contours are cut in
		/// more than one step. For example, small steps 1 and outer steps 2 enable it.
		/// </summary>
		void OnOutAllowance()
		{
			bool enable = ((int)smallUD.Value > 1 || (int)outUD.Value > 1);
			edtOutAllowance.Enabled = enable;
			label36.Enabled = enable;
			label37.Enabled = enable;
		}

		void OnSmallSteps(object sender, EventArgs e)
		{
			bool enable = (int)smallUD.Value > 1;
			lblLastStep.Enabled = enable;
			edtSmallDetailLast.Enabled = enable;
			label19.Enabled = enable;
			OnOutAllowance();
			OnLastStepSpeedEnable();
		}

		/// <summary>
		/// label24 is also toggled by OnInnerStep, and whichever runs last decides its state.
		/// </summary>
		void OnOutSteps(object sender, EventArgs e)
		{
			bool enable = (int)outUD.Value > 1;
			edtOutLast.Enabled = enable;
			label31.Enabled = enable;
			label24.Enabled = enable;
			OnOutAllowance();
		}

		/// <summary>
		/// Inner contours enable their last-step and allowance boxes only for more than one step.
		/// </summary>
		void OnInnerStep(object sender, EventArgs e)
		{
			bool enable = (int)innerUD.Value > 1;
			edtInLast.Enabled = enable;
			label24.Enabled = enable;
			edtInAllowance.Enabled = enable;
			label40.Enabled = enable;
			label39.Enabled = enable;
		}

		/// <summary>
		/// Keeps _enlarge in step with the box, because OnOK saves the field rather than the check
		/// state.
		/// </summary>
		void OnEnlarge(object sender, EventArgs e)
		{
			bool enable = chkEnlarge.Checked;
			_enlarge = enable;
			edtSmallEnlarge.Enabled = enable;
			label41.Enabled = enable;
		}

		/// <summary>
		/// Leave handler for the last-step speed. It parses like OnLeaveDouble but accepts only 0
		/// to 1, shown with two decimals: 0.75 is stored, while 1.5 is rejected with Exceed_1.
		/// </summary>
		void OnLastStepSpeed(object sender, EventArgs e)
		{
			TextBox edit = sender as TextBox;
			if (edit == null)
			{
				return;
			}
			double value = Parser.ParseDouble(edit.Text);
			string error = string.Empty;
			if (Double.IsNaN(value))
			{ // Incorrect input.
				error = "NaN";
			}
			else if (value < 0)
			{
				error = Strings.NegativValue;
			}
			else
			{
				if (value > 1)
				{
					error = Strings.Exceed_1;
				}
				else
				{
					_lastStepSpeed = value;
				}
				if (String.IsNullOrEmpty(error))
				{ // Ok.
					edit.Text = value.round(2);
				}
			}
			errorProvider.SetError(edit, error);
		}

		/// <summary>
		/// Uses the same more-than-one-step condition as OnOutAllowance and is called from
		/// OnSmallSteps.
		/// </summary>
		void OnLastStepSpeedEnable()
		{
			bool enable = (int)smallUD.Value > 1 || (int)outUD.Value > 1;
			edtLastSpeed.Enabled = enable;
			label42.Enabled = enable;
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes the tooltip and the error provider, which were
			// created with it.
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaoyuanConfigurationForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.rbtCounterclockwiseIn = new System.Windows.Forms.RadioButton();
			this.rbtClockwiseIn = new System.Windows.Forms.RadioButton();
			this.rbtArc = new System.Windows.Forms.RadioButton();
			this.rbtLines = new System.Windows.Forms.RadioButton();
			this.rbtCounterclockwiseOut = new System.Windows.Forms.RadioButton();
			this.rbtClockwiseOut = new System.Windows.Forms.RadioButton();
			this.rbtOutDeepeningZigzag = new System.Windows.Forms.RadioButton();
			this.rbtOutDeepeningLine = new System.Windows.Forms.RadioButton();
			this.rbtInnerDeepeningZigzag = new System.Windows.Forms.RadioButton();
			this.rbtInnerDeepeningLine = new System.Windows.Forms.RadioButton();
			this.edtOutAllowance = new System.Windows.Forms.TextBox();
			this.edtInAllowance = new System.Windows.Forms.TextBox();
			this.edtSmallDetailSize = new System.Windows.Forms.TextBox();
			this.cmbTicketRotation = new System.Windows.Forms.ComboBox();
			this.edtMinScrap = new System.Windows.Forms.TextBox();
			this.edtLifting = new System.Windows.Forms.TextBox();
			this.smallUD = new System.Windows.Forms.NumericUpDown();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label32 = new System.Windows.Forms.Label();
			this.chkEndToEndNumeration = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.chkRectScrap = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.chkFileAsFolder = new System.Windows.Forms.CheckBox();
			this.chkCreateFolder = new System.Windows.Forms.CheckBox();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.chkGenerateLabels = new System.Windows.Forms.CheckBox();
			this.chkSawcut = new System.Windows.Forms.CheckBox();
			this.chkOuterContourMilling = new System.Windows.Forms.CheckBox();
			this.chkInnerContourMilling = new System.Windows.Forms.CheckBox();
			this.chkFaceDrilling = new System.Windows.Forms.CheckBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.rbtBackSide = new System.Windows.Forms.RadioButton();
			this.rbtFronSide = new System.Windows.Forms.RadioButton();
			this.grpAddToFileName = new System.Windows.Forms.GroupBox();
			this.chkTaskYear = new System.Windows.Forms.CheckBox();
			this.chkTaskMonth = new System.Windows.Forms.CheckBox();
			this.chkTaskDay = new System.Windows.Forms.CheckBox();
			this.chkMaterialName = new System.Windows.Forms.CheckBox();
			this.chkTaskName = new System.Windows.Forms.CheckBox();
			this.btnTemplate = new System.Windows.Forms.Button();
			this.txtLabel = new System.Windows.Forms.Label();
			this.edtLabelTemplate = new System.Windows.Forms.TextBox();
			this.txtFolder = new System.Windows.Forms.Label();
			this.edtProgramFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkMilling = new System.Windows.Forms.CheckBox();
			this.ToolList = new System.Windows.Forms.ListView();
			this.edtWorkingFeed = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.edtRotationSpeed = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.edtDiameter = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.edtSpindleNumber = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.edtToolName = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.edtLastSpeed = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.edtAdditionalDepth = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label33 = new System.Windows.Forms.Label();
			this.edtInLast = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.innerUD = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.edtZigzagInner = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.chkInsideStepsDeepening = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbInnerContour = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.edtOutLast = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.outUD = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.edtZigzagOut = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.chkOusideStepsDeepening = new System.Windows.Forms.CheckBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.rbtBySquare = new System.Windows.Forms.RadioButton();
			this.rbtByPerimeter = new System.Windows.Forms.RadioButton();
			this.rbtBySize = new System.Windows.Forms.RadioButton();
			this.rbtNoSorting = new System.Windows.Forms.RadioButton();
			this.rbtSmallFirst = new System.Windows.Forms.RadioButton();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label41 = new System.Windows.Forms.Label();
			this.edtSmallEnlarge = new System.Windows.Forms.TextBox();
			this.chkEnlarge = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.edtSmallDetailLast = new System.Windows.Forms.TextBox();
			this.lblLastStep = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cmbOutsideContour = new System.Windows.Forms.ComboBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.chkPickUpTool = new System.Windows.Forms.CheckBox();
			this.chkSteps = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.edtDrillinStep = new System.Windows.Forms.TextBox();
			this.labelMillStep = new System.Windows.Forms.Label();
			this.labelMillDrilling = new System.Windows.Forms.Label();
			this.cmbDrillingTool = new System.Windows.Forms.ComboBox();
			this.chkThroughFromFront = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.rbtDiameter = new System.Windows.Forms.RadioButton();
			this.rbtMinimalMovement = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.edtAddDrillingDepth = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
			this.grpSlots = new System.Windows.Forms.GroupBox();
			this.label22 = new System.Windows.Forms.Label();
			this.SlotUD = new System.Windows.Forms.NumericUpDown();
			this.rbtSlotsInDetail = new System.Windows.Forms.RadioButton();
			this.rbtSlotsFirst = new System.Windows.Forms.RadioButton();
			this.cmbSlot = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.grpSawcats = new System.Windows.Forms.GroupBox();
			this.label21 = new System.Windows.Forms.Label();
			this.SawCutUD = new System.Windows.Forms.NumericUpDown();
			this.rbtSawCatsInDetail = new System.Windows.Forms.RadioButton();
			this.rbtSawCatsFirst = new System.Windows.Forms.RadioButton();
			this.cmbXsawcut = new System.Windows.Forms.ComboBox();
			this.label34 = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.smallUD)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.grpAddToFileName.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.innerUD)).BeginInit();
			this.groupBox15.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.outUD)).BeginInit();
			this.groupBox14.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.grpSlots.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SlotUD)).BeginInit();
			this.grpSawcats.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SawCutUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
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
			// btnCopy
			// 
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.Name = "btnCopy";
			this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.OnCopyTool);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.OnEditTool);
			// 
			// btnDel
			// 
			resources.ApplyResources(this.btnDel, "btnDel");
			this.btnDel.Name = "btnDel";
			this.toolTip.SetToolTip(this.btnDel, resources.GetString("btnDel.ToolTip"));
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.OnDelTool);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.OnAddTool);
			// 
			// rbtCounterclockwiseIn
			// 
			resources.ApplyResources(this.rbtCounterclockwiseIn, "rbtCounterclockwiseIn");
			this.rbtCounterclockwiseIn.Image = global::CyteRel.Works.Manager.Properties.Resources.Counterclockwise;
			this.rbtCounterclockwiseIn.Name = "rbtCounterclockwiseIn";
			this.rbtCounterclockwiseIn.TabStop = true;
			this.toolTip.SetToolTip(this.rbtCounterclockwiseIn, resources.GetString("rbtCounterclockwiseIn.ToolTip"));
			this.rbtCounterclockwiseIn.UseVisualStyleBackColor = true;
			// 
			// rbtClockwiseIn
			// 
			resources.ApplyResources(this.rbtClockwiseIn, "rbtClockwiseIn");
			this.rbtClockwiseIn.Image = global::CyteRel.Works.Manager.Properties.Resources.Clockwise;
			this.rbtClockwiseIn.Name = "rbtClockwiseIn";
			this.rbtClockwiseIn.TabStop = true;
			this.toolTip.SetToolTip(this.rbtClockwiseIn, resources.GetString("rbtClockwiseIn.ToolTip"));
			this.rbtClockwiseIn.UseVisualStyleBackColor = true;
			// 
			// rbtArc
			// 
			resources.ApplyResources(this.rbtArc, "rbtArc");
			this.rbtArc.Image = global::CyteRel.Works.Manager.Properties.Resources.ArcPath;
			this.rbtArc.Name = "rbtArc";
			this.rbtArc.TabStop = true;
			this.toolTip.SetToolTip(this.rbtArc, resources.GetString("rbtArc.ToolTip"));
			this.rbtArc.UseVisualStyleBackColor = true;
			this.rbtArc.CheckedChanged += new System.EventHandler(this.OnRoundContour);
			// 
			// rbtLines
			// 
			resources.ApplyResources(this.rbtLines, "rbtLines");
			this.rbtLines.Image = global::CyteRel.Works.Manager.Properties.Resources.LinePath;
			this.rbtLines.Name = "rbtLines";
			this.rbtLines.TabStop = true;
			this.toolTip.SetToolTip(this.rbtLines, resources.GetString("rbtLines.ToolTip"));
			this.rbtLines.UseVisualStyleBackColor = true;
			this.rbtLines.CheckedChanged += new System.EventHandler(this.OnRoundContour);
			// 
			// rbtCounterclockwiseOut
			// 
			resources.ApplyResources(this.rbtCounterclockwiseOut, "rbtCounterclockwiseOut");
			this.rbtCounterclockwiseOut.Image = global::CyteRel.Works.Manager.Properties.Resources.Counterclockwise;
			this.rbtCounterclockwiseOut.Name = "rbtCounterclockwiseOut";
			this.rbtCounterclockwiseOut.TabStop = true;
			this.toolTip.SetToolTip(this.rbtCounterclockwiseOut, resources.GetString("rbtCounterclockwiseOut.ToolTip"));
			this.rbtCounterclockwiseOut.UseVisualStyleBackColor = true;
			// 
			// rbtClockwiseOut
			// 
			resources.ApplyResources(this.rbtClockwiseOut, "rbtClockwiseOut");
			this.rbtClockwiseOut.Image = global::CyteRel.Works.Manager.Properties.Resources.Clockwise;
			this.rbtClockwiseOut.Name = "rbtClockwiseOut";
			this.rbtClockwiseOut.TabStop = true;
			this.toolTip.SetToolTip(this.rbtClockwiseOut, resources.GetString("rbtClockwiseOut.ToolTip"));
			this.rbtClockwiseOut.UseVisualStyleBackColor = true;
			// 
			// rbtOutDeepeningZigzag
			// 
			resources.ApplyResources(this.rbtOutDeepeningZigzag, "rbtOutDeepeningZigzag");
			this.rbtOutDeepeningZigzag.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningZigzag;
			this.rbtOutDeepeningZigzag.Name = "rbtOutDeepeningZigzag";
			this.rbtOutDeepeningZigzag.TabStop = true;
			this.toolTip.SetToolTip(this.rbtOutDeepeningZigzag, resources.GetString("rbtOutDeepeningZigzag.ToolTip"));
			this.rbtOutDeepeningZigzag.UseVisualStyleBackColor = true;
			this.rbtOutDeepeningZigzag.CheckedChanged += new System.EventHandler(this.OnOutDeeping);
			// 
			// rbtOutDeepeningLine
			// 
			resources.ApplyResources(this.rbtOutDeepeningLine, "rbtOutDeepeningLine");
			this.rbtOutDeepeningLine.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningLine;
			this.rbtOutDeepeningLine.Name = "rbtOutDeepeningLine";
			this.rbtOutDeepeningLine.TabStop = true;
			this.toolTip.SetToolTip(this.rbtOutDeepeningLine, resources.GetString("rbtOutDeepeningLine.ToolTip"));
			this.rbtOutDeepeningLine.UseVisualStyleBackColor = true;
			this.rbtOutDeepeningLine.CheckedChanged += new System.EventHandler(this.OnOutDeeping);
			// 
			// rbtInnerDeepeningZigzag
			// 
			resources.ApplyResources(this.rbtInnerDeepeningZigzag, "rbtInnerDeepeningZigzag");
			this.rbtInnerDeepeningZigzag.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningZigzag;
			this.rbtInnerDeepeningZigzag.Name = "rbtInnerDeepeningZigzag";
			this.rbtInnerDeepeningZigzag.TabStop = true;
			this.toolTip.SetToolTip(this.rbtInnerDeepeningZigzag, resources.GetString("rbtInnerDeepeningZigzag.ToolTip"));
			this.rbtInnerDeepeningZigzag.UseVisualStyleBackColor = true;
			this.rbtInnerDeepeningZigzag.CheckedChanged += new System.EventHandler(this.OnInnerDeeping);
			// 
			// rbtInnerDeepeningLine
			// 
			resources.ApplyResources(this.rbtInnerDeepeningLine, "rbtInnerDeepeningLine");
			this.rbtInnerDeepeningLine.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningLine;
			this.rbtInnerDeepeningLine.Name = "rbtInnerDeepeningLine";
			this.rbtInnerDeepeningLine.TabStop = true;
			this.toolTip.SetToolTip(this.rbtInnerDeepeningLine, resources.GetString("rbtInnerDeepeningLine.ToolTip"));
			this.rbtInnerDeepeningLine.UseVisualStyleBackColor = true;
			this.rbtInnerDeepeningLine.CheckedChanged += new System.EventHandler(this.OnInnerDeeping);
			// 
			// edtOutAllowance
			// 
			resources.ApplyResources(this.edtOutAllowance, "edtOutAllowance");
			this.edtOutAllowance.Name = "edtOutAllowance";
			this.toolTip.SetToolTip(this.edtOutAllowance, resources.GetString("edtOutAllowance.ToolTip"));
			this.edtOutAllowance.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// edtInAllowance
			// 
			resources.ApplyResources(this.edtInAllowance, "edtInAllowance");
			this.edtInAllowance.Name = "edtInAllowance";
			this.toolTip.SetToolTip(this.edtInAllowance, resources.GetString("edtInAllowance.ToolTip"));
			this.edtInAllowance.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// edtSmallDetailSize
			// 
			resources.ApplyResources(this.edtSmallDetailSize, "edtSmallDetailSize");
			this.edtSmallDetailSize.Name = "edtSmallDetailSize";
			this.toolTip.SetToolTip(this.edtSmallDetailSize, resources.GetString("edtSmallDetailSize.ToolTip"));
			this.edtSmallDetailSize.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// cmbTicketRotation
			// 
			resources.ApplyResources(this.cmbTicketRotation, "cmbTicketRotation");
			this.cmbTicketRotation.FormattingEnabled = true;
			this.cmbTicketRotation.Items.AddRange(new object[] {
            resources.GetString("cmbTicketRotation.Items"),
            resources.GetString("cmbTicketRotation.Items1"),
            resources.GetString("cmbTicketRotation.Items2"),
            resources.GetString("cmbTicketRotation.Items3")});
			this.cmbTicketRotation.Name = "cmbTicketRotation";
			this.toolTip.SetToolTip(this.cmbTicketRotation, resources.GetString("cmbTicketRotation.ToolTip"));
			// 
			// edtMinScrap
			// 
			resources.ApplyResources(this.edtMinScrap, "edtMinScrap");
			this.edtMinScrap.Name = "edtMinScrap";
			this.toolTip.SetToolTip(this.edtMinScrap, resources.GetString("edtMinScrap.ToolTip"));
			this.edtMinScrap.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// edtLifting
			// 
			resources.ApplyResources(this.edtLifting, "edtLifting");
			this.edtLifting.Name = "edtLifting";
			this.toolTip.SetToolTip(this.edtLifting, resources.GetString("edtLifting.ToolTip"));
			this.edtLifting.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// smallUD
			// 
			resources.ApplyResources(this.smallUD, "smallUD");
			this.smallUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.smallUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.smallUD.Name = "smallUD";
			this.toolTip.SetToolTip(this.smallUD, resources.GetString("smallUD.ToolTip"));
			this.smallUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.smallUD.ValueChanged += new System.EventHandler(this.OnSmallSteps);
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label32);
			this.tabPage1.Controls.Add(this.cmbTicketRotation);
			this.tabPage1.Controls.Add(this.chkEndToEndNumeration);
			this.tabPage1.Controls.Add(this.label19);
			this.tabPage1.Controls.Add(this.label17);
			this.tabPage1.Controls.Add(this.edtMinScrap);
			this.tabPage1.Controls.Add(this.chkRectScrap);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.edtLifting);
			this.tabPage1.Controls.Add(this.label38);
			this.tabPage1.Controls.Add(this.chkFileAsFolder);
			this.tabPage1.Controls.Add(this.chkCreateFolder);
			this.tabPage1.Controls.Add(this.groupBox12);
			this.tabPage1.Controls.Add(this.groupBox11);
			this.tabPage1.Controls.Add(this.grpAddToFileName);
			this.tabPage1.Controls.Add(this.btnTemplate);
			this.tabPage1.Controls.Add(this.txtLabel);
			this.tabPage1.Controls.Add(this.edtLabelTemplate);
			this.tabPage1.Controls.Add(this.txtFolder);
			this.tabPage1.Controls.Add(this.edtProgramFolder);
			this.tabPage1.Controls.Add(this.btnBrowse);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// chkEndToEndNumeration
			// 
			resources.ApplyResources(this.chkEndToEndNumeration, "chkEndToEndNumeration");
			this.chkEndToEndNumeration.Name = "chkEndToEndNumeration";
			this.chkEndToEndNumeration.UseVisualStyleBackColor = true;
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// chkRectScrap
			// 
			resources.ApplyResources(this.chkRectScrap, "chkRectScrap");
			this.chkRectScrap.Name = "chkRectScrap";
			this.chkRectScrap.UseVisualStyleBackColor = true;
			this.chkRectScrap.CheckedChanged += new System.EventHandler(this.OnMinScrap);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			// 
			// chkFileAsFolder
			// 
			resources.ApplyResources(this.chkFileAsFolder, "chkFileAsFolder");
			this.chkFileAsFolder.Name = "chkFileAsFolder";
			this.chkFileAsFolder.UseVisualStyleBackColor = true;
			// 
			// chkCreateFolder
			// 
			resources.ApplyResources(this.chkCreateFolder, "chkCreateFolder");
			this.chkCreateFolder.Name = "chkCreateFolder";
			this.chkCreateFolder.UseVisualStyleBackColor = true;
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.chkGenerateLabels);
			this.groupBox12.Controls.Add(this.chkSawcut);
			this.groupBox12.Controls.Add(this.chkOuterContourMilling);
			this.groupBox12.Controls.Add(this.chkInnerContourMilling);
			this.groupBox12.Controls.Add(this.chkFaceDrilling);
			resources.ApplyResources(this.groupBox12, "groupBox12");
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.TabStop = false;
			// 
			// chkGenerateLabels
			// 
			resources.ApplyResources(this.chkGenerateLabels, "chkGenerateLabels");
			this.chkGenerateLabels.Name = "chkGenerateLabels";
			this.chkGenerateLabels.UseVisualStyleBackColor = true;
			// 
			// chkSawcut
			// 
			resources.ApplyResources(this.chkSawcut, "chkSawcut");
			this.chkSawcut.Name = "chkSawcut";
			this.chkSawcut.UseVisualStyleBackColor = true;
			// 
			// chkOuterContourMilling
			// 
			resources.ApplyResources(this.chkOuterContourMilling, "chkOuterContourMilling");
			this.chkOuterContourMilling.Name = "chkOuterContourMilling";
			this.chkOuterContourMilling.UseVisualStyleBackColor = true;
			// 
			// chkInnerContourMilling
			// 
			resources.ApplyResources(this.chkInnerContourMilling, "chkInnerContourMilling");
			this.chkInnerContourMilling.Name = "chkInnerContourMilling";
			this.chkInnerContourMilling.UseVisualStyleBackColor = true;
			// 
			// chkFaceDrilling
			// 
			resources.ApplyResources(this.chkFaceDrilling, "chkFaceDrilling");
			this.chkFaceDrilling.Name = "chkFaceDrilling";
			this.chkFaceDrilling.UseVisualStyleBackColor = true;
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.rbtBackSide);
			this.groupBox11.Controls.Add(this.rbtFronSide);
			resources.ApplyResources(this.groupBox11, "groupBox11");
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.TabStop = false;
			// 
			// rbtBackSide
			// 
			resources.ApplyResources(this.rbtBackSide, "rbtBackSide");
			this.rbtBackSide.Name = "rbtBackSide";
			this.rbtBackSide.TabStop = true;
			this.rbtBackSide.UseVisualStyleBackColor = true;
			// 
			// rbtFronSide
			// 
			resources.ApplyResources(this.rbtFronSide, "rbtFronSide");
			this.rbtFronSide.Name = "rbtFronSide";
			this.rbtFronSide.TabStop = true;
			this.rbtFronSide.UseVisualStyleBackColor = true;
			// 
			// grpAddToFileName
			// 
			this.grpAddToFileName.Controls.Add(this.chkTaskYear);
			this.grpAddToFileName.Controls.Add(this.chkTaskMonth);
			this.grpAddToFileName.Controls.Add(this.chkTaskDay);
			this.grpAddToFileName.Controls.Add(this.chkMaterialName);
			this.grpAddToFileName.Controls.Add(this.chkTaskName);
			resources.ApplyResources(this.grpAddToFileName, "grpAddToFileName");
			this.grpAddToFileName.Name = "grpAddToFileName";
			this.grpAddToFileName.TabStop = false;
			// 
			// chkTaskYear
			// 
			resources.ApplyResources(this.chkTaskYear, "chkTaskYear");
			this.chkTaskYear.Name = "chkTaskYear";
			this.chkTaskYear.UseVisualStyleBackColor = true;
			// 
			// chkTaskMonth
			// 
			resources.ApplyResources(this.chkTaskMonth, "chkTaskMonth");
			this.chkTaskMonth.Name = "chkTaskMonth";
			this.chkTaskMonth.UseVisualStyleBackColor = true;
			// 
			// chkTaskDay
			// 
			resources.ApplyResources(this.chkTaskDay, "chkTaskDay");
			this.chkTaskDay.Name = "chkTaskDay";
			this.chkTaskDay.UseVisualStyleBackColor = true;
			// 
			// chkMaterialName
			// 
			resources.ApplyResources(this.chkMaterialName, "chkMaterialName");
			this.chkMaterialName.Name = "chkMaterialName";
			this.chkMaterialName.UseVisualStyleBackColor = true;
			// 
			// chkTaskName
			// 
			resources.ApplyResources(this.chkTaskName, "chkTaskName");
			this.chkTaskName.Name = "chkTaskName";
			this.chkTaskName.UseVisualStyleBackColor = true;
			// 
			// btnTemplate
			// 
			resources.ApplyResources(this.btnTemplate, "btnTemplate");
			this.btnTemplate.Name = "btnTemplate";
			this.btnTemplate.UseVisualStyleBackColor = true;
			this.btnTemplate.Click += new System.EventHandler(this.BrowseTemplate);
			// 
			// txtLabel
			// 
			resources.ApplyResources(this.txtLabel, "txtLabel");
			this.txtLabel.Name = "txtLabel";
			// 
			// edtLabelTemplate
			// 
			resources.ApplyResources(this.edtLabelTemplate, "edtLabelTemplate");
			this.edtLabelTemplate.Name = "edtLabelTemplate";
			// 
			// txtFolder
			// 
			resources.ApplyResources(this.txtFolder, "txtFolder");
			this.txtFolder.Name = "txtFolder";
			// 
			// edtProgramFolder
			// 
			resources.ApplyResources(this.edtProgramFolder, "edtProgramFolder");
			this.edtProgramFolder.Name = "edtProgramFolder";
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.BrowseFolder);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.btnCopy);
			this.tabPage3.Controls.Add(this.groupBox1);
			this.tabPage3.Controls.Add(this.btnEdit);
			this.tabPage3.Controls.Add(this.btnDel);
			this.tabPage3.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.chkMilling);
			this.groupBox1.Controls.Add(this.ToolList);
			this.groupBox1.Controls.Add(this.edtWorkingFeed);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Controls.Add(this.edtRotationSpeed);
			this.groupBox1.Controls.Add(this.label29);
			this.groupBox1.Controls.Add(this.edtDiameter);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.edtSpindleNumber);
			this.groupBox1.Controls.Add(this.label26);
			this.groupBox1.Controls.Add(this.edtToolName);
			this.groupBox1.Controls.Add(this.label25);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chkMilling
			// 
			resources.ApplyResources(this.chkMilling, "chkMilling");
			this.chkMilling.Name = "chkMilling";
			this.chkMilling.UseVisualStyleBackColor = true;
			// 
			// ToolList
			// 
			resources.ApplyResources(this.ToolList, "ToolList");
			this.ToolList.HideSelection = false;
			this.ToolList.Name = "ToolList";
			this.ToolList.UseCompatibleStateImageBehavior = false;
			this.ToolList.View = System.Windows.Forms.View.List;
			this.ToolList.SelectedIndexChanged += new System.EventHandler(this.OnIndexChanged);
			// 
			// edtWorkingFeed
			// 
			resources.ApplyResources(this.edtWorkingFeed, "edtWorkingFeed");
			this.edtWorkingFeed.Name = "edtWorkingFeed";
			this.edtWorkingFeed.ReadOnly = true;
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// edtRotationSpeed
			// 
			resources.ApplyResources(this.edtRotationSpeed, "edtRotationSpeed");
			this.edtRotationSpeed.Name = "edtRotationSpeed";
			this.edtRotationSpeed.ReadOnly = true;
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// edtDiameter
			// 
			resources.ApplyResources(this.edtDiameter, "edtDiameter");
			this.edtDiameter.Name = "edtDiameter";
			this.edtDiameter.ReadOnly = true;
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// edtSpindleNumber
			// 
			resources.ApplyResources(this.edtSpindleNumber, "edtSpindleNumber");
			this.edtSpindleNumber.Name = "edtSpindleNumber";
			this.edtSpindleNumber.ReadOnly = true;
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// edtToolName
			// 
			resources.ApplyResources(this.edtToolName, "edtToolName");
			this.edtToolName.Name = "edtToolName";
			this.edtToolName.ReadOnly = true;
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.edtLastSpeed);
			this.tabPage4.Controls.Add(this.label42);
			this.tabPage4.Controls.Add(this.label3);
			this.tabPage4.Controls.Add(this.edtAdditionalDepth);
			this.tabPage4.Controls.Add(this.label7);
			this.tabPage4.Controls.Add(this.groupBox3);
			this.tabPage4.Controls.Add(this.groupBox2);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// edtLastSpeed
			// 
			resources.ApplyResources(this.edtLastSpeed, "edtLastSpeed");
			this.edtLastSpeed.Name = "edtLastSpeed";
			this.edtLastSpeed.Leave += new System.EventHandler(this.OnLastStepSpeed);
			// 
			// label42
			// 
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// edtAdditionalDepth
			// 
			resources.ApplyResources(this.edtAdditionalDepth, "edtAdditionalDepth");
			this.edtAdditionalDepth.Name = "edtAdditionalDepth";
			this.edtAdditionalDepth.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.label33);
			this.groupBox3.Controls.Add(this.edtInLast);
			this.groupBox3.Controls.Add(this.label35);
			this.groupBox3.Controls.Add(this.label39);
			this.groupBox3.Controls.Add(this.edtInAllowance);
			this.groupBox3.Controls.Add(this.label40);
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.Controls.Add(this.innerUD);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.edtZigzagInner);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.groupBox15);
			this.groupBox3.Controls.Add(this.chkInsideStepsDeepening);
			this.groupBox3.Controls.Add(this.groupBox8);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.cmbInnerContour);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// edtInLast
			// 
			resources.ApplyResources(this.edtInLast, "edtInLast");
			this.edtInLast.Name = "edtInLast";
			this.edtInLast.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// label35
			// 
			resources.ApplyResources(this.label35, "label35");
			this.label35.Name = "label35";
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// innerUD
			// 
			resources.ApplyResources(this.innerUD, "innerUD");
			this.innerUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.innerUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.innerUD.Name = "innerUD";
			this.innerUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.innerUD.ValueChanged += new System.EventHandler(this.OnInnerStep);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// edtZigzagInner
			// 
			resources.ApplyResources(this.edtZigzagInner, "edtZigzagInner");
			this.edtZigzagInner.Name = "edtZigzagInner";
			this.edtZigzagInner.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.rbtInnerDeepeningZigzag);
			this.groupBox15.Controls.Add(this.rbtInnerDeepeningLine);
			resources.ApplyResources(this.groupBox15, "groupBox15");
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.TabStop = false;
			// 
			// chkInsideStepsDeepening
			// 
			resources.ApplyResources(this.chkInsideStepsDeepening, "chkInsideStepsDeepening");
			this.chkInsideStepsDeepening.Name = "chkInsideStepsDeepening";
			this.chkInsideStepsDeepening.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.rbtCounterclockwiseIn);
			this.groupBox8.Controls.Add(this.rbtClockwiseIn);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// cmbInnerContour
			// 
			this.cmbInnerContour.FormattingEnabled = true;
			resources.ApplyResources(this.cmbInnerContour, "cmbInnerContour");
			this.cmbInnerContour.Name = "cmbInnerContour";
			this.cmbInnerContour.SelectedIndexChanged += new System.EventHandler(this.InsideMillingToolChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label37);
			this.groupBox2.Controls.Add(this.edtOutAllowance);
			this.groupBox2.Controls.Add(this.label36);
			this.groupBox2.Controls.Add(this.label24);
			this.groupBox2.Controls.Add(this.edtOutLast);
			this.groupBox2.Controls.Add(this.label31);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.outUD);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.edtZigzagOut);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.groupBox14);
			this.groupBox2.Controls.Add(this.groupBox13);
			this.groupBox2.Controls.Add(this.chkOusideStepsDeepening);
			this.groupBox2.Controls.Add(this.groupBox10);
			this.groupBox2.Controls.Add(this.groupBox9);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Controls.Add(this.cmbOutsideContour);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// edtOutLast
			// 
			resources.ApplyResources(this.edtOutLast, "edtOutLast");
			this.edtOutLast.Name = "edtOutLast";
			this.edtOutLast.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// outUD
			// 
			resources.ApplyResources(this.outUD, "outUD");
			this.outUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.outUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.outUD.Name = "outUD";
			this.outUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.outUD.ValueChanged += new System.EventHandler(this.OnOutSteps);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// edtZigzagOut
			// 
			resources.ApplyResources(this.edtZigzagOut, "edtZigzagOut");
			this.edtZigzagOut.Name = "edtZigzagOut";
			this.edtZigzagOut.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.rbtOutDeepeningZigzag);
			this.groupBox14.Controls.Add(this.rbtOutDeepeningLine);
			resources.ApplyResources(this.groupBox14, "groupBox14");
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.TabStop = false;
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.rbtArc);
			this.groupBox13.Controls.Add(this.rbtLines);
			resources.ApplyResources(this.groupBox13, "groupBox13");
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.TabStop = false;
			// 
			// chkOusideStepsDeepening
			// 
			resources.ApplyResources(this.chkOusideStepsDeepening, "chkOusideStepsDeepening");
			this.chkOusideStepsDeepening.Name = "chkOusideStepsDeepening";
			this.chkOusideStepsDeepening.UseVisualStyleBackColor = true;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.rbtBySquare);
			this.groupBox10.Controls.Add(this.rbtByPerimeter);
			this.groupBox10.Controls.Add(this.rbtBySize);
			this.groupBox10.Controls.Add(this.rbtNoSorting);
			this.groupBox10.Controls.Add(this.rbtSmallFirst);
			resources.ApplyResources(this.groupBox10, "groupBox10");
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.TabStop = false;
			// 
			// rbtBySquare
			// 
			resources.ApplyResources(this.rbtBySquare, "rbtBySquare");
			this.rbtBySquare.Name = "rbtBySquare";
			this.rbtBySquare.TabStop = true;
			this.rbtBySquare.UseVisualStyleBackColor = true;
			// 
			// rbtByPerimeter
			// 
			resources.ApplyResources(this.rbtByPerimeter, "rbtByPerimeter");
			this.rbtByPerimeter.Name = "rbtByPerimeter";
			this.rbtByPerimeter.TabStop = true;
			this.rbtByPerimeter.UseVisualStyleBackColor = true;
			// 
			// rbtBySize
			// 
			resources.ApplyResources(this.rbtBySize, "rbtBySize");
			this.rbtBySize.Name = "rbtBySize";
			this.rbtBySize.TabStop = true;
			this.rbtBySize.UseVisualStyleBackColor = true;
			// 
			// rbtNoSorting
			// 
			resources.ApplyResources(this.rbtNoSorting, "rbtNoSorting");
			this.rbtNoSorting.Name = "rbtNoSorting";
			this.rbtNoSorting.TabStop = true;
			this.rbtNoSorting.UseVisualStyleBackColor = true;
			// 
			// rbtSmallFirst
			// 
			resources.ApplyResources(this.rbtSmallFirst, "rbtSmallFirst");
			this.rbtSmallFirst.Name = "rbtSmallFirst";
			this.rbtSmallFirst.TabStop = true;
			this.rbtSmallFirst.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.label41);
			this.groupBox9.Controls.Add(this.edtSmallEnlarge);
			this.groupBox9.Controls.Add(this.chkEnlarge);
			this.groupBox9.Controls.Add(this.label9);
			this.groupBox9.Controls.Add(this.edtSmallDetailLast);
			this.groupBox9.Controls.Add(this.lblLastStep);
			this.groupBox9.Controls.Add(this.label10);
			this.groupBox9.Controls.Add(this.smallUD);
			this.groupBox9.Controls.Add(this.label5);
			this.groupBox9.Controls.Add(this.edtSmallDetailSize);
			this.groupBox9.Controls.Add(this.label4);
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// label41
			// 
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			// 
			// edtSmallEnlarge
			// 
			resources.ApplyResources(this.edtSmallEnlarge, "edtSmallEnlarge");
			this.edtSmallEnlarge.Name = "edtSmallEnlarge";
			this.edtSmallEnlarge.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// chkEnlarge
			// 
			resources.ApplyResources(this.chkEnlarge, "chkEnlarge");
			this.chkEnlarge.Name = "chkEnlarge";
			this.chkEnlarge.UseVisualStyleBackColor = true;
			this.chkEnlarge.CheckedChanged += new System.EventHandler(this.OnEnlarge);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// edtSmallDetailLast
			// 
			resources.ApplyResources(this.edtSmallDetailLast, "edtSmallDetailLast");
			this.edtSmallDetailLast.Name = "edtSmallDetailLast";
			this.edtSmallDetailLast.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// lblLastStep
			// 
			resources.ApplyResources(this.lblLastStep, "lblLastStep");
			this.lblLastStep.Name = "lblLastStep";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.rbtCounterclockwiseOut);
			this.groupBox4.Controls.Add(this.rbtClockwiseOut);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// cmbOutsideContour
			// 
			this.cmbOutsideContour.FormattingEnabled = true;
			resources.ApplyResources(this.cmbOutsideContour, "cmbOutsideContour");
			this.cmbOutsideContour.Name = "cmbOutsideContour";
			this.cmbOutsideContour.SelectedIndexChanged += new System.EventHandler(this.OutsideMillingToolChanged);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox6);
			this.tabPage5.Controls.Add(this.chkThroughFromFront);
			this.tabPage5.Controls.Add(this.groupBox7);
			this.tabPage5.Controls.Add(this.groupBox5);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.chkPickUpTool);
			this.groupBox6.Controls.Add(this.chkSteps);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.edtDrillinStep);
			this.groupBox6.Controls.Add(this.labelMillStep);
			this.groupBox6.Controls.Add(this.labelMillDrilling);
			this.groupBox6.Controls.Add(this.cmbDrillingTool);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// chkPickUpTool
			// 
			resources.ApplyResources(this.chkPickUpTool, "chkPickUpTool");
			this.chkPickUpTool.Name = "chkPickUpTool";
			this.chkPickUpTool.UseVisualStyleBackColor = true;
			// 
			// chkSteps
			// 
			resources.ApplyResources(this.chkSteps, "chkSteps");
			this.chkSteps.Name = "chkSteps";
			this.chkSteps.UseVisualStyleBackColor = true;
			this.chkSteps.CheckedChanged += new System.EventHandler(this.OnStepDrilling);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// edtDrillinStep
			// 
			resources.ApplyResources(this.edtDrillinStep, "edtDrillinStep");
			this.edtDrillinStep.Name = "edtDrillinStep";
			this.edtDrillinStep.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// labelMillStep
			// 
			resources.ApplyResources(this.labelMillStep, "labelMillStep");
			this.labelMillStep.Name = "labelMillStep";
			// 
			// labelMillDrilling
			// 
			resources.ApplyResources(this.labelMillDrilling, "labelMillDrilling");
			this.labelMillDrilling.Name = "labelMillDrilling";
			// 
			// cmbDrillingTool
			// 
			this.cmbDrillingTool.FormattingEnabled = true;
			resources.ApplyResources(this.cmbDrillingTool, "cmbDrillingTool");
			this.cmbDrillingTool.Name = "cmbDrillingTool";
			this.cmbDrillingTool.SelectedIndexChanged += new System.EventHandler(this.DrillingMillingToolChanged);
			// 
			// chkThroughFromFront
			// 
			resources.ApplyResources(this.chkThroughFromFront, "chkThroughFromFront");
			this.chkThroughFromFront.Name = "chkThroughFromFront";
			this.chkThroughFromFront.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.rbtDiameter);
			this.groupBox7.Controls.Add(this.rbtMinimalMovement);
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// rbtDiameter
			// 
			resources.ApplyResources(this.rbtDiameter, "rbtDiameter");
			this.rbtDiameter.Name = "rbtDiameter";
			this.rbtDiameter.TabStop = true;
			this.rbtDiameter.UseVisualStyleBackColor = true;
			// 
			// rbtMinimalMovement
			// 
			resources.ApplyResources(this.rbtMinimalMovement, "rbtMinimalMovement");
			this.rbtMinimalMovement.Name = "rbtMinimalMovement";
			this.rbtMinimalMovement.TabStop = true;
			this.rbtMinimalMovement.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label11);
			this.groupBox5.Controls.Add(this.edtAddDrillingDepth);
			this.groupBox5.Controls.Add(this.label23);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// edtAddDrillingDepth
			// 
			resources.ApplyResources(this.edtAddDrillingDepth, "edtAddDrillingDepth");
			this.edtAddDrillingDepth.Name = "edtAddDrillingDepth";
			this.edtAddDrillingDepth.Leave += new System.EventHandler(this.OnLeaveDouble);
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.grpSlots);
			this.tabPage6.Controls.Add(this.grpSawcats);
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// grpSlots
			// 
			this.grpSlots.Controls.Add(this.label22);
			this.grpSlots.Controls.Add(this.SlotUD);
			this.grpSlots.Controls.Add(this.rbtSlotsInDetail);
			this.grpSlots.Controls.Add(this.rbtSlotsFirst);
			this.grpSlots.Controls.Add(this.cmbSlot);
			this.grpSlots.Controls.Add(this.label6);
			resources.ApplyResources(this.grpSlots, "grpSlots");
			this.grpSlots.Name = "grpSlots";
			this.grpSlots.TabStop = false;
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// SlotUD
			// 
			resources.ApplyResources(this.SlotUD, "SlotUD");
			this.SlotUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.SlotUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.SlotUD.Name = "SlotUD";
			this.SlotUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// rbtSlotsInDetail
			// 
			resources.ApplyResources(this.rbtSlotsInDetail, "rbtSlotsInDetail");
			this.rbtSlotsInDetail.Name = "rbtSlotsInDetail";
			this.rbtSlotsInDetail.TabStop = true;
			this.rbtSlotsInDetail.UseVisualStyleBackColor = true;
			// 
			// rbtSlotsFirst
			// 
			resources.ApplyResources(this.rbtSlotsFirst, "rbtSlotsFirst");
			this.rbtSlotsFirst.Name = "rbtSlotsFirst";
			this.rbtSlotsFirst.TabStop = true;
			this.rbtSlotsFirst.UseVisualStyleBackColor = true;
			// 
			// cmbSlot
			// 
			this.cmbSlot.FormattingEnabled = true;
			resources.ApplyResources(this.cmbSlot, "cmbSlot");
			this.cmbSlot.Name = "cmbSlot";
			this.cmbSlot.SelectedIndexChanged += new System.EventHandler(this.SlotToolChanged);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// grpSawcats
			// 
			this.grpSawcats.Controls.Add(this.label21);
			this.grpSawcats.Controls.Add(this.SawCutUD);
			this.grpSawcats.Controls.Add(this.rbtSawCatsInDetail);
			this.grpSawcats.Controls.Add(this.rbtSawCatsFirst);
			this.grpSawcats.Controls.Add(this.cmbXsawcut);
			this.grpSawcats.Controls.Add(this.label34);
			resources.ApplyResources(this.grpSawcats, "grpSawcats");
			this.grpSawcats.Name = "grpSawcats";
			this.grpSawcats.TabStop = false;
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// SawCutUD
			// 
			resources.ApplyResources(this.SawCutUD, "SawCutUD");
			this.SawCutUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.SawCutUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.SawCutUD.Name = "SawCutUD";
			this.SawCutUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// rbtSawCatsInDetail
			// 
			resources.ApplyResources(this.rbtSawCatsInDetail, "rbtSawCatsInDetail");
			this.rbtSawCatsInDetail.Name = "rbtSawCatsInDetail";
			this.rbtSawCatsInDetail.TabStop = true;
			this.rbtSawCatsInDetail.UseVisualStyleBackColor = true;
			// 
			// rbtSawCatsFirst
			// 
			resources.ApplyResources(this.rbtSawCatsFirst, "rbtSawCatsFirst");
			this.rbtSawCatsFirst.Name = "rbtSawCatsFirst";
			this.rbtSawCatsFirst.TabStop = true;
			this.rbtSawCatsFirst.UseVisualStyleBackColor = true;
			// 
			// cmbXsawcut
			// 
			this.cmbXsawcut.FormattingEnabled = true;
			resources.ApplyResources(this.cmbXsawcut, "cmbXsawcut");
			this.cmbXsawcut.Name = "cmbXsawcut";
			this.cmbXsawcut.SelectedIndexChanged += new System.EventHandler(this.SawcutToolChanged);
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// BaoyuanConfigurationForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaoyuanConfigurationForm";
			((System.ComponentModel.ISupportInitialize)(this.smallUD)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.grpAddToFileName.ResumeLayout(false);
			this.grpAddToFileName.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.innerUD)).EndInit();
			this.groupBox15.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.outUD)).EndInit();
			this.groupBox14.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.grpSlots.ResumeLayout(false);
			this.grpSlots.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SlotUD)).EndInit();
			this.grpSawcats.ResumeLayout(false);
			this.grpSawcats.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SawCutUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Windows Forms Designer generated code
	}
}
