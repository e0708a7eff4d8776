/*
 * Event handlers for a configuration dialog that keeps a sortable list of G-code tools, picks
 * milling tools for several machining operations, and checks numeric settings typed into text
 * boxes. The tool list `_toolList` is the shared state: add, edit, delete and copy change it, then
 * `updateList` re-sorts it and rebuilds the ListView, and the fill methods rebuild the tool
 * combos. The combo handlers map a selected position back into `_millingList` and store the chosen
 * tool in a field. Text boxes are checked when focus leaves them, and accepted values are written
 * to private fields. Check boxes, radio buttons and up-down counters switch related controls on or
 * off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using drarebex.util;
using CyteRel.WinApp;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Strings = CyteRel.Works.Manager.Properties.Strings;
using CyteRel.Works.Manager.Properties;

namespace CyteRel.Works.Manager
{
    public partial class BeaverConfigurationForm : ErrorHandlingForm
    {
        /// <summary>
        /// Lets the user pick a new label template, starting from the current one. A null or empty
        /// result counts as a cancel and leaves the setting as it was. Any other result is saved to
        /// the settings at once, not when this dialog is confirmed, and then shown in
        /// `edtLabelTemplate`.
        /// </summary>
        private void BrowseTemplate(object sender, EventArgs e)
        {
            string newLabelTemplate = new CyteRel.WinApp.Label.Label().OpenXml(this._settings.BeaverLabelTemplate, true);
            if (string.IsNullOrEmpty(newLabelTemplate))
                return;
            this._settings.BeaverLabelTemplate = newLabelTemplate;
            this._settings.Save();
            this.edtLabelTemplate.Text = this._settings.BeaverLabelTemplate;
        }

        /// <summary>
        /// Orders tools by `_toolName` using `string.Compare`, which is culture-sensitive and sorts
        /// a null name before any other string. `updateList` passes it to `List.Sort`.
        /// </summary>
        public static int ToolCompare(GcodeTool x, GcodeTool y)
        {
            return string.Compare(x._toolName, y._toolName);
        }

        /// <summary>
        /// Sorts `_toolList` in place, then rebuilds the ListView from it in the same order. Each
        /// item's `Tag` holds the `GcodeTool` object itself, which is how the selection handlers
        /// get back to the tool. `BeginUpdate`/`EndUpdate` keep the control from redrawing for
        /// every added item.
        /// </summary>
        private void updateList()
        {
            this._toolList.Sort(new Comparison<GcodeTool>(ToolCompare));
            this.ToolList.BeginUpdate();
            this.ToolList.Items.Clear();
            for (int index = 0; index < this._toolList.Count; ++index)
            {
                GcodeTool listItem = this._toolList[index];
                this.ToolList.Items.Add(listItem._toolName).Tag = (object)listItem;
            }
            this.ToolList.EndUpdate();
        }

        /// <summary>
        /// Opens the tool dialog with no tool, so it starts empty. Only on OK is a new `GcodeTool`
        /// built from the dialog's result and added. The list and all three tool combos are then
        /// rebuilt so the new tool can be chosen at once.
        /// </summary>
        private void OnAddTool(object sender, EventArgs e)
        {
            SyntecToolForm syntecToolForm = new SyntecToolForm((GcodeTool)null);
            if (syntecToolForm.ShowDialog() != DialogResult.OK)
                return;
            GcodeTool gcodeTool = new GcodeTool(syntecToolForm.Tool);
            this._toolList.Add(gcodeTool);
            this.updateList();
            this.FillMillingComdo();
            this.FillSawcutCombo();
            this.FillSlotCombo();
        }

        /// <summary>
        /// Shows the first selected tool in the read-only detail fields. Diameter, speed and feed
        /// are formatted with `Round.round` using 1 as the digit argument. When nothing is selected
        /// the text fields are cleared, but `chkMilling` keeps its last state.
        /// </summary>
        private void OnIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = this.ToolList.SelectedItems;
            ListViewItem listViewItem = (ListViewItem)null;
            if (selectedItems.Count > 0)
                listViewItem = selectedItems[0];
            if (listViewItem == null || listViewItem.Tag == null)
            {
                this.edtToolName.Text = string.Empty;
                this.edtSpindleNumber.Text = string.Empty;
                this.edtDiameter.Text = string.Empty;
                this.edtRotationSpeed.Text = string.Empty;
                this.edtWorkingFeed.Text = string.Empty;
            }
            else
            {
                GcodeTool tag = listViewItem.Tag as GcodeTool;
                if (tag != null)
                {
                    this.edtToolName.Text = tag._toolName;
                    this.edtSpindleNumber.Text = tag._spindleNumber.ToString() ?? "";
                    this.edtDiameter.Text = Round.round(tag._diameter, 1, '.', true);
                    this.edtRotationSpeed.Text = Round.round(tag._rotationSpeed, 1, '.', true);
                    this.edtWorkingFeed.Text = Round.round(tag._workingFeed, 1, '.', true);
                    this.chkMilling.Checked = tag._millingTool;
                }
            }
        }

        /// <summary>
        /// Opens the tool dialog on the selected tool. On OK the tool is found in `_toolList` by
        /// `_guid`, not by reference, and a new `GcodeTool` built from the dialog's result replaces
        /// it at that index. If no entry has that guid, nothing changes. The loop stops at the
        /// first match, so each tool needs its own guid.
        /// </summary>
        private void OnEditTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = this.ToolList.SelectedItems;
            ListViewItem listViewItem = (ListViewItem)null;
            if (selectedItems.Count > 0)
                listViewItem = selectedItems[0];
            if (listViewItem == null || listViewItem.Tag == null)
                return;
            GcodeTool tag = listViewItem.Tag as GcodeTool;
            if (tag == null)
                return;
            SyntecToolForm syntecToolForm = new SyntecToolForm(tag);
            if (syntecToolForm.ShowDialog() != DialogResult.OK)
                return;
            int index = -1;
            for (int i = 0; i < this._toolList.Count; ++i)
            {
                if (this._toolList[i]._guid.Equals(tag._guid))
                {
                    index = i;
                    break;
                }
            }
            // The list is re-sorted afterwards, so the edited tool may move to another position.
            if (index < 0)
                return;
            GcodeTool gcodeTool = new GcodeTool(syntecToolForm.Tool);
            this._toolList[index] = gcodeTool;
            this.updateList();
            this.FillMillingComdo();
            this.FillSawcutCombo();
            this.FillSlotCombo();
        }

        /// <summary>
        /// Removes the selected tool object, which is the same object `updateList` stored in the
        /// item's `Tag`. The combos are then rebuilt, because the removed tool may have been one of
        /// their choices.
        /// </summary>
        private void OnDelTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = this.ToolList.SelectedItems;
            ListViewItem listViewItem = (ListViewItem)null;
            if (selectedItems.Count > 0)
                listViewItem = selectedItems[0];
            if (listViewItem == null || listViewItem.Tag == null)
                return;
            GcodeTool tag = listViewItem.Tag as GcodeTool;
            if (tag == null)
                return;
            this._toolList.Remove(tag);
            this.updateList();
            this.FillMillingComdo();
            this.FillSawcutCombo();
            this.FillSlotCombo();
        }

        /// <summary>
        /// Adds a copy of the selected tool to the list and refreshes only the ListView.
        /// </summary>
        private void OnCopyTool(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = this.ToolList.SelectedItems;
            ListViewItem listViewItem = (ListViewItem)null;
            if (selectedItems.Count > 0)
                listViewItem = selectedItems[0];
            if (listViewItem == null || listViewItem.Tag == null)
                return;
            GcodeTool tag = listViewItem.Tag as GcodeTool;
            if (tag == null)
                return;
            GcodeTool gcodeTool = new GcodeTool(tag);
            // The copy gets a fresh guid; with the original's guid, `OnEditTool`'s lookup would
            // stop at whichever of the two came first in the list.
            gcodeTool._guid = Guid.NewGuid();
            this._toolList.Add(gcodeTool);
            this.updateList();
        }

        /// <summary>
        /// The combo's selected position is used as an index into `_millingList`, so the combo
        /// items must follow that list's order. A position of -1 (no selection) or one past the
        /// list's end leaves the previously chosen tool in place. The four handlers below work the
        /// same way for their own combo and field.
        /// </summary>
        private void OutsideMillingToolChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cmbOutsideContour.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= this._millingList.Count)
                return;
            this._outsideMillingTool = this._millingList[selectedIndex];
        }

        private void InsideMillingToolChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cmbInnerContour.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= this._millingList.Count)
                return;
            this._insideMillingTool = this._millingList[selectedIndex];
        }

        private void DrillingMillingToolChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cmbDrillingTool.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= this._millingList.Count)
                return;
            this._drillingMillingTool = this._millingList[selectedIndex];
        }

        private void xSawcutToolChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cmbXsawcut.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= this._millingList.Count)
                return;
            this._xSawCutMillingTool = this._millingList[selectedIndex];
        }

        private void SlotToolChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.cmbSlot.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= this._millingList.Count)
                return;
            this._slotTool = this._millingList[selectedIndex];
        }

        /// <summary>
        /// Checks a numeric text box when focus leaves it, using the sender to choose which field
        /// gets the value. A NaN parse result shows the literal text "NaN" as the error. A negative
        /// value is rejected for every box. The depth and allowance boxes also reject values above
        /// 1. A rejected value leaves its field and the box's text unchanged.
        /// </summary>
        private void OnLeaveDouble(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
                return;
            double value = Parser.ParseDouble(textBox.Text);
            string error = string.Empty;
            if (double.IsNaN(value))
            {
                error = "NaN";
            }
            else
            {
                if (value < 0.0)
                    error = Strings.NegativValue;
                else
                {
                    // A box not listed in this chain stores nothing, but its text is still
                    // reformatted below if no error was set.
                    if (sender == this.edtAdditionalDepth)
                    {
                        if (value > 1.0)
                            error = Strings.Exceed_1;
                        else
                            this._additionalDepth = value;
                    }
                    else if (sender == this.edtAddDrillingDepth)
                    {
                        if (value > 1.0)
                            error = Strings.Exceed_1;
                        else
                            this._addDrillingDepth = value;
                    }
                    else if (sender == this.edtLifting)
                        this._lifting = value;
                    else if (sender == this.edtSmallDetailSize)
                        this._smallDetailSize = value;
                    else if (sender == this.edtSmallDetailLast)
                        this._smallDetailLast = value;
                    else if (sender == this.edtOutLast)
                        this._outDetailLast = value;
                    else if (sender == this.edtInLast)
                        this._inDetailLast = value;
                    else if (sender == this.edtDrillinStep)
                        this._drillinStep = value;
                    else if (sender == this.edtZigzagOut)
                        this._zigzagOut = value;
                    else if (sender == this.edtZigzagInner)
                        this._zigzagInner = value;
                    else if (sender == this.edtMinScrap)
                        this._scrapSize = value;
                    else if (sender == this.edtOutAllowance)
                    {
                        if (value > 1.0)
                            error = Strings.Exceed_1;
                        else if (this._outsideMillingTool != null)
                        {
                            // The outside tool diameter plus the allowance must stay below the cut
                            // blade width. With a 6.0 tool and 0.5 allowance, the value is
                            // accepted only when _cutBladeWidth is above 6.5. If no outside tool
                            // is chosen, the value is stored unchecked.
                            if (this._outsideMillingTool._diameter + value < this._cutBladeWidth)
                                this._outAllowance = value;
                            else
                                error = Strings.CuttingWidthExceeded;
                        }
                        else
                            this._outAllowance = value;
                    }
                    else if (sender == this.edtInAllowance)
                    {
                        if (value > 1.0)
                            error = Strings.Exceed_1;
                        else
                            this._inAllowance = value;
                    }
                    else if (sender == this.edtSmallEnlarge)
                        this._sizeEnlarge = value;
                    // Accepted values are rewritten with `Round.round`. The two depth boxes use 2
                    // as the digit argument and all other boxes use 1, so, for example, both depth
                    // boxes keep finer values than the rest.
                    if (string.IsNullOrEmpty(error))
                    {
                        if (sender == this.edtAdditionalDepth || sender == this.edtAddDrillingDepth)
                            textBox.Text = Round.round(value, 2, '.', true);
                        else
                            textBox.Text = Round.round(value, 1, '.', true);
                    }
                }
            }
            // An empty string clears any error shown earlier for this box.
            this.errorProvider.SetError((Control)textBox, error);
        }

        /// <summary>
        /// When drilling is done by a drill, the milling-drill tool, step and pick-up controls are
        /// disabled. `OnStepDrilling` also sets `labelMillStep`, `edtDrillinStep` and `label13`, so
        /// whichever of the two handlers runs last decides their state.
        /// </summary>
        private void OnDrillingTool(object sender, EventArgs e)
        {
            bool enabled = !this.rbtDrillingByDrill.Checked;
            this.labelMillDrilling.Enabled = enabled;
            this.cmbDrillingTool.Enabled = enabled;
            this.labelMillStep.Enabled = enabled;
            this.edtDrillinStep.Enabled = enabled;
            this.label13.Enabled = enabled;
            this.chkPickUpTool.Enabled = enabled;
        }

        /// <summary>
        /// Contours are round unless the lines radio button is checked.
        /// </summary>
        private void OnRoundContour(object sender, EventArgs e)
        {
            this._roundContour = !this.rbtLines.Checked;
        }

        /// <summary>
        /// The line option enables the steps-deepening check box and disables the zigzag controls.
        /// Any other choice does the reverse.
        /// </summary>
        private void OnOutDeeping(object sender, EventArgs e)
        {
            bool isOutDeepeningLine = this.rbtOutDeepeningLine.Checked;
            this.chkOusideStepsDeepening.Enabled = isOutDeepeningLine;
            this.label12.Enabled = !isOutDeepeningLine;
            this.edtZigzagOut.Enabled = !isOutDeepeningLine;
            this.label14.Enabled = !isOutDeepeningLine;
        }

        /// <summary>
        /// Works the same way as `OnOutDeeping`, for the inner contour controls.
        /// </summary>
        private void OnInnerDeeping(object sender, EventArgs e)
        {
            bool isInnerDeepeningLine = this.rbtInnerDeepeningLine.Checked;
            this.chkInsideStepsDeepening.Enabled = isInnerDeepeningLine;
            this.label16.Enabled = !isInnerDeepeningLine;
            this.edtZigzagInner.Enabled = !isInnerDeepeningLine;
            this.label15.Enabled = !isInnerDeepeningLine;
        }

        /// <summary>
        /// The minimum scrap size can be edited only while rectangular scrap is checked.
        /// </summary>
        private void OnMinScrap(object sender, EventArgs e)
        {
            bool enabled = this.chkRectScrap.Checked;
            this.label19.Enabled = enabled;
            this.edtMinScrap.Enabled = enabled;
            this.label17.Enabled = enabled;
        }

        private void OnStepDrilling(object sender, EventArgs e)
        {
            bool isSteps = this.chkSteps.Checked;
            this.labelMillStep.Enabled = isSteps;
            this.edtDrillinStep.Enabled = isSteps;
            this.label13.Enabled = isSteps;
        }

        /// <summary>
        /// The outside allowance is available only when the small-detail or outside counter asks
        /// for more than one step. The decimal counter value is cut to an int before the
        /// comparison, so a value of 1.5 counts as 1 and keeps the controls disabled.
        /// </summary>
        private void OnOutAllowance()
        {
            bool enabled = (int)this.smallUD.Value > 1 || (int)this.outUD.Value > 1;
            this.edtOutAllowance.Enabled = enabled;
            this.label36.Enabled = enabled;
            this.label37.Enabled = enabled;
        }

        /// <summary>
        /// More than one small-detail step enables the last-step field. The allowance and
        /// last-step-speed controls depend on this counter too, so both are re-evaluated here.
        /// </summary>
        private void OnSmallSteps(object sender, EventArgs e)
        {
            bool isSteps = (int)this.smallUD.Value > 1;
            this.edtSmallDetailLast.Enabled = isSteps;
            this.lblLastStep.Enabled = isSteps;
            this.label9.Enabled = isSteps;
            this.OnOutAllowance();
            this.OnLastStepSpeedEnable();
        }

        /// <summary>
        /// Same as `OnSmallSteps` for the outside counter, but only the allowance controls are
        /// re-evaluated, not the last-step speed.
        /// </summary>
        private void OnOutSteps(object sender, EventArgs e)
        {
            bool isSteps = (int)this.outUD.Value > 1;
            this.edtOutLast.Enabled = isSteps;
            this.label28.Enabled = isSteps;
            this.label24.Enabled = isSteps;
            this.OnOutAllowance();
        }

        /// <summary>
        /// More than one inner step enables both the last-step and inner-allowance controls.
        /// `label24` is also set by `OnOutSteps`, so it follows whichever counter changed last.
        /// </summary>
        private void OnInnerStep(object sender, EventArgs e)
        {
            bool isSteps = (int)this.innerUD.Value > 1;
            this.edtInLast.Enabled = isSteps;
            this.label31.Enabled = isSteps;
            this.label24.Enabled = isSteps;
            this.edtInAllowance.Enabled = isSteps;
            this.label40.Enabled = isSteps;
            this.label39.Enabled = isSteps;
        }

        /// <summary>
        /// Stores the enlarge flag directly in `_enlarge` and enables its size box to match.
        /// </summary>
        private void OnEnlarge(object sender, EventArgs e)
        {
            bool enabled = this.chkEnlarge.Checked;
            this._enlarge = enabled;
            this.edtSmallEnlarge.Enabled = enabled;
            this.label41.Enabled = enabled;
        }

        /// <summary>
        /// Checks the last-step speed box in the same way as `OnLeaveDouble`. Values from 0 to 1
        /// inclusive are accepted, stored in `_lastStepSpeed`, and rewritten with 2 as the digit
        /// argument. Out-of-range or unparseable text sets an error and leaves the field as it was.
        /// </summary>
        private void OnLastStepSpeed(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
                return;
            double value = Parser.ParseDouble(textBox.Text);
            string error = string.Empty;
            if (double.IsNaN(value))
            {
                error = "NaN";
            }
            else
            {
                if (value < 0.0)
                    error = Strings.NegativValue;
                else
                {
                    if (value > 1.0)
                        error = Strings.Exceed_1;
                    else
                        this._lastStepSpeed = value;
                    if (string.IsNullOrEmpty(error))
                        textBox.Text = Round.round(value, 2, '.', true);
                }
            }
            this.errorProvider.SetError((Control)textBox, error);
        }

        /// <summary>
        /// Uses the same small-or-outside condition as `OnOutAllowance`, applied to the last-step
        /// speed controls.
        /// </summary>
        private void OnLastStepSpeedEnable()
        {
            bool enabled = (int)this.smallUD.Value > 1 || (int)this.outUD.Value > 1;
            this.edtLastSpeed.Enabled = enabled;
            this.label42.Enabled = enabled;
        }

        /// <summary>
        /// Disposes the container that holds the form's components, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
