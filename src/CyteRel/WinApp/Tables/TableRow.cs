/*
 * A table row that holds its cells in order and lays them out left to right from the first cell's
 * position. RecalcLayout measures cells against the owning table's width and padding, sets the row
 * height, stretches Fill cells, then positions them. Setting the row's page or document position
 * moves the first cell and re-runs that layout. Draw prints each cell and may add pen lines under
 * the second one.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace CyteRel.WinApp.Tables {

	public class TableRow : IPageBlock
	{
		float _height;
		uint _pageNumber;
		Font _font;
		int _cellSpan;
		SizeF _margin;

		internal Table _owningTable;
		List<TableCell> _cells;

		public Pen penUp;
		public Pen penDown;
		public Pen penLeft;
		public Pen penRight;

		/// <summary>
		/// Extra height added to each cell in RecalcLayout and used by Draw as the gap for lines
		/// under the second cell; 0 turns both off.
		/// </summary>
		public int delt = 0;


		public TableRow()
		{
			_cells = new List<TableCell>();
		}

		public TableRow(Font font): this()
		{
			this._font = font;
		}

		public void AddCell(string value)
		{
			_cells.Add(new TableCell(this, value));
		}

		public void AddCell(TableCell value)
		{
			_cells.Add(value);
		}

		public void AddCell(string value, StringRect.TextAlignmentType alignment)
		{
			_cells.Add(new TableCell(this, value, alignment));
		}
				
			/// <summary>
			/// Zero until RecalcLayout runs.
			/// </summary>
			public float Height
			{
				get { return _height; }
			}
    
			/// <summary>
			/// Sums every cell's width, ignoring ColSpan.
			/// </summary>
			public float Width
			{
				get
				{
					float totalWidth = 0;
					for (int i = 0; i < _cells.Count; i++)
					{
						totalWidth += _cells[i].Size.Width;
					}
					return totalWidth;
				}
			}
    
			public SizeF Size
			{
				get	{ return new SizeF(this.Width, this.Height); }
			}
    
			public int CellCount
			{
				get { return _cells.Count; }
			}
    
			public TableCell Cell(uint index)
			{
				if (index >= _cells.Count)
					throw new Exception("TableRow.Cell: Out of range index");
				return (_cells[(int)index]);
			}

			public void Draw(IPrintContext cntx)
			{
				for (int i = 0; i < _cells.Count; i++)
				{
					PointF p = _cells[i].PagePosition;
					_cells[i].Draw(cntx.Graphics, p);
					// Example: cell at p.Y 10, height 20, delt 4 gives lines at y 26 and 28; delt
					// / 2 is integer division, so delt 3 shifts by 1.
					if (i == 1 && delt > 0)
					{
						if (penDown != null || penUp != null || penLeft != null || penRight != null)
						{
							int index = _cells[i].StringValue.IndexOf('×');

							// The '×' must exist and not be the first character; text before it
							// gets the left and right pens, text after it the up and down pens.
							if (index > 0)
							{
								string ss;
								SizeF oneS, twoS;
								float y;
								PointF P1 = new PointF();
								PointF P2 = new PointF();

								ss = _cells[i].StringValue.Substring(0, index);

								oneS = cntx.Graphics.MeasureString(ss, _cells[i].Font);

								ss = _cells[i].StringValue.Substring(0, index + 1);

								//отправка строки перед текстом до и включая "x"
								twoS = cntx.Graphics.MeasureString(ss, _cells[i].Font);


								y = p.Y + _cells[i].Size.Height - this.delt;
								float tempX = p.X + oneS.Width;

							P1.X = p.X;
							P1.Y = y;

							P2.X = tempX;
							P2.Y = y;

								if (penLeft != null)
									cntx.Graphics.DrawLine(penLeft, P1, P2);
								P1.Y += this.delt / 2;
								P2.Y += this.delt / 2;
								if (penRight != null)
									cntx.Graphics.DrawLine(penRight, P1, P2);
								P1.Y = y;
								P2.Y = y;
								// The second pair starts just past the '×' and runs to the cell's
								// right edge.
								P1.X = p.X + twoS.Width;
								P2.X = p.X + _cells[i].Size.Width;
							if (penUp != null)
									cntx.Graphics.DrawLine(penUp, P1, P2);
								P1.Y += this.delt / 2;
								P2.Y += this.delt / 2;
								if (penDown != null)
									cntx.Graphics.DrawLine(penDown, P1, P2);
							}
						}
					}
				}
			}

			/// <summary>
			/// Moves both coordinates of every cell equally; spacing is unchanged, so no relayout
			/// is needed.
			/// </summary>
			public void Offset(SizeF offset)
			{
				for (int i = 0; i < _cells.Count; i++)
				{
					_cells[i].DocPosition += offset;
					_cells[i].PagePosition += offset;
				}
			}

			public Pen Border
			{
				set
				{
					for (int i = 0; i < _cells.Count; i++)
					{
						_cells[i].Border = value;
					}
				}
			}

			public PointF DocPosition
			{
				// Needs at least one cell, since the first cell holds the row's position.
				get { return _cells[0].DocPosition; }
				set
				{
					_cells[0].DocPosition = value;
					LayoutCells();
				}
			}

			public PointF PagePosition
			{
				get { return _cells[0].PagePosition; }
				set
				{
					if (_cells.Count > 0)
					{
						_cells[0].PagePosition = value;
						LayoutCells();
					}
				}
			}

			public PointF PagePositionH
			{
				set
				{
					if (_cells.Count > 0)
					{
						_cells[0].PagePositionH = value;
						LayoutCells();
					}
				}
			}

			public uint PageNumber
			{
				get { return _pageNumber; }
				set { _pageNumber = value; }
			}

			public IPageBlock Parent
			{
				get	{ return _owningTable; }
			}

			internal void RecalcLayout(Graphics graphics)
			{
				// Starts from the table width and subtracts each padded cell width; a negative
				// leftover is clamped to zero.
				float unusedWidth = _owningTable.Width;
      
				for (int i = 0; i < this._cells.Count; i++)
				{
					_cells[i].CalcContentSize(graphics);
					_cells[i].Size = _cells[i].Size + _owningTable.CellPadding;
					unusedWidth -= _cells[i].Size.Width;
				}

				if (unusedWidth < 0) unusedWidth = 0;

				_height = 0;
				for (int i = 0; i < this._cells.Count; i++)
				{
					// Cells spanning several rows neither set the height nor stretch.
					if (_cells[i].RowSpan == 1)
					{
						_height = Math.Max(_height, (_cells[i].Size.Height+delt));

						if (_cells[i].SizeMode == SizeMode.Fill)
						{
							float currentWidth = _cells[i].Size.Width;
							// Each Fill cell takes its share of the same leftover; e.g. table 300
							// with cells 100 and 80 leaves 120, so an 80-wide cell of weight 50
							// keeps max(80, 60) = 80.
							float newWidth = unusedWidth * _cells[i].FillWeight / 100;
							float width = Math.Max(currentWidth, newWidth);
							float height = _cells[i].Size.Height;
							_cells[i].Size = new SizeF(width, height);
						}
					}
				}
				this.LayoutCells();
			}

			internal void LayoutCells()
			{
				// Each cell starts at the previous cell's position plus its width, keeping the
				// first cell's Y, so this must rerun after any width change.
				for (int i = 1; i < _cells.Count; i++)
				{
					SizeF shift = new SizeF(_cells[i-1].Size.Width, 0);
					_cells[i].DocPosition = _cells[i-1].DocPosition + shift;
					_cells[i].PagePosition = _cells[i-1].PagePosition + shift;
				}
			}

			internal SizeF GetCellSize(int cellIndex)
			{
				return _cells[cellIndex].Size;
			}

			internal void SetCellWidth(int cellIndex, float width)
			{
				_cells[cellIndex].Size = new SizeF(width, _cells[cellIndex].Size.Height);
			}

			public Font Font
			{
				get
				{
					if (this._font != null)
						return this._font;
					// Falls back to the owning table, which must be set before the font is read.
					return this._owningTable.Font;
				}
				set	{ this._font = value; }
			}

			public int CellSpan
			{
				get { return _cellSpan; }
				set { _cellSpan = value; }
			}

			public SizeF TopMargin
			{
				get { return _margin; }
				set { _margin = value; }
			}

			public bool IsLabel()
			{
				return false;
			}
	}
}
