/*
 * Grid that paints its own header cells. A column header shows its column's icon when the column
 * implements IIconic with Iconic set, otherwise its text centered. The top-left corner shows a
 * lock image while the grid is read-only. Subclasses add drawing through OnDraw, which runs for
 * every cell.
 */
using System.Windows.Forms;
using System.Drawing;

using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    class IconicGrid : DataGridView
    {
        /// <summary>
        /// Top-left point that centers an image in a cell; for example, a cell at X 10 that is 100
        /// wide with a 16 px image gives X 52.
        /// </summary>
        public static Point MiddlePoint(Size imageSize, Rectangle cellRect)
        {
            return new Point(cellRect.X + (cellRect.Width - imageSize.Width) / 2, 
                            cellRect.Y + (cellRect.Height - imageSize.Height) / 2);
        }

        /// <summary>
        /// The float version truncates the origin and the half-gap separately before adding them.
        /// </summary>
        internal Point MiddlePoint(Size imageSize, RectangleF cellRect)
        {
            return new Point((int)cellRect.X + (int)((cellRect.Width - imageSize.Width) / 2f), 
                            (int)cellRect.Y + (int)((cellRect.Height - imageSize.Height) / 2f));
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                // Only the frame parts are painted, so the grid's default header content is
                // replaced by the drawing below.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | 
                                    DataGridViewPaintParts.Border |
                                    DataGridViewPaintParts.Focus |
                                    DataGridViewPaintParts.SelectionBackground);
                if (e.ColumnIndex != -1)
                {
                    IIconic iconic = Columns[e.ColumnIndex] as IIconic;
                    if (iconic != null && iconic.Iconic)
                    {
                        e.Graphics.DrawImageUnscaled(iconic.Icon, MiddlePoint(iconic.Icon.Size, e.CellBounds));
                    }
                    else
                    {
                        string s = e.Value as string;
                        if (!string.IsNullOrEmpty(s))
                        {
                            Size sizeString = DataGridViewCell.MeasureTextSize(e.Graphics, s, e.CellStyle.Font,
                                TextFormatFlags.Default);
                            using (Brush brush = new SolidBrush(e.CellStyle.ForeColor))
                            {
                                e.Graphics.DrawString(s, e.CellStyle.Font, brush, MiddlePoint(sizeString, e.CellBounds));
                            }
                        }
                    }
                }
                else
                {
                    if (ReadOnly)
                    {
                        e.Graphics.DrawImageUnscaled(Resources.locked, MiddlePoint(Resources.locked.Size, e.CellBounds));
                    }
                }
                
                // Marks header cells as painted so the grid doesn't paint them again.
                e.Handled = true;
            }

            OnDraw(e);

            // Row header cells of data rows skip the base call, so no CellPainting event is raised
            // for them.
            if (e.RowIndex == -1 || e.ColumnIndex != -1)
            {
                base.OnCellPainting(e);
            }
        }

        protected virtual void OnDraw(DataGridViewCellPaintingEventArgs e)
        {
        }
    }
}
