/*
 * Grid text cell whose in-place editor is ValidatedInputEditingControl and which keeps its own
 * validator between edits. When editing starts, the base class prepares the grid's editing
 * control. The cell then installs the validator it remembered, or, on its first edit, asks the
 * editor to reset its validator and remembers whatever GetValidator returns, so later edits of the
 * same cell reuse it. Paint only forwards to the base implementation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.WinApp.Controls.Validators;
using CyteRel.WinApp.Properties;

namespace CyteRel.WinApp.Controls.Grid
{
    #region ValidatedTextBoxCell

    //
    //  ValidatedTextBoxCell
    //                       * Комірка для розміщення вводу
    //
    //

    public class ValidatedTextBoxCell : DataGridViewTextBoxCell
    {
        private IValidator _valid;

        public override Type EditType
        {
            get { 
                return typeof(ValidatedInputEditingControl); 
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                       advancedBorderStyle, paintParts);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
                                                      DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The cast holds because EditType names this control type, which the grid uses when it
            // creates its editing control.
            ValidatedInputEditingControl edit = (ValidatedInputEditingControl) DataGridView.EditingControl;
            if (_valid != null)
                edit.SetValidator(_valid);
            else
            {
                edit.ResetValidator();
                _valid = edit.GetValidator();
            }
        }
    }

    #endregion

}
