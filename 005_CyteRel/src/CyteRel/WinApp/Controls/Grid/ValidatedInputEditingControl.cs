using System;
using System.Windows.Forms;
using CyteRel.WinApp.Controls.Validators;

namespace CyteRel.WinApp.Controls.Grid
{
    /// <summary>
    /// The text box a ValidatedTextBoxCell edits in: each change of the text goes through the
    /// cell's validator, and its error is shown on the cell.
    /// </summary>
    internal class ValidatedInputEditingControl : DataGridViewTextBoxEditingControl
    {
        private IValidator _validator;

        public void SetValidator(IValidator validator)
        {
            _validator = validator;
        }

        public void ResetValidator()
        {
            _validator = new LengthValidator();
        }

        public IValidator GetValidator()
        {
            return _validator;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_validator == null || EditingControlDataGridView == null || EditingControlDataGridView.CurrentCell == null)
                return;
            string error = string.Empty;
            string warning = string.Empty;
            _validator.UpdateValue(Text.Trim(), ref error, ref warning);
            EditingControlDataGridView.CurrentCell.ErrorText = error;
        }
    }
}
