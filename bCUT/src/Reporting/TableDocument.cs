/*
 * Wraps a single Table as a printable document whose only pagination block is that table; layout
 * recalculates the table without setting its width and merges its size.
 */
using CyteRel.WinApp.Tables;
using CyteRel.bCUT.Controls;

namespace CyteRel.bCUT.Reporting
{
    class TableDocument : PrintableDocument
    {
        Table _table;

        public TableDocument(Table table)
        {
            _table = table;
            Pagination.AddBlock(table);
        }

        protected override void RecalcLayout(DrawingContext context)
        {
            if (_table != null)
            {
                _table.RecalcLayout(context._graphics, true, false);
                MergeSize(_table.Size);
            }
        }
    }
}
