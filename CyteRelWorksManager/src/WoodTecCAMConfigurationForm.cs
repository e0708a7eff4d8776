/*
 * Backs a tabbed WinForms dialog for machine-program options. Most numeric text boxes are parsed
 * and range-checked when focus leaves them, and the result is kept in a private field, so the save
 * step reads those fields and not the raw text. Tools from the XML library sit in _toolList and
 * are sorted by name for the list view. The milling tools among them are copied, in order, into
 * _millingList, whose indexes the contour, saw-cut and slot combos share. Each add, edit or delete
 * rebuilds the list view and then every combo, and each combo change stores the picked tool in a
 * field that becomes a GUID string on save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using drarebex.ui;
using drarebex.util;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Strings = CyteRel.Works.Manager.Properties.Strings;
using CyteRel.WinApp;

namespace CyteRel.Works.Manager
{

	/// <summary>
	/// Settings dialog for the WoodTec machine programs. OnInit loads the values from
	/// ServerSettings.Default and OnOK writes them back, except the label template, which
	/// BrowseTemplate saves at once. The tool library is kept in WoodTecTools.xml inside the
	/// database folder.
	/// </summary>
	public class WoodTecCAMConfigurationForm : ErrorHandlingForm
	{
		/// <summary>
		/// Whole tool library in memory. It is filled from XML at load, sorted by name in
		/// updateList, and written back only by saveToolList when OK is pressed.
		/// </summary>
		private List<GcodeTool> _toolList = new List<GcodeTool>();
		/// <summary>
		/// Holds only milling tools, in _toolList order. Each Fill method clears it and rebuilds it
		/// with the same filter, so index i in any tool combo always means _millingList[i].
		/// </summary>
		private List<GcodeTool> _millingList = new List<GcodeTool>();
		/// <summary>
		/// OnInit overwrites this start value, and those of the zigzag and last-step-speed fields,
		/// from the settings.
		/// </summary>
		private double _drillingStep = 1;
		private double _smallDetailSize;
		private double _additionalDepth;
		private double _addDrillingDepth;
		private double _zigzagOut = 10;
		private double _zigzagInner = 10;
		private double _lifting;
		private double _smallDetailLast;
		private double _outDetailLast;
		private double _inDetailLast;
		private double _scrapSize;
		private double _lastStepSpeed = 1;
		private double _outAllowance;
		private double _inAllowance;
		private bool _enlarge;
		private double _sizeEnlarge;
		/// <summary>
		/// Blade width in millimetres. Its only use is as the upper bound for outside tool diameter
		/// plus allowance in OnLeaveDouble. It is assigned after OnInit, which does not read it.
		/// </summary>
		private readonly double _cutBladeWidth;
		/// <summary>
		/// Every load and save in this form goes through this one settings instance.
		/// </summary>
		ServerSettings _settings = ServerSettings.Default;
		/// <summary>
		/// The tools picked in the four combos. Each stays null until its combo selects a valid
		/// index, and a null field makes OnOK leave that stored GUID unchanged.
		/// </summary>
		private GcodeTool _outsideMillingTool;
		private GcodeTool _insideMillingTool;
		private GcodeTool _xSawCutMillingTool;
		private GcodeTool _slotTool;
		private bool _roundContour;
		/// <summary>
		/// OnInit replaces this with the database directory before the tool file is read.
		/// </summary>
		private string databaseFolder = @"C:\";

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
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.RadioButton rbtBackSide;
		private System.Windows.Forms.RadioButton rbtFronSide;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.CheckBox chkGenerateLabels;
		private System.Windows.Forms.CheckBox chkSawcut;
		private System.Windows.Forms.CheckBox chkOuterContourMilling;
		private System.Windows.Forms.CheckBox chkInnerContourMilling;
		private System.Windows.Forms.CheckBox chkFaceDrilling;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton rbtArc;
		private System.Windows.Forms.RadioButton rbtLines;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox edtSmallDetailSize;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.RadioButton rbtNoSorting;
		private System.Windows.Forms.RadioButton rbtSmallFirst;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox edtLifting;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.CheckBox chkFileAsFolder;
		private System.Windows.Forms.CheckBox chkCreateFolder;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.RadioButton rbtOutDeepeningZigzag;
		private System.Windows.Forms.RadioButton rbtOutDeepeningLine;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox edtZigzagOut;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox chkOusideStepsDeepening;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.RadioButton rbtInnerDeepeningZigzag;
		private System.Windows.Forms.RadioButton rbtInnerDeepeningLine;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox edtZigzagInner;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox chkInsideStepsDeepening;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.CheckBox chkSteps;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox edtDrillingStep;
		private System.Windows.Forms.Label labelMillStep;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmbDrillingTool;
		private System.Windows.Forms.RadioButton rbtDrillingByMill;
		private System.Windows.Forms.RadioButton rbtDrillingByDrill;
		private System.Windows.Forms.CheckBox chkPickUpTool;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox edtAdditionalDepth;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox edtSmallEnlarge;
		private System.Windows.Forms.CheckBox chkEnlarge;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox edtSmallDetailLast;
		private System.Windows.Forms.Label lblLastStep;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown smallUD;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.RadioButton rbtBySquare;
		private System.Windows.Forms.RadioButton rbtByPerimeter;
		private System.Windows.Forms.RadioButton rbtBySize;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox edtOutAllowance;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox edtOutLast;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown outUD;
		private System.Windows.Forms.TextBox edtInLast;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox edtInAllowance;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.NumericUpDown innerUD;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox edtMinScrap;
		private System.Windows.Forms.CheckBox chkRectScrap;
		private System.Windows.Forms.TextBox edtLastSpeed;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.GroupBox grpSlots;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.NumericUpDown SlotUD;
		private System.Windows.Forms.RadioButton rbtSlotsInDetail;
		private System.Windows.Forms.RadioButton rbtSlotsFirst;
		private System.Windows.Forms.ComboBox cmbSlot;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox grpSawcats;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.NumericUpDown SawCutUD;
		private System.Windows.Forms.RadioButton rbtSawCatsInDetail;
		private System.Windows.Forms.RadioButton rbtSawCatsFirst;
		private System.Windows.Forms.ComboBox cmbSawcut;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.ComboBox cmbTicketRotation;
		private System.Windows.Forms.Label label44;

		public WoodTecCAMConfigurationForm(MeasuredValue cutBladeWidth)
		{
			// The controls and their event handlers must exist before OnInit, because several
			// values OnInit sets fire those handlers.
			InitializeComponent();
			OnInit();
			_cutBladeWidth = cutBladeWidth.ToMillimeter;
		}

		/// <summary>
		/// Copies each stored setting into its control and, for numbers, into the backing field
		/// that OnOK saves later. Values are shown through Round.round with one decimal, or two for
		/// the allowances and the last-step speed.
		/// </summary>
		private void OnInit()
		{
			chkTaskName.Checked = _settings.WoodtecAddTaskName;
			chkMaterialName.Checked = _settings.WoodtecAddMaterialName;
			chkTaskDay.Checked = _settings.WoodtecAddTaskDay;
			chkTaskMonth.Checked = _settings.WoodtecAddTaskMonth;
			chkTaskYear.Checked = _settings.WoodtecAddTaskYear;

			edtProgramFolder.Text = _settings.WoodtecTaskFolder;
			edtLabelTemplate.Text = _settings.WoodtecLabelTemplate;

			chkFaceDrilling.Checked = _settings.WoodtecFaceDrilling;
			chkGenerateLabels.Checked = _settings.WoodtecGenerateLabels;
			chkInnerContourMilling.Checked = _settings.WoodtecInnerContourMilling;
			chkOuterContourMilling.Checked = _settings.WoodtecOuterContourMilling;
			chkSawcut.Checked = _settings.WoodtecSawCut;

			// Each radio pair is set from one bool and its negation, so exactly one button of the
			// pair ends up checked.
			rbtClockwiseOut.Checked = _settings.WoodtecClockwiseOut;
			rbtCounterclockwiseOut.Checked = !_settings.WoodtecClockwiseOut;
			rbtClockwiseIn.Checked = _settings.WoodtecClockwiseIn;
			rbtCounterclockwiseIn.Checked = !_settings.WoodtecClockwiseIn;

			rbtFronSide.Checked = _settings.WoodtecFrontSide;
			rbtBackSide.Checked = !_settings.WoodtecFrontSide;
			_zigzagOut = _settings.WoodtecZigzagOut;
			edtZigzagOut.Text = Round.round(_zigzagOut, 1, '.', true);
			_zigzagInner = _settings.WoodtecZigzagInner;
			edtZigzagInner.Text = Round.round(_zigzagInner, 1, '.', true);
			_smallDetailSize = _settings.WoodtecSmallDetailSize;
			edtSmallDetailSize.Text = Round.round(_smallDetailSize, 1, '.', true);
			_smallDetailLast = _settings.WoodtecSmallDetailLast;
			edtSmallDetailLast.Text = Round.round(_smallDetailLast, 1, '.', true);
			_outDetailLast = _settings.WoodtecOutlDetailLast;
			edtOutLast.Text = Round.round(_outDetailLast, 1, '.', true);
			_inDetailLast = _settings.WoodtecInDetailLast;
			edtInLast.Text = Round.round(_inDetailLast, 1, '.', true);

			// Setting a value fires the ValueChanged handler only when it differs from the
			// designer default of 1. A stored count outside the 1 to 10 range makes NumericUpDown
			// throw.
			smallUD.Value = _settings.WoodtecSmallSteps;
			outUD.Value = _settings.WoodtecOutSteps;
			innerUD.Value = _settings.WoodtecInnerSteps;
			SawCutUD.Value = _settings.WoodtecSawCutSteps;
			SlotUD.Value = _settings.WoodtecSlotSteps;

			_drillingStep = _settings.WoodtecDrillingStep;
			edtDrillingStep.Text = Round.round(_drillingStep, 1, '.', true);
			chkSteps.Checked = _settings.WoodtecDrillingBySteps;
			// Called directly with a null sender so the step controls match the loaded check
			// state.
			OnStepDrilling(null, EventArgs.Empty);

			_scrapSize = _settings.WoodtecCutScrapSize;
			edtMinScrap.Text = Round.round(_scrapSize, 1, '.', true);
			chkRectScrap.Checked = _settings.WoodtecCutScrap;
			// chkRectScrap starts unchecked, so loading false raises no CheckedChanged; this
			// direct call covers that case.
			OnMinScrap(null, EventArgs.Empty);

			_outAllowance = _settings.WoodtecOutAllowance;
			edtOutAllowance.Text = Round.round(_outAllowance, 2, '.', true);
			_inAllowance = _settings.WoodtecInAllowance;
			edtInAllowance.Text = Round.round(_inAllowance, 2, '.', true);

			_roundContour = _settings.WoodtecRoundContour;
			rbtArc.Checked = _roundContour;
			rbtLines.Checked = !_roundContour;

			_lifting = _settings.WoodtecLifting;
			edtLifting.Text = Round.round(_lifting, 1, '.', true);
			rbtMinimalMovement.Checked = !_settings.WoodtecDlillingMovementDiameter;
			rbtDiameter.Checked = _settings.WoodtecDlillingMovementDiameter;
			_additionalDepth = _settings.WoodtecAdditionalDepth;
			_addDrillingDepth = _settings.WoodtecAddDpth;
			edtAdditionalDepth.Text = Round.round(_additionalDepth, 1, '.', true);
			edtAddDrillingDepth.Text = Round.round(_addDrillingDepth, 1, '.', true);
			chkThroughFromFront.Checked = _settings.WoodtecThroughDrillingFromFront;

			// Single selection means the tool handlers that read SelectedItems[0] always see the
			// only selected item.
			ToolList.MultiSelect = false;
			ToolList.FullRowSelect = true;
			ToolList.Alignment = ListViewAlignment.SnapToGrid;

			// Order matters here. The file is read, updateList sorts _toolList, and only then are
			// the combos built, so their items and _millingList follow the sorted order.
			databaseFolder = SystemConfiguration.GetDatabaseDirectory();
			readToolList();
			updateList();
			FillMillingComdo();
			FillSawcutCombo();
			FillSlotCombo();

			chkPickUpTool.Checked = _settings.WoodtecPickUpTool;

			// The up-down handlers fire only if a value changed from 1, so they are run by hand to
			// set the enabled states for a loaded count of 1.
			OnInnerStep(null, EventArgs.Empty);
			OnOutSteps(null, EventArgs.Empty);
			_enlarge = _settings.WoodtecEnlarge;
			chkEnlarge.Checked = _enlarge;
			_sizeEnlarge = _settings.WoodtecSmallEnlarge;
			edtSmallEnlarge.Text = Round.round(_sizeEnlarge, 1, '.', true);
			// Besides enabling controls, OnEnlarge copies the checkbox state into _enlarge.
			OnEnlarge(null, EventArgs.Empty);

			_lastStepSpeed = _settings.WoodtecLastStepSpeed;
			edtLastSpeed.Text = Round.round(_lastStepSpeed, 2, '.', true);

			// The stored index must be -1 to 3, matching the four resource items; any other value
			// makes ComboBox throw.
			cmbTicketRotation.SelectedIndex = _settings.WoodtecTicketRotation;
		}

		/// <summary>
		/// Enables the step-size entry only while stepped drilling is checked. OnDrillingMode sets
		/// some of the same controls from the drilling mode, so whichever handler runs last
		/// decides.
		/// </summary>
		private void OnStepDrilling(object sender, EventArgs e)
		{
			var enable = chkSteps.Checked;
			labelMillStep.Enabled = enable;
			edtDrillingStep.Enabled = enable;
			labelMillStep.Enabled = enable;
		}

		/// <summary>
		/// Enables the minimum scrap size entry and two labels only while chkRectScrap is checked.
		/// </summary>
		private void OnMinScrap(object sender, EventArgs e)
		{
			var enable = chkRectScrap.Checked;
			label19.Enabled = enable;
			edtMinScrap.Enabled = enable;
			label20.Enabled = enable;
		}

	    /// <summary>
	    /// Linear search of _millingList by tool GUID. It returns an index usable as a combo
	    /// SelectedIndex, or -1 when no milling tool has that GUID, for example after the tool was
	    /// deleted or lost its milling flag.
	    /// </summary>
	    private int findMilling(Guid find)
		{
		    for (var i = 0; i < _millingList.Count; i++)
			{
				if (_millingList[i]._guid.Equals(find))
					return i;
			}
		    return -1;
		}

		/// <summary>
		/// Rebuilds the saw-cut combo and _millingList together, then reselects the tool whose GUID
		/// is stored in the settings.
		/// </summary>
		private void FillSawcutCombo()
		{
			cmbSawcut.Items.Clear();
			_millingList.Clear(); 

			for (var i = 0; i < _toolList.Count; i++)
			{
				var gtool = _toolList[i];
				if (gtool._millingTool)
				{
					_millingList.Add(gtool);
					cmbSawcut.Items.Add(gtool._toolName);
				}
			}

			var guid = _settings.WoodtecXsawcut;
			var sel = -1;
			if (!string.IsNullOrEmpty(guid))
			{
			    // The stored string must be in GUID format, because new Guid throws on any other
			    // non-empty text.
			    var find = new Guid(guid);
			    sel = findMilling(find);
			}
		    // Setting SelectedIndex fires xSawcutToolChanged, which sets _xSawCutMillingTool for
		    // an index of 0 or more. An index of -1 leaves the combo blank and the field as it
		    // was.
		    cmbSawcut.SelectedIndex = sel;
		}

		/// <summary>
		/// Same rebuild and reselect as FillSawcutCombo, but for the slot tool stored in
		/// WoodtecSlot.
		/// </summary>
		private void FillSlotCombo()
		{
			cmbSlot.Items.Clear();
			_millingList.Clear();

			for (var i = 0; i < _toolList.Count; i++)
			{
				var gtool = _toolList[i];
				if (gtool._millingTool)
				{
					_millingList.Add(gtool);
					cmbSlot.Items.Add(gtool._toolName);
				}
			}

			var guid = _settings.WoodtecSlot;
			var sel = -1;
			if (!string.IsNullOrEmpty(guid))
			{
			    var find = new Guid(guid);
			    sel = findMilling(find);
			}
		    cmbSlot.SelectedIndex = sel;
		}

	    /// <summary>
	    /// Fills both contour combos in one pass, so they share their item order with _millingList.
	    /// </summary>
	    private void FillMillingComdo()
		{
			_millingList.Clear();
			cmbOutsideContour.Items.Clear();
			cmbInnerContour.Items.Clear();

			for (var i = 0; i < _toolList.Count; i++)
			{
				var gtool = _toolList[i];
				if (gtool._millingTool)
				{
					_millingList.Add(gtool);
					cmbOutsideContour.Items.Add(gtool._toolName);
					cmbInnerContour.Items.Add(gtool._toolName);
				}
			}

			var guid = _settings.WoodtecOutsideMilling;
			var sel = -1;
			if (!string.IsNullOrEmpty(guid))
			{
			    var find = new Guid(guid);
			    sel = findMilling(find);
			}
		    cmbOutsideContour.SelectedIndex = sel;
			// Reset so that an empty inside GUID gives -1 and does not reuse the outside tool's
			// index.
			sel = -1;

			guid = _settings.WoodtecInsideMilling;
			if (!string.IsNullOrEmpty(guid))
			{
			    var find = new Guid(guid);
			    sel = findMilling(find);
			}
		    cmbInnerContour.SelectedIndex = sel;
		}

		public string ProgramFolder
		{
			get { return edtProgramFolder.Text; }
			set { edtProgramFolder.Text = value; }
		}

		/// <summary>
		/// The folder picker opens at the current text, and the text changes only when the picker
		/// returns OK.
		/// </summary>
		private void BrowseFolder(object sender, EventArgs e)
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
		/// Builds one error message for the control that raised the event and hands it to
		/// OnInputError; an empty message means nothing was found.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
		    var errorString = string.Empty;

		    // Tested before the general TextBox branch because the folder box is also a TextBox;
		    // for the folder only emptiness counts.
		    if (sender == edtProgramFolder)
			{
				if (string.IsNullOrEmpty(edtProgramFolder.Text))
				{
					errorString = Strings.EmptyFieldError;
				}
			}
		    else if (sender is TextBox)
			{
				var sctrl = sender as TextBox;

				if (string.IsNullOrEmpty(((TextBox) sender).Text))
				{
					errorString = Strings.EmptyFieldError;
				}

				// Checks characters only. Digits, commas and periods pass, and anything else sets
				// ParseNumberError, so "1.5" passes while "-2" or "1 5" fails.
				var ch = sctrl.Text.GetEnumerator();
				while (ch.MoveNext())
				{
					if (ch.Current != ',' &&
					    ch.Current != '.')
					{
						if (ch.Current < '0' || ch.Current > '9')
						{
							errorString = Strings.ParseNumberError;
						}
					}
				}
			}
			else if (sender is UnNamedValueEditor)
		    {
		        // Disabled editors are not checked, so input in an inactive field never reports an
		        // error.
		        var ven = (UnNamedValueEditor) sender;
		        if (ven.Enabled)
		        {
		            ven.Check(ref errorString);
		        }
		    }

		    OnInputError(sender, errorString);
		}

		/// <summary>
		/// Reads past every descendant of the current element. The loop stops on the first node
		/// back at the element's own depth or shallower.
		/// </summary>
		private void Skip(XmlReader reader)
		{
			var elementDepth = reader.Depth;
			while (reader.Read() && reader.Depth > elementDepth)
			{
			}
		}

	    /// <summary>
	    /// Reads the element's text through Parser.ParseDouble and moves the reader past the
	    /// element.
	    /// </summary>
	    private double ReadElementAsDouble(XmlReader reader)
		{
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		/// <summary>
		/// Appends the tools from WoodTecTools.xml to _toolList. A missing file leaves the list as
		/// it is.
		/// </summary>
		private void readToolList()
		{
		    string filename = databaseFolder + @"\WoodTecTools.xml";

			if (!File.Exists(filename))
				return;

			var fi = new FileInfo(filename);
			using (var stream = fi.OpenRead())
			{
				var settings = new XmlReaderSettings();
				settings.CloseInput = true;
				using (var reader = XmlReader.Create(stream, settings))
				{

					// MoveToContent places the reader on the root element, and the root's depth
					// bounds the loop so only nodes inside the root are visited.
					reader.MoveToContent();
					var elementDepth = reader.Depth;
					while (reader.Read() && reader.Depth > elementDepth)
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							// Any root child other than Tool is skipped whole, including its
							// children.
							if (reader.Name == "Tool")
							{
								var tool = new GcodeTool();
								var toolDepth = reader.Depth;
								// Reads the Tool's child elements until the reader leaves the
								// Tool. Children with unknown names are skipped, and children that
								// are missing leave the values the parameterless GcodeTool
								// constructor set.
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
											var guidStr = StringToXML.ReadElementStringContent(reader);
											var guid = new Guid(guidStr);
											// An empty GUID is replaced with a new random one so
											// that GUID lookups can tell tools apart. The new
											// value reaches the file on the next save.
											if (guid != Guid.Empty)
												tool._guid = guid;
											else
											{
												guid = Guid.NewGuid();
												tool._guid = guid;
											}
										}
										else
											Skip(reader);
									}
								}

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
		/// Writes the whole library as a Tool element per entry. It uses the element names that
		/// readToolList matches, so a saved file loads back into the same tool fields.
		/// </summary>
		private void saveToolList()
		{
			// With no tools nothing is written, so a file from before stays as it was.
			if (_toolList.Count == 0)
				return;

		    string filename = databaseFolder + @"\WoodTecTools.xml";

			// File.Create truncates an existing file, so the library is rewritten in full each
			// time.
			var fs = File.Create(filename);
			if (fs != null)
			{
				using (fs)
				{
					var settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.IndentChars = " ";
					using (var writer = XmlWriter.Create(fs, settings))
					{
						writer.WriteStartDocument(true);
						writer.WriteStartElement("WoodtecTools");

						for (int i = 0; i < _toolList.Count; i++)
						{
							var tool = _toolList[i];
							writer.WriteStartElement("Tool");
							// The name is passed through StringToXML.stringToXML here and read
							// back with StringToXML.ReadElementStringContent.
							var name = StringToXML.stringToXML(tool._toolName);
							ElementsXML.WriteStringElement(writer, "Name", name);
							ElementsXML.WriteIntElement(writer, "SpindleNumber", tool._spindleNumber);
							ElementsXML.WriteDoubleElement(writer, "Diameter", tool._diameter);
							ElementsXML.WriteDoubleElement(writer, "Step", tool._step);
							ElementsXML.WriteDoubleElement(writer, "RotationSpeed", tool._rotationSpeed);
							ElementsXML.WriteDoubleElement(writer, "WorkingFeed", tool._workingFeed);							
							ElementsXML.WriteBoolElement(writer, "MillingTool", tool._millingTool);
							// The GUID is stored as text so readToolList can parse it back with
							// new Guid.
							var guid = tool._guid.ToString();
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
		}

		/// <summary>
		/// Runs on the OK button, whose DialogResult closes the form afterwards. Cancel runs none
		/// of this, so tool-library edits made in the dialog are lost.
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
			_settings.WoodtecTaskFolder = edtProgramFolder.Text.Trim();
			_settings.WoodtecLabelTemplate = edtLabelTemplate.Text.Trim();
			_settings.WoodtecAddTaskName = chkTaskName.Checked;
			_settings.WoodtecAddMaterialName = chkMaterialName.Checked;
			_settings.WoodtecAddTaskDay = chkTaskDay.Checked;
			_settings.WoodtecAddTaskMonth = chkTaskMonth.Checked;
			_settings.WoodtecAddTaskYear = chkTaskYear.Checked;

			_settings.WoodtecFaceDrilling = chkFaceDrilling.Checked;
			_settings.WoodtecGenerateLabels = chkGenerateLabels.Checked;
			_settings.WoodtecInnerContourMilling = chkInnerContourMilling.Checked;
			_settings.WoodtecOuterContourMilling = chkOuterContourMilling.Checked;
			_settings.WoodtecSawCut = chkSawcut.Checked;

			// Numeric values come from the fields OnLeaveDouble sets, not from the text boxes, so
			// rejected text leaves the last accepted value in place.
			_settings.WoodtecAddDpth = _addDrillingDepth;

			_settings.WoodtecClockwiseOut = rbtClockwiseOut.Checked;
			_settings.WoodtecClockwiseIn = rbtClockwiseIn.Checked;
			_settings.WoodtecAdditionalDepth = _additionalDepth;
			_settings.WoodtecFrontSide = rbtFronSide.Checked;
			_settings.WoodtecLifting = _lifting;
			_settings.WoodtecDlillingMovementDiameter = rbtDiameter.Checked;
			_settings.WoodtecThroughDrillingFromFront = chkThroughFromFront.Checked;
			_settings.WoodtecRoundContour = _roundContour;
			_settings.WoodtecDlillingMovementDiameter = rbtDiameter.Checked;


			// A tool GUID is written only when a combo has picked a tool; otherwise the stored
			// GUID stays.
			if (_outsideMillingTool != null)
				_settings.WoodtecOutsideMilling = _outsideMillingTool._guid.ToString();

			if (_insideMillingTool != null)
				_settings.WoodtecInsideMilling = _insideMillingTool._guid.ToString();

			if (_xSawCutMillingTool != null)
				_settings.WoodtecXsawcut = _xSawCutMillingTool._guid.ToString();

			if (_slotTool != null)
				_settings.WoodtecSlot = _slotTool._guid.ToString();

			_settings.WoodtecZigzagOut = _zigzagOut;
			_settings.WoodtecZigzagInner = _zigzagInner;
			_settings.WoodtecSmallDetailSize = _smallDetailSize;
			_settings.WoodtecSmallDetailLast = _smallDetailLast;
			_settings.WoodtecOutlDetailLast = _outDetailLast;
			_settings.WoodtecInDetailLast = _inDetailLast;

			// The casts cannot lose range, because each up-down is limited to whole values from 1
			// to 10.
			_settings.WoodtecSmallSteps = (int) smallUD.Value;
			_settings.WoodtecOutSteps = (int) outUD.Value;
			_settings.WoodtecInnerSteps = (int) innerUD.Value;
			_settings.WoodtecSawCutSteps = (int) SawCutUD.Value;
			_settings.WoodtecSlotSteps = (int) SlotUD.Value;

			_settings.WoodtecDrillingStep = _drillingStep;
			_settings.WoodtecDrillingBySteps = chkSteps.Checked;

			_settings.WoodtecCutScrapSize = _scrapSize;
			_settings.WoodtecCutScrap = chkRectScrap.Checked;

			_settings.WoodtecOutAllowance = _outAllowance;
			_settings.WoodtecInAllowance = _inAllowance;

			_settings.WoodtecPickUpTool = chkPickUpTool.Checked;

			_settings.WoodtecEnlarge = _enlarge;
			_settings.WoodtecSmallEnlarge = _sizeEnlarge;

			_settings.WoodtecLastStepSpeed = _lastStepSpeed;

			_settings.WoodtecTicketRotation = cmbTicketRotation.SelectedIndex;

			// Settings are saved first and the tool file second.
			_settings.Save();
			saveToolList();
		}

		/// <summary>
		/// Lets the label component open a template, starting from the stored one, and stores the
		/// result at once without waiting for OK.
		/// </summary>
		private void BrowseTemplate(object sender, EventArgs e)
		{
			var template = new CyteRel.WinApp.Label.Label().OpenXml(_settings.WoodtecLabelTemplate, true);
			// A null or empty result leaves both the setting and the text box unchanged.
			if (string.IsNullOrEmpty(template))
				return;

			_settings.WoodtecLabelTemplate = template;
			_settings.Save();

			edtLabelTemplate.Text = _settings.WoodtecLabelTemplate;
		}

		/// <summary>
		/// Orders tools by name with String.Compare, which uses the current culture and puts a null
		/// name before any string.
		/// </summary>
		public static int ToolCompare(GcodeTool x, GcodeTool y)
		{
		    return String.Compare(x._toolName, y._toolName);
		}


		/// <summary>
		/// Sorts _toolList in place and redraws the list view from it. BeginUpdate and EndUpdate
		/// keep the control from repainting for each item.
		/// </summary>
		private void updateList()
		{
		    _toolList.Sort(ToolCompare);

			ToolList.BeginUpdate();
			ToolList.Items.Clear();

			for (int i = 0; i < _toolList.Count; i++)
			{
				var tool = _toolList[i];
				// The Tag holds the GcodeTool itself, which the selection, edit, delete and copy
				// handlers read back.
				ToolList.Items.Add(tool._toolName).Tag = tool;
			}

			ToolList.EndUpdate();
		}

		/// <summary>
		/// Passing null to SyntecToolForm asks for a new tool. The dialog's tool is copied into a
		/// fresh GcodeTool before it joins the list.
		/// </summary>
		private void OnAddTool(object sender, EventArgs e)
		{
			var dlg = new SyntecToolForm(null);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				var tool = new GcodeTool(dlg.Tool);
				_toolList.Add(tool);
				// updateList sorts before the combos are rebuilt, so the combos and _millingList
				// match the new order.
				updateList();
				FillMillingComdo();
				FillSawcutCombo();
				FillSlotCombo();
			}
		}

		/// <summary>
		/// Shows the selected tool in the read-only fields, with numbers rounded to one decimal.
		/// </summary>
		private void OnIndexChanged(object sender, EventArgs e)
		{
		    var coll = ToolList.SelectedItems;
			ListViewItem cur = null;
			if (coll.Count > 0)
				cur = coll[0];

			// No selection, or an item without a tool, clears the text fields and leaves
			// chkMilling as it was.
			if (cur == null || cur.Tag == null)
			{
				edtToolName.Text = string.Empty;
				edtSpindleNumber.Text = string.Empty;
				edtDiameter.Text = string.Empty;
				edtRotationSpeed.Text = string.Empty;
				edtWorkingFeed.Text = string.Empty;
				return;
			}

			var tool = cur.Tag as GcodeTool;
		    if (tool != null)
		    {
		        edtToolName.Text = tool._toolName;
		        edtSpindleNumber.Text = tool._spindleNumber.ToString();
		        edtDiameter.Text = Round.round(tool._diameter, 1, '.', true);
		        edtRotationSpeed.Text = Round.round(tool._rotationSpeed, 1, '.', true);
		        edtWorkingFeed.Text = Round.round(tool._workingFeed, 1, '.', true);
		        chkMilling.Checked = tool._millingTool;
		    }
		}

		private void OnEditTool(object sender, EventArgs e)
		{

            var coll = ToolList.SelectedItems;
		    ListViewItem cur = null;
		    if (coll.Count > 0)
		        cur = coll[0];

            if (cur == null || cur.Tag == null)
		         return;

		    var tool = cur.Tag as GcodeTool;
		    if (tool != null)
		    {
		        var dlg = new SyntecToolForm(tool);
		        if (dlg.ShowDialog() == DialogResult.OK)
		        {
		            var sel = -1;
		            // The entry is found by GUID rather than by reference, and its index is where
		            // the edited copy goes.
		            for (int i = 0; i < _toolList.Count; i++)
		            {
		                if (_toolList[i]._guid.Equals(tool._guid))
		                {
		                    sel = i;
		                    break;
		                }
					}

		            if (sel >= 0)
		            {
		                // Rebuilding the combos reselects the tools named in the saved settings,
		                // so an earlier combo choice is replaced when the stored GUID is found.
		                tool = new GcodeTool(dlg.Tool);
				_toolList[sel] = tool;
				updateList();
				FillMillingComdo();
				FillSawcutCombo();
						FillSlotCombo();
				}
		}
			}
	}

		private void OnDelTool(object sender, EventArgs e)
		{
            var coll = ToolList.SelectedItems;
            ListViewItem cur = null;
		    if (coll.Count > 0)
                cur = coll[0];

            if (cur == null || cur.Tag == null)
                return;
		    var tool = cur.Tag as GcodeTool;
		    if (tool != null)
		    {
		        // Removed by reference, since the Tag holds the same object that sits in
		        // _toolList.
		        _toolList.Remove(tool);
				updateList();
				FillMillingComdo();
				FillSawcutCombo();
				FillSlotCombo();
		    }
		}

		private void OnCopyTool(object sender, EventArgs e)
		{
            var coll = ToolList.SelectedItems;
            ListViewItem cur = null;
		    if (coll.Count > 0)
                cur = coll[0];

            if (cur == null || cur.Tag == null)
                return;

		    var toolStd = cur.Tag as GcodeTool;
		    if (toolStd != null)
		    {
		        var tool = new GcodeTool(toolStd);
		        // The copy gets its own GUID so that findMilling and OnEditTool can tell it apart
		        // from its source.
		        tool._guid = Guid.NewGuid();
		        _toolList.Add(tool);
		        updateList();
		    }
		}

		/// <summary>
		/// Maps the combo index through _millingList. Indexes outside the list, including -1 for no
		/// selection, leave the field unchanged.
		/// </summary>
		private void OutsideMillingToolChanged(object sender, EventArgs e)
		{
			var sel = cmbOutsideContour.SelectedIndex;
			if (sel >= 0 && sel < _millingList.Count)
			{
				_outsideMillingTool = _millingList[sel]; 
			}
		}

		private void InsideMillingToolChanged(object sender, EventArgs e)
		{
			var sel = cmbInnerContour.SelectedIndex;
			if (sel >= 0 && sel < _millingList.Count)
			{
				_insideMillingTool = _millingList[sel];
			}
		}

		private void xSawcutToolChanged(object sender, EventArgs e)
		{
			var sel = cmbSawcut.SelectedIndex;
			if (sel >= 0 && sel < _millingList.Count)
			{
				_xSawCutMillingTool = _millingList[sel];
			}
		}

		private void SlotToolChanged(object sender, EventArgs e)
		{
			var sel = cmbSlot.SelectedIndex;
			if (sel >= 0 && sel < _millingList.Count)
			{
				_slotTool = _millingList[sel];
			}
		}

		/// <summary>
		/// Parses a numeric box when it loses focus. A value that passes its checks goes into the
		/// matching field and is written back rounded; a value that fails leaves the field and the
		/// typed text as they were and shows an error icon.
		/// </summary>
		private void OnLeaveDouble(object sender, EventArgs e)
		{
			var edt = sender as TextBox;
		    if (edt == null)
		    {
		        return;
		    }

		    var val = Parser.ParseDouble(edt.Text);
		    var strErrorMessage = string.Empty;

		    // A NaN result is rejected with the literal message "NaN".
		    if (double.IsNaN(val))
		    {
		        strErrorMessage = "NaN";
		    }
		    else if (val < 0)
		    {
		        strErrorMessage = Strings.NegativValue;
		    }
		    else
		    {
		        // The two depth values are capped at 1; a higher value is rejected and not stored.
		        if (sender == edtAdditionalDepth)
		        {
		            if (val > 1)
		            {
		                strErrorMessage = Strings.Exceed_1;
		            }
		            else
		            {
		                _additionalDepth = val;
		            }
		        }
		        else if (sender == edtAddDrillingDepth)
				{
					if (val > 1)
					{
						strErrorMessage = Strings.Exceed_1;
					}
					else
					{
						_addDrillingDepth = val;
					}
				}
				else if (sender == edtLifting)
		        {
					_lifting = val;
		        }
		        else if (sender == edtSmallDetailSize)
		        {
					_smallDetailSize = val;
		        }
		        else if (sender == edtSmallDetailLast)
		        {
					_smallDetailLast = val;
		        }
		        else if (sender == edtOutLast)
		        {
					_outDetailLast = val;
		        }
		        else if (sender == edtInLast)
		        {
					_inDetailLast = val;
		        }
		        else if (sender == edtDrillingStep)
		        {
					_drillingStep = val;
		        }
		        else if (sender == edtZigzagOut)
		        {
					_zigzagOut = val;
		        }
		        else if (sender == edtZigzagInner)
		        {
					_zigzagInner = val;
		        }
		        else if (sender == edtMinScrap)
		        {
					_scrapSize = val;
				}
				else if (sender == edtOutAllowance)
				{
					// The allowance is capped at 1. When an outside tool is chosen, diameter plus
					// allowance must also stay below the blade width: with a 7.5 tool and an 8
					// blade, 0.4 gives 7.9 and is stored, while 0.6 gives 8.1 and is rejected.
					if (val > 1)
						strErrorMessage = Strings.Exceed_1;
					else if (_outsideMillingTool != null )
					{
						if (_outsideMillingTool._diameter + val < _cutBladeWidth)
						{
							_outAllowance = val;
						}
						else
						{
							strErrorMessage = Strings.CuttingWidthExceeded;
						}
					}
					else
						_outAllowance = val;
				}
				else if (sender == edtInAllowance)
				{
					if (val > 1)
						strErrorMessage = Strings.Exceed_1;
					else 
						_inAllowance = val;
				}
				else if (sender == edtSmallEnlarge)
				{
					_sizeEnlarge = val;
				}


		        // Accepted text is rewritten with two decimals for the two depth boxes and with
		        // one decimal for every other box.
		        if (string.IsNullOrEmpty(strErrorMessage))
		        {
		            if (sender == edtAdditionalDepth || sender == edtAddDrillingDepth)
		                edt.Text = Round.round(val, 2, '.', true);
		            else
						edt.Text = Round.round(val, 1, '.', true);
		        }
			}

		    // An empty message clears the error icon for this box.
		    errorProvider.SetError(edt, strErrorMessage);
        }

		/// <summary>
		/// Wired to both radio buttons and worked out from rbtLines alone, so it gives the same
		/// result whichever button fires.
		/// </summary>
		private void OnRoundContour(object sender, EventArgs e)
		{
			_roundContour = !rbtLines.Checked;
		}

		/// <summary>
		/// Enables the tool choice, stepping and pick-up controls only when drilling is not set to
		/// the drill option.
		/// </summary>
		private void OnDrillingMode(object sender, EventArgs e)
		{
			var millDrilling = !rbtDrillingByDrill.Checked;
			label12.Enabled = millDrilling;
			cmbDrillingTool.Enabled = millDrilling;
			chkSteps.Enabled = millDrilling;
			labelMillStep.Enabled = millDrilling;
			edtDrillingStep.Enabled = millDrilling;

			chkPickUpTool.Enabled = millDrilling;
		}


		/// <summary>
		/// The allowance entry is enabled if either small or outer steps exceed 1; for example
		/// small 1 and outer 3 enable it.
		/// </summary>
		private void OnOutAllowance()
		{
			var enable = smallUD.Value > 1 || outUD.Value > 1;
			edtOutAllowance.Enabled = enable;
			label36.Enabled = enable;
			label37.Enabled = enable;
		}


		/// <summary>
		/// Enables the small-part last-step entry for more than one step, then updates the shared
		/// allowance and last-speed states.
		/// </summary>
		private void OnSmallSteps(object sender, EventArgs e)
		{
			var enable = smallUD.Value > 1;
			lblLastStep.Enabled = enable;
			edtSmallDetailLast.Enabled = enable;
			label19.Enabled = enable;

			OnOutAllowance();
			// This is the only place OnLastStepSpeedEnable is called.
			OnLastStepSpeedEnable();
		}

		/// <summary>
		/// With more than one inner step, the inner last-step and inner allowance entries are
		/// enabled.
		/// </summary>
		private void OnInnerStep(object sender, EventArgs e)
		{
			var enable = innerUD.Value > 1;
			edtInLast.Enabled = enable;
			label31.Enabled = enable;
			label24.Enabled = enable;
			edtInAllowance.Enabled = enable;
			label40.Enabled = enable;
			label39.Enabled = enable;
		}



		/// <summary>
		/// With more than one outer step, the outer last-step entry is enabled and the shared
		/// allowance state is updated.
		/// </summary>
		private void OnOutSteps(object sender,EventArgs e)
		{
			var enable = outUD.Value > 1;
			edtOutLast.Enabled = enable;
			label35.Enabled = enable;
			label33.Enabled = enable;

			OnOutAllowance();
		}



		/// <summary>
		/// Stores the check state in _enlarge and enables the size entry only while it is set.
		/// </summary>
		private void OnEnlarge(object sender, EventArgs e)
		{
			var enable = chkEnlarge.Checked;
			_enlarge = enable;
			edtSmallEnlarge.Enabled = enable;
			label41.Enabled = enable;
		}

		/// <summary>
		/// Parses the last-step speed when its box loses focus. It rejects NaN, negative values and
		/// values above 1; an accepted value is stored and written back with two decimals.
		/// </summary>
		private void OnLastStepSpeed(object sender, EventArgs e)
		{
			var edt = sender as TextBox;
			if (edt == null)
			{
				return;
			}

			var val = Parser.ParseDouble(edt.Text);
			var strErrorMessage = string.Empty;

			if (double.IsNaN(val))
			{
				strErrorMessage = "NaN";
			}
			else if (val < 0)
			{
				strErrorMessage = Strings.NegativValue;
			}
			else
			{
				if (val > 1)
				{
					strErrorMessage = Strings.Exceed_1;
				}
				else
				{
					_lastStepSpeed = val;
				}

				if (string.IsNullOrEmpty(strErrorMessage))
				{
					edt.Text = Round.round(val, 2, '.', true);
				}
			}

			errorProvider.SetError(edt, strErrorMessage);
		}

		/// <summary>
		/// Uses the same rule as OnOutAllowance: the controls are enabled when small or outer steps
		/// exceed 1.
		/// </summary>
		private void OnLastStepSpeedEnable()
		{
			var enable = (smallUD.Value > 1 || outUD.Value > 1);
			edtLastSpeed.Enabled = enable;
			label42.Enabled = enable;
		}

		/// <summary>
		/// Disposes the container that owns the tool tip and the error provider, then the base
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the five tabs from localized resources and wires the handlers. The four step
		/// up-downs are limited to 1 to 10 and start at 1, and the ticket rotation combo gets four
		/// items.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WoodTecCAMConfigurationForm));
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			toolTip = new System.Windows.Forms.ToolTip(components);
			btnCopy = new System.Windows.Forms.Button();
			btnEdit = new System.Windows.Forms.Button();
			btnDel = new System.Windows.Forms.Button();
			btnAdd = new System.Windows.Forms.Button();
			rbtCounterclockwiseIn = new System.Windows.Forms.RadioButton();
			rbtClockwiseIn = new System.Windows.Forms.RadioButton();
			rbtCounterclockwiseOut = new System.Windows.Forms.RadioButton();
			rbtClockwiseOut = new System.Windows.Forms.RadioButton();
			rbtArc = new System.Windows.Forms.RadioButton();
			rbtLines = new System.Windows.Forms.RadioButton();
			rbtOutDeepeningZigzag = new System.Windows.Forms.RadioButton();
			rbtOutDeepeningLine = new System.Windows.Forms.RadioButton();
			rbtInnerDeepeningZigzag = new System.Windows.Forms.RadioButton();
			rbtInnerDeepeningLine = new System.Windows.Forms.RadioButton();
			cmbTicketRotation = new System.Windows.Forms.ComboBox();
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage1 = new System.Windows.Forms.TabPage();
			label43 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label21 = new System.Windows.Forms.Label();
			edtMinScrap = new System.Windows.Forms.TextBox();
			chkRectScrap = new System.Windows.Forms.CheckBox();
			chkFileAsFolder = new System.Windows.Forms.CheckBox();
			chkCreateFolder = new System.Windows.Forms.CheckBox();
			label4 = new System.Windows.Forms.Label();
			edtLifting = new System.Windows.Forms.TextBox();
			label38 = new System.Windows.Forms.Label();
			groupBox12 = new System.Windows.Forms.GroupBox();
			chkGenerateLabels = new System.Windows.Forms.CheckBox();
			chkSawcut = new System.Windows.Forms.CheckBox();
			chkOuterContourMilling = new System.Windows.Forms.CheckBox();
			chkInnerContourMilling = new System.Windows.Forms.CheckBox();
			chkFaceDrilling = new System.Windows.Forms.CheckBox();
			groupBox11 = new System.Windows.Forms.GroupBox();
			rbtBackSide = new System.Windows.Forms.RadioButton();
			rbtFronSide = new System.Windows.Forms.RadioButton();
			grpAddToFileName = new System.Windows.Forms.GroupBox();
			chkTaskYear = new System.Windows.Forms.CheckBox();
			chkTaskMonth = new System.Windows.Forms.CheckBox();
			chkTaskDay = new System.Windows.Forms.CheckBox();
			chkMaterialName = new System.Windows.Forms.CheckBox();
			chkTaskName = new System.Windows.Forms.CheckBox();
			btnTemplate = new System.Windows.Forms.Button();
			txtLabel = new System.Windows.Forms.Label();
			edtLabelTemplate = new System.Windows.Forms.TextBox();
			txtFolder = new System.Windows.Forms.Label();
			edtProgramFolder = new System.Windows.Forms.TextBox();
			btnBrowse = new System.Windows.Forms.Button();
			tabPage3 = new System.Windows.Forms.TabPage();
			groupBox1 = new System.Windows.Forms.GroupBox();
			chkMilling = new System.Windows.Forms.CheckBox();
			ToolList = new System.Windows.Forms.ListView();
			edtWorkingFeed = new System.Windows.Forms.TextBox();
			label30 = new System.Windows.Forms.Label();
			edtRotationSpeed = new System.Windows.Forms.TextBox();
			label29 = new System.Windows.Forms.Label();
			edtDiameter = new System.Windows.Forms.TextBox();
			label27 = new System.Windows.Forms.Label();
			edtSpindleNumber = new System.Windows.Forms.TextBox();
			label26 = new System.Windows.Forms.Label();
			edtToolName = new System.Windows.Forms.TextBox();
			label25 = new System.Windows.Forms.Label();
			tabPage4 = new System.Windows.Forms.TabPage();
			edtLastSpeed = new System.Windows.Forms.TextBox();
			label42 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			edtAdditionalDepth = new System.Windows.Forms.TextBox();
			label7 = new System.Windows.Forms.Label();
			groupBox3 = new System.Windows.Forms.GroupBox();
			edtInLast = new System.Windows.Forms.TextBox();
			label28 = new System.Windows.Forms.Label();
			label39 = new System.Windows.Forms.Label();
			edtInAllowance = new System.Windows.Forms.TextBox();
			label40 = new System.Windows.Forms.Label();
			label24 = new System.Windows.Forms.Label();
			label31 = new System.Windows.Forms.Label();
			innerUD = new System.Windows.Forms.NumericUpDown();
			label17 = new System.Windows.Forms.Label();
			edtZigzagInner = new System.Windows.Forms.TextBox();
			label19 = new System.Windows.Forms.Label();
			chkInsideStepsDeepening = new System.Windows.Forms.CheckBox();
			groupBox14 = new System.Windows.Forms.GroupBox();
			groupBox8 = new System.Windows.Forms.GroupBox();
			label2 = new System.Windows.Forms.Label();
			cmbInnerContour = new System.Windows.Forms.ComboBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			label37 = new System.Windows.Forms.Label();
			edtOutAllowance = new System.Windows.Forms.TextBox();
			label36 = new System.Windows.Forms.Label();
			label33 = new System.Windows.Forms.Label();
			edtOutLast = new System.Windows.Forms.TextBox();
			label35 = new System.Windows.Forms.Label();
			label20 = new System.Windows.Forms.Label();
			outUD = new System.Windows.Forms.NumericUpDown();
			label15 = new System.Windows.Forms.Label();
			edtZigzagOut = new System.Windows.Forms.TextBox();
			label16 = new System.Windows.Forms.Label();
			chkOusideStepsDeepening = new System.Windows.Forms.CheckBox();
			groupBox13 = new System.Windows.Forms.GroupBox();
			groupBox10 = new System.Windows.Forms.GroupBox();
			rbtBySquare = new System.Windows.Forms.RadioButton();
			rbtByPerimeter = new System.Windows.Forms.RadioButton();
			rbtBySize = new System.Windows.Forms.RadioButton();
			rbtNoSorting = new System.Windows.Forms.RadioButton();
			rbtSmallFirst = new System.Windows.Forms.RadioButton();
			groupBox9 = new System.Windows.Forms.GroupBox();
			label18 = new System.Windows.Forms.Label();
			label41 = new System.Windows.Forms.Label();
			edtSmallEnlarge = new System.Windows.Forms.TextBox();
			chkEnlarge = new System.Windows.Forms.CheckBox();
			label9 = new System.Windows.Forms.Label();
			edtSmallDetailLast = new System.Windows.Forms.TextBox();
			lblLastStep = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			smallUD = new System.Windows.Forms.NumericUpDown();
			label6 = new System.Windows.Forms.Label();
			edtSmallDetailSize = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			groupBox6 = new System.Windows.Forms.GroupBox();
			label1 = new System.Windows.Forms.Label();
			groupBox4 = new System.Windows.Forms.GroupBox();
			cmbOutsideContour = new System.Windows.Forms.ComboBox();
			tabPage5 = new System.Windows.Forms.TabPage();
			groupBox15 = new System.Windows.Forms.GroupBox();
			chkPickUpTool = new System.Windows.Forms.CheckBox();
			chkSteps = new System.Windows.Forms.CheckBox();
			label14 = new System.Windows.Forms.Label();
			edtDrillingStep = new System.Windows.Forms.TextBox();
			labelMillStep = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			cmbDrillingTool = new System.Windows.Forms.ComboBox();
			rbtDrillingByMill = new System.Windows.Forms.RadioButton();
			rbtDrillingByDrill = new System.Windows.Forms.RadioButton();
			chkThroughFromFront = new System.Windows.Forms.CheckBox();
			groupBox7 = new System.Windows.Forms.GroupBox();
			rbtDiameter = new System.Windows.Forms.RadioButton();
			rbtMinimalMovement = new System.Windows.Forms.RadioButton();
			groupBox5 = new System.Windows.Forms.GroupBox();
			label11 = new System.Windows.Forms.Label();
			edtAddDrillingDepth = new System.Windows.Forms.TextBox();
			label23 = new System.Windows.Forms.Label();
			tabPage6 = new System.Windows.Forms.TabPage();
			grpSlots = new System.Windows.Forms.GroupBox();
			label22 = new System.Windows.Forms.Label();
			SlotUD = new System.Windows.Forms.NumericUpDown();
			rbtSlotsInDetail = new System.Windows.Forms.RadioButton();
			rbtSlotsFirst = new System.Windows.Forms.RadioButton();
			cmbSlot = new System.Windows.Forms.ComboBox();
			label3 = new System.Windows.Forms.Label();
			grpSawcats = new System.Windows.Forms.GroupBox();
			label32 = new System.Windows.Forms.Label();
			SawCutUD = new System.Windows.Forms.NumericUpDown();
			rbtSawCatsInDetail = new System.Windows.Forms.RadioButton();
			rbtSawCatsFirst = new System.Windows.Forms.RadioButton();
			cmbSawcut = new System.Windows.Forms.ComboBox();
			label34 = new System.Windows.Forms.Label();
			errorProvider = new System.Windows.Forms.ErrorProvider(components);
			label44 = new System.Windows.Forms.Label();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			groupBox12.SuspendLayout();
			groupBox11.SuspendLayout();
			grpAddToFileName.SuspendLayout();
			tabPage3.SuspendLayout();
			groupBox1.SuspendLayout();
			tabPage4.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(innerUD)).BeginInit();
			groupBox14.SuspendLayout();
			groupBox8.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(outUD)).BeginInit();
			groupBox13.SuspendLayout();
			groupBox10.SuspendLayout();
			groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(smallUD)).BeginInit();
			groupBox6.SuspendLayout();
			groupBox4.SuspendLayout();
			tabPage5.SuspendLayout();
			groupBox15.SuspendLayout();
			groupBox7.SuspendLayout();
			groupBox5.SuspendLayout();
			tabPage6.SuspendLayout();
			grpSlots.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(SlotUD)).BeginInit();
			grpSawcats.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(SawCutUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
			SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			errorProvider.SetError(btnOK, resources.GetString("btnOK.Error"));
			errorProvider.SetIconAlignment(btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
			errorProvider.SetIconPadding(btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
			btnOK.Name = "btnOK";
			toolTip.SetToolTip(btnOK, resources.GetString("btnOK.ToolTip"));
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(OnOK);
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			errorProvider.SetError(btnCancel, resources.GetString("btnCancel.Error"));
			errorProvider.SetIconAlignment(btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
			errorProvider.SetIconPadding(btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
			btnCancel.Name = "btnCancel";
			toolTip.SetToolTip(btnCancel, resources.GetString("btnCancel.ToolTip"));
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnCopy
			// 
			resources.ApplyResources(btnCopy, "btnCopy");
			errorProvider.SetError(btnCopy, resources.GetString("btnCopy.Error"));
			errorProvider.SetIconAlignment(btnCopy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCopy.IconAlignment"))));
			errorProvider.SetIconPadding(btnCopy, ((int)(resources.GetObject("btnCopy.IconPadding"))));
			btnCopy.Name = "btnCopy";
			toolTip.SetToolTip(btnCopy, resources.GetString("btnCopy.ToolTip"));
			btnCopy.UseVisualStyleBackColor = true;
			btnCopy.Click += new System.EventHandler(OnCopyTool);
			// 
			// btnEdit
			// 
			resources.ApplyResources(btnEdit, "btnEdit");
			errorProvider.SetError(btnEdit, resources.GetString("btnEdit.Error"));
			errorProvider.SetIconAlignment(btnEdit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEdit.IconAlignment"))));
			errorProvider.SetIconPadding(btnEdit, ((int)(resources.GetObject("btnEdit.IconPadding"))));
			btnEdit.Name = "btnEdit";
			toolTip.SetToolTip(btnEdit, resources.GetString("btnEdit.ToolTip"));
			btnEdit.UseVisualStyleBackColor = true;
			btnEdit.Click += new System.EventHandler(OnEditTool);
			// 
			// btnDel
			// 
			resources.ApplyResources(btnDel, "btnDel");
			errorProvider.SetError(btnDel, resources.GetString("btnDel.Error"));
			errorProvider.SetIconAlignment(btnDel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDel.IconAlignment"))));
			errorProvider.SetIconPadding(btnDel, ((int)(resources.GetObject("btnDel.IconPadding"))));
			btnDel.Name = "btnDel";
			toolTip.SetToolTip(btnDel, resources.GetString("btnDel.ToolTip"));
			btnDel.UseVisualStyleBackColor = true;
			btnDel.Click += new System.EventHandler(OnDelTool);
			// 
			// btnAdd
			// 
			resources.ApplyResources(btnAdd, "btnAdd");
			errorProvider.SetError(btnAdd, resources.GetString("btnAdd.Error"));
			errorProvider.SetIconAlignment(btnAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAdd.IconAlignment"))));
			errorProvider.SetIconPadding(btnAdd, ((int)(resources.GetObject("btnAdd.IconPadding"))));
			btnAdd.Name = "btnAdd";
			toolTip.SetToolTip(btnAdd, resources.GetString("btnAdd.ToolTip"));
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += new System.EventHandler(OnAddTool);
			// 
			// rbtCounterclockwiseIn
			// 
			resources.ApplyResources(rbtCounterclockwiseIn, "rbtCounterclockwiseIn");
			errorProvider.SetError(rbtCounterclockwiseIn, resources.GetString("rbtCounterclockwiseIn.Error"));
			errorProvider.SetIconAlignment(rbtCounterclockwiseIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtCounterclockwiseIn.IconAlignment"))));
			errorProvider.SetIconPadding(rbtCounterclockwiseIn, ((int)(resources.GetObject("rbtCounterclockwiseIn.IconPadding"))));
			rbtCounterclockwiseIn.Image = Properties.Resources.Counterclockwise;
			rbtCounterclockwiseIn.Name = "rbtCounterclockwiseIn";
			rbtCounterclockwiseIn.TabStop = true;
			toolTip.SetToolTip(rbtCounterclockwiseIn, resources.GetString("rbtCounterclockwiseIn.ToolTip"));
			rbtCounterclockwiseIn.UseVisualStyleBackColor = true;
			// 
			// rbtClockwiseIn
			// 
			resources.ApplyResources(rbtClockwiseIn, "rbtClockwiseIn");
			errorProvider.SetError(rbtClockwiseIn, resources.GetString("rbtClockwiseIn.Error"));
			errorProvider.SetIconAlignment(rbtClockwiseIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtClockwiseIn.IconAlignment"))));
			errorProvider.SetIconPadding(rbtClockwiseIn, ((int)(resources.GetObject("rbtClockwiseIn.IconPadding"))));
			rbtClockwiseIn.Image = Properties.Resources.Clockwise;
			rbtClockwiseIn.Name = "rbtClockwiseIn";
			rbtClockwiseIn.TabStop = true;
			toolTip.SetToolTip(rbtClockwiseIn, resources.GetString("rbtClockwiseIn.ToolTip"));
			rbtClockwiseIn.UseVisualStyleBackColor = true;
			// 
			// rbtCounterclockwiseOut
			// 
			resources.ApplyResources(rbtCounterclockwiseOut, "rbtCounterclockwiseOut");
			errorProvider.SetError(rbtCounterclockwiseOut, resources.GetString("rbtCounterclockwiseOut.Error"));
			errorProvider.SetIconAlignment(rbtCounterclockwiseOut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtCounterclockwiseOut.IconAlignment"))));
			errorProvider.SetIconPadding(rbtCounterclockwiseOut, ((int)(resources.GetObject("rbtCounterclockwiseOut.IconPadding"))));
			rbtCounterclockwiseOut.Image = Properties.Resources.Counterclockwise;
			rbtCounterclockwiseOut.Name = "rbtCounterclockwiseOut";
			rbtCounterclockwiseOut.TabStop = true;
			toolTip.SetToolTip(rbtCounterclockwiseOut, resources.GetString("rbtCounterclockwiseOut.ToolTip"));
			rbtCounterclockwiseOut.UseVisualStyleBackColor = true;
			// 
			// rbtClockwiseOut
			// 
			resources.ApplyResources(rbtClockwiseOut, "rbtClockwiseOut");
			errorProvider.SetError(rbtClockwiseOut, resources.GetString("rbtClockwiseOut.Error"));
			errorProvider.SetIconAlignment(rbtClockwiseOut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtClockwiseOut.IconAlignment"))));
			errorProvider.SetIconPadding(rbtClockwiseOut, ((int)(resources.GetObject("rbtClockwiseOut.IconPadding"))));
			rbtClockwiseOut.Image = Properties.Resources.Clockwise;
			rbtClockwiseOut.Name = "rbtClockwiseOut";
			rbtClockwiseOut.TabStop = true;
			toolTip.SetToolTip(rbtClockwiseOut, resources.GetString("rbtClockwiseOut.ToolTip"));
			rbtClockwiseOut.UseVisualStyleBackColor = true;
			// 
			// rbtArc
			// 
			resources.ApplyResources(rbtArc, "rbtArc");
			errorProvider.SetError(rbtArc, resources.GetString("rbtArc.Error"));
			errorProvider.SetIconAlignment(rbtArc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtArc.IconAlignment"))));
			errorProvider.SetIconPadding(rbtArc, ((int)(resources.GetObject("rbtArc.IconPadding"))));
			rbtArc.Image = Properties.Resources.ArcPath;
			rbtArc.Name = "rbtArc";
			rbtArc.TabStop = true;
			toolTip.SetToolTip(rbtArc, resources.GetString("rbtArc.ToolTip"));
			rbtArc.UseVisualStyleBackColor = true;
			rbtArc.CheckedChanged += new System.EventHandler(OnRoundContour);
			// 
			// rbtLines
			// 
			resources.ApplyResources(rbtLines, "rbtLines");
			errorProvider.SetError(rbtLines, resources.GetString("rbtLines.Error"));
			errorProvider.SetIconAlignment(rbtLines, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtLines.IconAlignment"))));
			errorProvider.SetIconPadding(rbtLines, ((int)(resources.GetObject("rbtLines.IconPadding"))));
			rbtLines.Image = Properties.Resources.LinePath;
			rbtLines.Name = "rbtLines";
			rbtLines.TabStop = true;
			toolTip.SetToolTip(rbtLines, resources.GetString("rbtLines.ToolTip"));
			rbtLines.UseVisualStyleBackColor = true;
			rbtLines.CheckedChanged += new System.EventHandler(OnRoundContour);
			// 
			// rbtOutDeepeningZigzag
			// 
			resources.ApplyResources(rbtOutDeepeningZigzag, "rbtOutDeepeningZigzag");
			errorProvider.SetError(rbtOutDeepeningZigzag, resources.GetString("rbtOutDeepeningZigzag.Error"));
			errorProvider.SetIconAlignment(rbtOutDeepeningZigzag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtOutDeepeningZigzag.IconAlignment"))));
			errorProvider.SetIconPadding(rbtOutDeepeningZigzag, ((int)(resources.GetObject("rbtOutDeepeningZigzag.IconPadding"))));
			rbtOutDeepeningZigzag.Image = Properties.Resources.DeepeningZigzag;
			rbtOutDeepeningZigzag.Name = "rbtOutDeepeningZigzag";
			rbtOutDeepeningZigzag.TabStop = true;
			toolTip.SetToolTip(rbtOutDeepeningZigzag, resources.GetString("rbtOutDeepeningZigzag.ToolTip"));
			rbtOutDeepeningZigzag.UseVisualStyleBackColor = true;
			// 
			// rbtOutDeepeningLine
			// 
			resources.ApplyResources(rbtOutDeepeningLine, "rbtOutDeepeningLine");
			errorProvider.SetError(rbtOutDeepeningLine, resources.GetString("rbtOutDeepeningLine.Error"));
			errorProvider.SetIconAlignment(rbtOutDeepeningLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtOutDeepeningLine.IconAlignment"))));
			errorProvider.SetIconPadding(rbtOutDeepeningLine, ((int)(resources.GetObject("rbtOutDeepeningLine.IconPadding"))));
			rbtOutDeepeningLine.Image = Properties.Resources.DeepeningLine;
			rbtOutDeepeningLine.Name = "rbtOutDeepeningLine";
			rbtOutDeepeningLine.TabStop = true;
			toolTip.SetToolTip(rbtOutDeepeningLine, resources.GetString("rbtOutDeepeningLine.ToolTip"));
			rbtOutDeepeningLine.UseVisualStyleBackColor = true;
			// 
			// rbtInnerDeepeningZigzag
			// 
			resources.ApplyResources(rbtInnerDeepeningZigzag, "rbtInnerDeepeningZigzag");
			errorProvider.SetError(rbtInnerDeepeningZigzag, resources.GetString("rbtInnerDeepeningZigzag.Error"));
			errorProvider.SetIconAlignment(rbtInnerDeepeningZigzag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtInnerDeepeningZigzag.IconAlignment"))));
			errorProvider.SetIconPadding(rbtInnerDeepeningZigzag, ((int)(resources.GetObject("rbtInnerDeepeningZigzag.IconPadding"))));
			rbtInnerDeepeningZigzag.Image = Properties.Resources.DeepeningZigzag;
			rbtInnerDeepeningZigzag.Name = "rbtInnerDeepeningZigzag";
			rbtInnerDeepeningZigzag.TabStop = true;
			toolTip.SetToolTip(rbtInnerDeepeningZigzag, resources.GetString("rbtInnerDeepeningZigzag.ToolTip"));
			rbtInnerDeepeningZigzag.UseVisualStyleBackColor = true;
			// 
			// rbtInnerDeepeningLine
			// 
			resources.ApplyResources(rbtInnerDeepeningLine, "rbtInnerDeepeningLine");
			errorProvider.SetError(rbtInnerDeepeningLine, resources.GetString("rbtInnerDeepeningLine.Error"));
			errorProvider.SetIconAlignment(rbtInnerDeepeningLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtInnerDeepeningLine.IconAlignment"))));
			errorProvider.SetIconPadding(rbtInnerDeepeningLine, ((int)(resources.GetObject("rbtInnerDeepeningLine.IconPadding"))));
			rbtInnerDeepeningLine.Image = Properties.Resources.DeepeningLine;
			rbtInnerDeepeningLine.Name = "rbtInnerDeepeningLine";
			rbtInnerDeepeningLine.TabStop = true;
			toolTip.SetToolTip(rbtInnerDeepeningLine, resources.GetString("rbtInnerDeepeningLine.ToolTip"));
			rbtInnerDeepeningLine.UseVisualStyleBackColor = true;
			// 
			// cmbTicketRotation
			// 
			resources.ApplyResources(cmbTicketRotation, "cmbTicketRotation");
			errorProvider.SetError(cmbTicketRotation, resources.GetString("cmbTicketRotation.Error"));
			cmbTicketRotation.FormattingEnabled = true;
			errorProvider.SetIconAlignment(cmbTicketRotation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTicketRotation.IconAlignment"))));
			errorProvider.SetIconPadding(cmbTicketRotation, ((int)(resources.GetObject("cmbTicketRotation.IconPadding"))));
			cmbTicketRotation.Items.AddRange(new object[] {
				resources.GetString("cmbTicketRotation.Items"),
				resources.GetString("cmbTicketRotation.Items1"),
				resources.GetString("cmbTicketRotation.Items2"),
				resources.GetString("cmbTicketRotation.Items3")});
			cmbTicketRotation.Name = "cmbTicketRotation";
			toolTip.SetToolTip(cmbTicketRotation, resources.GetString("cmbTicketRotation.ToolTip"));
			// 
			// tabControl1
			// 
			resources.ApplyResources(tabControl1, "tabControl1");
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage3);
			tabControl1.Controls.Add(tabPage4);
			tabControl1.Controls.Add(tabPage5);
			tabControl1.Controls.Add(tabPage6);
			errorProvider.SetError(tabControl1, resources.GetString("tabControl1.Error"));
			errorProvider.SetIconAlignment(tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
			errorProvider.SetIconPadding(tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
			tabControl1.Multiline = true;
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			toolTip.SetToolTip(tabControl1, resources.GetString("tabControl1.ToolTip"));
			// 
			// tabPage1
			// 
			resources.ApplyResources(tabPage1, "tabPage1");
			tabPage1.Controls.Add(label43);
			tabPage1.Controls.Add(cmbTicketRotation);
			tabPage1.Controls.Add(label13);
			tabPage1.Controls.Add(label21);
			tabPage1.Controls.Add(edtMinScrap);
			tabPage1.Controls.Add(chkRectScrap);
			tabPage1.Controls.Add(chkFileAsFolder);
			tabPage1.Controls.Add(chkCreateFolder);
			tabPage1.Controls.Add(label4);
			tabPage1.Controls.Add(edtLifting);
			tabPage1.Controls.Add(label38);
			tabPage1.Controls.Add(groupBox12);
			tabPage1.Controls.Add(groupBox11);
			tabPage1.Controls.Add(grpAddToFileName);
			tabPage1.Controls.Add(btnTemplate);
			tabPage1.Controls.Add(txtLabel);
			tabPage1.Controls.Add(edtLabelTemplate);
			tabPage1.Controls.Add(txtFolder);
			tabPage1.Controls.Add(edtProgramFolder);
			tabPage1.Controls.Add(btnBrowse);
			tabPage1.Name = "tabPage1";
			toolTip.SetToolTip(tabPage1, resources.GetString("tabPage1.ToolTip"));
			tabPage1.UseVisualStyleBackColor = true;
			// 
			// label43
			// 
			resources.ApplyResources(label43, "label43");
			errorProvider.SetError(label43, resources.GetString("label43.Error"));
			errorProvider.SetIconAlignment(label43, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label43.IconAlignment"))));
			errorProvider.SetIconPadding(label43, ((int)(resources.GetObject("label43.IconPadding"))));
			label43.Name = "label43";
			toolTip.SetToolTip(label43, resources.GetString("label43.ToolTip"));
			// 
			// label13
			// 
			resources.ApplyResources(label13, "label13");
			errorProvider.SetError(label13, resources.GetString("label13.Error"));
			errorProvider.SetIconAlignment(label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment"))));
			errorProvider.SetIconPadding(label13, ((int)(resources.GetObject("label13.IconPadding"))));
			label13.Name = "label13";
			toolTip.SetToolTip(label13, resources.GetString("label13.ToolTip"));
			// 
			// label21
			// 
			resources.ApplyResources(label21, "label21");
			errorProvider.SetError(label21, resources.GetString("label21.Error"));
			errorProvider.SetIconAlignment(label21, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label21.IconAlignment"))));
			errorProvider.SetIconPadding(label21, ((int)(resources.GetObject("label21.IconPadding"))));
			label21.Name = "label21";
			toolTip.SetToolTip(label21, resources.GetString("label21.ToolTip"));
			// 
			// edtMinScrap
			// 
			resources.ApplyResources(edtMinScrap, "edtMinScrap");
			errorProvider.SetError(edtMinScrap, resources.GetString("edtMinScrap.Error"));
			errorProvider.SetIconAlignment(edtMinScrap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtMinScrap.IconAlignment"))));
			errorProvider.SetIconPadding(edtMinScrap, ((int)(resources.GetObject("edtMinScrap.IconPadding"))));
			edtMinScrap.Name = "edtMinScrap";
			toolTip.SetToolTip(edtMinScrap, resources.GetString("edtMinScrap.ToolTip"));
			edtMinScrap.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// chkRectScrap
			// 
			resources.ApplyResources(chkRectScrap, "chkRectScrap");
			errorProvider.SetError(chkRectScrap, resources.GetString("chkRectScrap.Error"));
			errorProvider.SetIconAlignment(chkRectScrap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkRectScrap.IconAlignment"))));
			errorProvider.SetIconPadding(chkRectScrap, ((int)(resources.GetObject("chkRectScrap.IconPadding"))));
			chkRectScrap.Name = "chkRectScrap";
			toolTip.SetToolTip(chkRectScrap, resources.GetString("chkRectScrap.ToolTip"));
			chkRectScrap.UseVisualStyleBackColor = true;
			chkRectScrap.CheckedChanged += new System.EventHandler(OnMinScrap);
			// 
			// chkFileAsFolder
			// 
			resources.ApplyResources(chkFileAsFolder, "chkFileAsFolder");
			errorProvider.SetError(chkFileAsFolder, resources.GetString("chkFileAsFolder.Error"));
			errorProvider.SetIconAlignment(chkFileAsFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkFileAsFolder.IconAlignment"))));
			errorProvider.SetIconPadding(chkFileAsFolder, ((int)(resources.GetObject("chkFileAsFolder.IconPadding"))));
			chkFileAsFolder.Name = "chkFileAsFolder";
			toolTip.SetToolTip(chkFileAsFolder, resources.GetString("chkFileAsFolder.ToolTip"));
			chkFileAsFolder.UseVisualStyleBackColor = true;
			// 
			// chkCreateFolder
			// 
			resources.ApplyResources(chkCreateFolder, "chkCreateFolder");
			errorProvider.SetError(chkCreateFolder, resources.GetString("chkCreateFolder.Error"));
			errorProvider.SetIconAlignment(chkCreateFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCreateFolder.IconAlignment"))));
			errorProvider.SetIconPadding(chkCreateFolder, ((int)(resources.GetObject("chkCreateFolder.IconPadding"))));
			chkCreateFolder.Name = "chkCreateFolder";
			toolTip.SetToolTip(chkCreateFolder, resources.GetString("chkCreateFolder.ToolTip"));
			chkCreateFolder.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			errorProvider.SetError(label4, resources.GetString("label4.Error"));
			errorProvider.SetIconAlignment(label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
			errorProvider.SetIconPadding(label4, ((int)(resources.GetObject("label4.IconPadding"))));
			label4.Name = "label4";
			toolTip.SetToolTip(label4, resources.GetString("label4.ToolTip"));
			// 
			// edtLifting
			// 
			resources.ApplyResources(edtLifting, "edtLifting");
			errorProvider.SetError(edtLifting, resources.GetString("edtLifting.Error"));
			errorProvider.SetIconAlignment(edtLifting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLifting.IconAlignment"))));
			errorProvider.SetIconPadding(edtLifting, ((int)(resources.GetObject("edtLifting.IconPadding"))));
			edtLifting.Name = "edtLifting";
			toolTip.SetToolTip(edtLifting, resources.GetString("edtLifting.ToolTip"));
			edtLifting.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label38
			// 
			resources.ApplyResources(label38, "label38");
			errorProvider.SetError(label38, resources.GetString("label38.Error"));
			errorProvider.SetIconAlignment(label38, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label38.IconAlignment"))));
			errorProvider.SetIconPadding(label38, ((int)(resources.GetObject("label38.IconPadding"))));
			label38.Name = "label38";
			toolTip.SetToolTip(label38, resources.GetString("label38.ToolTip"));
			// 
			// groupBox12
			// 
			resources.ApplyResources(groupBox12, "groupBox12");
			groupBox12.Controls.Add(chkGenerateLabels);
			groupBox12.Controls.Add(chkSawcut);
			groupBox12.Controls.Add(chkOuterContourMilling);
			groupBox12.Controls.Add(chkInnerContourMilling);
			groupBox12.Controls.Add(chkFaceDrilling);
			errorProvider.SetError(groupBox12, resources.GetString("groupBox12.Error"));
			errorProvider.SetIconAlignment(groupBox12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox12.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox12, ((int)(resources.GetObject("groupBox12.IconPadding"))));
			groupBox12.Name = "groupBox12";
			groupBox12.TabStop = false;
			toolTip.SetToolTip(groupBox12, resources.GetString("groupBox12.ToolTip"));
			// 
			// chkGenerateLabels
			// 
			resources.ApplyResources(chkGenerateLabels, "chkGenerateLabels");
			errorProvider.SetError(chkGenerateLabels, resources.GetString("chkGenerateLabels.Error"));
			errorProvider.SetIconAlignment(chkGenerateLabels, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkGenerateLabels.IconAlignment"))));
			errorProvider.SetIconPadding(chkGenerateLabels, ((int)(resources.GetObject("chkGenerateLabels.IconPadding"))));
			chkGenerateLabels.Name = "chkGenerateLabels";
			toolTip.SetToolTip(chkGenerateLabels, resources.GetString("chkGenerateLabels.ToolTip"));
			chkGenerateLabels.UseVisualStyleBackColor = true;
			// 
			// chkSawcut
			// 
			resources.ApplyResources(chkSawcut, "chkSawcut");
			errorProvider.SetError(chkSawcut, resources.GetString("chkSawcut.Error"));
			errorProvider.SetIconAlignment(chkSawcut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSawcut.IconAlignment"))));
			errorProvider.SetIconPadding(chkSawcut, ((int)(resources.GetObject("chkSawcut.IconPadding"))));
			chkSawcut.Name = "chkSawcut";
			toolTip.SetToolTip(chkSawcut, resources.GetString("chkSawcut.ToolTip"));
			chkSawcut.UseVisualStyleBackColor = true;
			// 
			// chkOuterContourMilling
			// 
			resources.ApplyResources(chkOuterContourMilling, "chkOuterContourMilling");
			errorProvider.SetError(chkOuterContourMilling, resources.GetString("chkOuterContourMilling.Error"));
			errorProvider.SetIconAlignment(chkOuterContourMilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkOuterContourMilling.IconAlignment"))));
			errorProvider.SetIconPadding(chkOuterContourMilling, ((int)(resources.GetObject("chkOuterContourMilling.IconPadding"))));
			chkOuterContourMilling.Name = "chkOuterContourMilling";
			toolTip.SetToolTip(chkOuterContourMilling, resources.GetString("chkOuterContourMilling.ToolTip"));
			chkOuterContourMilling.UseVisualStyleBackColor = true;
			// 
			// chkInnerContourMilling
			// 
			resources.ApplyResources(chkInnerContourMilling, "chkInnerContourMilling");
			errorProvider.SetError(chkInnerContourMilling, resources.GetString("chkInnerContourMilling.Error"));
			errorProvider.SetIconAlignment(chkInnerContourMilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkInnerContourMilling.IconAlignment"))));
			errorProvider.SetIconPadding(chkInnerContourMilling, ((int)(resources.GetObject("chkInnerContourMilling.IconPadding"))));
			chkInnerContourMilling.Name = "chkInnerContourMilling";
			toolTip.SetToolTip(chkInnerContourMilling, resources.GetString("chkInnerContourMilling.ToolTip"));
			chkInnerContourMilling.UseVisualStyleBackColor = true;
			// 
			// chkFaceDrilling
			// 
			resources.ApplyResources(chkFaceDrilling, "chkFaceDrilling");
			errorProvider.SetError(chkFaceDrilling, resources.GetString("chkFaceDrilling.Error"));
			errorProvider.SetIconAlignment(chkFaceDrilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkFaceDrilling.IconAlignment"))));
			errorProvider.SetIconPadding(chkFaceDrilling, ((int)(resources.GetObject("chkFaceDrilling.IconPadding"))));
			chkFaceDrilling.Name = "chkFaceDrilling";
			toolTip.SetToolTip(chkFaceDrilling, resources.GetString("chkFaceDrilling.ToolTip"));
			chkFaceDrilling.UseVisualStyleBackColor = true;
			// 
			// groupBox11
			// 
			resources.ApplyResources(groupBox11, "groupBox11");
			groupBox11.Controls.Add(rbtBackSide);
			groupBox11.Controls.Add(rbtFronSide);
			errorProvider.SetError(groupBox11, resources.GetString("groupBox11.Error"));
			errorProvider.SetIconAlignment(groupBox11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox11.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox11, ((int)(resources.GetObject("groupBox11.IconPadding"))));
			groupBox11.Name = "groupBox11";
			groupBox11.TabStop = false;
			toolTip.SetToolTip(groupBox11, resources.GetString("groupBox11.ToolTip"));
			// 
			// rbtBackSide
			// 
			resources.ApplyResources(rbtBackSide, "rbtBackSide");
			errorProvider.SetError(rbtBackSide, resources.GetString("rbtBackSide.Error"));
			errorProvider.SetIconAlignment(rbtBackSide, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtBackSide.IconAlignment"))));
			errorProvider.SetIconPadding(rbtBackSide, ((int)(resources.GetObject("rbtBackSide.IconPadding"))));
			rbtBackSide.Name = "rbtBackSide";
			rbtBackSide.TabStop = true;
			toolTip.SetToolTip(rbtBackSide, resources.GetString("rbtBackSide.ToolTip"));
			rbtBackSide.UseVisualStyleBackColor = true;
			// 
			// rbtFronSide
			// 
			resources.ApplyResources(rbtFronSide, "rbtFronSide");
			errorProvider.SetError(rbtFronSide, resources.GetString("rbtFronSide.Error"));
			errorProvider.SetIconAlignment(rbtFronSide, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtFronSide.IconAlignment"))));
			errorProvider.SetIconPadding(rbtFronSide, ((int)(resources.GetObject("rbtFronSide.IconPadding"))));
			rbtFronSide.Name = "rbtFronSide";
			rbtFronSide.TabStop = true;
			toolTip.SetToolTip(rbtFronSide, resources.GetString("rbtFronSide.ToolTip"));
			rbtFronSide.UseVisualStyleBackColor = true;
			// 
			// grpAddToFileName
			// 
			resources.ApplyResources(grpAddToFileName, "grpAddToFileName");
			grpAddToFileName.Controls.Add(chkTaskYear);
			grpAddToFileName.Controls.Add(chkTaskMonth);
			grpAddToFileName.Controls.Add(chkTaskDay);
			grpAddToFileName.Controls.Add(chkMaterialName);
			grpAddToFileName.Controls.Add(chkTaskName);
			errorProvider.SetError(grpAddToFileName, resources.GetString("grpAddToFileName.Error"));
			errorProvider.SetIconAlignment(grpAddToFileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpAddToFileName.IconAlignment"))));
			errorProvider.SetIconPadding(grpAddToFileName, ((int)(resources.GetObject("grpAddToFileName.IconPadding"))));
			grpAddToFileName.Name = "grpAddToFileName";
			grpAddToFileName.TabStop = false;
			toolTip.SetToolTip(grpAddToFileName, resources.GetString("grpAddToFileName.ToolTip"));
			// 
			// chkTaskYear
			// 
			resources.ApplyResources(chkTaskYear, "chkTaskYear");
			errorProvider.SetError(chkTaskYear, resources.GetString("chkTaskYear.Error"));
			errorProvider.SetIconAlignment(chkTaskYear, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskYear.IconAlignment"))));
			errorProvider.SetIconPadding(chkTaskYear, ((int)(resources.GetObject("chkTaskYear.IconPadding"))));
			chkTaskYear.Name = "chkTaskYear";
			toolTip.SetToolTip(chkTaskYear, resources.GetString("chkTaskYear.ToolTip"));
			chkTaskYear.UseVisualStyleBackColor = true;
			// 
			// chkTaskMonth
			// 
			resources.ApplyResources(chkTaskMonth, "chkTaskMonth");
			errorProvider.SetError(chkTaskMonth, resources.GetString("chkTaskMonth.Error"));
			errorProvider.SetIconAlignment(chkTaskMonth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskMonth.IconAlignment"))));
			errorProvider.SetIconPadding(chkTaskMonth, ((int)(resources.GetObject("chkTaskMonth.IconPadding"))));
			chkTaskMonth.Name = "chkTaskMonth";
			toolTip.SetToolTip(chkTaskMonth, resources.GetString("chkTaskMonth.ToolTip"));
			chkTaskMonth.UseVisualStyleBackColor = true;
			// 
			// chkTaskDay
			// 
			resources.ApplyResources(chkTaskDay, "chkTaskDay");
			errorProvider.SetError(chkTaskDay, resources.GetString("chkTaskDay.Error"));
			errorProvider.SetIconAlignment(chkTaskDay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskDay.IconAlignment"))));
			errorProvider.SetIconPadding(chkTaskDay, ((int)(resources.GetObject("chkTaskDay.IconPadding"))));
			chkTaskDay.Name = "chkTaskDay";
			toolTip.SetToolTip(chkTaskDay, resources.GetString("chkTaskDay.ToolTip"));
			chkTaskDay.UseVisualStyleBackColor = true;
			// 
			// chkMaterialName
			// 
			resources.ApplyResources(chkMaterialName, "chkMaterialName");
			errorProvider.SetError(chkMaterialName, resources.GetString("chkMaterialName.Error"));
			errorProvider.SetIconAlignment(chkMaterialName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkMaterialName.IconAlignment"))));
			errorProvider.SetIconPadding(chkMaterialName, ((int)(resources.GetObject("chkMaterialName.IconPadding"))));
			chkMaterialName.Name = "chkMaterialName";
			toolTip.SetToolTip(chkMaterialName, resources.GetString("chkMaterialName.ToolTip"));
			chkMaterialName.UseVisualStyleBackColor = true;
			// 
			// chkTaskName
			// 
			resources.ApplyResources(chkTaskName, "chkTaskName");
			errorProvider.SetError(chkTaskName, resources.GetString("chkTaskName.Error"));
			errorProvider.SetIconAlignment(chkTaskName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskName.IconAlignment"))));
			errorProvider.SetIconPadding(chkTaskName, ((int)(resources.GetObject("chkTaskName.IconPadding"))));
			chkTaskName.Name = "chkTaskName";
			toolTip.SetToolTip(chkTaskName, resources.GetString("chkTaskName.ToolTip"));
			chkTaskName.UseVisualStyleBackColor = true;
			// 
			// btnTemplate
			// 
			resources.ApplyResources(btnTemplate, "btnTemplate");
			errorProvider.SetError(btnTemplate, resources.GetString("btnTemplate.Error"));
			errorProvider.SetIconAlignment(btnTemplate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnTemplate.IconAlignment"))));
			errorProvider.SetIconPadding(btnTemplate, ((int)(resources.GetObject("btnTemplate.IconPadding"))));
			btnTemplate.Name = "btnTemplate";
			toolTip.SetToolTip(btnTemplate, resources.GetString("btnTemplate.ToolTip"));
			btnTemplate.UseVisualStyleBackColor = true;
			btnTemplate.Click += new System.EventHandler(BrowseTemplate);
			// 
			// txtLabel
			// 
			resources.ApplyResources(txtLabel, "txtLabel");
			errorProvider.SetError(txtLabel, resources.GetString("txtLabel.Error"));
			errorProvider.SetIconAlignment(txtLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtLabel.IconAlignment"))));
			errorProvider.SetIconPadding(txtLabel, ((int)(resources.GetObject("txtLabel.IconPadding"))));
			txtLabel.Name = "txtLabel";
			toolTip.SetToolTip(txtLabel, resources.GetString("txtLabel.ToolTip"));
			// 
			// edtLabelTemplate
			// 
			resources.ApplyResources(edtLabelTemplate, "edtLabelTemplate");
			errorProvider.SetError(edtLabelTemplate, resources.GetString("edtLabelTemplate.Error"));
			errorProvider.SetIconAlignment(edtLabelTemplate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLabelTemplate.IconAlignment"))));
			errorProvider.SetIconPadding(edtLabelTemplate, ((int)(resources.GetObject("edtLabelTemplate.IconPadding"))));
			edtLabelTemplate.Name = "edtLabelTemplate";
			toolTip.SetToolTip(edtLabelTemplate, resources.GetString("edtLabelTemplate.ToolTip"));
			// 
			// txtFolder
			// 
			resources.ApplyResources(txtFolder, "txtFolder");
			errorProvider.SetError(txtFolder, resources.GetString("txtFolder.Error"));
			errorProvider.SetIconAlignment(txtFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtFolder.IconAlignment"))));
			errorProvider.SetIconPadding(txtFolder, ((int)(resources.GetObject("txtFolder.IconPadding"))));
			txtFolder.Name = "txtFolder";
			toolTip.SetToolTip(txtFolder, resources.GetString("txtFolder.ToolTip"));
			// 
			// edtProgramFolder
			// 
			resources.ApplyResources(edtProgramFolder, "edtProgramFolder");
			errorProvider.SetError(edtProgramFolder, resources.GetString("edtProgramFolder.Error"));
			errorProvider.SetIconAlignment(edtProgramFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtProgramFolder.IconAlignment"))));
			errorProvider.SetIconPadding(edtProgramFolder, ((int)(resources.GetObject("edtProgramFolder.IconPadding"))));
			edtProgramFolder.Name = "edtProgramFolder";
			toolTip.SetToolTip(edtProgramFolder, resources.GetString("edtProgramFolder.ToolTip"));
			// 
			// btnBrowse
			// 
			resources.ApplyResources(btnBrowse, "btnBrowse");
			errorProvider.SetError(btnBrowse, resources.GetString("btnBrowse.Error"));
			errorProvider.SetIconAlignment(btnBrowse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnBrowse.IconAlignment"))));
			errorProvider.SetIconPadding(btnBrowse, ((int)(resources.GetObject("btnBrowse.IconPadding"))));
			btnBrowse.Name = "btnBrowse";
			toolTip.SetToolTip(btnBrowse, resources.GetString("btnBrowse.ToolTip"));
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += new System.EventHandler(BrowseFolder);
			// 
			// tabPage3
			// 
			resources.ApplyResources(tabPage3, "tabPage3");
			tabPage3.Controls.Add(btnCopy);
			tabPage3.Controls.Add(groupBox1);
			tabPage3.Controls.Add(btnEdit);
			tabPage3.Controls.Add(btnDel);
			tabPage3.Controls.Add(btnAdd);
			tabPage3.Name = "tabPage3";
			toolTip.SetToolTip(tabPage3, resources.GetString("tabPage3.ToolTip"));
			tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Controls.Add(chkMilling);
			groupBox1.Controls.Add(ToolList);
			groupBox1.Controls.Add(edtWorkingFeed);
			groupBox1.Controls.Add(label30);
			groupBox1.Controls.Add(edtRotationSpeed);
			groupBox1.Controls.Add(label29);
			groupBox1.Controls.Add(edtDiameter);
			groupBox1.Controls.Add(label27);
			groupBox1.Controls.Add(edtSpindleNumber);
			groupBox1.Controls.Add(label26);
			groupBox1.Controls.Add(edtToolName);
			groupBox1.Controls.Add(label25);
			errorProvider.SetError(groupBox1, resources.GetString("groupBox1.Error"));
			errorProvider.SetIconAlignment(groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			toolTip.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// chkMilling
			// 
			resources.ApplyResources(chkMilling, "chkMilling");
			errorProvider.SetError(chkMilling, resources.GetString("chkMilling.Error"));
			errorProvider.SetIconAlignment(chkMilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkMilling.IconAlignment"))));
			errorProvider.SetIconPadding(chkMilling, ((int)(resources.GetObject("chkMilling.IconPadding"))));
			chkMilling.Name = "chkMilling";
			toolTip.SetToolTip(chkMilling, resources.GetString("chkMilling.ToolTip"));
			chkMilling.UseVisualStyleBackColor = true;
			// 
			// ToolList
			// 
			resources.ApplyResources(ToolList, "ToolList");
			errorProvider.SetError(ToolList, resources.GetString("ToolList.Error"));
			ToolList.HideSelection = false;
			errorProvider.SetIconAlignment(ToolList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ToolList.IconAlignment"))));
			errorProvider.SetIconPadding(ToolList, ((int)(resources.GetObject("ToolList.IconPadding"))));
			ToolList.Name = "ToolList";
			toolTip.SetToolTip(ToolList, resources.GetString("ToolList.ToolTip"));
			ToolList.UseCompatibleStateImageBehavior = false;
			ToolList.View = System.Windows.Forms.View.List;
			ToolList.SelectedIndexChanged += new System.EventHandler(OnIndexChanged);
			// 
			// edtWorkingFeed
			// 
			resources.ApplyResources(edtWorkingFeed, "edtWorkingFeed");
			errorProvider.SetError(edtWorkingFeed, resources.GetString("edtWorkingFeed.Error"));
			errorProvider.SetIconAlignment(edtWorkingFeed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtWorkingFeed.IconAlignment"))));
			errorProvider.SetIconPadding(edtWorkingFeed, ((int)(resources.GetObject("edtWorkingFeed.IconPadding"))));
			edtWorkingFeed.Name = "edtWorkingFeed";
			edtWorkingFeed.ReadOnly = true;
			toolTip.SetToolTip(edtWorkingFeed, resources.GetString("edtWorkingFeed.ToolTip"));
			// 
			// label30
			// 
			resources.ApplyResources(label30, "label30");
			errorProvider.SetError(label30, resources.GetString("label30.Error"));
			errorProvider.SetIconAlignment(label30, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label30.IconAlignment"))));
			errorProvider.SetIconPadding(label30, ((int)(resources.GetObject("label30.IconPadding"))));
			label30.Name = "label30";
			toolTip.SetToolTip(label30, resources.GetString("label30.ToolTip"));
			// 
			// edtRotationSpeed
			// 
			resources.ApplyResources(edtRotationSpeed, "edtRotationSpeed");
			errorProvider.SetError(edtRotationSpeed, resources.GetString("edtRotationSpeed.Error"));
			errorProvider.SetIconAlignment(edtRotationSpeed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtRotationSpeed.IconAlignment"))));
			errorProvider.SetIconPadding(edtRotationSpeed, ((int)(resources.GetObject("edtRotationSpeed.IconPadding"))));
			edtRotationSpeed.Name = "edtRotationSpeed";
			edtRotationSpeed.ReadOnly = true;
			toolTip.SetToolTip(edtRotationSpeed, resources.GetString("edtRotationSpeed.ToolTip"));
			// 
			// label29
			// 
			resources.ApplyResources(label29, "label29");
			errorProvider.SetError(label29, resources.GetString("label29.Error"));
			errorProvider.SetIconAlignment(label29, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label29.IconAlignment"))));
			errorProvider.SetIconPadding(label29, ((int)(resources.GetObject("label29.IconPadding"))));
			label29.Name = "label29";
			toolTip.SetToolTip(label29, resources.GetString("label29.ToolTip"));
			// 
			// edtDiameter
			// 
			resources.ApplyResources(edtDiameter, "edtDiameter");
			errorProvider.SetError(edtDiameter, resources.GetString("edtDiameter.Error"));
			errorProvider.SetIconAlignment(edtDiameter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtDiameter.IconAlignment"))));
			errorProvider.SetIconPadding(edtDiameter, ((int)(resources.GetObject("edtDiameter.IconPadding"))));
			edtDiameter.Name = "edtDiameter";
			edtDiameter.ReadOnly = true;
			toolTip.SetToolTip(edtDiameter, resources.GetString("edtDiameter.ToolTip"));
			// 
			// label27
			// 
			resources.ApplyResources(label27, "label27");
			errorProvider.SetError(label27, resources.GetString("label27.Error"));
			errorProvider.SetIconAlignment(label27, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label27.IconAlignment"))));
			errorProvider.SetIconPadding(label27, ((int)(resources.GetObject("label27.IconPadding"))));
			label27.Name = "label27";
			toolTip.SetToolTip(label27, resources.GetString("label27.ToolTip"));
			// 
			// edtSpindleNumber
			// 
			resources.ApplyResources(edtSpindleNumber, "edtSpindleNumber");
			errorProvider.SetError(edtSpindleNumber, resources.GetString("edtSpindleNumber.Error"));
			errorProvider.SetIconAlignment(edtSpindleNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSpindleNumber.IconAlignment"))));
			errorProvider.SetIconPadding(edtSpindleNumber, ((int)(resources.GetObject("edtSpindleNumber.IconPadding"))));
			edtSpindleNumber.Name = "edtSpindleNumber";
			edtSpindleNumber.ReadOnly = true;
			toolTip.SetToolTip(edtSpindleNumber, resources.GetString("edtSpindleNumber.ToolTip"));
			// 
			// label26
			// 
			resources.ApplyResources(label26, "label26");
			errorProvider.SetError(label26, resources.GetString("label26.Error"));
			errorProvider.SetIconAlignment(label26, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label26.IconAlignment"))));
			errorProvider.SetIconPadding(label26, ((int)(resources.GetObject("label26.IconPadding"))));
			label26.Name = "label26";
			toolTip.SetToolTip(label26, resources.GetString("label26.ToolTip"));
			// 
			// edtToolName
			// 
			resources.ApplyResources(edtToolName, "edtToolName");
			errorProvider.SetError(edtToolName, resources.GetString("edtToolName.Error"));
			errorProvider.SetIconAlignment(edtToolName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtToolName.IconAlignment"))));
			errorProvider.SetIconPadding(edtToolName, ((int)(resources.GetObject("edtToolName.IconPadding"))));
			edtToolName.Name = "edtToolName";
			edtToolName.ReadOnly = true;
			toolTip.SetToolTip(edtToolName, resources.GetString("edtToolName.ToolTip"));
			// 
			// label25
			// 
			resources.ApplyResources(label25, "label25");
			errorProvider.SetError(label25, resources.GetString("label25.Error"));
			errorProvider.SetIconAlignment(label25, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label25.IconAlignment"))));
			errorProvider.SetIconPadding(label25, ((int)(resources.GetObject("label25.IconPadding"))));
			label25.Name = "label25";
			toolTip.SetToolTip(label25, resources.GetString("label25.ToolTip"));
			// 
			// tabPage4
			// 
			resources.ApplyResources(tabPage4, "tabPage4");
			tabPage4.Controls.Add(edtLastSpeed);
			tabPage4.Controls.Add(label42);
			tabPage4.Controls.Add(label5);
			tabPage4.Controls.Add(edtAdditionalDepth);
			tabPage4.Controls.Add(label7);
			tabPage4.Controls.Add(groupBox3);
			tabPage4.Controls.Add(groupBox2);
			tabPage4.Name = "tabPage4";
			toolTip.SetToolTip(tabPage4, resources.GetString("tabPage4.ToolTip"));
			tabPage4.UseVisualStyleBackColor = true;
			// 
			// edtLastSpeed
			// 
			resources.ApplyResources(edtLastSpeed, "edtLastSpeed");
			errorProvider.SetError(edtLastSpeed, resources.GetString("edtLastSpeed.Error"));
			errorProvider.SetIconAlignment(edtLastSpeed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLastSpeed.IconAlignment"))));
			errorProvider.SetIconPadding(edtLastSpeed, ((int)(resources.GetObject("edtLastSpeed.IconPadding"))));
			edtLastSpeed.Name = "edtLastSpeed";
			toolTip.SetToolTip(edtLastSpeed, resources.GetString("edtLastSpeed.ToolTip"));
			edtLastSpeed.Leave += new System.EventHandler(OnLastStepSpeed);
			// 
			// label42
			// 
			resources.ApplyResources(label42, "label42");
			errorProvider.SetError(label42, resources.GetString("label42.Error"));
			errorProvider.SetIconAlignment(label42, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label42.IconAlignment"))));
			errorProvider.SetIconPadding(label42, ((int)(resources.GetObject("label42.IconPadding"))));
			label42.Name = "label42";
			toolTip.SetToolTip(label42, resources.GetString("label42.ToolTip"));
			// 
			// label5
			// 
			resources.ApplyResources(label5, "label5");
			errorProvider.SetError(label5, resources.GetString("label5.Error"));
			errorProvider.SetIconAlignment(label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			errorProvider.SetIconPadding(label5, ((int)(resources.GetObject("label5.IconPadding"))));
			label5.Name = "label5";
			toolTip.SetToolTip(label5, resources.GetString("label5.ToolTip"));
			// 
			// edtAdditionalDepth
			// 
			resources.ApplyResources(edtAdditionalDepth, "edtAdditionalDepth");
			errorProvider.SetError(edtAdditionalDepth, resources.GetString("edtAdditionalDepth.Error"));
			errorProvider.SetIconAlignment(edtAdditionalDepth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtAdditionalDepth.IconAlignment"))));
			errorProvider.SetIconPadding(edtAdditionalDepth, ((int)(resources.GetObject("edtAdditionalDepth.IconPadding"))));
			edtAdditionalDepth.Name = "edtAdditionalDepth";
			toolTip.SetToolTip(edtAdditionalDepth, resources.GetString("edtAdditionalDepth.ToolTip"));
			edtAdditionalDepth.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			errorProvider.SetError(label7, resources.GetString("label7.Error"));
			errorProvider.SetIconAlignment(label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
			errorProvider.SetIconPadding(label7, ((int)(resources.GetObject("label7.IconPadding"))));
			label7.Name = "label7";
			toolTip.SetToolTip(label7, resources.GetString("label7.ToolTip"));
			// 
			// groupBox3
			// 
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.Controls.Add(label44);
			groupBox3.Controls.Add(edtInLast);
			groupBox3.Controls.Add(label28);
			groupBox3.Controls.Add(label39);
			groupBox3.Controls.Add(edtInAllowance);
			groupBox3.Controls.Add(label40);
			groupBox3.Controls.Add(label24);
			groupBox3.Controls.Add(label31);
			groupBox3.Controls.Add(innerUD);
			groupBox3.Controls.Add(label17);
			groupBox3.Controls.Add(edtZigzagInner);
			groupBox3.Controls.Add(label19);
			groupBox3.Controls.Add(chkInsideStepsDeepening);
			groupBox3.Controls.Add(groupBox14);
			groupBox3.Controls.Add(groupBox8);
			groupBox3.Controls.Add(label2);
			groupBox3.Controls.Add(cmbInnerContour);
			errorProvider.SetError(groupBox3, resources.GetString("groupBox3.Error"));
			errorProvider.SetIconAlignment(groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
			groupBox3.Name = "groupBox3";
			groupBox3.TabStop = false;
			toolTip.SetToolTip(groupBox3, resources.GetString("groupBox3.ToolTip"));
			// 
			// edtInLast
			// 
			resources.ApplyResources(edtInLast, "edtInLast");
			errorProvider.SetError(edtInLast, resources.GetString("edtInLast.Error"));
			errorProvider.SetIconAlignment(edtInLast, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtInLast.IconAlignment"))));
			errorProvider.SetIconPadding(edtInLast, ((int)(resources.GetObject("edtInLast.IconPadding"))));
			edtInLast.Name = "edtInLast";
			toolTip.SetToolTip(edtInLast, resources.GetString("edtInLast.ToolTip"));
			edtInLast.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label28
			// 
			resources.ApplyResources(label28, "label28");
			errorProvider.SetError(label28, resources.GetString("label28.Error"));
			errorProvider.SetIconAlignment(label28, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label28.IconAlignment"))));
			errorProvider.SetIconPadding(label28, ((int)(resources.GetObject("label28.IconPadding"))));
			label28.Name = "label28";
			toolTip.SetToolTip(label28, resources.GetString("label28.ToolTip"));
			// 
			// label39
			// 
			resources.ApplyResources(label39, "label39");
			errorProvider.SetError(label39, resources.GetString("label39.Error"));
			errorProvider.SetIconAlignment(label39, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label39.IconAlignment"))));
			errorProvider.SetIconPadding(label39, ((int)(resources.GetObject("label39.IconPadding"))));
			label39.Name = "label39";
			toolTip.SetToolTip(label39, resources.GetString("label39.ToolTip"));
			// 
			// edtInAllowance
			// 
			resources.ApplyResources(edtInAllowance, "edtInAllowance");
			errorProvider.SetError(edtInAllowance, resources.GetString("edtInAllowance.Error"));
			errorProvider.SetIconAlignment(edtInAllowance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtInAllowance.IconAlignment"))));
			errorProvider.SetIconPadding(edtInAllowance, ((int)(resources.GetObject("edtInAllowance.IconPadding"))));
			edtInAllowance.Name = "edtInAllowance";
			toolTip.SetToolTip(edtInAllowance, resources.GetString("edtInAllowance.ToolTip"));
			edtInAllowance.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label40
			// 
			resources.ApplyResources(label40, "label40");
			errorProvider.SetError(label40, resources.GetString("label40.Error"));
			errorProvider.SetIconAlignment(label40, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label40.IconAlignment"))));
			errorProvider.SetIconPadding(label40, ((int)(resources.GetObject("label40.IconPadding"))));
			label40.Name = "label40";
			toolTip.SetToolTip(label40, resources.GetString("label40.ToolTip"));
			// 
			// label24
			// 
			resources.ApplyResources(label24, "label24");
			errorProvider.SetError(label24, resources.GetString("label24.Error"));
			errorProvider.SetIconAlignment(label24, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label24.IconAlignment"))));
			errorProvider.SetIconPadding(label24, ((int)(resources.GetObject("label24.IconPadding"))));
			label24.Name = "label24";
			toolTip.SetToolTip(label24, resources.GetString("label24.ToolTip"));
			// 
			// label31
			// 
			resources.ApplyResources(label31, "label31");
			errorProvider.SetError(label31, resources.GetString("label31.Error"));
			errorProvider.SetIconAlignment(label31, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label31.IconAlignment"))));
			errorProvider.SetIconPadding(label31, ((int)(resources.GetObject("label31.IconPadding"))));
			label31.Name = "label31";
			toolTip.SetToolTip(label31, resources.GetString("label31.ToolTip"));
			// 
			// innerUD
			// 
			resources.ApplyResources(innerUD, "innerUD");
			errorProvider.SetError(innerUD, resources.GetString("innerUD.Error"));
			errorProvider.SetIconAlignment(innerUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("innerUD.IconAlignment"))));
			errorProvider.SetIconPadding(innerUD, ((int)(resources.GetObject("innerUD.IconPadding"))));
			innerUD.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			innerUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			innerUD.Name = "innerUD";
			toolTip.SetToolTip(innerUD, resources.GetString("innerUD.ToolTip"));
			innerUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
			innerUD.ValueChanged += new System.EventHandler(OnInnerStep);
			// 
			// label17
			// 
			resources.ApplyResources(label17, "label17");
			errorProvider.SetError(label17, resources.GetString("label17.Error"));
			errorProvider.SetIconAlignment(label17, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label17.IconAlignment"))));
			errorProvider.SetIconPadding(label17, ((int)(resources.GetObject("label17.IconPadding"))));
			label17.Name = "label17";
			toolTip.SetToolTip(label17, resources.GetString("label17.ToolTip"));
			// 
			// edtZigzagInner
			// 
			resources.ApplyResources(edtZigzagInner, "edtZigzagInner");
			errorProvider.SetError(edtZigzagInner, resources.GetString("edtZigzagInner.Error"));
			errorProvider.SetIconAlignment(edtZigzagInner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtZigzagInner.IconAlignment"))));
			errorProvider.SetIconPadding(edtZigzagInner, ((int)(resources.GetObject("edtZigzagInner.IconPadding"))));
			edtZigzagInner.Name = "edtZigzagInner";
			toolTip.SetToolTip(edtZigzagInner, resources.GetString("edtZigzagInner.ToolTip"));
			edtZigzagInner.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label19
			// 
			resources.ApplyResources(label19, "label19");
			errorProvider.SetError(label19, resources.GetString("label19.Error"));
			errorProvider.SetIconAlignment(label19, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label19.IconAlignment"))));
			errorProvider.SetIconPadding(label19, ((int)(resources.GetObject("label19.IconPadding"))));
			label19.Name = "label19";
			toolTip.SetToolTip(label19, resources.GetString("label19.ToolTip"));
			// 
			// chkInsideStepsDeepening
			// 
			resources.ApplyResources(chkInsideStepsDeepening, "chkInsideStepsDeepening");
			errorProvider.SetError(chkInsideStepsDeepening, resources.GetString("chkInsideStepsDeepening.Error"));
			errorProvider.SetIconAlignment(chkInsideStepsDeepening, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkInsideStepsDeepening.IconAlignment"))));
			errorProvider.SetIconPadding(chkInsideStepsDeepening, ((int)(resources.GetObject("chkInsideStepsDeepening.IconPadding"))));
			chkInsideStepsDeepening.Name = "chkInsideStepsDeepening";
			toolTip.SetToolTip(chkInsideStepsDeepening, resources.GetString("chkInsideStepsDeepening.ToolTip"));
			chkInsideStepsDeepening.UseVisualStyleBackColor = true;
			// 
			// groupBox14
			// 
			resources.ApplyResources(groupBox14, "groupBox14");
			groupBox14.Controls.Add(rbtInnerDeepeningZigzag);
			groupBox14.Controls.Add(rbtInnerDeepeningLine);
			errorProvider.SetError(groupBox14, resources.GetString("groupBox14.Error"));
			errorProvider.SetIconAlignment(groupBox14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox14.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox14, ((int)(resources.GetObject("groupBox14.IconPadding"))));
			groupBox14.Name = "groupBox14";
			groupBox14.TabStop = false;
			toolTip.SetToolTip(groupBox14, resources.GetString("groupBox14.ToolTip"));
			// 
			// groupBox8
			// 
			resources.ApplyResources(groupBox8, "groupBox8");
			groupBox8.Controls.Add(rbtCounterclockwiseIn);
			groupBox8.Controls.Add(rbtClockwiseIn);
			errorProvider.SetError(groupBox8, resources.GetString("groupBox8.Error"));
			errorProvider.SetIconAlignment(groupBox8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox8.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox8, ((int)(resources.GetObject("groupBox8.IconPadding"))));
			groupBox8.Name = "groupBox8";
			groupBox8.TabStop = false;
			toolTip.SetToolTip(groupBox8, resources.GetString("groupBox8.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			errorProvider.SetError(label2, resources.GetString("label2.Error"));
			errorProvider.SetIconAlignment(label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			errorProvider.SetIconPadding(label2, ((int)(resources.GetObject("label2.IconPadding"))));
			label2.Name = "label2";
			toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
			// 
			// cmbInnerContour
			// 
			resources.ApplyResources(cmbInnerContour, "cmbInnerContour");
			errorProvider.SetError(cmbInnerContour, resources.GetString("cmbInnerContour.Error"));
			cmbInnerContour.FormattingEnabled = true;
			errorProvider.SetIconAlignment(cmbInnerContour, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbInnerContour.IconAlignment"))));
			errorProvider.SetIconPadding(cmbInnerContour, ((int)(resources.GetObject("cmbInnerContour.IconPadding"))));
			cmbInnerContour.Name = "cmbInnerContour";
			toolTip.SetToolTip(cmbInnerContour, resources.GetString("cmbInnerContour.ToolTip"));
			cmbInnerContour.SelectedIndexChanged += new System.EventHandler(InsideMillingToolChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Controls.Add(label37);
			groupBox2.Controls.Add(edtOutAllowance);
			groupBox2.Controls.Add(label36);
			groupBox2.Controls.Add(label33);
			groupBox2.Controls.Add(edtOutLast);
			groupBox2.Controls.Add(label35);
			groupBox2.Controls.Add(label20);
			groupBox2.Controls.Add(outUD);
			groupBox2.Controls.Add(label15);
			groupBox2.Controls.Add(edtZigzagOut);
			groupBox2.Controls.Add(label16);
			groupBox2.Controls.Add(chkOusideStepsDeepening);
			groupBox2.Controls.Add(groupBox13);
			groupBox2.Controls.Add(groupBox10);
			groupBox2.Controls.Add(groupBox9);
			groupBox2.Controls.Add(groupBox6);
			groupBox2.Controls.Add(label1);
			groupBox2.Controls.Add(groupBox4);
			groupBox2.Controls.Add(cmbOutsideContour);
			errorProvider.SetError(groupBox2, resources.GetString("groupBox2.Error"));
			errorProvider.SetIconAlignment(groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			toolTip.SetToolTip(groupBox2, resources.GetString("groupBox2.ToolTip"));
			// 
			// label37
			// 
			resources.ApplyResources(label37, "label37");
			errorProvider.SetError(label37, resources.GetString("label37.Error"));
			errorProvider.SetIconAlignment(label37, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label37.IconAlignment"))));
			errorProvider.SetIconPadding(label37, ((int)(resources.GetObject("label37.IconPadding"))));
			label37.Name = "label37";
			toolTip.SetToolTip(label37, resources.GetString("label37.ToolTip"));
			// 
			// edtOutAllowance
			// 
			resources.ApplyResources(edtOutAllowance, "edtOutAllowance");
			errorProvider.SetError(edtOutAllowance, resources.GetString("edtOutAllowance.Error"));
			errorProvider.SetIconAlignment(edtOutAllowance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtOutAllowance.IconAlignment"))));
			errorProvider.SetIconPadding(edtOutAllowance, ((int)(resources.GetObject("edtOutAllowance.IconPadding"))));
			edtOutAllowance.Name = "edtOutAllowance";
			toolTip.SetToolTip(edtOutAllowance, resources.GetString("edtOutAllowance.ToolTip"));
			edtOutAllowance.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label36
			// 
			resources.ApplyResources(label36, "label36");
			errorProvider.SetError(label36, resources.GetString("label36.Error"));
			errorProvider.SetIconAlignment(label36, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label36.IconAlignment"))));
			errorProvider.SetIconPadding(label36, ((int)(resources.GetObject("label36.IconPadding"))));
			label36.Name = "label36";
			toolTip.SetToolTip(label36, resources.GetString("label36.ToolTip"));
			// 
			// label33
			// 
			resources.ApplyResources(label33, "label33");
			errorProvider.SetError(label33, resources.GetString("label33.Error"));
			errorProvider.SetIconAlignment(label33, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label33.IconAlignment"))));
			errorProvider.SetIconPadding(label33, ((int)(resources.GetObject("label33.IconPadding"))));
			label33.Name = "label33";
			toolTip.SetToolTip(label33, resources.GetString("label33.ToolTip"));
			// 
			// edtOutLast
			// 
			resources.ApplyResources(edtOutLast, "edtOutLast");
			errorProvider.SetError(edtOutLast, resources.GetString("edtOutLast.Error"));
			errorProvider.SetIconAlignment(edtOutLast, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtOutLast.IconAlignment"))));
			errorProvider.SetIconPadding(edtOutLast, ((int)(resources.GetObject("edtOutLast.IconPadding"))));
			edtOutLast.Name = "edtOutLast";
			toolTip.SetToolTip(edtOutLast, resources.GetString("edtOutLast.ToolTip"));
			edtOutLast.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label35
			// 
			resources.ApplyResources(label35, "label35");
			errorProvider.SetError(label35, resources.GetString("label35.Error"));
			errorProvider.SetIconAlignment(label35, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label35.IconAlignment"))));
			errorProvider.SetIconPadding(label35, ((int)(resources.GetObject("label35.IconPadding"))));
			label35.Name = "label35";
			toolTip.SetToolTip(label35, resources.GetString("label35.ToolTip"));
			// 
			// label20
			// 
			resources.ApplyResources(label20, "label20");
			errorProvider.SetError(label20, resources.GetString("label20.Error"));
			errorProvider.SetIconAlignment(label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
			errorProvider.SetIconPadding(label20, ((int)(resources.GetObject("label20.IconPadding"))));
			label20.Name = "label20";
			toolTip.SetToolTip(label20, resources.GetString("label20.ToolTip"));
			// 
			// outUD
			// 
			resources.ApplyResources(outUD, "outUD");
			errorProvider.SetError(outUD, resources.GetString("outUD.Error"));
			errorProvider.SetIconAlignment(outUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outUD.IconAlignment"))));
			errorProvider.SetIconPadding(outUD, ((int)(resources.GetObject("outUD.IconPadding"))));
			outUD.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			outUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			outUD.Name = "outUD";
			toolTip.SetToolTip(outUD, resources.GetString("outUD.ToolTip"));
			outUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
			outUD.ValueChanged += new System.EventHandler(OnOutSteps);
			// 
			// label15
			// 
			resources.ApplyResources(label15, "label15");
			errorProvider.SetError(label15, resources.GetString("label15.Error"));
			errorProvider.SetIconAlignment(label15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label15.IconAlignment"))));
			errorProvider.SetIconPadding(label15, ((int)(resources.GetObject("label15.IconPadding"))));
			label15.Name = "label15";
			toolTip.SetToolTip(label15, resources.GetString("label15.ToolTip"));
			// 
			// edtZigzagOut
			// 
			resources.ApplyResources(edtZigzagOut, "edtZigzagOut");
			errorProvider.SetError(edtZigzagOut, resources.GetString("edtZigzagOut.Error"));
			errorProvider.SetIconAlignment(edtZigzagOut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtZigzagOut.IconAlignment"))));
			errorProvider.SetIconPadding(edtZigzagOut, ((int)(resources.GetObject("edtZigzagOut.IconPadding"))));
			edtZigzagOut.Name = "edtZigzagOut";
			toolTip.SetToolTip(edtZigzagOut, resources.GetString("edtZigzagOut.ToolTip"));
			edtZigzagOut.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label16
			// 
			resources.ApplyResources(label16, "label16");
			errorProvider.SetError(label16, resources.GetString("label16.Error"));
			errorProvider.SetIconAlignment(label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
			errorProvider.SetIconPadding(label16, ((int)(resources.GetObject("label16.IconPadding"))));
			label16.Name = "label16";
			toolTip.SetToolTip(label16, resources.GetString("label16.ToolTip"));
			// 
			// chkOusideStepsDeepening
			// 
			resources.ApplyResources(chkOusideStepsDeepening, "chkOusideStepsDeepening");
			errorProvider.SetError(chkOusideStepsDeepening, resources.GetString("chkOusideStepsDeepening.Error"));
			errorProvider.SetIconAlignment(chkOusideStepsDeepening, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkOusideStepsDeepening.IconAlignment"))));
			errorProvider.SetIconPadding(chkOusideStepsDeepening, ((int)(resources.GetObject("chkOusideStepsDeepening.IconPadding"))));
			chkOusideStepsDeepening.Name = "chkOusideStepsDeepening";
			toolTip.SetToolTip(chkOusideStepsDeepening, resources.GetString("chkOusideStepsDeepening.ToolTip"));
			chkOusideStepsDeepening.UseVisualStyleBackColor = true;
			// 
			// groupBox13
			// 
			resources.ApplyResources(groupBox13, "groupBox13");
			groupBox13.Controls.Add(rbtOutDeepeningZigzag);
			groupBox13.Controls.Add(rbtOutDeepeningLine);
			errorProvider.SetError(groupBox13, resources.GetString("groupBox13.Error"));
			errorProvider.SetIconAlignment(groupBox13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox13.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox13, ((int)(resources.GetObject("groupBox13.IconPadding"))));
			groupBox13.Name = "groupBox13";
			groupBox13.TabStop = false;
			toolTip.SetToolTip(groupBox13, resources.GetString("groupBox13.ToolTip"));
			// 
			// groupBox10
			// 
			resources.ApplyResources(groupBox10, "groupBox10");
			groupBox10.Controls.Add(rbtBySquare);
			groupBox10.Controls.Add(rbtByPerimeter);
			groupBox10.Controls.Add(rbtBySize);
			groupBox10.Controls.Add(rbtNoSorting);
			groupBox10.Controls.Add(rbtSmallFirst);
			errorProvider.SetError(groupBox10, resources.GetString("groupBox10.Error"));
			errorProvider.SetIconAlignment(groupBox10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox10.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox10, ((int)(resources.GetObject("groupBox10.IconPadding"))));
			groupBox10.Name = "groupBox10";
			groupBox10.TabStop = false;
			toolTip.SetToolTip(groupBox10, resources.GetString("groupBox10.ToolTip"));
			// 
			// rbtBySquare
			// 
			resources.ApplyResources(rbtBySquare, "rbtBySquare");
			errorProvider.SetError(rbtBySquare, resources.GetString("rbtBySquare.Error"));
			errorProvider.SetIconAlignment(rbtBySquare, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtBySquare.IconAlignment"))));
			errorProvider.SetIconPadding(rbtBySquare, ((int)(resources.GetObject("rbtBySquare.IconPadding"))));
			rbtBySquare.Name = "rbtBySquare";
			rbtBySquare.TabStop = true;
			toolTip.SetToolTip(rbtBySquare, resources.GetString("rbtBySquare.ToolTip"));
			rbtBySquare.UseVisualStyleBackColor = true;
			// 
			// rbtByPerimeter
			// 
			resources.ApplyResources(rbtByPerimeter, "rbtByPerimeter");
			errorProvider.SetError(rbtByPerimeter, resources.GetString("rbtByPerimeter.Error"));
			errorProvider.SetIconAlignment(rbtByPerimeter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtByPerimeter.IconAlignment"))));
			errorProvider.SetIconPadding(rbtByPerimeter, ((int)(resources.GetObject("rbtByPerimeter.IconPadding"))));
			rbtByPerimeter.Name = "rbtByPerimeter";
			rbtByPerimeter.TabStop = true;
			toolTip.SetToolTip(rbtByPerimeter, resources.GetString("rbtByPerimeter.ToolTip"));
			rbtByPerimeter.UseVisualStyleBackColor = true;
			// 
			// rbtBySize
			// 
			resources.ApplyResources(rbtBySize, "rbtBySize");
			errorProvider.SetError(rbtBySize, resources.GetString("rbtBySize.Error"));
			errorProvider.SetIconAlignment(rbtBySize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtBySize.IconAlignment"))));
			errorProvider.SetIconPadding(rbtBySize, ((int)(resources.GetObject("rbtBySize.IconPadding"))));
			rbtBySize.Name = "rbtBySize";
			rbtBySize.TabStop = true;
			toolTip.SetToolTip(rbtBySize, resources.GetString("rbtBySize.ToolTip"));
			rbtBySize.UseVisualStyleBackColor = true;
			// 
			// rbtNoSorting
			// 
			resources.ApplyResources(rbtNoSorting, "rbtNoSorting");
			errorProvider.SetError(rbtNoSorting, resources.GetString("rbtNoSorting.Error"));
			errorProvider.SetIconAlignment(rbtNoSorting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtNoSorting.IconAlignment"))));
			errorProvider.SetIconPadding(rbtNoSorting, ((int)(resources.GetObject("rbtNoSorting.IconPadding"))));
			rbtNoSorting.Name = "rbtNoSorting";
			rbtNoSorting.TabStop = true;
			toolTip.SetToolTip(rbtNoSorting, resources.GetString("rbtNoSorting.ToolTip"));
			rbtNoSorting.UseVisualStyleBackColor = true;
			// 
			// rbtSmallFirst
			// 
			resources.ApplyResources(rbtSmallFirst, "rbtSmallFirst");
			errorProvider.SetError(rbtSmallFirst, resources.GetString("rbtSmallFirst.Error"));
			errorProvider.SetIconAlignment(rbtSmallFirst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSmallFirst.IconAlignment"))));
			errorProvider.SetIconPadding(rbtSmallFirst, ((int)(resources.GetObject("rbtSmallFirst.IconPadding"))));
			rbtSmallFirst.Name = "rbtSmallFirst";
			rbtSmallFirst.TabStop = true;
			toolTip.SetToolTip(rbtSmallFirst, resources.GetString("rbtSmallFirst.ToolTip"));
			rbtSmallFirst.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			resources.ApplyResources(groupBox9, "groupBox9");
			groupBox9.Controls.Add(label18);
			groupBox9.Controls.Add(label41);
			groupBox9.Controls.Add(edtSmallEnlarge);
			groupBox9.Controls.Add(chkEnlarge);
			groupBox9.Controls.Add(label9);
			groupBox9.Controls.Add(edtSmallDetailLast);
			groupBox9.Controls.Add(lblLastStep);
			groupBox9.Controls.Add(label10);
			groupBox9.Controls.Add(smallUD);
			groupBox9.Controls.Add(label6);
			groupBox9.Controls.Add(edtSmallDetailSize);
			groupBox9.Controls.Add(label8);
			errorProvider.SetError(groupBox9, resources.GetString("groupBox9.Error"));
			errorProvider.SetIconAlignment(groupBox9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox9.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox9, ((int)(resources.GetObject("groupBox9.IconPadding"))));
			groupBox9.Name = "groupBox9";
			groupBox9.TabStop = false;
			toolTip.SetToolTip(groupBox9, resources.GetString("groupBox9.ToolTip"));
			// 
			// label18
			// 
			resources.ApplyResources(label18, "label18");
			errorProvider.SetError(label18, resources.GetString("label18.Error"));
			errorProvider.SetIconAlignment(label18, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label18.IconAlignment"))));
			errorProvider.SetIconPadding(label18, ((int)(resources.GetObject("label18.IconPadding"))));
			label18.Name = "label18";
			toolTip.SetToolTip(label18, resources.GetString("label18.ToolTip"));
			// 
			// label41
			// 
			resources.ApplyResources(label41, "label41");
			errorProvider.SetError(label41, resources.GetString("label41.Error"));
			errorProvider.SetIconAlignment(label41, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label41.IconAlignment"))));
			errorProvider.SetIconPadding(label41, ((int)(resources.GetObject("label41.IconPadding"))));
			label41.Name = "label41";
			toolTip.SetToolTip(label41, resources.GetString("label41.ToolTip"));
			// 
			// edtSmallEnlarge
			// 
			resources.ApplyResources(edtSmallEnlarge, "edtSmallEnlarge");
			errorProvider.SetError(edtSmallEnlarge, resources.GetString("edtSmallEnlarge.Error"));
			errorProvider.SetIconAlignment(edtSmallEnlarge, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSmallEnlarge.IconAlignment"))));
			errorProvider.SetIconPadding(edtSmallEnlarge, ((int)(resources.GetObject("edtSmallEnlarge.IconPadding"))));
			edtSmallEnlarge.Name = "edtSmallEnlarge";
			toolTip.SetToolTip(edtSmallEnlarge, resources.GetString("edtSmallEnlarge.ToolTip"));
			edtSmallEnlarge.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// chkEnlarge
			// 
			resources.ApplyResources(chkEnlarge, "chkEnlarge");
			errorProvider.SetError(chkEnlarge, resources.GetString("chkEnlarge.Error"));
			errorProvider.SetIconAlignment(chkEnlarge, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkEnlarge.IconAlignment"))));
			errorProvider.SetIconPadding(chkEnlarge, ((int)(resources.GetObject("chkEnlarge.IconPadding"))));
			chkEnlarge.Name = "chkEnlarge";
			toolTip.SetToolTip(chkEnlarge, resources.GetString("chkEnlarge.ToolTip"));
			chkEnlarge.UseVisualStyleBackColor = true;
			chkEnlarge.CheckedChanged += new System.EventHandler(OnEnlarge);
			// 
			// label9
			// 
			resources.ApplyResources(label9, "label9");
			errorProvider.SetError(label9, resources.GetString("label9.Error"));
			errorProvider.SetIconAlignment(label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
			errorProvider.SetIconPadding(label9, ((int)(resources.GetObject("label9.IconPadding"))));
			label9.Name = "label9";
			toolTip.SetToolTip(label9, resources.GetString("label9.ToolTip"));
			// 
			// edtSmallDetailLast
			// 
			resources.ApplyResources(edtSmallDetailLast, "edtSmallDetailLast");
			errorProvider.SetError(edtSmallDetailLast, resources.GetString("edtSmallDetailLast.Error"));
			errorProvider.SetIconAlignment(edtSmallDetailLast, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSmallDetailLast.IconAlignment"))));
			errorProvider.SetIconPadding(edtSmallDetailLast, ((int)(resources.GetObject("edtSmallDetailLast.IconPadding"))));
			edtSmallDetailLast.Name = "edtSmallDetailLast";
			toolTip.SetToolTip(edtSmallDetailLast, resources.GetString("edtSmallDetailLast.ToolTip"));
			edtSmallDetailLast.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// lblLastStep
			// 
			resources.ApplyResources(lblLastStep, "lblLastStep");
			errorProvider.SetError(lblLastStep, resources.GetString("lblLastStep.Error"));
			errorProvider.SetIconAlignment(lblLastStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLastStep.IconAlignment"))));
			errorProvider.SetIconPadding(lblLastStep, ((int)(resources.GetObject("lblLastStep.IconPadding"))));
			lblLastStep.Name = "lblLastStep";
			toolTip.SetToolTip(lblLastStep, resources.GetString("lblLastStep.ToolTip"));
			// 
			// label10
			// 
			resources.ApplyResources(label10, "label10");
			errorProvider.SetError(label10, resources.GetString("label10.Error"));
			errorProvider.SetIconAlignment(label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
			errorProvider.SetIconPadding(label10, ((int)(resources.GetObject("label10.IconPadding"))));
			label10.Name = "label10";
			toolTip.SetToolTip(label10, resources.GetString("label10.ToolTip"));
			// 
			// smallUD
			// 
			resources.ApplyResources(smallUD, "smallUD");
			errorProvider.SetError(smallUD, resources.GetString("smallUD.Error"));
			errorProvider.SetIconAlignment(smallUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("smallUD.IconAlignment"))));
			errorProvider.SetIconPadding(smallUD, ((int)(resources.GetObject("smallUD.IconPadding"))));
			smallUD.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			smallUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			smallUD.Name = "smallUD";
			toolTip.SetToolTip(smallUD, resources.GetString("smallUD.ToolTip"));
			smallUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
			smallUD.ValueChanged += new System.EventHandler(OnSmallSteps);
			// 
			// label6
			// 
			resources.ApplyResources(label6, "label6");
			errorProvider.SetError(label6, resources.GetString("label6.Error"));
			errorProvider.SetIconAlignment(label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			errorProvider.SetIconPadding(label6, ((int)(resources.GetObject("label6.IconPadding"))));
			label6.Name = "label6";
			toolTip.SetToolTip(label6, resources.GetString("label6.ToolTip"));
			// 
			// edtSmallDetailSize
			// 
			resources.ApplyResources(edtSmallDetailSize, "edtSmallDetailSize");
			errorProvider.SetError(edtSmallDetailSize, resources.GetString("edtSmallDetailSize.Error"));
			errorProvider.SetIconAlignment(edtSmallDetailSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSmallDetailSize.IconAlignment"))));
			errorProvider.SetIconPadding(edtSmallDetailSize, ((int)(resources.GetObject("edtSmallDetailSize.IconPadding"))));
			edtSmallDetailSize.Name = "edtSmallDetailSize";
			toolTip.SetToolTip(edtSmallDetailSize, resources.GetString("edtSmallDetailSize.ToolTip"));
			edtSmallDetailSize.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label8
			// 
			resources.ApplyResources(label8, "label8");
			errorProvider.SetError(label8, resources.GetString("label8.Error"));
			errorProvider.SetIconAlignment(label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
			errorProvider.SetIconPadding(label8, ((int)(resources.GetObject("label8.IconPadding"))));
			label8.Name = "label8";
			toolTip.SetToolTip(label8, resources.GetString("label8.ToolTip"));
			// 
			// groupBox6
			// 
			resources.ApplyResources(groupBox6, "groupBox6");
			groupBox6.Controls.Add(rbtArc);
			groupBox6.Controls.Add(rbtLines);
			errorProvider.SetError(groupBox6, resources.GetString("groupBox6.Error"));
			errorProvider.SetIconAlignment(groupBox6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox6.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox6, ((int)(resources.GetObject("groupBox6.IconPadding"))));
			groupBox6.Name = "groupBox6";
			groupBox6.TabStop = false;
			toolTip.SetToolTip(groupBox6, resources.GetString("groupBox6.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			errorProvider.SetError(label1, resources.GetString("label1.Error"));
			errorProvider.SetIconAlignment(label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			errorProvider.SetIconPadding(label1, ((int)(resources.GetObject("label1.IconPadding"))));
			label1.Name = "label1";
			toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
			// 
			// groupBox4
			// 
			resources.ApplyResources(groupBox4, "groupBox4");
			groupBox4.Controls.Add(rbtCounterclockwiseOut);
			groupBox4.Controls.Add(rbtClockwiseOut);
			errorProvider.SetError(groupBox4, resources.GetString("groupBox4.Error"));
			errorProvider.SetIconAlignment(groupBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox4.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox4, ((int)(resources.GetObject("groupBox4.IconPadding"))));
			groupBox4.Name = "groupBox4";
			groupBox4.TabStop = false;
			toolTip.SetToolTip(groupBox4, resources.GetString("groupBox4.ToolTip"));
			// 
			// cmbOutsideContour
			// 
			resources.ApplyResources(cmbOutsideContour, "cmbOutsideContour");
			errorProvider.SetError(cmbOutsideContour, resources.GetString("cmbOutsideContour.Error"));
			cmbOutsideContour.FormattingEnabled = true;
			errorProvider.SetIconAlignment(cmbOutsideContour, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbOutsideContour.IconAlignment"))));
			errorProvider.SetIconPadding(cmbOutsideContour, ((int)(resources.GetObject("cmbOutsideContour.IconPadding"))));
			cmbOutsideContour.Name = "cmbOutsideContour";
			toolTip.SetToolTip(cmbOutsideContour, resources.GetString("cmbOutsideContour.ToolTip"));
			cmbOutsideContour.SelectedIndexChanged += new System.EventHandler(OutsideMillingToolChanged);
			// 
			// tabPage5
			// 
			resources.ApplyResources(tabPage5, "tabPage5");
			tabPage5.Controls.Add(groupBox15);
			tabPage5.Controls.Add(chkThroughFromFront);
			tabPage5.Controls.Add(groupBox7);
			tabPage5.Controls.Add(groupBox5);
			tabPage5.Name = "tabPage5";
			toolTip.SetToolTip(tabPage5, resources.GetString("tabPage5.ToolTip"));
			tabPage5.UseVisualStyleBackColor = true;
			// 
			// groupBox15
			// 
			resources.ApplyResources(groupBox15, "groupBox15");
			groupBox15.Controls.Add(chkPickUpTool);
			groupBox15.Controls.Add(chkSteps);
			groupBox15.Controls.Add(label14);
			groupBox15.Controls.Add(edtDrillingStep);
			groupBox15.Controls.Add(labelMillStep);
			groupBox15.Controls.Add(label12);
			groupBox15.Controls.Add(cmbDrillingTool);
			groupBox15.Controls.Add(rbtDrillingByMill);
			groupBox15.Controls.Add(rbtDrillingByDrill);
			errorProvider.SetError(groupBox15, resources.GetString("groupBox15.Error"));
			errorProvider.SetIconAlignment(groupBox15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox15.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox15, ((int)(resources.GetObject("groupBox15.IconPadding"))));
			groupBox15.Name = "groupBox15";
			groupBox15.TabStop = false;
			toolTip.SetToolTip(groupBox15, resources.GetString("groupBox15.ToolTip"));
			// 
			// chkPickUpTool
			// 
			resources.ApplyResources(chkPickUpTool, "chkPickUpTool");
			errorProvider.SetError(chkPickUpTool, resources.GetString("chkPickUpTool.Error"));
			errorProvider.SetIconAlignment(chkPickUpTool, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPickUpTool.IconAlignment"))));
			errorProvider.SetIconPadding(chkPickUpTool, ((int)(resources.GetObject("chkPickUpTool.IconPadding"))));
			chkPickUpTool.Name = "chkPickUpTool";
			toolTip.SetToolTip(chkPickUpTool, resources.GetString("chkPickUpTool.ToolTip"));
			chkPickUpTool.UseVisualStyleBackColor = true;
			// 
			// chkSteps
			// 
			resources.ApplyResources(chkSteps, "chkSteps");
			errorProvider.SetError(chkSteps, resources.GetString("chkSteps.Error"));
			errorProvider.SetIconAlignment(chkSteps, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSteps.IconAlignment"))));
			errorProvider.SetIconPadding(chkSteps, ((int)(resources.GetObject("chkSteps.IconPadding"))));
			chkSteps.Name = "chkSteps";
			toolTip.SetToolTip(chkSteps, resources.GetString("chkSteps.ToolTip"));
			chkSteps.UseVisualStyleBackColor = true;
			// 
			// label14
			// 
			resources.ApplyResources(label14, "label14");
			errorProvider.SetError(label14, resources.GetString("label14.Error"));
			errorProvider.SetIconAlignment(label14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label14.IconAlignment"))));
			errorProvider.SetIconPadding(label14, ((int)(resources.GetObject("label14.IconPadding"))));
			label14.Name = "label14";
			toolTip.SetToolTip(label14, resources.GetString("label14.ToolTip"));
			// 
			// edtDrillingStep
			// 
			resources.ApplyResources(edtDrillingStep, "edtDrillingStep");
			errorProvider.SetError(edtDrillingStep, resources.GetString("edtDrillingStep.Error"));
			errorProvider.SetIconAlignment(edtDrillingStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtDrillingStep.IconAlignment"))));
			errorProvider.SetIconPadding(edtDrillingStep, ((int)(resources.GetObject("edtDrillingStep.IconPadding"))));
			edtDrillingStep.Name = "edtDrillingStep";
			toolTip.SetToolTip(edtDrillingStep, resources.GetString("edtDrillingStep.ToolTip"));
			edtDrillingStep.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// labelMillStep
			// 
			resources.ApplyResources(labelMillStep, "labelMillStep");
			errorProvider.SetError(labelMillStep, resources.GetString("labelMillStep.Error"));
			errorProvider.SetIconAlignment(labelMillStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMillStep.IconAlignment"))));
			errorProvider.SetIconPadding(labelMillStep, ((int)(resources.GetObject("labelMillStep.IconPadding"))));
			labelMillStep.Name = "labelMillStep";
			toolTip.SetToolTip(labelMillStep, resources.GetString("labelMillStep.ToolTip"));
			// 
			// label12
			// 
			resources.ApplyResources(label12, "label12");
			errorProvider.SetError(label12, resources.GetString("label12.Error"));
			errorProvider.SetIconAlignment(label12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label12.IconAlignment"))));
			errorProvider.SetIconPadding(label12, ((int)(resources.GetObject("label12.IconPadding"))));
			label12.Name = "label12";
			toolTip.SetToolTip(label12, resources.GetString("label12.ToolTip"));
			// 
			// cmbDrillingTool
			// 
			resources.ApplyResources(cmbDrillingTool, "cmbDrillingTool");
			errorProvider.SetError(cmbDrillingTool, resources.GetString("cmbDrillingTool.Error"));
			cmbDrillingTool.FormattingEnabled = true;
			errorProvider.SetIconAlignment(cmbDrillingTool, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbDrillingTool.IconAlignment"))));
			errorProvider.SetIconPadding(cmbDrillingTool, ((int)(resources.GetObject("cmbDrillingTool.IconPadding"))));
			cmbDrillingTool.Name = "cmbDrillingTool";
			toolTip.SetToolTip(cmbDrillingTool, resources.GetString("cmbDrillingTool.ToolTip"));
			// 
			// rbtDrillingByMill
			// 
			resources.ApplyResources(rbtDrillingByMill, "rbtDrillingByMill");
			errorProvider.SetError(rbtDrillingByMill, resources.GetString("rbtDrillingByMill.Error"));
			errorProvider.SetIconAlignment(rbtDrillingByMill, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtDrillingByMill.IconAlignment"))));
			errorProvider.SetIconPadding(rbtDrillingByMill, ((int)(resources.GetObject("rbtDrillingByMill.IconPadding"))));
			rbtDrillingByMill.Name = "rbtDrillingByMill";
			rbtDrillingByMill.TabStop = true;
			toolTip.SetToolTip(rbtDrillingByMill, resources.GetString("rbtDrillingByMill.ToolTip"));
			rbtDrillingByMill.UseVisualStyleBackColor = true;
			rbtDrillingByMill.CheckedChanged += new System.EventHandler(OnDrillingMode);
			// 
			// rbtDrillingByDrill
			// 
			resources.ApplyResources(rbtDrillingByDrill, "rbtDrillingByDrill");
			errorProvider.SetError(rbtDrillingByDrill, resources.GetString("rbtDrillingByDrill.Error"));
			errorProvider.SetIconAlignment(rbtDrillingByDrill, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtDrillingByDrill.IconAlignment"))));
			errorProvider.SetIconPadding(rbtDrillingByDrill, ((int)(resources.GetObject("rbtDrillingByDrill.IconPadding"))));
			rbtDrillingByDrill.Name = "rbtDrillingByDrill";
			rbtDrillingByDrill.TabStop = true;
			toolTip.SetToolTip(rbtDrillingByDrill, resources.GetString("rbtDrillingByDrill.ToolTip"));
			rbtDrillingByDrill.UseVisualStyleBackColor = true;
			rbtDrillingByDrill.CheckedChanged += new System.EventHandler(OnDrillingMode);
			// 
			// chkThroughFromFront
			// 
			resources.ApplyResources(chkThroughFromFront, "chkThroughFromFront");
			errorProvider.SetError(chkThroughFromFront, resources.GetString("chkThroughFromFront.Error"));
			errorProvider.SetIconAlignment(chkThroughFromFront, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkThroughFromFront.IconAlignment"))));
			errorProvider.SetIconPadding(chkThroughFromFront, ((int)(resources.GetObject("chkThroughFromFront.IconPadding"))));
			chkThroughFromFront.Name = "chkThroughFromFront";
			toolTip.SetToolTip(chkThroughFromFront, resources.GetString("chkThroughFromFront.ToolTip"));
			chkThroughFromFront.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			resources.ApplyResources(groupBox7, "groupBox7");
			groupBox7.Controls.Add(rbtDiameter);
			groupBox7.Controls.Add(rbtMinimalMovement);
			errorProvider.SetError(groupBox7, resources.GetString("groupBox7.Error"));
			errorProvider.SetIconAlignment(groupBox7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox7.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox7, ((int)(resources.GetObject("groupBox7.IconPadding"))));
			groupBox7.Name = "groupBox7";
			groupBox7.TabStop = false;
			toolTip.SetToolTip(groupBox7, resources.GetString("groupBox7.ToolTip"));
			// 
			// rbtDiameter
			// 
			resources.ApplyResources(rbtDiameter, "rbtDiameter");
			errorProvider.SetError(rbtDiameter, resources.GetString("rbtDiameter.Error"));
			errorProvider.SetIconAlignment(rbtDiameter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtDiameter.IconAlignment"))));
			errorProvider.SetIconPadding(rbtDiameter, ((int)(resources.GetObject("rbtDiameter.IconPadding"))));
			rbtDiameter.Name = "rbtDiameter";
			rbtDiameter.TabStop = true;
			toolTip.SetToolTip(rbtDiameter, resources.GetString("rbtDiameter.ToolTip"));
			rbtDiameter.UseVisualStyleBackColor = true;
			// 
			// rbtMinimalMovement
			// 
			resources.ApplyResources(rbtMinimalMovement, "rbtMinimalMovement");
			errorProvider.SetError(rbtMinimalMovement, resources.GetString("rbtMinimalMovement.Error"));
			errorProvider.SetIconAlignment(rbtMinimalMovement, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtMinimalMovement.IconAlignment"))));
			errorProvider.SetIconPadding(rbtMinimalMovement, ((int)(resources.GetObject("rbtMinimalMovement.IconPadding"))));
			rbtMinimalMovement.Name = "rbtMinimalMovement";
			rbtMinimalMovement.TabStop = true;
			toolTip.SetToolTip(rbtMinimalMovement, resources.GetString("rbtMinimalMovement.ToolTip"));
			rbtMinimalMovement.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			resources.ApplyResources(groupBox5, "groupBox5");
			groupBox5.Controls.Add(label11);
			groupBox5.Controls.Add(edtAddDrillingDepth);
			groupBox5.Controls.Add(label23);
			errorProvider.SetError(groupBox5, resources.GetString("groupBox5.Error"));
			errorProvider.SetIconAlignment(groupBox5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox5.IconAlignment"))));
			errorProvider.SetIconPadding(groupBox5, ((int)(resources.GetObject("groupBox5.IconPadding"))));
			groupBox5.Name = "groupBox5";
			groupBox5.TabStop = false;
			toolTip.SetToolTip(groupBox5, resources.GetString("groupBox5.ToolTip"));
			// 
			// label11
			// 
			resources.ApplyResources(label11, "label11");
			errorProvider.SetError(label11, resources.GetString("label11.Error"));
			errorProvider.SetIconAlignment(label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
			errorProvider.SetIconPadding(label11, ((int)(resources.GetObject("label11.IconPadding"))));
			label11.Name = "label11";
			toolTip.SetToolTip(label11, resources.GetString("label11.ToolTip"));
			// 
			// edtAddDrillingDepth
			// 
			resources.ApplyResources(edtAddDrillingDepth, "edtAddDrillingDepth");
			errorProvider.SetError(edtAddDrillingDepth, resources.GetString("edtAddDrillingDepth.Error"));
			errorProvider.SetIconAlignment(edtAddDrillingDepth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtAddDrillingDepth.IconAlignment"))));
			errorProvider.SetIconPadding(edtAddDrillingDepth, ((int)(resources.GetObject("edtAddDrillingDepth.IconPadding"))));
			edtAddDrillingDepth.Name = "edtAddDrillingDepth";
			toolTip.SetToolTip(edtAddDrillingDepth, resources.GetString("edtAddDrillingDepth.ToolTip"));
			edtAddDrillingDepth.Leave += new System.EventHandler(OnLeaveDouble);
			// 
			// label23
			// 
			resources.ApplyResources(label23, "label23");
			errorProvider.SetError(label23, resources.GetString("label23.Error"));
			errorProvider.SetIconAlignment(label23, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label23.IconAlignment"))));
			errorProvider.SetIconPadding(label23, ((int)(resources.GetObject("label23.IconPadding"))));
			label23.Name = "label23";
			toolTip.SetToolTip(label23, resources.GetString("label23.ToolTip"));
			// 
			// tabPage6
			// 
			resources.ApplyResources(tabPage6, "tabPage6");
			tabPage6.Controls.Add(grpSlots);
			tabPage6.Controls.Add(grpSawcats);
			tabPage6.Name = "tabPage6";
			toolTip.SetToolTip(tabPage6, resources.GetString("tabPage6.ToolTip"));
			tabPage6.UseVisualStyleBackColor = true;
			// 
			// grpSlots
			// 
			resources.ApplyResources(grpSlots, "grpSlots");
			grpSlots.Controls.Add(label22);
			grpSlots.Controls.Add(SlotUD);
			grpSlots.Controls.Add(rbtSlotsInDetail);
			grpSlots.Controls.Add(rbtSlotsFirst);
			grpSlots.Controls.Add(cmbSlot);
			grpSlots.Controls.Add(label3);
			errorProvider.SetError(grpSlots, resources.GetString("grpSlots.Error"));
			errorProvider.SetIconAlignment(grpSlots, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSlots.IconAlignment"))));
			errorProvider.SetIconPadding(grpSlots, ((int)(resources.GetObject("grpSlots.IconPadding"))));
			grpSlots.Name = "grpSlots";
			grpSlots.TabStop = false;
			toolTip.SetToolTip(grpSlots, resources.GetString("grpSlots.ToolTip"));
			// 
			// label22
			// 
			resources.ApplyResources(label22, "label22");
			errorProvider.SetError(label22, resources.GetString("label22.Error"));
			errorProvider.SetIconAlignment(label22, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label22.IconAlignment"))));
			errorProvider.SetIconPadding(label22, ((int)(resources.GetObject("label22.IconPadding"))));
			label22.Name = "label22";
			toolTip.SetToolTip(label22, resources.GetString("label22.ToolTip"));
			// 
			// SlotUD
			// 
			resources.ApplyResources(SlotUD, "SlotUD");
			errorProvider.SetError(SlotUD, resources.GetString("SlotUD.Error"));
			errorProvider.SetIconAlignment(SlotUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("SlotUD.IconAlignment"))));
			errorProvider.SetIconPadding(SlotUD, ((int)(resources.GetObject("SlotUD.IconPadding"))));
			SlotUD.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			SlotUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			SlotUD.Name = "SlotUD";
			toolTip.SetToolTip(SlotUD, resources.GetString("SlotUD.ToolTip"));
			SlotUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// rbtSlotsInDetail
			// 
			resources.ApplyResources(rbtSlotsInDetail, "rbtSlotsInDetail");
			errorProvider.SetError(rbtSlotsInDetail, resources.GetString("rbtSlotsInDetail.Error"));
			errorProvider.SetIconAlignment(rbtSlotsInDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSlotsInDetail.IconAlignment"))));
			errorProvider.SetIconPadding(rbtSlotsInDetail, ((int)(resources.GetObject("rbtSlotsInDetail.IconPadding"))));
			rbtSlotsInDetail.Name = "rbtSlotsInDetail";
			rbtSlotsInDetail.TabStop = true;
			toolTip.SetToolTip(rbtSlotsInDetail, resources.GetString("rbtSlotsInDetail.ToolTip"));
			rbtSlotsInDetail.UseVisualStyleBackColor = true;
			// 
			// rbtSlotsFirst
			// 
			resources.ApplyResources(rbtSlotsFirst, "rbtSlotsFirst");
			errorProvider.SetError(rbtSlotsFirst, resources.GetString("rbtSlotsFirst.Error"));
			errorProvider.SetIconAlignment(rbtSlotsFirst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSlotsFirst.IconAlignment"))));
			errorProvider.SetIconPadding(rbtSlotsFirst, ((int)(resources.GetObject("rbtSlotsFirst.IconPadding"))));
			rbtSlotsFirst.Name = "rbtSlotsFirst";
			rbtSlotsFirst.TabStop = true;
			toolTip.SetToolTip(rbtSlotsFirst, resources.GetString("rbtSlotsFirst.ToolTip"));
			rbtSlotsFirst.UseVisualStyleBackColor = true;
			// 
			// cmbSlot
			// 
			resources.ApplyResources(cmbSlot, "cmbSlot");
			errorProvider.SetError(cmbSlot, resources.GetString("cmbSlot.Error"));
			cmbSlot.FormattingEnabled = true;
			errorProvider.SetIconAlignment(cmbSlot, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbSlot.IconAlignment"))));
			errorProvider.SetIconPadding(cmbSlot, ((int)(resources.GetObject("cmbSlot.IconPadding"))));
			cmbSlot.Name = "cmbSlot";
			toolTip.SetToolTip(cmbSlot, resources.GetString("cmbSlot.ToolTip"));
			cmbSlot.SelectedIndexChanged += new System.EventHandler(SlotToolChanged);
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			errorProvider.SetError(label3, resources.GetString("label3.Error"));
			errorProvider.SetIconAlignment(label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			errorProvider.SetIconPadding(label3, ((int)(resources.GetObject("label3.IconPadding"))));
			label3.Name = "label3";
			toolTip.SetToolTip(label3, resources.GetString("label3.ToolTip"));
			// 
			// grpSawcats
			// 
			resources.ApplyResources(grpSawcats, "grpSawcats");
			grpSawcats.Controls.Add(label32);
			grpSawcats.Controls.Add(SawCutUD);
			grpSawcats.Controls.Add(rbtSawCatsInDetail);
			grpSawcats.Controls.Add(rbtSawCatsFirst);
			grpSawcats.Controls.Add(cmbSawcut);
			grpSawcats.Controls.Add(label34);
			errorProvider.SetError(grpSawcats, resources.GetString("grpSawcats.Error"));
			errorProvider.SetIconAlignment(grpSawcats, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSawcats.IconAlignment"))));
			errorProvider.SetIconPadding(grpSawcats, ((int)(resources.GetObject("grpSawcats.IconPadding"))));
			grpSawcats.Name = "grpSawcats";
			grpSawcats.TabStop = false;
			toolTip.SetToolTip(grpSawcats, resources.GetString("grpSawcats.ToolTip"));
			// 
			// label32
			// 
			resources.ApplyResources(label32, "label32");
			errorProvider.SetError(label32, resources.GetString("label32.Error"));
			errorProvider.SetIconAlignment(label32, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label32.IconAlignment"))));
			errorProvider.SetIconPadding(label32, ((int)(resources.GetObject("label32.IconPadding"))));
			label32.Name = "label32";
			toolTip.SetToolTip(label32, resources.GetString("label32.ToolTip"));
			// 
			// SawCutUD
			// 
			resources.ApplyResources(SawCutUD, "SawCutUD");
			errorProvider.SetError(SawCutUD, resources.GetString("SawCutUD.Error"));
			errorProvider.SetIconAlignment(SawCutUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("SawCutUD.IconAlignment"))));
			errorProvider.SetIconPadding(SawCutUD, ((int)(resources.GetObject("SawCutUD.IconPadding"))));
			SawCutUD.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			SawCutUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			SawCutUD.Name = "SawCutUD";
			toolTip.SetToolTip(SawCutUD, resources.GetString("SawCutUD.ToolTip"));
			SawCutUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// rbtSawCatsInDetail
			// 
			resources.ApplyResources(rbtSawCatsInDetail, "rbtSawCatsInDetail");
			errorProvider.SetError(rbtSawCatsInDetail, resources.GetString("rbtSawCatsInDetail.Error"));
			errorProvider.SetIconAlignment(rbtSawCatsInDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSawCatsInDetail.IconAlignment"))));
			errorProvider.SetIconPadding(rbtSawCatsInDetail, ((int)(resources.GetObject("rbtSawCatsInDetail.IconPadding"))));
			rbtSawCatsInDetail.Name = "rbtSawCatsInDetail";
			rbtSawCatsInDetail.TabStop = true;
			toolTip.SetToolTip(rbtSawCatsInDetail, resources.GetString("rbtSawCatsInDetail.ToolTip"));
			rbtSawCatsInDetail.UseVisualStyleBackColor = true;
			// 
			// rbtSawCatsFirst
			// 
			resources.ApplyResources(rbtSawCatsFirst, "rbtSawCatsFirst");
			errorProvider.SetError(rbtSawCatsFirst, resources.GetString("rbtSawCatsFirst.Error"));
			errorProvider.SetIconAlignment(rbtSawCatsFirst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSawCatsFirst.IconAlignment"))));
			errorProvider.SetIconPadding(rbtSawCatsFirst, ((int)(resources.GetObject("rbtSawCatsFirst.IconPadding"))));
			rbtSawCatsFirst.Name = "rbtSawCatsFirst";
			rbtSawCatsFirst.TabStop = true;
			toolTip.SetToolTip(rbtSawCatsFirst, resources.GetString("rbtSawCatsFirst.ToolTip"));
			rbtSawCatsFirst.UseVisualStyleBackColor = true;
			// 
			// cmbSawcut
			// 
			resources.ApplyResources(cmbSawcut, "cmbSawcut");
			errorProvider.SetError(cmbSawcut, resources.GetString("cmbSawcut.Error"));
			cmbSawcut.FormattingEnabled = true;
			errorProvider.SetIconAlignment(cmbSawcut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbSawcut.IconAlignment"))));
			errorProvider.SetIconPadding(cmbSawcut, ((int)(resources.GetObject("cmbSawcut.IconPadding"))));
			cmbSawcut.Name = "cmbSawcut";
			toolTip.SetToolTip(cmbSawcut, resources.GetString("cmbSawcut.ToolTip"));
			cmbSawcut.SelectedIndexChanged += new System.EventHandler(xSawcutToolChanged);
			// 
			// label34
			// 
			resources.ApplyResources(label34, "label34");
			errorProvider.SetError(label34, resources.GetString("label34.Error"));
			errorProvider.SetIconAlignment(label34, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label34.IconAlignment"))));
			errorProvider.SetIconPadding(label34, ((int)(resources.GetObject("label34.IconPadding"))));
			label34.Name = "label34";
			toolTip.SetToolTip(label34, resources.GetString("label34.ToolTip"));
			// 
			// errorProvider
			// 
			errorProvider.ContainerControl = this;
			resources.ApplyResources(errorProvider, "errorProvider");
			// 
			// label44
			// 
			resources.ApplyResources(label44, "label44");
			errorProvider.SetError(label44, resources.GetString("label44.Error"));
			errorProvider.SetIconAlignment(label44, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label44.IconAlignment"))));
			errorProvider.SetIconPadding(label44, ((int)(resources.GetObject("label44.IconPadding"))));
			label44.Name = "label44";
			toolTip.SetToolTip(label44, resources.GetString("label44.ToolTip"));
			// 
			// WoodTecCAMConfigurationForm
			// 
			AcceptButton = btnOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(tabControl1);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "WoodTecCAMConfigurationForm";
			toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			groupBox12.ResumeLayout(false);
			groupBox12.PerformLayout();
			groupBox11.ResumeLayout(false);
			grpAddToFileName.ResumeLayout(false);
			grpAddToFileName.PerformLayout();
			tabPage3.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			tabPage4.ResumeLayout(false);
			tabPage4.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(innerUD)).EndInit();
			groupBox14.ResumeLayout(false);
			groupBox8.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(outUD)).EndInit();
			groupBox13.ResumeLayout(false);
			groupBox10.ResumeLayout(false);
			groupBox10.PerformLayout();
			groupBox9.ResumeLayout(false);
			groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(smallUD)).EndInit();
			groupBox6.ResumeLayout(false);
			groupBox4.ResumeLayout(false);
			tabPage5.ResumeLayout(false);
			tabPage5.PerformLayout();
			groupBox15.ResumeLayout(false);
			groupBox15.PerformLayout();
			groupBox7.ResumeLayout(false);
			groupBox7.PerformLayout();
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			tabPage6.ResumeLayout(false);
			grpSlots.ResumeLayout(false);
			grpSlots.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(SlotUD)).EndInit();
			grpSawcats.ResumeLayout(false);
			grpSawcats.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(SawCutUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
			ResumeLayout(false);
		}
	}
}
