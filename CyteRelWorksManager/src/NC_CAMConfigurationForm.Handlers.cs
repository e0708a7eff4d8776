/*
 * These are the event handlers of a settings form for NC program generation and its tool library.
 * Leave handlers check numeric text boxes and cache accepted numbers in private fields. Selection
 * handlers cache the chosen tools, and toggle handlers enable or disable dependent controls. OnOK
 * copies control states and the cached values into _settings, saves them, then saves the tool
 * list. Every change to the tool list goes through updateList, and most are followed by refilling
 * the milling, saw-cut and slot combos, whose items come from the tools.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using drarebex.util;
using CyteRel.WinApp;
using CyteRel.WinApp.Label;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Strings = CyteRel.Works.Manager.Properties.Strings;

namespace CyteRel.Works.Manager
{
	public partial class NC_CAMConfigurationForm : ErrorHandlingForm
	{
		// handlers
		private void OnOK(object sender, EventArgs e)
		{
			// Text settings are trimmed here. Numeric settings further down come from the cached
			// fields, not from the text boxes, so an entry rejected on Leave leaves the last
			// accepted number in place.
			_settings.NC_TaskFolder= edtProgramFolder.Text.Trim();
			_settings.NC_LabelTemplate = edtLabelTemplate.Text.Trim();
			_settings.NC_AddTaskName = chkTaskName.Checked;
			_settings.NC_AddMaterialName = chkMaterialName.Checked;
			_settings.NC_AddTaskDay = chkTaskDay.Checked;
			_settings.NC_AddTaskMonth = chkTaskMonth.Checked;
			_settings.NC_AddTaskYear = chkTaskYear.Checked;
			_settings.NC_FaceDrilling = chkFaceDrilling.Checked;
			_settings.NC_InnerContourMilling = chkInnerContourMilling.Checked;
			_settings.NC_OuterContourMilling = chkOuterContourMilling.Checked;
			_settings.NC_SawCut = chkSawcut.Checked;
			
			_settings.NC_GenerateLabels = chkGenerateLabels.Checked;

			_settings.NC_AddDpth = _addDrillingDepth;
			_settings.NC_ClockwiseOut = rbtClockwiseOut.Checked;
			_settings.NC_ClockwiseIn = rbtClockwiseIn.Checked;
			_settings.NC_AdditionalDepth = _additionalDepth;
			_settings.NC_CreateFolder = chkCreateFolder.Checked;
			_settings.NC_FileAsFolder = chkFileAsFolder.Checked;
			_settings.NC_ZigzagOut = _zigzagOut;
			_settings.NC_ZigzagInner = _zigzagInner;
			// Rewrites the inner zigzag box from the stored value, with one decimal.
			edtZigzagInner.Text = Round.round(_zigzagInner, 1, '.', true);
			_settings.NC_OutZigzag = rbtOutDeepeningZigzag.Checked;
			_settings.NC_InnerZigzag = rbtInnerDeepeningZigzag.Checked;
			_settings.NC_FrontSide = rbtFronSide.Checked;
			_settings.NC_RoundContour = _roundContour;
			_settings.NC_SmallDetailSize = _smallDetailSize;
			// Sorting choice as a code: no sorting 1, by size 2, by perimeter 3, by square 4. If
			// no button is checked, 0 is stored; for example, with rbtByPerimeter checked the
			// setting becomes 3.
			int sm = 0;
			if (rbtNoSorting.Checked)
				sm = 1;
			else if (rbtBySize.Checked)
				sm = 2;
			else if (rbtByPerimeter.Checked)
				sm = 3;
			else if (rbtBySquare.Checked)
				sm = 4;
			_settings.NC_SmallFirst = sm;
			_settings.NC_SmallDetailLast = _smallDetailLast;
			_settings.NC_OutlDetailLast = _outDetailLast;
			_settings.NC_InDetailLast = _inDetailLast;
			_settings.NC_OutAllowance = _outAllowance;
			_settings.NC_InAllowance = _inAllowance;
			_settings.NC_OusideStepsDeepening = chkOusideStepsDeepening.Checked;
			_settings.NC_InsideStepsDeepening = chkInsideStepsDeepening.Checked;
			_settings.NC_Lifting = _lifting;
			_settings.NC_DrillingStep = _drillinStep;
			_settings.NC_DrillingBySteps = chkSteps.Checked;
			_settings.NC_DrillingMovementDiameter = rbtDiameter.Checked;
			_settings.NC_DrillingByDrill = rbtDrillingByDrill.Checked;
			_settings.NC_ThroughDrillingFromFront = chkThroughFromFront.Checked;
			// Tools are stored by their GUID string. When no tool has been chosen, the existing
			// setting is kept unchanged.
			if (_outsideMillingTool != null)
				_settings.NC_OutsideMilling = _outsideMillingTool._guid.ToString();
			if (null != _insideMillingTool)
				_settings.NC_InsideMilling = _insideMillingTool._guid.ToString();
			if (null != _drillingMillingTool)
				_settings.NC_DrillingMilling = _drillingMillingTool._guid.ToString();
			if (null != _xSawCutMillingTool)
				_settings.NC_Xsawcut = _xSawCutMillingTool._guid.ToString();

			_settings.NC_SawCatsFirst= rbtSawCatsFirst.Checked;
			if (null != _slotTool)
				_settings.NC_Slot = _slotTool._guid.ToString();
			_settings.NC_SlotFirst = rbtSlotsFirst.Checked;

			// Up-down values are cast to int, dropping any fraction.
			_settings.NC_SmallSteps = (int)smallUD.Value;
			_settings.NC_OutSteps = (int)outUD.Value;
			_settings.NC_InnerSteps = (int)innerUD.Value;
			_settings.NC_CutScrapSize = _scrapSize;
			_settings.NC_CutScrap = chkRectScrap.Checked;
			_settings.NC_PickUpTool = chkPickUpTool.Checked;
			_settings.NC_Persent = chkPersent.Checked;
			_settings.NC_Compensation = chkCompensation.Checked;
			// Combo positions are stored, not text, so the setting's meaning depends on the order
			// of the combo items; with nothing selected the value is -1.
			_settings.NC_TicketRotation = cmbTicketRotation.SelectedIndex;
			_settings.NC_Extension = cmbExtension.SelectedIndex;
			_settings.NC_LabelFolder = rbtFolder.Checked;
			_settings.NC_OneLabel = rbrOneLabel.Checked;
			_settings.NC_Enlarge = _enlarge;
			_settings.NC_SmallEnlarge = _sizeEnlarge;
			_settings.NC_LastStepSpeed = _lastStepSpeed;
			_settings.NC_DrillingM13 = chkDrillingM13.Checked;
			_settings.NC_DrillingM33 = chkDrillingM33.Checked;
			// Settings are written first, then saveToolList stores the edited tools.
			_settings.Save();
			saveToolList();
		}

		private void BrowseTemplate(object sender, EventArgs e)
		{
			// The current template path is passed to the picker. A null or empty result is treated
			// as a cancel and changes nothing. A chosen template is saved at once, without waiting
			// for OK.
			string file = new CyteRel.WinApp.Label.Label().OpenXml(_settings.NC_LabelTemplate, true);
			if (string.IsNullOrEmpty(file))
				return;
			_settings.NC_LabelTemplate = file;
			_settings.Save();
			edtLabelTemplate.Text = _settings.NC_LabelTemplate;
		}

		/// <summary>
		/// Orders tools by name with string.Compare, which is culture-sensitive and puts a null
		/// name first.
		/// </summary>
		public static int ToolCompare(GcodeTool x, GcodeTool y)
		{
			return string.Compare(x._toolName, y._toolName);
		}

		void updateList()
		{
			// Sorts _toolList in place, so its order follows the names after each refresh. Each
			// row's Tag holds the same tool instance that is in the list, which the selection
			// handlers rely on.
			_toolList.Sort(ToolCompare);
			ToolList.BeginUpdate();
			ToolList.Items.Clear();
			for (int i = 0; i < _toolList.Count; i++)
			{
				GcodeTool tool = _toolList[i];
				ListViewItem item = ToolList.Items.Add(tool._toolName);
				item.Tag = tool;
			}
			ToolList.EndUpdate();
		}

		void OnAddTool(object sender, EventArgs e)
		{
			// A null argument opens the dialog for a new tool. The dialog's Tool is copied into a
			// new GcodeTool before it is added.
			SyntecToolForm frm = new SyntecToolForm(null);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				GcodeTool tool = new GcodeTool(frm.Tool);
				_toolList.Add(tool);
				updateList();
				// The combos are rebuilt from the changed tool list so their indexes line up with
				// _millingList again.
				FillMillingComdo();
				FillSawcutCombo();
				FillSlotCombo();
			}
		}

		void OnIndexChanged(object sender, EventArgs e)
		{
			// Only the first selected row is used. No selection, or a row without a Tag, clears
			// the detail fields.
			ListView.SelectedListViewItemCollection collection = ToolList.SelectedItems;
			ListViewItem it = null;
			if (collection.Count > 0)
				it = collection[0];
			if(null == it || null== it.Tag)
			{
				edtToolName.Text = string.Empty;
				edtSpindleNumber.Text = string.Empty;
				edtDiameter.Text = string.Empty;
				edtRotationSpeed.Text = string.Empty;
				edtWorkingFeed.Text = string.Empty;
				return;
			}
			GcodeTool tool = it.Tag as GcodeTool;
			if (tool != null)
			{
				edtToolName.Text = tool._toolName;
				edtSpindleNumber.Text = tool._spindleNumber.ToString() ?? "";
				// Numeric tool values are shown with one decimal and '.' as separator.
				edtDiameter.Text = drarebex.util.Round.round(tool._diameter, 1, '.', true);
				edtRotationSpeed.Text = drarebex.util.Round.round(tool._rotationSpeed, 1, '.', true);
				edtWorkingFeed.Text = drarebex.util.Round.round(tool._workingFeed, 1, '.', true);
				chkMilling.Checked = tool._millingTool;
			}

		}

		void OnEditTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection collection = ToolList.SelectedItems;
			ListViewItem it = null;
			if (collection.Count > 0)
				it = collection[0];
			if (null == it || null== it.Tag)
			{
				return;
			}
			GcodeTool tool = it.Tag as GcodeTool;
			if (tool != null)
			{
				SyntecToolForm frm = new SyntecToolForm( tool);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Find the index of the edited tool
					int index = -1;
					// The tool is found by GUID and replaced by a fresh copy of the dialog's Tool.
					// If the GUID is not in the list, the dialog result is dropped.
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
						tool = new GcodeTool(frm.Tool);
						_toolList[index] = tool;
						updateList();
						FillMillingComdo();
						FillSawcutCombo();
						FillSlotCombo();
					}
				}
			}
		}

		

		void OnDelTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection collection = ToolList.SelectedItems;
			ListViewItem it = null;
			if (collection.Count > 0)
				it = collection[0];
			if (null == it || null == it.Tag)
			{
				return;
			}
			GcodeTool tool = it.Tag as GcodeTool;
			if (tool != null)
			{
				// Removes by reference. This works because the Tag object set in updateList is the
				// list's own instance.
				_toolList.Remove(tool);
				updateList();
				FillMillingComdo();
				FillSawcutCombo();
				FillSlotCombo();
			}
		}

		void OnCopyTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection collection = ToolList.SelectedItems;
			ListViewItem it = null;
			if (collection.Count > 0)
				it = collection[0];
			if (null == it || null == it.Tag)
			{
				return;
			}
			GcodeTool tool = it.Tag as GcodeTool;
			if (tool != null)
			{
				// The copy gets a new GUID so it is a separate tool when settings or OnEditTool
				// look tools up by GUID.
				GcodeTool new_tool = new GcodeTool(tool);
				new_tool._guid = Guid.NewGuid();
				_toolList.Add(new_tool);
				updateList();
			}
		}

		void OutsideMillingToolChanged(object sender, EventArgs e)
		{
			// The combo index is used directly as an index into _millingList, so the combo items
			// must be in the same order. An index that is out of range, such as -1 when the combo
			// is cleared, keeps the tool already chosen.
			int index = cmbOutsideContour.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
				_outsideMillingTool = _millingList[index];
		}

		void InsideMillingToolChanged(object sender, EventArgs e)
		{
			int index = cmbInnerContour.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
				_insideMillingTool = _millingList[index];
		}
		
		void DrillingMillingToolChanged(object sender, EventArgs e)
		{
			int index = cmbDrillingTool.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
				_drillingMillingTool = _millingList[index];
		}
		void xSawcutToolChanged(object sender, EventArgs e)
		{
			int index = cmbXsawcut.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
				_xSawCutMillingTool = _millingList[index];
		}
		void SlotToolChanged(object sender, EventArgs e)
		{
			int index = cmbSlot.SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
				_slotTool = _millingList[index];
		}

		/// <summary>
		/// A shared Leave handler for numeric boxes, which picks the field to update by comparing
		/// the sender with each box. A NaN result reports "NaN" and a negative value is rejected.
		/// For example, 1.5 typed into edtAdditionalDepth gives Exceed_1 and leaves
		/// _additionalDepth unchanged.
		/// </summary>
		void OnLeaveDouble(object sender, EventArgs e)
		{
			TextBox box = sender as TextBox;
			if (null == box)
				return;
			double value = Parser.ParseDouble(box.Text);
			string msg=string.Empty;
			if (double.IsNaN(value))
				msg = "NaN";
			else
			{
				if (value < 0.0)
					msg = Strings.NegativValue;
				else
				{
					if (sender == edtAdditionalDepth)
					{
						if (value > 1)
							msg = Strings.Exceed_1;
						else
							_additionalDepth = value;
					}
					else if (sender == edtAddDrillingDepth)
					{
						if (value > 1)
							msg = Strings.Exceed_1;
						else
							_addDrillingDepth = value;
					}
					
					else if (sender == edtLifting)
					{
						{
							_lifting = value;
						}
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
						// The allowance must be at most 1. When an outside tool is chosen, the
						// tool diameter plus the allowance must also be below _cutBladeWidth. For
						// example, with diameter 7.5 and width 8, 0.4 gives 7.9 and is accepted,
						// but 0.5 gives 8.0 and is rejected.
						if (value > 1)
							msg = Strings.Exceed_1;
						else if (null != _outsideMillingTool)
						{
							if (_outsideMillingTool._diameter + value < _cutBladeWidth)
							{
								_outAllowance = value;
							}
							else
								msg = Strings.CuttingWidthExceeded;
						}
						else
							_outAllowance = value;
					}
					else if (sender == edtInAllowance)
					{
						if (value > 1)
							msg = Strings.Exceed_1;
						else
						{
							_inAllowance = value;
						}
					}
					
					else if (sender == edtSmallEnlarge)
					{
						{
							_sizeEnlarge = value;
						}
					}
					// Accepted values are written back to the box, with two decimals for the two
					// depth boxes and one for all others. A box not matched above is still
					// reformatted, but no field changes.
					if (string.IsNullOrEmpty(msg))
					{
						if(sender == edtAdditionalDepth || sender == edtAddDrillingDepth)
							box.Text = Round.round(value, 2, '.', true);
						else
							box.Text = Round.round(value, 1, '.', true);
					}
						
				}
			}
			// An empty message clears the error marker on the box.
			errorProvider.SetError(box, msg);
		}

		void OnDrillingTool(object sender, EventArgs e)
		{
			// Drill-milling controls are usable only when drilling is not done by drill.
			// OnStepDrilling toggles three of the same controls, so the handler that runs last
			// decides their state.
			bool mill = !rbtDrillingByDrill.Checked;
			labelMillDrilling.Enabled = mill;
			cmbDrillingTool.Enabled = mill;
			labelMillStep.Enabled = mill;
			edtDrillinStep.Enabled = mill;
			label13.Enabled = mill;
			chkPickUpTool.Enabled = mill;
		}

		void OnRoundContour(object sender, EventArgs e)
		{
			// Any choice other than straight lines counts as a rounded contour.
			_roundContour = !rbtLines.Checked;
		}
		void OnOutDeeping(object sender, EventArgs e)
		{
			// Line deepening enables step deepening, while zigzag deepening enables the zigzag
			// depth box instead.
			bool line = rbtOutDeepeningLine.Checked;
			chkOusideStepsDeepening.Enabled = line;
			label12.Enabled = !line;
			edtZigzagOut.Enabled = !line;
			label14.Enabled = !line;
		}
		void OnInnerDeeping(object sender, EventArgs e)
		{
			bool line = rbtInnerDeepeningLine.Checked;
			chkInsideStepsDeepening.Enabled = line;
			label16.Enabled = !line;
			edtZigzagInner.Enabled = !line;
			label15.Enabled = !line;
		}

		void OnMinScrap(object sender, EventArgs e)
		{
			bool enable = chkRectScrap.Checked;
			label19.Enabled = enable;
			edtMinScrap.Enabled = enable;
			label17.Enabled = enable;
		}
		void OnStepDrilling(object sender, EventArgs e)
		{
			bool enable = chkSteps.Checked;
			labelMillStep.Enabled = enable;
			edtDrillinStep.Enabled = enable;
			label13.Enabled = enable;
		}

		void OnOutAllowance()
		{
			// The outside allowance matters only when small or outer parts are cut in more than
			// one step.
			bool enable = (int)smallUD.Value > 1 || (int)outUD.Value > 1;
			edtOutAllowance.Enabled = enable;
			label37.Enabled = enable;
			label36.Enabled = enable; ;
		}

		void OnSmallSteps(object sender, EventArgs e)
		{
			bool enable = (int)smallUD.Value > 1;
			edtSmallDetailLast.Enabled = enable;
			lblLastStep.Enabled = enable;
			label9.Enabled = enable;
			// The small-step count also drives the allowance and last-step-speed controls, so both
			// are refreshed here.
			OnOutAllowance();
			OnLastStepSpeedEnable();
		}

		void OnOutSteps(object sender, EventArgs e)
		{
			bool enable = (int)outUD.Value > 1;
			edtOutLast.Enabled = enable;
			label28.Enabled = enable;
			label24.Enabled = enable;
			OnOutAllowance();
		}

		void OnInnerStep(object sender, EventArgs e)
		{
			bool enable = (int)innerUD.Value > 1;
			edtInLast.Enabled = enable;
			label31.Enabled = enable;
			// label24 is also set by OnOutSteps, so its state follows whichever step count changed
			// last.
			label24.Enabled = enable;
			edtInAllowance.Enabled = enable;
			label40.Enabled = enable;
			label39.Enabled = enable;
		}
		void OnEnlarge(object sender, EventArgs e)
		{
			bool enable = chkEnlarge.Checked;
			_enlarge = enable;
			edtSmallEnlarge.Enabled = enable;
			label41.Enabled = enable;

		}

		/// <summary>
		/// Follows the same pattern as OnLeaveDouble, but the range is 0 to 1 and accepted values
		/// are shown with two decimals.
		/// </summary>
		void OnLastStepSpeed(object sender, EventArgs e)
		{
			TextBox box = sender as TextBox;
			if (null == box)
				return;
			double val = Parser.ParseDouble(box.Text);
			string msg = string.Empty;
			if (double.IsNaN(val))
				msg = "NaN";
			else
			{
				if (val < 0.0)
					msg = Strings.NegativValue;
				else
				{
					if (val > 1)
						msg = Strings.Exceed_1;
					else
						_lastStepSpeed = val;

					if (string.IsNullOrEmpty(msg))
						box.Text = Round.round(val, 2, '.', true);

				}
			}
			errorProvider.SetError(box, msg);
		}

		void OnLastStepSpeedEnable()
		{
			bool enable = (int)smallUD.Value > 1;
			edtLastSpeed.Enabled = enable;
			label42.Enabled = enable;
		}

		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only on an explicit Dispose, not when the
			// finalizer runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
	}
}
