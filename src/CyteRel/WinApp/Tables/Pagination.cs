/*
 * Splits an ordered list of page blocks into pages and draws one page at a time. LayoutOnPage is
 * called with a document offset. FindStartBlock finds the block, and for a table the row, at that
 * offset. FindEndBlock then stamps page numbers and page positions onto blocks and rows until the
 * page height is used up. PrintTo later reads those stamped page numbers to choose what to draw on
 * the context's current page. The nextPrinting field carries a table row that did not fit from one
 * layout call to the next, so the result of a layout call depends on the calls made before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CyteRel.WinApp.Tables
{
    public class Pagination
    {
        /// <summary>
        /// Table row that did not fit at the bottom of the last laid-out page. FindEndBlock sets
        /// and clears it, and FindStartBlock resumes the table at this row instead of measuring
        /// rows.
        /// </summary>
        private TableRow nextPrinting;
        public Pagination()
        {
            _blocks = new List<IPageBlock>();
        }

        public bool IsEmpty
        {
            get { return _blocks.Count == 0; }
        }

        public void Clear()
        {
            _blocks.Clear();
        }

        /// <summary>
        /// Blocks are laid out and printed in the order they are added. FindStartBlock and
        /// FindFirstPrintBlock stop scanning at the first null entry.
        /// </summary>
        public void AddBlock(IPageBlock block)
        {
            _blocks.Add(block);
        }

        public void AddBlocks(IEnumerable<IPageBlock> blocks)
        {
            _blocks.AddRange(blocks);
        }

        /// <summary>
        /// Draws every block and table row whose stamped PageNumber equals cntx.PageNumber, so
        /// layout must already have assigned page numbers.
        /// </summary>
        public void PrintTo(IPrintContext cntx, RectangleF pageRect, RectangleF docRect)
        {
            // Appending puts the page origin after any transform already set, so everything drawn
            // below is shifted into pageRect.
            cntx.Graphics.TranslateTransform(pageRect.Location.X, pageRect.Location.Y,
              System.Drawing.Drawing2D.MatrixOrder.Append);
            uint first = 0;
            int tableIndex = 0;
            uint pageNumber = cntx.PageNumber;
            // Leaves first and tableIndex on the first block or row stamped with this page.
            // Nothing is drawn when none is stamped, for example for a page number past the end of
            // the layout.
            IPageBlock printBlock = FindFirstPrintBlock(ref first, pageNumber, ref tableIndex);
            if (printBlock == null)
                return;
            // The first item's document position becomes the draw offset, truncated to whole
            // units.
            cntx.DrawOffsef = new Point((int)printBlock.DocPosition.X, (int)printBlock.DocPosition.Y);
            printBlock.Draw(cntx);
            // Resumes at the same block and row so items are visited in layout order. The item
            // already drawn is skipped by the Equals check, items from earlier pages are passed
            // over, and the first item stamped with a later page ends drawing.
            while (first < _blocks.Count)
            {
                IPageBlock block = _blocks[(int)first];
                if (block is Table)
                {
                    Table table = block as Table;
                    while (tableIndex < table.RowsCount)
                    {
                        TableRow row = table.Row(tableIndex);
                        if (row.PageNumber == pageNumber && !row.Equals(printBlock))
                            row.Draw(cntx);
                        else
                            if (row.PageNumber > pageNumber)
                            return;
                        tableIndex++;
                    }
                    // Tables after the first one are scanned from their first row.
                    tableIndex = 0;
                }
                else
                {
                    if (block.PageNumber == pageNumber && !block.Equals(printBlock))
                        block.Draw(cntx);
                    else
                        if (block.PageNumber > pageNumber)
                        return;
                }
                first++;
            }
        }

        /// <summary>
        /// Lays out one page starting at docOffset.Height. When a start block is found, docRect
        /// takes that offset as its location and the placed content's width and height as its size.
        /// The result is FindEndBlock's. False means the page filled, so pageNumber advances and
        /// lastPageOff returns to the origin for the next call. True means the pass ended without
        /// filling the page. When no start block is found, nothing changes and true is returned.
        /// </summary>
        public bool LayoutOnPage(RectangleF pageRect, ref RectangleF docRect,
           SizeF docOffset, ref uint pageNumber, ref PointF lastPageOff)
        {
            float pageHeight = pageRect.Height;
            int blockIndex = 0;
            int tableIndex = 0;
            bool createNewPage = true;
            // The offset is raised by one, so a block that ends exactly at the offset counts as
            // already laid out and the scan moves past it.
            if (FindStartBlock(ref blockIndex, ref tableIndex,
               docOffset.Height + 1, pageNumber))
            {
                float height = 0, width = 0;
                docRect.Location = docOffset.ToPointF();
                createNewPage = FindEndBlock(blockIndex, ref tableIndex, ref height, ref width,
               pageRect, docOffset, pageNumber, ref lastPageOff);
                docRect.Size = new SizeF(width, height);
                // go to next page
                if (!createNewPage)
                {
                    pageNumber++;
                    lastPageOff = new PointF(0, 0);
                }
            }
            return createNewPage;
        }

        /// <summary>
        /// Adds top margins and heights block by block until the running total passes docOffset,
        /// leaving blockIndex (and tableIndex for a table) at the item found there. Example: blocks
        /// with margin 5 and height 100 and docOffset 106. The first block brings the total to 5
        /// and then 105, which is not yet 106. The second block's margin makes it 110, so
        /// blockIndex is 1. Returns false at a null block or at the end of the list.
        /// </summary>
        private bool FindStartBlock(ref int blockIndex, ref int tableIndex,
           float docOffset, uint pageNumber)
        {
            float height = 0;
            while (blockIndex < _blocks.Count)
            {
                IPageBlock block = _blocks[blockIndex];
                if (block == null)
                    return false;
                float top = block.TopMargin.Height;
                height += top;
                if (height > docOffset)
                    return true;
                // A table is entered row by row only when its full extent reaches past the offset;
                // otherwise its height is added like that of any other block.
                if (block is Table && height + block.Size.Height > docOffset)
                {
                    Table table = block as Table;
                    List<TableRow> rows = table.Rows;
                    // Continues a table split by the previous page by jumping straight to the row
                    // that did not fit.
                    if (nextPrinting != null)
                    {
                        for (int i = 0; i < rows.Count; i++)
                        {
                            if (rows[i] == nextPrinting)
                            {
                                tableIndex = i;
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Header rows are measured only when the scan starts at the table's first
                        // row, and are then skipped over.
                        if (tableIndex == 0 && table.RowsAsHeader > 0)
                        {
                            for (int i = 0; i < table.RowsAsHeader; i++)
                            {
                                TableRow row = rows[i];
                                height += row.Size.Height + row.TopMargin.Height;
                                if (height > docOffset)
                                    return true;
                            }
                            tableIndex += (int)table.RowsAsHeader;
                        }
                        while (tableIndex < rows.Count)
                        {
                            TableRow row = rows[tableIndex];
                            float rowH = row.Size.Height + row.TopMargin.Height;
                            height += rowH;
                            // The running height already includes this row, and the test adds the
                            // row height once more, less one. Example: rows 20 high starting from
                            // 0 with docOffset 41. The first row gives 20 + 20 - 1 = 39 and the
                            // second 40 + 20 - 1 = 59, so tableIndex stops at 1.
                            if (height + rowH - 1 >= docOffset)
                            {
                                return true;
                            }
                            tableIndex++;
                        }
                        // No row qualified, so the next table starts from its first row.
                        tableIndex = 0;
                    }
                }
                else
                {
                    height += block.Size.Height;
                    if (height >= docOffset)
                    {
                        return true;
                    }
                }
                blockIndex++;
            }
            return false;
        }

        /// <summary>
        /// Places blocks from blockIndex onward at pagePos, the running position on the page, which
        /// the caller passes in and gets back through lastPageOff. Each placed block is stamped
        /// with pageNumber, and the method accumulates the placed height and the widest width.
        /// Returns false when an item does not fit, leaving pagePos where the page filled. Returns
        /// true when the list ends, or when a fully placed map table or an oversized label ends the
        /// pass.
        /// </summary>
        private bool FindEndBlock(int blockIndex, ref int tableIndex, ref float height, ref float width,
           RectangleF pageRect, SizeF docOffset, uint pageNumber, ref PointF pagePos)
        {
            float pageHeight = pageRect.Height;
            PointF docPosition = docOffset.ToPointF();
            // Height restarts for each page, while width keeps the caller's starting value (0 from
            // LayoutOnPage).
            height = 0;
            while (blockIndex < _blocks.Count)
            {
                IPageBlock block = _blocks[blockIndex];
                float top = block.TopMargin.Height;
                if (block is Table)
                {
                    // Tables test with >=, so an item ending exactly at the page bottom moves to
                    // the next page; plain blocks test with >.
                    if (pagePos.Y + top >= pageHeight)
                        return false;
                    height += top;
                    docPosition.Y += top;
                    pagePos.Y += top;
                    Table table = block as Table;
                    List<TableRow> rows = table.Rows;
                    // Header rows are only checked for room here, not placed. A table starting on
                    // this page needs space for all of them after its top margin, otherwise the
                    // whole table moves on. The count is capped at RowsCount.
                    if (tableIndex == 0 && table.RowsAsHeader > 0)
                    {
                        float rowH = 0;
                        uint rowsAsHeader = (table.RowsAsHeader > table.RowsCount)
                            ? table.RowsCount : table.RowsAsHeader;
                        for (int i = 0; i < rowsAsHeader; i++)
                        {
                            TableRow row = rows[i];
                            rowH += row.Size.Height + row.TopMargin.Height;
                            if ((pagePos.Y + rowH) > pageHeight)
                                return false;
                        }
                    }
                    // A pending split row is consumed on entering the table; it is set again below
                    // if the table breaks on this page as well.
                    if (tableIndex < rows.Count && nextPrinting != null)
                    {
                        nextPrinting = null;
                    }
                    while (tableIndex < rows.Count)
                    {
                        TableRow row = rows[tableIndex];
                        float rowH = row.Size.Height;
                        top = row.TopMargin.Height;
                        // The row that does not fit is remembered, so the next page's
                        // FindStartBlock resumes at it.
                        if (pagePos.Y + rowH + top >= pageHeight)
                        {
                            nextPrinting = row;
                            return false;
                        }
                        height += rowH + top;
                        docPosition.Y += rowH + top;
                        // The margin is added before the row's Y is stamped, so the row's top sits
                        // below its margin; PagePositionH changes only Y.
                        pagePos.Y += top;
                        row.PagePositionH = pagePos;
                        pagePos.Y += rowH;
                        row.PageNumber = pageNumber;
                        width = Math.Max(width, row.Size.Width);
                        tableIndex++;
                    }
                    int prevTableIndex = tableIndex;
                    tableIndex = 0;
                    // A map table that fit completely ends the pass and leaves the later blocks
                    // for another call.
                    if (table._mapTable && prevTableIndex == rows.Count)
                    {
                        return true;
                    }
                }
                else
                {
                    float wdH = block.Size.Width;
                    float heg = block.Size.Height;
                    if (block.IsLabel())
                    {
                        // The gap settings are scaled by 10 / 2.54; for example, a setting of 2.54
                        // becomes 10.
                        float gapHorizontal = (float)(Properties.Settings.Default.LabelGapHorisontal * 10f / 2.54);
                        float gapVertical = (float)(Properties.Settings.Default.LabelGapVertical * 10f / 2.54);
                        // A label wider than the page but shorter than it, fitting below pagePos,
                        // gets a row to itself and ends the pass.
                        if (wdH > pageRect.Width && heg < pageRect.Height &&
                            pagePos.Y + heg < pageRect.Height)
                        {
                            block.DocPosition = pagePos;
                            block.PageNumber = pageNumber;
                            pagePos.X = 0;
                            pagePos.Y += gapVertical + heg;
                            return true;
                        }
                        else if (heg > pageRect.Height && pagePos.Y == 0)
                        {
                            block.DocPosition = pagePos;
                            block.PageNumber = pageNumber;
                            pagePos.X += gapHorizontal + wdH;
                            if ((pagePos.X + wdH) > pageRect.Width)
                            {
                                pagePos.X = 0;
                                pagePos.Y += gapVertical + heg;
                            }
                            return true;
                        }
                        // Ordinary labels flow left to right. After a label is placed, X moves by
                        // its width plus the gap; when another label of the same width would
                        // overflow, X returns to 0 and Y drops by the height plus the gap.
                        // Example: page width 800, labels 250 wide, gap 10. Labels go at X 0, 260
                        // and 520, then 780 + 250 > 800 wraps. Labels add nothing to height or
                        // width, and their position goes to DocPosition.
                        if (pagePos.Y + heg > pageRect.Height)
                            return false;
                        block.DocPosition = pagePos;
                        block.PageNumber = pageNumber;
                        pagePos.X += gapHorizontal + wdH;
                        if ((pagePos.X + wdH) > pageRect.Width)
                        {
                            pagePos.X = 0;
                            pagePos.Y += gapVertical + heg;
                        }
                    }
                    else
                    {
                        float h = block.Size.Height;
                        // A plain block needs room for its margin plus its height; the margin sits
                        // above the block and both count toward height.
                        if ((pagePos.Y + h + top) > pageHeight)
                            return false;
                        pagePos.Y += top;
                        block.PagePositionH = pagePos;
                        pagePos.Y += h;
                        docPosition.Y += h + top;
                        height += h + top;
                        block.PageNumber = pageNumber;
                        width = Math.Max(width, block.Size.Width);
                    }
                }
                blockIndex++;
            }
            return true;
        }

        /// <summary>
        /// Scans from first for the first block, or inside a table the first row, stamped with
        /// pageNumber, leaving first and tableIndex on it for PrintTo. A null entry or the end of
        /// the list gives null.
        /// </summary>
        private IPageBlock FindFirstPrintBlock(ref uint first, uint pageNumber, ref int tableIndex)
        {
            while (first < _blocks.Count)
            {
                IPageBlock block = _blocks[(int)first];
                if (block == null)
                    return null;
                if (block is Table)
                {
                    Table table = block as Table;
                    tableIndex = 0;
                    while (tableIndex < table.RowsCount)
                    {
                        IPageBlock row = table.Row(tableIndex);
                        if (row.PageNumber == pageNumber)
                        {
                            return row;
                        }
                        tableIndex++;
                    }
                    tableIndex = 0;
                }
                else
                {
                    if (block.PageNumber == pageNumber)
                    {
                        return block;
                    }
                }
                first++;
            }
            return null;
        }
        // private data
        private List<IPageBlock> _blocks;
        // properties
        public List<IPageBlock> Blocks
        {
            // Returns the live list itself, so changes made through it affect later layout and
            // printing directly.
            get { return _blocks; }
        }
    }
}
