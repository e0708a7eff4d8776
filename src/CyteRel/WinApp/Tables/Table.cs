/*
 * Treats an ordered list of rows as one page block and fits the rows into a grid. RecalcLayout
 * measures every row and records each cell that spans several rows. CalcGrid then derives column
 * widths, sizes each cell to its columns and stretches spanning cells downward. LayoutRows stacks
 * the rows under the first one, so the position setters, which move the first row, move the whole
 * table. Column widths only grow between layouts unless RecalcLayout is asked to clear them.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CyteRel.WinApp.Tables
{
    public class Table : PageBlock
    {
        public int _headerRow = 0;
        public int _footerRow = 0;
        public bool _underline = false;
        public int _delt = 0;
        /// <summary>
        /// Pagination ends a layout pass once a map table has been placed completely.
        /// </summary>
        public bool _mapTable = false;

        /// <summary>
        /// Count of leading rows treated as a header; Pagination checks that they all fit before
        /// starting the table on a page.
        /// </summary>
        private uint _rowsAsHeader;
        private float _width;
        private SizeF _cellPadding;
        private Pen _border;
        private Font _font;
        private List<TableRow> _rows;
        /// <summary>
        /// Grid column widths, kept across layouts so that each only grows unless RecalcLayout
        /// clears them.
        /// </summary>
        private List<float> _columnWidth;
        private List<float> _rowHeight;

        // construction
        public Table()
        {
            _rows = new List<TableRow>();
            _columnWidth = new List<float>();
            _rowHeight = new List<float>();
            _rowsAsHeader = 0;
            _mapTable = false;
            _headerRow = 0;
            _footerRow = 0;
        }

        /// <summary>
        /// Copies the header count and grid sizes but no rows, so new rows added to the copy are
        /// laid out against the old column widths.
        /// </summary>
        public Table(Table other)
        {
            _rows = new List<TableRow>();
            _columnWidth = new List<float>();
            _rowHeight = new List<float>();
            _rowsAsHeader = other._rowsAsHeader;
            _columnWidth.AddRange(other._columnWidth);
            _rowHeight.AddRange(other._rowHeight);
            _mapTable = false;
            _headerRow = 0;
            _footerRow = 0;
        }

        // operation
        public void AddRow(TableRow row)
        {
            // The owner is set even on a row with no cells, but such a row is not added.
            row._owningTable = this;
            if (row.CellCount > 0)
                _rows.Add(row);
        }

        // rows query
        public uint RowsCount
        {
            get { return (uint)_rows.Count; }
        }

        public override IPageBlock Parent
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null past the end instead of throwing.
        /// </summary>
        public TableRow Row(int i)
        {
            if (i >= _rows.Count)
                return null;
            return _rows[i];
        }

        public List<TableRow> Rows
        {
            get { return _rows; }
        }

        public uint RowsAsHeader
        {
            get { return _rowsAsHeader; }
            set { _rowsAsHeader = value; }
        }

        // overrides
        public override uint PageNumber
        {
            // Page number and positions read and write the first row only, so they require at
            // least one row; the List indexer throws on an empty table.
            get { return _rows[0].PageNumber; }
            set { _rows[0].PageNumber = value; }
        }

        public override PointF DocPosition
        {
            get { return _rows[0].DocPosition; }
            set
            {
                // Moves the first row, then re-stacks the other rows below it.
                _rows[0].DocPosition = value;
                LayoutRows(true);
            }
        }

        public override PointF PagePosition
        {
            get { return _rows[0].PagePosition; }
            set
            {
                _rows[0].PagePosition = value;
                LayoutRows(true);
            }
        }

        public override PointF PagePositionH
        {
            set
            {
                _rows[0].PagePositionH = value;
                LayoutRows(true);
            }
        }

        // operation
        public void Offset(SizeF offset)
        {
            for (int i = 0; i < _rows.Count; i++)
            {
                _rows[i].Offset(offset);
            }
        }

        /// <summary>
        /// Measures and lays out while keeping the learned column widths and resetting the first
        /// row to the origin; always returns null.
        /// </summary>
        public override PageBlock RecalcLayout(IPrintContext context, Rectangle blockRect)
        {
            RecalcLayout(context.Graphics, false, true);
            return null;
        }

        /// <summary>
        /// clear drops the learned column widths so the grid can narrow again. recalc resets the
        /// first row to the origin and re-stacks all rows. For an empty table nothing beyond the
        /// clearing happens.
        /// </summary>
        public void RecalcLayout(Graphics graphics, bool clear, bool recalc)
        {
            if (clear)
            {
                _columnWidth.Clear();
                _rowHeight.Clear();
            }
            if (_rows.Count == 0)
                return;
            if (recalc)
            {
                _rows[0].DocPosition = PointF.Empty;
                _rows[0].PagePosition = PointF.Empty;
            }
            // get spans sizes
            List<RowSpanPos> rowSpan = new List<RowSpanPos>();
            for (int i = 0; i < _rows.Count; i++)
            {
                TableRow row = _rows[i];
                row.RecalcLayout(graphics);
                for (uint j = 0; j < row.CellCount; j++)
                {
                    TableCell cell = row.Cell(j);
                    if (cell.RowSpan > 1)
                    {
                        // Only cells spanning more than one row are listed, in row order and then
                        // cell order; SpanStart depends on that order.
                        rowSpan.Add(new RowSpanPos((uint)i, j, (uint)cell.RowSpan));
                    }
                }
            }
            // calculate grid
            CalcGrid(rowSpan);
            // layout
            LayoutRows(recalc);
        }

        public override void Draw(IPrintContext cntx)
        {
            for (int r = 0; r < _rows.Count; r++)
            {
                _rows[r].Draw(cntx);
            }
        }

        /// <summary>
        /// Width comes from the first row alone, while height sums every row.
        /// </summary>
        public override SizeF Size
        {
            get
            {
                SizeF result = SizeF.Empty;
                if (_rows.Count > 0)
                {
                    result.Width = _rows[0].Width;
                    for (int r = 0; r < _rows.Count; r++)
                    {
                        result.Height += _rows[r].Height;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Stores the width, reapplies the existing grid without span handling, then re-stacks the
        /// rows.
        /// </summary>
        public float Width
        {
            get { return _width; }
            set
            {
                _width = value;
                CalcGrid(null);
                LayoutRows(true);
            }
        }

        // interface
        // padding
        public SizeF CellPadding
        {
            get { return _cellPadding; }
            set { _cellPadding = value; }
        }

        // border
        public Pen Border
        {
            get { return _border; }
            // Pushes the pen to the rows present now; rows added later keep their own border.
            set
            {
                _border = value;
                for (int i = 0; i < _rows.Count; i++)
                {
                    _rows[i].Border = value;
                }
            }
        }

        // font
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        // layout
        private void LayoutRows(bool recalc)
        {
            // Lays out cells of the first row only. With recalc, each row is placed at the
            // previous row's position plus that row's height. Example: first row at (0, 100) with
            // row heights 20 and 30; the second row lands at (0, 120) and the third at (0, 150).
            // Rows without cells are skipped.
            if (_rows.Count == 0)
                return;
            _rows[0].LayoutCells();
            if (recalc)
            {
                PointF pos = _rows[0].DocPosition;
                PointF ppos = _rows[0].PagePosition;
                for (int i = 1; i < _rows.Count; i++)
                {
                    if (_rows[i].CellCount != 0)
                    {
                        float dH = _rows[i - 1].CellCount == 0 ? 0 : _rows[i - 1].Height;
                        _rows[i].DocPosition = pos + new SizeF(0, dH);
                        _rows[i].PagePosition = ppos + new SizeF(0, dH);
                        pos = _rows[i].DocPosition;
                        ppos = _rows[i].PagePosition;
                    }
                }
            }
        }

        /// <summary>
        /// Makes three passes. The first gives each cell a grid column and grows _columnWidth. The
        /// second sizes each cell to the sum of its columns and to its row's height, then
        /// recomputes its text offset. The third shifts cells in rows covered by a span to the
        /// right and stretches each spanning cell over the covered rows. A null list skips all span
        /// handling.
        /// </summary>
        private void CalcGrid(List<RowSpanPos> list)
        {
            for (int r = 0; r < _rows.Count; r++)
            {
                int[] rowTableSpan = new int[_rows[r].CellCount];
                for (int k = 0; k < rowTableSpan.Length; k++)
                {
                    rowTableSpan[k] = 0;
                }
                uint start = 0;
                if (list != null && list.Count > 0)
                {
                    for (int k = 0; k < list.Count; k++)
                    {
                        RowSpanPos q = list[k];
                        // Rows covered by a span from an earlier row have the cells from the span's
                        // column on shifted by one per such span.
                        if ((q._row < r) && (q._row + q._num) > r)
                        {
                            start = SpanStart(list, k, (uint)r);
                            for (uint i = start; i < rowTableSpan.Length; i++)
                                rowTableSpan[i]++;
                        }
                    }
                }
                // A cell's column is its span shift plus the colspans of the cells before it.
                // Example: row 0 holds A (rowspan 2), B and C, and row 1 holds D and E. For row 1
                // the shift is 1 from cell 0 on, so D sits in column 1 and E in column 2.
                int column = (rowTableSpan.Length == 0) ? 0 : rowTableSpan[0];
                for (uint i = 0; i < _rows[r].CellCount; i++)
                {
                    if (i > 0)
                        column += rowTableSpan[i] - rowTableSpan[i - 1];
                    TableCell cell = _rows[r].Cell(i);
                    float width = cell.Size.Width;

                    // A cell past the known columns appends its width split evenly over its
                    // colspan, so 120 wide with colspan 2 adds 60 and 60. A later single-column
                    // cell only widens an existing column; spanning cells over existing columns
                    // never change them.
                    if (_columnWidth.Count <= column)
                    {
                        if (cell.ColSpan > 1)
                        {
                            width /= cell.ColSpan;
                        }

                        for (int k = 0; k < cell.ColSpan; k++)
                        {
                            _columnWidth.Add(width);
                        }
                    }
                    else
                    {
                        if (cell.ColSpan == 1 && column < _columnWidth.Count)
                        {
                            float widthFrom = _columnWidth[column];
                            if (width > widthFrom)
                                _columnWidth[column] = width;
                        }
                    }
                    column += cell.ColSpan;
                }
            }
            for (int r = 0; r < _rows.Count; r++)
            {
                int[] rowTableSpan = new int[_rows[r].CellCount];
                for (int k = 0; k < rowTableSpan.Length; k++)
                {
                    rowTableSpan[k] = 0;
                }
                if ((list != null) && (list.Count > 0))
                {
                    uint start = 0;
                    for (int k = 0; k < list.Count; k++)
                    {
                        RowSpanPos q = list[k];
                        if ((q._row < r) && ((q._row + q._num) > r))
                        {
                            start = SpanStart(list, k, (uint)r);
                            for (uint i = start; i < rowTableSpan.Length; i++)
                                rowTableSpan[i]++;
                        }
                    }
                }
                int column = (rowTableSpan.Length == 0) ? 0 : rowTableSpan[0];
                for (uint i = 0; i < _rows[r].CellCount; i++)
                {
                    if (i > 0)
                        column += rowTableSpan[i] - rowTableSpan[i - 1];
                    TableCell cell = _rows[r].Cell(i);
                    float width = 0;
                    if (cell.ColSpan > 1)
                    {
                        // A spanning cell takes the sum of its columns, stopping at the last known
                        // column; a cell beyond the grid gets width 0.
                        for (int j = 0; (j < cell.ColSpan) && ((column + j) < _columnWidth.Count); j++)
                        {
                            float size = _columnWidth[column + j];
                            width += size;
                        }
                    }
                    else
                    {
                        if (column < _columnWidth.Count)
                        {
                            float size = _columnWidth[column];
                            width += size;
                        }
                    }
                    column += cell.ColSpan;
                    // Every cell in a row gets the row's height here, before the third pass
                    // stretches spanning cells.
                    cell.Size = new SizeF(width, _rows[r].Height);
                    cell.RecalcTextPozition();
                }
            }
            if ((list != null) && (list.Count > 0))
            {
                uint start = 0;
                SizeF pos = new SizeF();
                for (int k = 0; k < list.Count; k++)
                {
                    RowSpanPos q = list[k];
                    float addHeight = 0;
                    // For each covered row, the cells from SpanStart on move right by _columnWidth
                    // at index q._col, and the row's height is added to the spanning cell's total.
                    for (uint x = q._row + 1; (x < q._row + q._num) && (x < _rows.Count); x++)
                    {
                        start = SpanStart(list, k, x);
                        pos.Width = _columnWidth[(int)q._col];
                        TableRow row = _rows[(int)x];

                        for (uint y = start; y < row.CellCount; y++)
                        {
                            row.Cell(y).DocPosition += pos;
                            row.Cell(y).PagePosition += pos;
                        }
                        addHeight += row.Height;
                    }
                    TableRow row1 = _rows[(int)q._row];
                    float w = row1.Cell(q._col).Size.Width;
                    float h = row1.Height;
                    // The spanning cell's height becomes its own row's height plus the heights of
                    // the covered rows, for example 20 + 25 + 25 = 70 for a rowspan of 3.
                    row1.Cell(q._col).Size = new SizeF(w, h + addHeight);
                }
            }
        }

        /// <summary>
        /// The first cell of covered row r that lies right of span k: the span's cell index less
        /// the spans left of it in its own row that cover r too, whose cells r lacks as well.
        /// </summary>
        private static uint SpanStart(List<RowSpanPos> list, int k, uint r)
        {
            RowSpanPos q = list[k];
            uint start = q._col;
            // Example: in row 0 both A and B span two rows, so for row 1 B's start is cell 1 − 1 =
            // 0, because row 1 lacks A's cell too.
            for (int j = 0; j < k; j++)
                if ((list[j]._row == q._row) && ((list[j]._row + list[j]._num) > r))
                    start--;
            return start;
        }
    }

    /// <summary>
    /// Identifies one cell that spans rows: its row index, its cell index within that row rather
    /// than a grid column, and how many rows it covers including its own.
    /// </summary>
    internal struct RowSpanPos
    {
        public RowSpanPos(uint row, uint col, uint num)
        {
            _row = row;
            _col = col;
            _num = num;
        }
        public uint _row;
        public uint _col;
        public uint _num;
    }
}
