/*
 * A table cell that keeps its text, measured size, border, alignment and document and page
 * positions in a StringRect, and adds row and column spans, a sizing mode and a fill weight. The
 * owning row measures it with CalcContentSize, then widens and positions it, and finally draws it
 * at its page position.
 */
using System.Drawing;

namespace CyteRel.WinApp.Tables
{
	public class TableCell
	{
		/// <summary>
		/// Null until set; the Font getter then falls back to the owning row's font.
		/// </summary>
		Font _font;
		int _fillWeight;
		SizeMode _sizeMode;
		int _rowSpan;
		int _colSpan;
		StringRect _value;
		TableRow _owningRow;

		public TableCell(TableRow row) : this(row, string.Empty)
		{
		}
				
		public TableCell(TableRow row, string value) : this(row, value, StringRect.TextAlignmentType.Left)
		{
		}

		public TableCell(TableRow row, string value, StringRect.TextAlignmentType alignment)
		{
			this._colSpan = 1;
			this._rowSpan = 1;
			this._sizeMode = SizeMode.Fixed;
			// TableRow.RecalcLayout reads this as a percentage of the row's unused width for Fill
			// cells, so 100 claims all of it.
			this._fillWeight = 100;
			this._owningRow = row;
			this._value = new StringRect(value);
			this._value.TextAlignment = alignment;
		}

		/// <summary>
		/// Copies spans, mode, weight, alignment and border pen for use in another row; only the
		/// text goes to the new StringRect, so size and positions are left to a later layout.
		/// </summary>
		public TableCell(TableRow row, TableCell from)
		{
			this._colSpan = from._colSpan;
			this._rowSpan = from._rowSpan;
			this._sizeMode = from._sizeMode;
			this._fillWeight = from._fillWeight;
			this._owningRow = row;
			this._value = new StringRect(from._value._value);
			this._value.TextAlignment = from._value.TextAlignment;
			this.Border = from.Border;
		}

		public string StringValue
		{
			get { return _value._value; }
		}

		public SizeF Size
		{
			get { return _value._size; }
			set { _value._size = value; }
		}

		public Font Font
		{
			get
			{
				if (this._font != null)
					return this._font;
				return this._owningRow.Font;
			}
			set { this._font = value; }
		}

		public Pen Border
		{
			get { return _value.Border; }
			set { _value.Border = value; }
		}

		public StringRect.TextAlignmentType TextAlignment 
		{
			get { return _value.TextAlignment; }
			set { _value.TextAlignment = value; }
		}

		public int FillWeight
		{
			get { return _fillWeight; }
			set { _fillWeight = value; }
		}
    
		public SizeMode SizeMode
		{
			get { return _sizeMode; }
			set { _sizeMode = value; }
		}

		public int RowSpan
		{
			get { return _rowSpan; }
			set { _rowSpan = value; }
		}

		public int ColSpan
		{
			get { return _colSpan; }
			set { _colSpan = value; }
		}

		internal PointF DocPosition
		{
			get { return _value._docPos; }
			set { _value._docPos = value; }
		}

		internal PointF PagePosition
		{
			get { return _value._pagePos; }
			set { _value._pagePos = value; }
		}

		/// <summary>
		/// Changes only the vertical page coordinate and keeps X.
		/// </summary>
		internal PointF PagePositionH
		{
			set { _value._pagePos.Y = value.Y; }
		}

		internal void Draw(Graphics graphics, PointF pos)
		{
			_value.Draw(graphics, Font, Brushes.Black, pos);
		}
				
		internal void CalcContentSize(Graphics graphics)
		{
			_value.RecalcSize(graphics, Font);
		}

		internal void RecalcTextPozition()
		{
			_value.RecalcTextPozition();
		}
	}
}
