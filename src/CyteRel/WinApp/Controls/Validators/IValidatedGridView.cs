using CyteRel.WinApp.Controls.Grid;

namespace CyteRel.WinApp.Controls.Validators
{

    //
    //                  *        IValidatedGridView    - Data Validator Interface
    //  ua                    Клас інтерфейса даних для DataGridView
    //  en                    View and Columns for DataGridView Interface
    //
    //

    internal interface IValidatedGridView
    {
        /// <summary>
        /// Implemented by a grid view that sets up the validator of a ValidatedTextBoxCell.
        /// </summary>
        void InitCellValidator(ValidatedTextBoxCell cell);
    }
}
