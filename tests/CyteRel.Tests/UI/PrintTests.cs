/*
 * Tests the WinApp table layout, pagination and label drawing by running them against real GDI+
 * drawing. PartsTable builds a laid-out two-column table that the layout and pagination tests both
 * check. The label test renders a bitmap and measures how dark chosen regions are with DarkShare.
 */
using System.Drawing;
using CyteRel.WinApp.Label;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Core.Measures;
using Xunit;

namespace CyteRel.Tests
{
    [Collection("UI")]
    public class PrintTests
    {
        /// <summary>
        /// Each row has a name cell and a right-aligned value cell, and row 3 has the longest name,
        /// so it sets the first column's width. RecalcLayout gets a Graphics from a throwaway 10x10
        /// bitmap to measure the text with.
        /// </summary>
        static Table PartsTable(int rows)
        {
            var font = new Font(FontFamily.GenericSansSerif, 10);
            var table = new Table();
            for (int i = 0; i < rows; i++)
            {
                var row = new TableRow(font);
                row.AddCell(i == 3 ? "A much longer part name" : "Part " + i);
                row.AddCell((i * 10).ToString(), StringRect.TextAlignmentType.Right);
                table.AddRow(row);
            }
            using (var bitmap = new Bitmap(10, 10))
            using (var graphics = Graphics.FromImage(bitmap))
                table.RecalcLayout(graphics, true, true);
            return table;
        }

        [Fact]
        public void TableStacksRowsAndAlignsColumnsOnTheWidestCell()
        {
            Table table = PartsTable(5);
            float height = table.Row(0).Height;
            Assert.True(height > 0);
            // Rows stack with no gap, so row 1 starts one row height down and row 4 starts four
            // row heights down.
            Assert.Equal(height, table.Row(1).DocPosition.Y, 2);
            Assert.Equal(4 * height, table.Row(4).DocPosition.Y, 2);
            float wide = table.Row(3).Cell(0).Size.Width;
            // The second column starts where the widest first-column cell ends.
            Assert.Equal(wide, table.Row(0).Cell(1).DocPosition.X, 2);
            Assert.Equal(5 * height, table.Size.Height, 2);
        }

        [Fact]
        public void PaginationSplitsATableBetweenRows()
        {
            Table table = PartsTable(30);
            var pagination = new Pagination();
            pagination.AddBlock(table);
            // The page is 10.5 rows tall, so 10 whole rows fit and the eleventh moves to the next
            // page. With 30 rows that gives rows 0–9, 10–19 and 20–29 on pages 0, 1 and 2.
            var page = new RectangleF(0, 0, 500, table.Row(0).Height * 10.5f);
            uint pageNumber = 0;
            var pageOffset = PointF.Empty;
            var docOffset = SizeF.Empty;
            int pages = 0;
            bool done = false;
            // The cap of 10 pages ends the loop if LayoutOnPage never reports that it is done.
            while (!done && pages < 10)
            {
                var docRect = new RectangleF(PointF.Empty, docOffset);
                done = pagination.LayoutOnPage(page, ref docRect, docOffset, ref pageNumber, ref pageOffset);
                // docOffset adds up the height laid out so far, so each call picks up where the
                // previous page stopped.
                docOffset.Height += docRect.Height;
                pages++;
            }
            Assert.Equal(3, pages);
            Assert.Equal(0u, table.Row(9).PageNumber);
            Assert.Equal(1u, table.Row(10).PageNumber);
            Assert.Equal(2u, table.Row(29).PageNumber);
        }

        [Fact]
        public void LabelDrawsItsItemsWithTheQrCode()
        {
            var label = new Label();
            label._dimension = label.DimensionXML = new SquareDimension(60, 40, MeasureSystem.Millimeter);
            var font = new Font(FontFamily.GenericSansSerif, 10);
            label._labelItemsList.Add(new LabelItem("QRcode", "DETAIL-0001 600x400", new Rectangle(0, 0, 30, 30), font, 0)
            {
                X = new MeasuredValue(2, MeasureSystem.Millimeter),
                Y = new MeasuredValue(5, MeasureSystem.Millimeter),
            });
            label._labelItemsList.Add(new LabelItem("Name", "Side panel", new Rectangle(0, 0, 24, 10), font, 0)
            {
                X = new MeasuredValue(34, MeasureSystem.Millimeter),
                Y = new MeasuredValue(5, MeasureSystem.Millimeter),
            });

            using (Bitmap bitmap = label.DrawLable())
            {
                // 60x40 mm becomes 480x320 pixels, which is 8 pixels per millimetre.
                Assert.Equal(new Size(480, 320), bitmap.Size);
                // A QR code mixes dark and light modules, so a square inside it should be between
                // a quarter and three quarters dark.
                double qr = DarkShare(bitmap, new Rectangle(40, 60, 160, 160));
                Assert.InRange(qr, 0.25, 0.75);
                // label positions count from the bottom edge
                Assert.InRange(DarkShare(bitmap, new Rectangle(290, 205, 170, 70)), 0.01, 0.5);
                // Because positions count up from the bottom, the name sits low and this upper
                // band must stay blank.
                Assert.Equal(0, DarkShare(bitmap, new Rectangle(280, 20, 180, 150)));
            }
        }

        /// <summary>
        /// Returns the share of pixels with brightness below 0.5, so 40 dark pixels in a 10x10 area
        /// give 0.4. The area must lie inside the bitmap, because GetPixel throws outside it.
        /// </summary>
        static double DarkShare(Bitmap bitmap, Rectangle area)
        {
            int dark = 0;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        dark++;
            return (double)dark / (area.Width * area.Height);
        }
    }
}
