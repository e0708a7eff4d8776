/*
 * A numeric cell type: a ValidatedTextBoxCell with nothing added, used as a column cell template.
 */
namespace CyteRel.WinApp.Controls.Validators
{
	internal class DataGridViewNumericCell : ValidatedTextBoxCell
	{
	}
}
