/*
 * Abstract property grid whose editable cells are ValidatedTextBoxCell instances; subclasses set
 * up each cell's validator. Every parse goes through the cell's TrySetValue, and the grid stores
 * the value the cell kept rather than the raw text. Edits in columns 2 and 4 are refused with a
 * warning for rows whose detail has preprocessing.
 */
using System.Windows.Forms;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    abstract class PropertiesGridView : IconicGrid, IValidatedGridView
    {
        abstract public void InitCellValidator(ValidatedTextBoxCell cell);

        private MeasuredValue parseCell(ValidatedTextBoxCell cell)
        {
            return new MeasuredValue(Parser.ParseDouble(cell.Value.ToString()), MeasureSystem.Millimeter);
        }

        protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
        {
            base.OnCellParsing(e);

            ValidatedTextBoxCell cell = this[e.ColumnIndex, e.RowIndex] as ValidatedTextBoxCell;
            if (cell != null)
            {
                bool preprocessing = false;

                // The row Tag is either a detail set, whose template's preprocessing is checked,
                // or a DetailPreprocessing itself; any other Tag allows the edit.
                if (e.ColumnIndex == 2 || e.ColumnIndex == 4)
                {
                    DetailSet<ISawing, CuttingDetail> detailSet = Rows[e.RowIndex].Tag as DetailSet<ISawing, CuttingDetail>;
                    if (detailSet != null && detailSet.Template != null && detailSet.Template.Preprocessing != null)
                    {
                        preprocessing = detailSet.Template.Preprocessing.HavePreprocessing();
                    }
                    else
                    {
                        DetailPreprocessing dp = Rows[e.RowIndex].Tag as DetailPreprocessing;
                        if (dp != null)
                        {
                            preprocessing = dp.HavePreprocessing();
                        }
                    }

                    if (preprocessing)
                    {
                        MessageBox.Show(Strings.ProcessedDetailWarning, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }


                // Passing the current value back leaves the cell unchanged after the warning.
                cell.TrySetValue(preprocessing ? cell.Value : e.Value);

                // Setting ParsingApplied keeps the grid's own parsing from replacing this value.
                e.Value = cell.Value;
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// Mono's grid commits an edit through the cell's ParseFormattedValue without raising
        /// CellParsing; the cell asks here, so the typed text is parsed as above.
        /// </summary>
        internal object ParseCellValue(ValidatedTextBoxCell cell, object formattedValue, DataGridViewCellStyle cellStyle)
        {
            // Uses the cell's own row and column so the column checks in OnCellParsing apply.
            DataGridViewCellParsingEventArgs e = new DataGridViewCellParsingEventArgs(cell.RowIndex, cell.ColumnIndex, formattedValue, cell.ValueType, cellStyle);
            OnCellParsing(e);
            return e.Value;
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            // Invalidates the entire row including child controls, not just the changed cell; rows
            // out of view are skipped.
            if (e.ColumnIndex != -1 && e.RowIndex != -1 && Rows[e.RowIndex].Displayed)
            {
                Invalidate(GetRowDisplayRectangle(e.RowIndex, true), true);
            }
        }
    }
}
