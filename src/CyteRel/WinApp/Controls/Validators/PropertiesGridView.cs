/*
 * A base grid whose subclasses supply each ValidatedTextBoxCell's validator on demand. Edited
 * values are parsed by the cell's validator instead of by default conversion, and a value change
 * repaints the displayed row.
 */
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Validators
{
	internal abstract class PropertiesGridView : IconicGrid, IValidatedGridView
	{
		public abstract void InitCellValidator(ValidatedTextBoxCell cell);

		protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
		{
			base.OnCellParsing(e);

			ValidatedTextBoxCell cell = this[e.ColumnIndex, e.RowIndex] as ValidatedTextBoxCell;

			if (cell != null)
			{
				cell.TrySetValue(e.Value);
				e.Value = cell.Value;
				// Stops the grid from converting the value again; the committed value is the
				// validator's display value, or the raw input if an error was set.
				e.ParsingApplied = true;
			}
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);

			if ((e.ColumnIndex != -1) && (e.RowIndex != -1) && Rows[e.RowIndex].Displayed)
			{
				Invalidate(GetRowDisplayRectangle(e.RowIndex, true), invalidateChildren: true);
			}
		}
	}
}
