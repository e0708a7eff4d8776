/*
 * Event handlers for a configuration dialog that edits a settings object and a list of GcodeTool
 * entries. Numeric text fields are checked when focus leaves them, and accepted values are cached
 * in private fields. OnOK later copies those cached values, together with the check box, radio
 * button, up-down and combo states, into _settings, saves it and calls saveToolList. The tool list
 * is kept sorted by name and shown in ToolList, with each item's Tag pointing to its GcodeTool.
 * After an add, edit or delete, the milling, saw cut and slot combos are refilled, and their
 * change handlers map the selected index back into _millingList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Manager.Properties;
using CyteRel.WinApp;

namespace CyteRel.Works.Manager
{
    public partial class HoldLNC_ConfigurationForm : ErrorHandlingForm
    {
        #region Event Handlers

        /// <summary>
        /// Saves former updated dialog settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOK(object sender, EventArgs e)
        {
            // Text fields are trimmed before storing. The numeric settings further down come from
            // the cached fields set by OnLeaveDouble and OnLastStepSpeed, not from the boxes, so a
            // value that failed validation is not saved and the last accepted value is written
            // instead.
            _settings.HoldLncTaskFolder = edtProgramFolder.Text.Trim();
            _settings.HoldLncLabelTemplate = edtLabelTemplate.Text.Trim();
            _settings.HoldLncAddTaskName = chkTaskName.Checked;
            _settings.HoldLncAddMaterialName = chkMaterialName.Checked;
            _settings.HoldLncAddTaskDay = chkTaskDay.Checked;
            _settings.HoldLncAddTaskMonth = chkTaskMonth.Checked;
            _settings.HoldLncAddTaskYear = chkTaskYear.Checked;
            _settings.HoldLncFaceDrilling = chkFaceDrilling.Checked;
            _settings.HoldLncInnerContourMilling = chkInnerContourMilling.Checked;
            _settings.HoldLncOuterContourMilling = chkOuterContourMilling.Checked;
            _settings.HoldLncSawCut = chkSawcut.Checked;
            _settings.HoldLncGenerateLabels = chkGenerateLabels.Checked;
            // _addDrillingDepth, _additionalDepth, the zigzag, last-step and allowance values were
            // limited by OnLeaveDouble to non-negative numbers, and some of them to at most 1.
            _settings.HoldLncAddDepth = _addDrillingDepth;
            // The clockwise flags for outside and inside contours are read from separate radio
            // buttons and stored independently of each other.
            _settings.HoldLncClockwiseOut = rbtClockwiseOut.Checked;
            _settings.HoldLncClockwiseIn = rbtClockwiseIn.Checked;
            _settings.HoldLncAdditionalDepth = _additionalDepth;
            _settings.HoldLncCreateFolder = chkCreateFolder.Checked;
            _settings.HoldLncFileAsFolder = chkFileAsFolder.Checked;
            _settings.HoldLncZigzagOut = _zigzagOut;
            _settings.HoldLncZigzagInner = _zigzagInner;
            _settings.HoldLncFrontSide = rbtFronSide.Checked;
            _settings.HoldLncRoundContour = _roundContour;
            _settings.HoldLncOutZigzag = rbtOutDeepeningZigzag.Checked;
            _settings.HoldLncInZigzag = rbtInnerDeepeningZigzag.Checked;
            _settings.HoldLncSmallDetailSize = _smallDetailSize;
            _settings.HoldLncSmallDetailLast = _smallDetailLast;
            _settings.HoldLncOutlDetailLast = _outDetailLast;
            _settings.HoldLncInDetailLast = _inDetailLast;
            _settings.HoldLncOutAllowance = _outAllowance;
            _settings.HoldLncInAllowance = _inAllowance;

            // The sorting radio buttons are turned into a numeric code stored in
            // HoldLncSmallFirst: no sorting gives 1, by size 2, by perimeter 3, by square 4. If
            // none is checked the code stays 0, so choosing rbtBySize stores 2.
            int detailsOrder = 0;
            if (rbtNoSorting.Checked)
                detailsOrder = 1;
            else if (rbtBySize.Checked)
                detailsOrder = 2;
            else if (rbtByPerimeter.Checked)
                detailsOrder = 3;
            else if (rbtBySquare.Checked)
                detailsOrder = 4;
            _settings.HoldLncSmallFirst = detailsOrder;

            _settings.HoldLncOusideStepsDeepening = chkOusideStepsDeepening.Checked;
            _settings.HoldLncInsideStepsDeepening = chkInsideStepsDeepening.Checked;
            _settings.HoldLncLifting = _lifting;
            _settings.HoldLncDrillingStep = _drillinStep;
            _settings.HoldLncDrillingBySteps = chkSteps.Checked;
            _settings.HoldLncDrillingMovementDiameter = rbtDiameter.Checked;
            _settings.HoldLncThroughDrillingFromFront = chkThroughFromFront.Checked;

            // A tool's Guid is written only when a tool has been picked in the matching combo.
            // With no selection, the previously saved Guid in _settings is left unchanged instead
            // of being cleared.
            if (_outsideMillingTool != null)
                _settings.HoldLncOutsideMilling = _outsideMillingTool._guid.ToString();

            if (_insideMillingTool != null)
                _settings.HoldLncInsideMilling = _insideMillingTool._guid.ToString();

            if (_drillingMillingTool != null)
                _settings.HoldLncDrillingMilling = _drillingMillingTool._guid.ToString();

            if (_sawCutMillingTool != null)
                _settings.HoldLncXsawcut = _sawCutMillingTool._guid.ToString();

            _settings.HoldLncSawCatsFirst = rbtSawCatsFirst.Checked;

            if (_slotTool != null)
                _settings.HoldLncSlot = _slotTool._guid.ToString();

            _settings.HoldLncSlotFirst = rbtSlotsFirst.Checked;
            _settings.HoldLncOneLabel = rbrOneLabel.Checked;
            // NumericUpDown.Value is a decimal, and the cast to int drops any fractional part
            // before the step counts are stored.
            _settings.HoldLncSmallSteps = (int)smallUD.Value;
            _settings.HoldLncOutSteps = (int)outUD.Value;
            _settings.HoldLncInnerSteps = (int)innerUD.Value;
            _settings.HoldLncSawCutSteps = (int)SawCutUD.Value;
            _settings.HoldLncSlotSteps = (int)SlotUD.Value;
            _settings.HoldLncCutScrapSize = _scrapSize;
            _settings.HoldLncCutScrap = chkRectScrap.Checked;
            _settings.HoldLncPickUpTool = chkPickUpTool.Checked;
            _settings.HoldLncEndToEndNumeration = chkEndToEndNumeration.Checked;
            // SelectedIndex is stored as is, so it is -1 when no rotation entry is selected.
            _settings.HoldLncTicketRotation = cmbTicketRotation.SelectedIndex;
            _settings.HoldLncEnlarge = _enlarge;
            _settings.HoldLncSmallEnlarge = _sizeEnlarge;
            _settings.HoldLncLastStepSpeed = _lastStepSpeed;
            _settings.HoldLncVacuumOn = chkVacuumOn.Checked;
            _settings.HoldLncAspirationOn = chkAspirationOn.Checked;
            _settings.HoldLncLoading = chkLoading.Checked;
            _settings.HoldLncVacuumOff = chkVacuumOff.Checked;
            _settings.HoldLncUnloading = chkUnloading.Checked;
            // The settings are saved first and the tool list afterwards, so both are persisted
            // each time OK is pressed.
            _settings.Save();
            saveToolList();
        }

        /// <summary>
        /// Browse XML file of label template
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseTemplate(object sender, EventArgs e)
        {
            // The label component's OpenXml is given the current template path. A null or empty
            // result is treated as no file chosen and leaves both the settings and the text box
            // untouched.
            CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
            string file = label.OpenXml(_settings.HoldLncLabelTemplate, true);
            if (string.IsNullOrEmpty(file))
                return;
            // Unlike the other fields, a newly browsed template is saved at once. The text box is
            // then updated so that a later OnOK, which reads edtLabelTemplate, keeps the same
            // path.
            _settings.HoldLncLabelTemplate = file;
            _settings.Save();
            edtLabelTemplate.Text = _settings.HoldLncLabelTemplate;
        }

        /// <summary>
        /// Compares two tool objects by their names
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int ToolCompare(GcodeTool x, GcodeTool y)
        {
            // String.Compare here is culture-sensitive and ordinal case rules do not apply. A null
            // tool name sorts before any non-null name, and two nulls compare as equal.
            return String.Compare(x._toolName, y._toolName);
        }

        /// <summary>
        /// Loads sorted tool list
        /// </summary>
        private void updateList()
        {
            // The sort reorders _toolList in place, so list positions change after every call.
            // Handlers therefore find tools through the ListView item's Tag or Guid, not by index.
            _toolList.Sort(ToolCompare);

            // BeginUpdate/EndUpdate stop ToolList from redrawing for each item while it is cleared
            // and refilled.
            ToolList.BeginUpdate();
            ToolList.Items.Clear();

            int i;
            GcodeTool tool;
            for (i = 0; i < _toolList.Count; ++i)
            {
                tool = _toolList[i];
                ListViewItem item = ToolList.Items.Add(tool._toolName);
                // The Tag holds the GcodeTool object itself, which lets the selection, edit,
                // delete and copy handlers act on the tool without a separate lookup.
                item.Tag = tool;
            }
            ToolList.EndUpdate();
        }

        /// <summary>
        /// Adds new tool to the list if user's input corresponds to requirements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddTool(object sender, EventArgs e)
        {
            // Passing null opens the tool dialog for a new tool. Cancelling returns before
            // anything in the list changes.
            SyntecToolForm dlg = new SyntecToolForm(null);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // The dialog's Tool is wrapped in a new GcodeTool before it is added to the list.
            GcodeTool tool = new GcodeTool(dlg.Tool);

            _toolList.Add(tool);
            // The list view and all three tool combos are rebuilt so that they show the new tool.
            updateList();
            FillMillingComdo();
            FillSawcutCombo();
            FillSlotCombo();
        }

        /// <summary>
        /// Index change handler. Loads tool parameters from the corresponding to index object 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected item is used. An empty selection, or an item without a Tag,
            // clears the detail text boxes and leaves chkMilling as it was.
            ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
            ListViewItem item = null;
            if (items.Count > 0)
                item = items[0];
            if (item == null || item.Tag == null)
            {
                edtToolName.Text = string.Empty;
                edtSpindleNumber.Text = string.Empty;
                edtDiameter.Text = string.Empty;
                edtStep.Text = string.Empty;
                edtRotationSpeed.Text = string.Empty;
                edtWorkingFeed.Text = string.Empty;
                return;
            }

            //update tool information
            GcodeTool tool = item.Tag as GcodeTool;
            if (tool != null)
            {
                edtToolName.Text = tool._toolName;
                edtSpindleNumber.Text = tool._spindleNumber.ToString() ?? "";
                // Each numeric tool value is turned into display text through Round.round with
                // precision argument 1 and '.' as the separator argument.
                edtDiameter.Text = drarebex.util.Round.round(tool._diameter, 1, '.', true);
                edtStep.Text = drarebex.util.Round.round(tool._step, 1, '.', true);
                edtRotationSpeed.Text = drarebex.util.Round.round(tool._rotationSpeed, 1, '.', true);
                edtWorkingFeed.Text = drarebex.util.Round.round(tool._workingFeed, 1, '.', true);
                chkMilling.Checked = tool._millingTool;
            }
        }

        /// <summary>
        /// Handles tool editing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
            ListViewItem item = null;
            if (items.Count > 0)
                item = items[0];
            // Edit, delete and copy all work only on the first selected item, and all return
            // quietly when nothing with a Tag is selected.
            if (item == null || item.Tag == null)
                return;
            GcodeTool tool = item.Tag as GcodeTool;
            if (tool != null)
            {
                // The selected tool is passed to the dialog for editing. Only an OK result goes on
                // to replace it in the list.
                SyntecToolForm dlg = new SyntecToolForm(tool);
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                int i;
                int index = -1;
                // The edited entry is found by Guid, not by reference. If no entry has that Guid,
                // index stays -1 and the list is left unchanged.
                for (i = 0; i < _toolList.Count; i++)
                {
                    if (_toolList[i]._guid.Equals(tool._guid))
                    {
                        index = i;
                        break;
                    }
                }

                if (index >= 0)
                {
                    // The entry at the found position is replaced by a new GcodeTool built from
                    // the dialog's Tool. The list and combos are then rebuilt so their Tags and
                    // entries point to the replacement.
                    tool = new GcodeTool(dlg.Tool);

                    _toolList[index] = tool;
                    updateList();
                    FillMillingComdo();
                    FillSawcutCombo();
                    FillSlotCombo();
                }
            }
        }

        /// <summary>
        /// Handles tool deletion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDelTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
            ListViewItem item = null;
            if (items.Count > 0)
                item = items[0];
            if (item == null || item.Tag == null)
                return;
            GcodeTool tool = item.Tag as GcodeTool;
            if (tool != null)
            {
                // List.Remove removes only the first element that Equals the selected tool, and it
                // does nothing if no element matches.
                _toolList.Remove(tool);
                updateList();
                FillMillingComdo();
                FillSawcutCombo();
                FillSlotCombo();
            }
        }

        /// <summary>
        /// Duplicates existing tool and adds it to the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopyTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = ToolList.SelectedItems;
            ListViewItem item = null;
            if (items.Count > 0)
                item = items[0];
            if (item == null || item.Tag == null)
                return;
            GcodeTool tool = item.Tag as GcodeTool;
            if (tool != null)
            {
                // The copy gets a fresh Guid so that later Guid lookups, such as the one in
                // OnEditTool, can tell it apart from the original.
                GcodeTool newTool = new GcodeTool(tool);
                newTool._guid = Guid.NewGuid();

                // The list view is rebuilt after the copy is added, and the copy appears in name
                // order next to its original.
                _toolList.Add(newTool);
                updateList();
            }
        }

        /// <summary>
        /// Change outside milling tool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutsideMillingToolChanged(object sender, EventArgs e)
        {
            // The combo's SelectedIndex is used directly as an index into _millingList, so the
            // combo entries must be in the same order as that list. An index of -1 or one out of
            // range keeps the previously chosen tool.
            int i = cmbOutsideContour.SelectedIndex;
            if (i >= 0 && i < _millingList.Count)
                _outsideMillingTool = _millingList[i];
        }

        /// <summary>
        /// Inside milling tool change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsideMillingToolChanged(object sender, EventArgs e)
        {
            // This follows the same index-to-_millingList mapping as the outside contour combo.
            int i = cmbInnerContour.SelectedIndex;
            if (i >= 0 && i < _millingList.Count)
                _insideMillingTool = _millingList[i];
        }

        /// <summary>
        /// Milling tool for faces Index change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrillingMillingToolChanged(object sender, EventArgs e)
        {
            // This uses the same mapping for the tool chosen for drilling.
            int i = cmbDrillingTool.SelectedIndex;
            if (i >= 0 && i < _millingList.Count)
                _drillingMillingTool = _millingList[i];
        }

        /// <summary>
        /// Change saw cut tool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SawcutToolChanged(object sender, EventArgs e)
        {
            // The saw cut combo also indexes _millingList, not a separate saw tool list.
            int i = cmbXsawcut.SelectedIndex;
            if (i >= 0 && i < _millingList.Count)
                _sawCutMillingTool = _millingList[i];
        }

        /// <summary>
        /// Change slot tool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SlotToolChanged(object sender, EventArgs e)
        {
            // The slot combo also indexes _millingList.
            int i = cmbSlot.SelectedIndex;
            if (i >= 0 && i < _millingList.Count)
                _slotTool = _millingList[i];
        }

        /// <summary>
        /// Validates input on leaving "double-text-field" input field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeaveDouble(object sender, EventArgs e)
        {
            // This is shared by many text boxes and chooses the target field by comparing sender
            // with each box. It returns without any action if the sender is not a TextBox.
            TextBox box = sender as TextBox;
            if (box == null)
                return;

            double val = Parser.ParseDouble(box.Text);
            string error = string.Empty;

            // Parser.ParseDouble producing NaN is reported with the literal text "NaN", and any
            // negative number is rejected. In both cases the cached field keeps its old value.
            if (double.IsNaN(val))
                error = "NaN";
            else if (val < 0)
                error = Strings.NegativValue;
            else
            {
                // Depth and allowance fields are fractions limited to the range 0 to 1. For
                // example, 0.35 is accepted, while 1.2 sets Strings.Exceed_1 and leaves
                // _additionalDepth unchanged.
                if (sender == edtAdditionalDepth)
                {
                    if (val > 1)
                        error = Strings.Exceed_1;
                    else
                        _additionalDepth = val;
                }
                else if (sender == edtAddDrillingDepth)
                {
                    if (val > 1)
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
                else if (sender == edtOutAllowance)
                {
                    if (val > 1)
                        error = Strings.Exceed_1;
                    else if (_outsideMillingTool != null)
                    {
                        // While an outside tool is chosen, the outside allowance is accepted only
                        // if its diameter plus the allowance stays below _cutBladeWidth. For
                        // example, with a 12 mm tool and a 12.5 mm blade width, 0.4 gives 12.4 and
                        // is kept, but 0.5 gives 12.5 and is rejected.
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
                    if (val > 1)
                        error = Strings.Exceed_1;
                    else
                        _inAllowance = val;
                }
                else if (sender == edtSmallEnlarge)
                    _sizeEnlarge = val;

                // Only accepted input is reformatted. The fraction fields use precision argument 2
                // and the others 1, so a rejected entry stays in the box as typed, next to its
                // error mark.
                if (String.IsNullOrEmpty(error))
                {
                    if (sender == edtAdditionalDepth || sender == edtAddDrillingDepth || sender == edtOutAllowance
                        || sender == edtInAllowance)
                        box.Text = drarebex.util.Round.round(val, 2, '.', true);
                    else
                        box.Text = drarebex.util.Round.round(val, 1, '.', true);
                }
            }
            // A non-empty message shows the error icon on the box, while an empty string removes
            // any earlier error from it.
            errorProvider.SetError((Control)box, error);
        }

        /// <summary>
        /// Handles change of radiobutton "rbtDrillingByDrill"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDrillingTool(object sender, EventArgs e)
        {
            // The milling-drilling controls are enabled only when drilling is not done by drill.
            // OnStepDrilling also switches labelMillStep, edtDrillinStep and label43, so whichever
            // of the two handlers runs last sets their final state.
            bool enable = !rbtDrillingByDrill.Checked;
            labelMillDrilling.Enabled = enable;
            cmbDrillingTool.Enabled = enable;
            labelMillStep.Enabled = enable;
            edtDrillinStep.Enabled = enable;
            label43.Enabled = enable;
        }

        /// <summary>
        /// Handles change of radiobutton "round contour"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRoundContour(object sender, EventArgs e)
        {
            // _roundContour becomes true whenever the lines option is not selected.
            _roundContour = !rbtLines.Checked;
        }

        /// <summary>
        /// Handles change of outside deepening radio buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOutDeeping(object sender, EventArgs e)
        {
            // Line deepening enables the step-deepening check box, and zigzag deepening enables
            // the outside zigzag field and its labels. Exactly one of the two groups is enabled at
            // a time.
            bool enable = rbtOutDeepeningLine.Checked;
            chkOusideStepsDeepening.Enabled = enable;
            label12.Enabled = !enable;
            edtZigzagOut.Enabled = !enable;
            label14.Enabled = !enable;
        }

        /// <summary>
        /// Handles change of inside deepening radio buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInnerDeeping(object sender, EventArgs e)
        {
            // This is the same switch as OnOutDeeping, applied to the inside contour controls.
            bool enable = rbtInnerDeepeningLine.Checked;
            chkInsideStepsDeepening.Enabled = enable;
            label16.Enabled = !enable;
            edtZigzagInner.Enabled = !enable;
            label15.Enabled = !enable;
        }

        /// <summary>
        /// Handles selecting cutting rectangular scrap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMinScrap(object sender, EventArgs e)
        {
            // The minimum scrap size field is editable only while rectangular scrap cutting is
            // checked.
            bool enable = chkRectScrap.Checked;
            label19.Enabled = enable;
            edtMinScrap.Enabled = enable;
            label17.Enabled = enable;
        }

        /// <summary>
        /// Handles state change of "Steps" check box of drilling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStepDrilling(object sender, EventArgs e)
        {
            // The drilling step field and its labels follow the "Steps" check box.
            bool enable = chkSteps.Checked;
            labelMillStep.Enabled = enable;
            edtDrillinStep.Enabled = enable;
            label43.Enabled = enable;
        }

        /// <summary>
        /// Sets availability of out allowance fields
        /// </summary>
        private void OnOutAllowance()
        {
            // The outside allowance is editable when either the small-detail or the outside step
            // count is above 1. For example, small 1 and outside 3 enables it, while both at 1
            // disables it.
            bool enable = (int)smallUD.Value > 1 || (int)outUD.Value > 1;
            edtOutAllowance.Enabled = enable;
            label36.Enabled = enable;
            label37.Enabled = enable;
        }

        /// <summary>
        /// Updates "SmallStep" enabling on change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSmallSteps(object sender, EventArgs e)
        {
            // A last-step value applies only with more than one pass, so the field is enabled only
            // for counts of 2 or more. The shared helpers are then re-evaluated because they also
            // depend on this counter.
            bool enable = (int)smallUD.Value > 1;
            edtSmallDetailLast.Enabled = enable;
            lblLastStep.Enabled = enable;
            label9.Enabled = enable;
            OnOutAllowance();
            OnLastStepSpeedEnable();
        }

        /// <summary>
        /// Updates "OutStep" enabling on change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOutSteps(object sender, EventArgs e)
        {
            // This is the same rule as OnSmallSteps, applied to the outside step counter.
            bool enable = (int)outUD.Value > 1;
            edtOutLast.Enabled = enable;
            label35.Enabled = enable;
            label33.Enabled = enable;
            OnOutAllowance();
            OnLastStepSpeedEnable();
        }

        /// <summary>
        /// Updates "innerStep" enabling on change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInnerStep(object sender, EventArgs e)
        {
            // The inside counter controls both the inside last-step field and the inside allowance
            // directly, because no other counter affects them.
            bool enable = (int)innerUD.Value > 1;
            edtInLast.Enabled = enable;
            label31.Enabled = enable;
            label24.Enabled = enable;
            edtInAllowance.Enabled = enable;
            label40.Enabled = enable;
            label39.Enabled = enable;
        }

        /// <summary>
        /// Handles "chkEnlarge" check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnlarge(object sender, EventArgs e)
        {
            // The checkbox state is cached in _enlarge for OnOK, and it also enables the
            // enlargement size field.
            bool enable = chkEnlarge.Checked;
            _enlarge = enable;
            edtSmallEnlarge.Enabled = enable;
            label41.Enabled = enable;
        }

        /// <summary>
        /// Validates input on leaving "last step speed" input field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLastStepSpeed(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            if (box == null)
                return;

            // The checks are the same as in OnLeaveDouble: NaN, negative, and above 1 are
            // rejected. Accepted values are cached in _lastStepSpeed and shown with precision
            // argument 2.
            double val = Parser.ParseDouble(box.Text);
            string error = string.Empty;

            if (double.IsNaN(val))
                error = "NaN";
            else if (val < 0)
                error = Strings.NegativValue;
            else
            {
                if (val > 1)
                    error = Strings.Exceed_1;
                else
                    _lastStepSpeed = val;

                if (String.IsNullOrEmpty(error))
                    box.Text = drarebex.util.Round.round(val, 2, '.', true);
            }
            errorProvider.SetError((Control)box, error);
        }

        /// <summary>
        /// Updates "LastStepSpeed" enabling on change of small or out details steps number
        /// </summary>
        private void OnLastStepSpeedEnable()
        {
            // This uses the same condition as OnOutAllowance, so the last-step speed field and the
            // outside allowance are enabled or disabled together.
            bool enable = (int)smallUD.Value > 1 || (int)outUD.Value > 1;
            edtLastSpeed.Enabled = enable;
            label42.Enabled = enable;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not from a finalizer. The base class is always called so that the form releases its
            // own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
