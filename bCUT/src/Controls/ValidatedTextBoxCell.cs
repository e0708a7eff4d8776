using System;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    /// <summary>
    /// Text cell whose typed value is checked by a CellValidator. Errors are shown by drawing an
    /// exclamation image at the cell's top-left corner instead of the grid's standard error icon.
    /// </summary>
    class ValidatedTextBoxCell : DataGridViewTextBoxCell
    {
        protected CellValidator _validator;

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Removing ErrorIcon from the paint parts stops the base class from drawing its own
            // icon, so only the image drawn below appears.
            paintParts &= ~DataGridViewPaintParts.ErrorIcon;
            base.Paint(
                graphics,
                clipBounds,
                cellBounds,
                rowIndex,
                cellState,
                value,
                formattedValue,
                errorText,
                cellStyle,
                advancedBorderStyle,
                paintParts);

            if (!string.IsNullOrEmpty(ErrorText))
                graphics.DrawImage(Resources.exclamation, cellBounds.Location);
        }

        /// <summary>
        /// While the cell has error text, the error icon area is reported as a fixed 12 by 12
        /// rectangle at the cell origin, which is where Paint draws the image.
        /// </summary>
        protected override Rectangle GetErrorIconBounds(
            Graphics graphics,
            DataGridViewCellStyle cellStyle,
            int rowIndex)
        {
            if (string.IsNullOrEmpty(ErrorText))
                return base.GetErrorIconBounds(graphics, cellStyle, rowIndex);
            else
                return new Rectangle(0, 0, 12, 12);
        }

        /// <summary>
        /// Sets error text of this cell.
        /// </summary>
        public void SetError(string errorText)
        {
            ErrorText = errorText;
        }

        /// <summary>
        /// Try to assign value to cell and set a 'invalid' marker if failed.
        /// </summary>
        public void TrySetValue(object value)
        {
            // A null value leaves both Value and ErrorText unchanged.
            if (value == null)
                return;

            string formattedValue = string.Empty;
            string error = string.Empty;
            // The validator gets trimmed text. On failure, the untrimmed original is stored so the
            // user can edit exactly what was typed.
            string valueToValidate = value.ToString().Trim();

            Validator.UpdateValue(valueToValidate, ref error, ref formattedValue,
                                  RowIndex, ColumnIndex);
            // if we have error - keep new input value to display,
            // so user may correct it
            if (!string.IsNullOrEmpty(error))
            {
                // some kind of validation error.
                SetError(error);
                this.Value = value;
            }
            // else - validation passed, display the validator's value
            else
            {
                // value is ok.
                SetError(string.Empty);
                this.Value = Validator.DisplayValue;
            }
        }

        /// <summary>
        /// .NET parses an edit through the grid's CellParsing and Mono through this method alone:
        /// both reach the grid's parsing (PropertiesGridView). The first value of the new row is
        /// stored as typed: the grid checks a row once it holds a value.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            PropertiesGridView grid = DataGridView as PropertiesGridView;
            if (grid == null || OwningRow.IsNewRow)
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            return grid.ParseCellValue(this, formattedValue, cellStyle);
        }

        /// <summary>
        /// Try to assing own value to cell (it may deffer from current value) and set a 'invalid' marker if failed.
        /// </summary>
        public void SyncronizeValue()
        {
            TrySetValue(Value);
        }

        public void SyncronizeDisplayValue()
        {
            if (string.IsNullOrEmpty(ErrorText))
                Value = Validator.DisplayValue;
        }

        public bool IsValid
        {
            // A cell with no value counts as invalid even when it has no error text.
            get { return Value != null && string.IsNullOrEmpty(ErrorText); }
        }

        /// <summary>
        /// Keys the validator rejects, other than Delete and F2, are suppressed and do not start
        /// editing.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if (Validator.IsSuitableKey(e))
            {
                return true;
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.F2)
            {
                return true;
            }
            else
            {
                // ignore key press
                e.SuppressKeyPress = true;
                return false;
            }
        }

        /// <summary>
        /// CellValidator accessor
        /// </summary>
        public T GetValidator<T>()
            where T : CellValidator
        {
            return (T)Validator;
        }

        /// <summary>
        /// Shortcut to safely acquire validator instance.
        /// In the content of this cell.
        /// </summary>
        public CellValidator Validator
        {
            get
            {
                // The cell must belong to a grid implementing IValidatedGridView. If
                // InitCellValidator does not assign a validator, null is returned.
                if (_validator == null)
                {
                    ((IValidatedGridView)DataGridView).InitCellValidator(this);
                }
                return _validator;
            }
            set
            {
                _validator = value;
                // Assigning a validator binds it to this cell and revalidates the current value at
                // once, so the error mark follows the new rules.
                _validator.Cell = this;
                TrySetValue(Value);
            }
        }
    }
}
