/*
 * A DataGridView that paints its header row itself. A column header shows a centred icon when its
 * column is IIconic with an icon set, and centred text otherwise; the top-left cell shows a lock
 * image when the grid is read-only. OnDraw lets subclasses draw on every cell before base
 * painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Validators
{
	internal class IconicGrid : DataGridView
	{
		/// <summary>
		/// Centres a size in a rectangle using integer division: a 16×16 image in a 100×30 cell at
		/// (10, 20) lands at (52, 27).
		/// </summary>
		public static Point MiddlePoint(Size imageSize, Rectangle cellRect)
		{
			return new Point(cellRect.X + ((cellRect.Width - imageSize.Width) / 2), cellRect.Y + ((cellRect.Height - imageSize.Height) / 2));
		}

		internal Point MiddlePoint(Size imageSize, RectangleF cellRect)
		{
			return new Point((int)cellRect.X + (int)((cellRect.Width - imageSize.Width) / 2.0f), (int)cellRect.Y + (int)((cellRect.Height - imageSize.Height) / 2.0f));
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex == -1)
			{
				// Paints only background, border, focus and selection, leaving content to the icon
				// or text drawn below; Handled then stops the grid's default header painting.
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background |
									  DataGridViewPaintParts.Border |
									  DataGridViewPaintParts.Focus |
									  DataGridViewPaintParts.SelectionBackground);

				if (e.ColumnIndex != -1)
				{
					IIconic icon = Columns[e.ColumnIndex] as IIconic;

					if ((icon != null) && icon.Iconic)
					{
						e.Graphics.DrawImageUnscaled(icon.Icon, MiddlePoint(icon.Icon.Size, e.CellBounds));
					}
					else
					{
						string strValue = e.Value as string;

						if (!string.IsNullOrEmpty(strValue))
						{
							Size textSize = DataGridViewCell.MeasureTextSize(e.Graphics, strValue, e.CellStyle.Font, TextFormatFlags.Default);

							using (Brush brush = new SolidBrush(e.CellStyle.ForeColor))
							{
								e.Graphics.DrawString(strValue, e.CellStyle.Font, brush, MiddlePoint(textSize, e.CellBounds));
							}
						}
					}
				}
				else if (ReadOnly)
				{
					e.Graphics.DrawImageUnscaled(Properties.Resources.locked, MiddlePoint(Properties.Resources.locked.Size, e.CellBounds));
				}
				e.Handled = true;
			}

			OnDraw(e);

			// Row header cells return here, so base.OnCellPainting and its CellPainting handlers
			// are skipped for them.
			if ((e.RowIndex != -1) && (e.ColumnIndex == -1))
			{
				return;
			}
			base.OnCellPainting(e);
		}

		protected virtual void OnDraw(DataGridViewCellPaintingEventArgs e)
		{
		}
	}
}
