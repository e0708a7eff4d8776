using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Properties;

namespace CyteRel.WinApp.Extensions
{
	/// <summary>
	/// Prints an IconicGrid page by page from repeated PrintPage calls, keeping row, sketch and
	/// vertical position between calls. _currentRow and _pageNumber are static, so every instance
	/// shares them; the constructor sets both to zero.
	/// </summary>
	internal class DataGridViewPrinter
	{
		#region Class Members
		// The DataGridView Control which will be printed
		readonly IconicGrid _gridView;

		#region Time/Page calculations
		// To keep track of the current row index to be printed
		// It has to be static as moreover than one page may be needed
		static int _currentRow;

		// To keep track of how much pages needed.
		static int _pageNumber;

		// The total desired width of the DataGridView columns to be printed.
		// It may be less or more than the Page Width.
		private float _gridViewWidth;

		// The Document Width per user specified Page Settings
		private float PageWidth;

		// The Document Height per user specified Page Settings
		private float PageHeight;
		#endregion Time/Page calculations

		// The height of the header row
		private float _rowHeight;

		// Hold the Column's width info to be measured as one time for ever
		// even if more than a page is needed to print all the DataGridView rows 
		List<float> RowsHeight;
		/// <summary>
		/// One entry per column, hidden ones included, so it is indexed by column index. RowsHeight
		/// is filled column by column, so index r holds row r's height as measured in column 0.
		/// </summary>
		List<float> ColumnsWidth;

		/// <summary>
		///Here I want to calculate the required cell sizes for each raw
		///and for each column, so i've defined two additional lists
		/// Some explanation is needed here, 
		/// A row/column or both of them may be very large in sizes causing the whole
		/// grid's size to exceed a printed page's area size, so we will need to fit the
		/// excessive cells into small rectangles bounded by the limits of the paper.
		/// I call this rectangles "Sketches"
		/// Each entry holds the first column and the column after the last one
		/// of a sketch, so we will need those lists to tell us exactly what we should draw
		/// </summary>
		List<int[]> mColumnPoints;

		/// <summary>
		/// the width of each sketch
		/// </summary>
		List<float> mColumnPointsWidth;

		/// <summary>
		/// the index of the sketch currently printing...
		/// if there r 5 horiz. sketches this val ranges from 0 to 4
		/// </summary>
		int mColumnPoint;

		/// <summary>
		/// StringFormat object for the Content cells
		///	to be aligned the same as DataGridView cells
		/// </summary>
		StringFormat _cellFormat;

		/// <summary>
		///	StringFormat object for the Title to be aligned at
		/// the center of the printed page
		/// </summary>
		StringFormat _titleFormat;

		/// <summary>
		/// StringFormat object for the Page Number to be printed
		/// at the top right of the page
		/// </summary>
		StringFormat _pageNumberFormat;

		/// <summary>
		///	Title Font ... 
		///	the grid's font as default 
		/// </summary>
		Font _titleFont;

		/// <summary>
		///	Page Number Font ... 
		///	the grid's font as default 
		/// </summary>
		Font _pageNumberFont;

		/// <summary>
		/// We have to put the y of each printed Row in a variable
		/// so in the 2nd and consequent sketches of the same page
		/// we won't need to print from the same y.
		/// </summary>
		float currentY;
		#endregion Class Members

		#region Class Properties

		/// <summary>
		/// The document to be used for printing
		/// </summary>
		PrintDocument _printDocument;
		/// <summary>
		/// Must be set before printing because the margins are read from it. Setting null keeps the
		/// previous page size.
		/// </summary>
		public PrintDocument PrintDocument
		{
			get { return _printDocument; }
			set
			{
				_printDocument = value;
				if (value == null) return;
				RectangleF area = _printDocument.DefaultPageSettings.PrintableArea;
				// Mono leaves PrintableArea empty; the paper size stands in for it there.
				if (area.IsEmpty)
					area.Size = new SizeF(_printDocument.DefaultPageSettings.PaperSize.Width, _printDocument.DefaultPageSettings.PaperSize.Height);
				// PrintableArea is taken in portrait orientation, so its sides are swapped in
				// landscape. PageWidth is then always the horizontal extent as printed.
				if (_printDocument.DefaultPageSettings.Landscape == false)
				{
					PageWidth = area.Width;
					PageHeight = area.Height;
				}
				else
				{
					PageHeight = area.Width;
					PageWidth = area.Height;
				}
			}
		}

		/// <summary>
		/// Center the resulted report on the page
		/// </summary>
		bool _centerOnPage;
		/// <summary>
		/// Changes only the title alignment here; DrawHeader and DrawRows apply the horizontal
		/// offset for the grid itself.
		/// </summary>
		public bool CenterOnPage
		{
			get { return _centerOnPage; }
			set
			{
				_centerOnPage = value;
				if (_centerOnPage)
					_titleFormat.Alignment = StringAlignment.Center;
				else
					_titleFormat.Alignment = StringAlignment.Near;
			}
		}

		/// <summary>
		///	Print the Page Number at the top right of the page
		///	if set to false, no page numbers are printed
		/// </summary>
		bool _printPageNumber;
		public bool PageNumber
		{
			get { return _printPageNumber; }
			set { _printPageNumber = value; }
		}

		/// <summary>
		///	Print the Title onto each page, if initialized to true
		/// </summary>
		bool _printTitle;
		public bool Title
		{
			get { return _printTitle; }
			set { _printTitle = value; }
		}

		string _title;
		public string TitleText
		{
			get { return _title; }
			set { _title = value; }
		}
		#endregion Class Properties

		#region Constructors
		/// <summary>
		/// Title and page-number fonts default to the grid font, and the title colour defaults to
		/// the grid ForeColor.
		/// </summary>
		public DataGridViewPrinter(IconicGrid dataGridView)
		{
			_gridView = dataGridView;

			_title = string.Empty;

			_titleFont = _gridView.Font;
			_titleColor = _gridView.ForeColor;

			_cellFormat = new StringFormat();
			_cellFormat.Trimming = StringTrimming.Word;
			// NoWrap keeps each cell to the single line MeasureString measured. NoClip lets text
			// run past its rectangle instead of being cut off.
			_cellFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

			_pageNumberFormat = new StringFormat();
			_pageNumberFormat.Trimming = StringTrimming.Word;
			_pageNumberFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
			_pageNumberFormat.Alignment = StringAlignment.Far;

			_pageNumberFont = _gridView.Font;

			_titleFormat = new StringFormat();
			_titleFormat.Trimming = StringTrimming.Word;
			_titleFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

			RowsHeight = new List<float>();
			ColumnsWidth = new List<float>();

			mColumnPoints = new List<int[]>();
			mColumnPointsWidth = new List<float>();

			_currentRow = 0;
			_pageNumber = 0;
		} 
		#endregion Constructors

		/// <summary>
		/// This is the main public function, to be called from the printing document Print_Page event
		/// page by page
		/// </summary>
		/// <param name="graphics">
		///	The System.Drawing.Graphics object provided y the Print_Page event
		/// </param>
		public bool PrintPage(Graphics graphics)
		{
			// The result becomes HasMorePages. Any exception is reported and false is returned,
			// which ends the print job.
			try
			{
				Calculate(graphics);

				DrawHeader(graphics);

				return DrawRows(graphics);
			}
			catch (Exception ex)
			{
				Report.Exception(ex);
				return false;
			}
		}

		#region Private methods

		private float LeftMargin
		{
			// Integer division of hundredths of an inch, truncating: a margin of 105 gives 10.
			get { return _printDocument.DefaultPageSettings.Margins.Left / 10; }
		}
		private float TopMargin
		{
			// Content always starts at the very top of the page and may run down to PageHeight.
			get { return 0f; }
		}
		private float RightMargin
		{
			get { return _printDocument.DefaultPageSettings.Margins.Right / 10; }
		}
		private float BottomMargin
		{
			get { return 0f; }
		}

		/// <summary>
		/// A column's width is the largest of its header and all its cells. Only visible columns
		/// count toward _gridViewWidth. The columns are then split into sketches that fit
		/// PrintWidth.
		/// </summary>
		private void Calculate(Graphics graphics)
		{
			// Measuring runs only once, before any sketch has been recorded.
			if (mColumnPoints.Count != 0) return;

			_gridViewWidth = 0;

			// Calculating the full needed width 
			for (int colNo = 0; colNo < _gridView.Columns.Count; colNo++)
			{
				Font f = _gridView.ColumnHeadersDefaultCellStyle.Font;
				if (f == null)
					f = _gridView.DefaultCellStyle.Font;

				SizeF sizef = new SizeF();
				IIconic ic = _gridView.Columns[colNo] as IIconic;

				if (ic != null && ic.Iconic)
				{
					sizef = ic.Icon.PhysicalDimension;
					// Adds 6 of padding to each side, so a 16x16 icon measures 22x22.
					sizef.Width += 6f;
					sizef.Height += 6f;

					// This style is grid-wide, so one iconic header centres every header cell
					// drawn by DrawHeader.
					_gridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				}
				else
				{
					sizef = graphics.MeasureString(_gridView.Columns[colNo].HeaderText, f);
				}

				
				float ColumnWidth = sizef.Width;
				// Overwritten for each column, so the header row takes the height of the last
				// column's header.
				_rowHeight = sizef.Height;

				for (int rowCount = 0; rowCount < _gridView.Rows.Count; rowCount++)
				{
					f = _gridView.Rows[rowCount].DefaultCellStyle.Font;
					if (f == null)
						f = _gridView.DefaultCellStyle.Font;

					ic = _gridView.Rows[rowCount].Cells[colNo] as IIconic;

					if (ic != null && ic.Iconic)
					{
						sizef = (SizeF)_gridView.Rows[rowCount].Cells[colNo].Size;
					}
					else
					{
						sizef = graphics.MeasureString(_gridView.Rows[rowCount].Cells[colNo].EditedFormattedValue.ToString(), f);
					}

					RowsHeight.Add(sizef.Height);

					if (sizef.Width > ColumnWidth)
						ColumnWidth = sizef.Width;
				}

				if (_gridView.Columns[colNo].Visible)
					_gridViewWidth += ColumnWidth;

				ColumnsWidth.Add(ColumnWidth);
			}

			/// Here we need to split the Grid horizontaly 
			/// into "Sketches" fitted to the paper size
			/// then each sketch will be printed on a new page
			/// via PrintPage event
			/// The sketches will be sored in the int array : mColumnPoints
			int startColumn = 0;
			// startColumn is the first visible column; it stays 0 if none is visible.
			for (int i = 0; i < _gridView.Columns.Count; i++)
			{
				if (_gridView.Columns[i].Visible)
				{
					startColumn = i;
					break;
				}
			}

			// endColumn is one past the last visible column; it stays Columns.Count if none is visible.
			int endColumn = _gridView.Columns.Count;

			for (int i = _gridView.Columns.Count - 1; i >= 0; i--)
			{
				if (_gridView.Columns[i].Visible)
				{
					endColumn = i + 1;
					break;
				}
			}

			float backupWidth;
			float pr;
			backupWidth = _gridViewWidth;
			pr = PrintWidth;
			// When a visible column would overflow, the sketch so far is closed and a new one
			// starts at that column. For example, with pr 500 and widths 200, 200, 200 this gives
			// [first visible, 2) of width 400 and then [2, 3) of width 200.
			if (_gridViewWidth > pr)
			{
				backupWidth = 0;
				for (int i = 0; i < _gridView.Columns.Count; i++)
				{
					if (_gridView.Columns[i].Visible)
					{
						backupWidth += ColumnsWidth[i];
						if (backupWidth > pr)
						{
							backupWidth -= ColumnsWidth[i];
							mColumnPoints.Add(new int[] { startColumn, endColumn });
							mColumnPointsWidth.Add(backupWidth);
							startColumn = i;
							backupWidth = ColumnsWidth[i];
						}
					}
					// Advances even for hidden columns, so a sketch range can include hidden
					// columns; drawing skips them.
					endColumn = i + 1;
				}
			}
			// The last sketch is always added, so at least one exists. A grid that fits gets a
			// single sketch with the full width.
			mColumnPoints.Add(new int[] { startColumn, endColumn });
			mColumnPointsWidth.Add(backupWidth);
			mColumnPoint = 0;
		}

		/// <summary>
		/// Each page restarts at TopMargin and stacks page number, title and header row, each
		/// moving currentY down.
		/// </summary>
		private void DrawHeader(Graphics graphics)
		{
			/// First things first, let's define the current y to be
			/// the top margin
			currentY = TopMargin;

			/// Then, if the user chose to have a Page number on each printed page
			/// let's give it the first priority
			/// the reason I've chosen to have the page number printed before the title
			/// is In case if the user increased the title Font height so it will overlap
			/// with the data grid header
			if (_printPageNumber)
				PrintPageNumber(graphics);

			if (_printTitle)
				PrintTitle(graphics);

			float x = LeftMargin;
			if (_centerOnPage)
				x += (PrintWidth - mColumnPointsWidth[mColumnPoint]) / 2;


			SolidBrush ForeColorBrush = new SolidBrush(HeaderForeColor);
			SolidBrush BackColorBrush = new SolidBrush(HeaderBackColor);

			Pen pen = new Pen(_gridView.GridColor, 1);

			Font f = _gridView.ColumnHeadersDefaultCellStyle.Font;
			if (f == null)
				f = _gridView.DefaultCellStyle.Font;

			RectangleF headerBounds = new RectangleF(x, currentY, mColumnPointsWidth[mColumnPoint], _rowHeight);
			graphics.FillRectangle(BackColorBrush, headerBounds);

			// Printing Cells of Header Row
			for (int j = (int)mColumnPoints[mColumnPoint].GetValue(0); j < (int)mColumnPoints[mColumnPoint].GetValue(1); j++)
			{
				if (!_gridView.Columns[j].Visible)
					continue;
				//this is the rectangle where the current cell will be drawn into
				float ColumnWidthSketch = ColumnsWidth[j];
				RectangleF tmpRect;

				// The enum name decides the alignment: any *Right value is Far and any *Center
				// value is Center. NotSet and *Left fall to Near, and the vertical part is
				// ignored.
				if (_gridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Right"))
				{
					_cellFormat.Alignment = StringAlignment.Far;
				}
				else if (_gridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Center"))
				{
					_cellFormat.Alignment = StringAlignment.Center;
				}
				else
				{
					_cellFormat.Alignment = StringAlignment.Near;
				}


				tmpRect = new RectangleF(x, currentY, ColumnWidthSketch, _rowHeight);

				SolidBrush sb = ForeColorBrush;

				IIconic ic = _gridView.Columns[j] as IIconic;

				if (ic != null && ic.Iconic)
				{
					graphics.DrawImageUnscaled(ic.Icon, _gridView.MiddlePoint(ic.Icon.Size, tmpRect));
				}
				else
				{
					graphics.DrawString(_gridView.Columns[j].HeaderText,f, sb, tmpRect,  _cellFormat);
				}

				if (_gridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
					graphics.DrawRectangle(pen, x, currentY, ColumnWidthSketch, _rowHeight);

				x += ColumnWidthSketch;
			}

			currentY += _rowHeight;
		}

		private void PrintTitle(Graphics g)
		{
			// A rect with the page width and the font height
			RectangleF tmpRect = new RectangleF(LeftMargin, currentY, PrintWidth, g.MeasureString(_title, _titleFont).Height);
			using (SolidBrush brush = new SolidBrush(_titleColor))
			{
				g.DrawString(_title, _titleFont, brush, tmpRect, _titleFormat);
			}
			// Move to the next line
			currentY += tmpRect.Height;
		}

		private void PrintPageNumber(Graphics g)
		{
			// Incremented before formatting, so the first page shows 1. Strings.Page takes the
			// number as {0}.
			_pageNumber++;

			string pageNum = string.Format(Strings.Page, _pageNumber);

			// A rect with the page width and the font height
			RectangleF tmpRect = new RectangleF(LeftMargin, currentY, PrintWidth, g.MeasureString(pageNum, _pageNumberFont).Height);

			using (SolidBrush brush = new SolidBrush(Color.Black))
			{
				g.DrawString(pageNum, _pageNumberFont, brush, tmpRect, _pageNumberFormat);
			}

			currentY += tmpRect.Height;
		}

		/// <summary>
		/// This function will print the rows of the given grid into the given graphic page
		/// taking into considerations cell boreders, row heights, check boxes and icons.
		/// It returns true while another page is needed.
		/// </summary>
		/// <param name="graphics">
		///	The System.Drawing.Graphics object provided y the Print_Page event
		/// </param>
		private bool DrawRows(Graphics graphics)
		{
			// Font and colours come from the first row printed on this page and are reused for
			// every row on it. The result is true while rows or sketches remain. All rows of one
			// sketch are printed before the next sketch starts on a new page.
			Pen pen = new Pen(_gridView.GridColor, 1);
			StringFormat strFormat = new StringFormat();
			strFormat.Trimming = StringTrimming.Word;
			strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;


			DataGridViewCellStyle rowStyle = _currentRow < _gridView.Rows.Count ? _gridView.Rows[_currentRow].DefaultCellStyle : _gridView.DefaultCellStyle;
			Font f = rowStyle.Font;
			if (f == null)
				f = _gridView.DefaultCellStyle.Font;

			Color ForeColor = rowStyle.ForeColor;
			if (ForeColor.IsEmpty)
				ForeColor = _gridView.DefaultCellStyle.ForeColor;
			SolidBrush ForeColorBrush = new SolidBrush(ForeColor);

			Color BackColor = rowStyle.BackColor;
			SolidBrush SolidBrushEven;
			SolidBrush SolidBrushOdd;
			if (BackColor.IsEmpty)
			{
				SolidBrushEven = new SolidBrush(_gridView.DefaultCellStyle.BackColor);
				SolidBrushOdd = new SolidBrush(Color.Snow);
			}
			else
			{
				SolidBrushEven = new SolidBrush(BackColor);
				SolidBrushOdd = new SolidBrush(BackColor);
			}

			//Printing Cells
			float rowsTop = currentY;
			while (_currentRow < _gridView.Rows.Count)
			{
				// Ignore the non visible rows.
				if (!_gridView.Rows[_currentRow].Visible || _gridView.Rows[_currentRow].IsNewRow)
				{
					_currentRow++;
					continue;
				}

				//to print this Row on the next page.
				if (currentY > rowsTop && (int)(currentY + RowsHeight[_currentRow]) > PageHeight - TopMargin - BottomMargin)
					return true;

				float x = LeftMargin;

				if (_centerOnPage)
					x += (PrintWidth - mColumnPointsWidth[mColumnPoint]) / 2;

				RectangleF headerBounds = new RectangleF(x, currentY, mColumnPointsWidth[mColumnPoint], RowsHeight[_currentRow]);

				// Striping follows the row index, so hidden rows shift the pattern. Odd rows get
				// Snow only when the row has no BackColor.
				if (_currentRow % 2 == 0)
				{
					graphics.FillRectangle(SolidBrushEven, headerBounds);
				}
				else
				{
					graphics.FillRectangle(SolidBrushOdd, headerBounds);
				}

				// Printing Cells of current Row
				for (int j = (int)mColumnPoints[mColumnPoint].GetValue(0); j < (int)mColumnPoints[mColumnPoint].GetValue(1); j++)
				{
					if (!_gridView.Columns[j].Visible)
						continue;

					DataGridViewCellStyle cellStyle = _gridView.Columns[j].DefaultCellStyle;
					if (cellStyle.Alignment.ToString().Contains("Right"))
					{
						strFormat.Alignment = StringAlignment.Far;
					}
					else if (cellStyle.Alignment.ToString().Contains("Center"))
					{
						strFormat.Alignment = StringAlignment.Center;
					}
					else
					{
						strFormat.Alignment = StringAlignment.Near;
					}

					// These column indexes are always right-aligned, overriding their cell style.
					if (j == 2 || j == 0 || j == 6 || j == 5 || j == 10 || j == 11 || j == 4 || j == 9)
					{
						strFormat.Alignment = StringAlignment.Far;
					}

					//	Calculations

					float ColumnWidthSketch = ColumnsWidth[j];

					RectangleF tmpRect = new RectangleF(x, currentY, ColumnWidthSketch, RowsHeight[_currentRow]);

					IIconic ic = _gridView.Rows[_currentRow].Cells[j] as IIconic;

					if (ic != null && ic.Iconic)
					{
						graphics.DrawImageUnscaled(ic.Icon, _gridView.MiddlePoint(ic.Icon.Size, tmpRect));
					}
					else if (_gridView.Rows[_currentRow].Cells[j] is DataGridViewCheckBoxCell)
					{
						object val = _gridView.Rows[_currentRow].Cells[j].EditedFormattedValue;
						if (val != null && (bool)val)
						{
							// A checked box prints "+"; an unchecked or null one prints a blank.
							graphics.DrawString("+", f, ForeColorBrush, tmpRect, strFormat);
						}
						else
						{
							graphics.DrawString(" ", f, ForeColorBrush, tmpRect, strFormat);
						}
					}
					else
					{
						graphics.DrawString(_gridView.Rows[_currentRow].Cells[j].EditedFormattedValue.ToString(), f, ForeColorBrush, tmpRect, strFormat);
					}

					if (_gridView.CellBorderStyle != DataGridViewCellBorderStyle.None)
						graphics.DrawRectangle(pen, x, currentY, ColumnWidthSketch, RowsHeight[_currentRow]);

					x += ColumnWidthSketch;
				}

				currentY += RowsHeight[_currentRow];

				_currentRow++;
			}

			// This sketch is finished: rows rewind to 0 and the next page prints the next column
			// group.
			_currentRow = 0;
			mColumnPoint++;

			// After the last sketch the sketch index is reset and printing ends.
			if (mColumnPoint == mColumnPoints.Count)
			{
				mColumnPoint = 0;
				return false;
			}

			return true;
		}

		/// <summary>
		///	PrintWidth :  
		///	Returns the Print Area Width aka: 
		///	Paper Width - Left Margin - Right Margin
		/// </summary>
		private float PrintWidth
		{
			// Example: PageWidth 827 with margins of 100 and 100 gives 827 - 10 - 10 = 807.
			get { return PageWidth - RightMargin - LeftMargin; }
		}
		Color _titleColor;

		/// <summary>
		/// An empty header colour falls back to the grid's default cell style.
		/// </summary>
		private Color HeaderForeColor
		{
			get
			{
				Color headerForeColor = _gridView.ColumnHeadersDefaultCellStyle.ForeColor;
				if (headerForeColor.IsEmpty)
					return _gridView.DefaultCellStyle.ForeColor;
				else
					return headerForeColor;
			}
		}
		private Color HeaderBackColor
		{
			get
			{
				Color headerBackColor = _gridView.ColumnHeadersDefaultCellStyle.BackColor;
				if (headerBackColor.IsEmpty)
					return _gridView.DefaultCellStyle.BackColor;
				else
					return headerBackColor;
			}
		}
		#endregion Private methods
	}
}
