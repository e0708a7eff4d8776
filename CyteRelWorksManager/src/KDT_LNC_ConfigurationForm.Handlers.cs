/*
 * Event handlers for a configuration form that edits a list of GcodeTool entries, picks milling
 * tools from combo boxes, checks numeric text boxes and turns related controls on or off. The list
 * of tools lives in _toolList, and the ListView ToolList shows it; each item's Tag points back to
 * its GcodeTool object. Add, edit and delete change _toolList, then call updateList to sort it and
 * rebuild the ListView, then call the three Fill methods; copy calls only updateList. The combo
 * handlers read from _millingList by combo index, so each combo must list its items in the same
 * order as _millingList. Numeric fields are checked and stored when their text box loses focus,
 * and errors are shown through errorProvider.
 */
using drarebex.util;
using CyteRel.WinApp;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Strings = CyteRel.Works.Manager.Properties.Strings;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace CyteRel.Works.Manager
{
	public partial class KDT_LNC_ConfigurationForm : ErrorHandlingForm
	{
        private void BrowseTemplate(object sender, EventArgs e)
		{
            // OpenXml starts from the current template path; a null or empty result means no file
            // was chosen, and the settings are then left as they were.
            string file = new CyteRel.WinApp.Label.Label().OpenXml(_settings.KdtLncLabelTemplate, true);
			if (String.IsNullOrEmpty(file))
				return;
            _settings.KdtLncLabelTemplate = file;
			// The new path is saved to settings at once by this handler, not together with the
			// form's other values.
			_settings.Save();
			edtLabelTemplate.Text = _settings.KdtLncLabelTemplate;
		}

		public static int ToolCompare(GcodeTool x, GcodeTool y)
		{
			// String.Compare is case-sensitive and uses the current culture; a null name sorts
			// before any other name.
			return String.Compare(x._toolName, y._toolName);
		}

		private void updateList()
		{
			// The sort reorders _toolList in place, so list positions change after each call;
			// handlers use the item's Tag or _guid instead of a position.
			_toolList.Sort(ToolCompare);
			ToolList.BeginUpdate();
			ToolList.Items.Clear();
			foreach (GcodeTool t in _toolList)
			{
                ListViewItem item = ToolList.Items.Add(t._toolName);
				// The Tag keeps a reference to the tool object, so the selection handlers can get
				// the tool back without searching by name.
				item.Tag = t;
			}
			ToolList.EndUpdate();
		}

        private void OnAddTool(object sender, EventArgs e)
        {
            SyntecToolForm form = new SyntecToolForm(null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The copy constructor makes a new object from form.Tool, so the stored tool does
                // not share its reference with the dialog.
                GcodeTool newTool = new GcodeTool(form.Tool);
                _toolList.Add(newTool);
                updateList();
                FillMillingComdo();
                FillSawcutCombo();
                FillSlotCombo();
            }
        }

        private void OnIndexChanged(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem item = null;
			if (items.Count > 0)
				item = items[0];
			// With no selection, or an item without a Tag, the text boxes are cleared, but
			// chkMilling keeps its last state.
			if (item == null || item.Tag == null)
			{
				edtToolName.Text = String.Empty;
				edtSpindleNumber.Text = String.Empty;
				edtDiameter.Text = String.Empty;
				edtStep.Text = String.Empty;
				edtRotationSpeed.Text = String.Empty;
				edtWorkingFeed.Text = String.Empty;
				return;
			}
			GcodeTool tool = (item.Tag as GcodeTool);
			if (tool != null)
			{
				edtToolName.Text = tool._toolName;
				edtSpindleNumber.Text = tool._spindleNumber.ToString();
				edtDiameter.Text = tool._diameter.round(1);
				edtStep.Text = tool._step.round(1);
				edtRotationSpeed.Text = tool._rotationSpeed.round(1);
				edtWorkingFeed.Text = tool._workingFeed.round(1);
				chkMilling.Checked = tool._millingTool;
			}
		}

		private void OnEditTool(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem item = null;
			if (items.Count > 0)
				item = items[0];
			if (item == null || item.Tag == null)
				return;
			GcodeTool tool = (item.Tag as GcodeTool);
			if (tool != null)
			{
                SyntecToolForm form = new SyntecToolForm(tool);
                if (form.ShowDialog() == DialogResult.OK)
				{
					// The edited tool is found by _guid, not by reference, because it is replaced
					// with a new object built from the dialog's result. If no entry matches, idx
					// stays -1 and the list is left unchanged.
					int idx = -1;
					for (int i = 0; i < _toolList.Count; i++)
					{
						if (_toolList[i]._guid.Equals(tool._guid))
						{
							idx = i;
							break;
						}
					}
					if (idx >= 0)
					{
						tool = new GcodeTool(form.Tool);
						_toolList[idx] = tool;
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
			ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
			ListViewItem item = null;
			if (items.Count > 0)
				item = items[0];
			if (item == null || item.Tag == null)
				return;
            GcodeTool gt = (item.Tag as GcodeTool);
			if (gt != null)
			{
				// The entry is removed from _toolList before the ListView and the combos are
				// rebuilt, so the tool no longer appears in any of them.
				_toolList.Remove(gt);
				updateList();
                FillMillingComdo();
                FillSawcutCombo();
                FillSlotCombo();
            }
        }

        private void OnCopyTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
            ListViewItem item = null;
            if (items.Count > 0)
                item = items[0];
            if (item == null || item.Tag == null)
                return;
            GcodeTool gt = (item.Tag as GcodeTool);
            if (gt != null)
            {
                GcodeTool newTool = new GcodeTool(gt);
                // The copy gets a fresh _guid so that OnEditTool can tell it apart from the
                // original. Unlike add, edit and delete, this handler does not refill the combos.
                newTool._guid = Guid.NewGuid();
                _toolList.Add(newTool);
                updateList();
            }
        }

        #region milling check changes
        private void OutsideMillingToolChanged(object sender, EventArgs e)
		{
			// An index outside _millingList, such as -1 when nothing is selected, leaves the
			// previously chosen tool in place.
			int idx = cmbOutsideContour.SelectedIndex;
			if (idx >= 0 && idx < _millingList.Count)
				_outsideMillingTool = _millingList[idx];

		}

		private void InsideMillingToolChanged(object sender, EventArgs e)
		{
			int idx = cmbInnerContour.SelectedIndex;
			if (idx >= 0 && idx < _millingList.Count)
				_insideMillingTool = _millingList[idx];
		}

		private void DrillingMillingToolChanged(object sender, EventArgs e)
		{
			int idx = cmbDrillingTool.SelectedIndex;
			if (idx >= 0 && idx < _millingList.Count)
				_drillingMillingTool = _millingList[idx];
		}

		private void SawcutToolChanged(object sender, EventArgs e)
		{
			int idx = cmbXsawcut.SelectedIndex;
			if (idx >= 0 && idx < _millingList.Count)
				_sawCutMillingTool = _millingList[idx];
		}

		private void SlotToolChanged(object sender, EventArgs e)
		{
			int idx = cmbSlot.SelectedIndex;
			if (idx >= 0 && idx < _millingList.Count)
				_slotTool = _millingList[idx];
		}
        #endregion

        #region text box changes
        /// <summary>
        /// One Leave handler serves many text boxes; the sender's identity decides which field gets
        /// the value. On any error the field keeps its old value, and the text the user typed stays
        /// in the box.
        /// </summary>
        void OnLeaveDouble(object sender, EventArgs e)
		{
			TextBox box = sender as TextBox;
			if (box == null)
				return;
			double val = Parser.ParseDouble(box.Text);
			string error = String.Empty;
			// A NaN result from Parser.ParseDouble is treated as input that could not be read.
			if (double.IsNaN(val))
				error = "NaN";
			else
			{
				if (val < 0.0d)
					error = Strings.NegativValue;
				else
				{
					if (sender == edtAdditionalDepth)
					{
						if (val > 1.0d)
							error = Strings.Exceed_1;
						else
							_additionalDepth = val;
					}
					else if (sender == edtAddDrillingDepth)
					{
						if (val > 1.0d)
							error = Strings.Exceed_1;
						else
							_addDrillingDepth = val;
					}
					else if (sender == edtLifting)
						_lifting = val;
					else if (sender == edtSmallDetailSize)
						_smallDetailSize = val;
					else if (sender == edtSmallDetailLast)
						_smallDetailLast = val;
					else if (sender == edtOutLast)
						_outDetailLast = val;
					else if (sender == edtInLast)
						_inDetailLast = val;
					else if (sender == edtDrillinStep)
						_drillinStep = val;
					else if (sender == edtZigzagOut)
						_zigzagOut = val;
					else if (sender == edtZigzagInner)
						_zigzagInner = val;
					else if (sender == edtMinScrap)
						_scrapSize = val;
					else if (sender == edtOutAllowance )
					{
						// When an outside tool is selected, its diameter plus the allowance must
						// stay below _cutBladeWidth. For example, with a diameter of 6 and a blade
						// width of 6.5, a value of 0.4 gives 6.4 and is accepted, while 0.5 gives
						// 6.5, which is not below 6.5, so it is rejected.
						if (val > 1.0d)
							error = Strings.Exceed_1;
						else if (_outsideMillingTool != null)
						{
							if (_outsideMillingTool._diameter + val < _cutBladeWidth)
								_outAllowance = val;
							else
								error = Strings.CuttingWidthExceeded;
						}
						else
							_outAllowance = val;
					}
					else if (sender == edtInAllowance)
					{
						if (val > 1.0d)
							error = Strings.Exceed_1;
						else
							_inAllowance = val;
					}
					else if (sender == edtSmallEnlarge)
						_sizeEnlarge = val;
					// Only accepted values are rewritten: the four fields limited to at most 1 are
					// shown with two decimals, and all others with one.
					if (String.IsNullOrEmpty(error))
					{
						if (sender == edtAdditionalDepth ||
							sender == edtAddDrillingDepth ||
							sender == edtOutAllowance ||
							sender == edtInAllowance)
							box.Text = val.round(2);
						else
							box.Text = val.round(1);
					}
				}
			}
			// An empty error string clears any earlier error marker on the box.
			errorProvider.SetError(box, error);
		}
		#endregion

		private void OnDrillingTool(object sender, EventArgs e)
		{
			// check is always true, so this handler turns on the drilling-tool and step controls
			// whatever the sender's state.
			bool check = true;
			labelMillDrilling.Enabled = check;
			cmbDrillingTool.Enabled = check;
			labelMillStep.Enabled = check;
			edtDrillinStep.Enabled = check;
			label13.Enabled = check;
		}


		#region deepening volume
		void OnRoundContour(object sender, EventArgs e)
		{
			_roundContour = !rbtLines.Checked; // == true 按轮廓分条加工
		}

		void OnOutDeeping(object sender, EventArgs e)
		{
			// Line deepening turns on the steps checkbox and turns off the zigzag controls; the
			// other choice does the reverse.
			bool check = rbtOutDeepeningLine.Checked;
			chkOusideStepsDeepening.Enabled = check;
			label12.Enabled = !check;
			edtZigzagOut.Enabled = !check;
			label14.Enabled = !check;
		}

		void OnInnerDeeping(object sender, EventArgs e)
		{
			bool check = rbtInnerDeepeningLine.Checked;
			chkInsideStepsDeepening.Enabled=check;
			label16.Enabled = !check;
			edtZigzagInner.Enabled = !check;
			label15.Enabled = !check;
		}
		#endregion

		void OnMinScrap(object sender, EventArgs e)
		{
			bool check = chkRectScrap.Checked;
			label19.Enabled = check;
			edtMinScrap.Enabled = check;
			label17.Enabled = check;
		}

		void OnStepDrilling(object sender, EventArgs e)
		{
			bool check = chkSteps.Checked;
			labelMillStep.Enabled = check;
			edtDrillinStep.Enabled = check;
			label13.Enabled = check;
		}

		void OnOutAllowance()
		{
			// 任意一个层数大于1，就可以填写外部预留面积
			bool check = (Int32)smallUD.Value > 1 || (Int32)outUD.Value > 1;
			edtOutAllowance.Enabled =  check;
			label36.Enabled =  check;
			label37.Enabled = check;
		}

		void OnSmallSteps(object sender, EventArgs e)
		{
            // smallUD affects three groups of controls: its own last-step field, the outside
            // allowance and the last-step speed. All three are worked out again here.
            bool check = ((Int32)smallUD.Value > 1);
            edtSmallDetailLast.Enabled = check;
            lblLastStep.Enabled = check;
			label9.Enabled = check;
			OnOutAllowance();
            OnLastStepSpeedEnable();
        }

		void OnOutSteps(object sender, EventArgs e)
		{
            // outUD also feeds OnOutAllowance, so changing either counter can turn the outside
            // allowance on. OnLastStepSpeedEnable still depends only on smallUD.
            bool check = ((Int32)outUD.Value > 1);
            edtOutLast.Enabled = check;
			label35.Enabled = check;
			label33.Enabled = check;
            OnOutAllowance();
            OnLastStepSpeedEnable();
        }

		void OnInnerStep(object sender, EventArgs e)
		{
			bool check = ((Int32)innerUD.Value > 1);
			edtInLast.Enabled = check;
			label31.Enabled = check;
			label24.Enabled = check;
			// The inside allowance depends only on the inner counter, unlike the outside
			// allowance, which depends on two counters.
			edtInAllowance.Enabled = check;
			label40.Enabled = check;
			label39.Enabled = check;
		}

		void OnEnlarge(object sender, EventArgs e)
		{
			bool check = chkEnlarge.Checked;
			_enlarge = check;
			edtSmallEnlarge.Enabled = check;
			label41.Enabled = check;
		}

        void OnLastStepSpeed(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box == null)
                return;
            double val = Parser.ParseDouble(box.Text);
            string error = String.Empty;
            if (double.IsNaN(val))
                error = "NaN";
            else
            {
                if (val < 0.0d)
                    error = Strings.NegativValue;
                else
                {
					// The last-step speed is limited to the range 0 to 1. Values outside that
					// range set an error and leave _lastStepSpeed unchanged.
					if (val > 1.0d)
						error = Strings.Exceed_1;
					else
						_lastStepSpeed = val;
                    if (String.IsNullOrEmpty(error))
                    {
                        box.Text = val.round(2);
                    }
                }
            }
            errorProvider.SetError(box, error);
        }
        void OnLastStepSpeedEnable()
        {
            // Only smallUD decides this, even when the call comes from OnOutSteps.
            bool enable = ((Int32)smallUD.Value > 1);
            edtLastSpeed.Enabled = enable;
            label42.Enabled = enable;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit Dispose call; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
