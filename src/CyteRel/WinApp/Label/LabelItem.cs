/*
 * Describes one element placed on a label: its position and size as measured values, text and
 * font, framing, wrapping, rotation and alignment. The first constructor builds an item from a
 * rectangle read in millimetres, placing it at the origin with centred, horizontal, unframed and
 * unwrapped defaults. The second constructor copies another item field by field. CanWrap decides
 * from the item's name alone whether wrapping applies.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp.Tables;

namespace CyteRel.WinApp.Label
{
	public class LabelItem
	{
		private MeasuredValue _x;
		private MeasuredValue _y;
		private MeasuredValue _length;
		private MeasuredValue _width;
		private Font _font;
		private String _text;
		private Boolean _frame;
		private String _name;


		private Boolean _wrapByWords;
		private Int32 _rotation;
		private StringRect.TextAlignmentType _textAlignment;
		private VertAlignmentType _vertAlignment;


		public MeasuredValue X { get { return _x; } set { _x = value; } }
		public MeasuredValue Y { get { return _y; } set { _y = value; } }
		public MeasuredValue Length { get { return _length; } set { _length = value; } }
		public MeasuredValue Width { get { return _width; } set { _width = value; } }
		public Font Font { get { return _font; } set { _font = value; } }
		public String Text { get { return _text; } set { _text = value; } }
		public Boolean Frame { get { return _frame; } set { _frame = value; } }
		public String Name { get { return _name; } set { _name = value; } }
		public Boolean WrapByWords { get { return _wrapByWords; } set { _wrapByWords = value; } }
		public Int32 Rotation { get { return _rotation; } set { _rotation = value; } }
		/// <summary>
		/// Returns false only for the listed names (lines, barcodes, edge lines, drilling, milling
		/// and saw cuts). The comparison is exact and case-sensitive, so any other name, including
		/// null, returns true.
		/// </summary>
		public Boolean CanWrap()
		{
			return _name != "LineH" && _name != "LineV" && _name != "Barcode" && _name != "RearBarcode" &&
				   _name != "EdgeLineTop" &&
				   _name != "EdgeLineBottom" &&
				   _name != "EdgeLineLeft" &&
				   _name != "EdgeLineRight" &&
				   _name != "Drilling" &&
				   _name != "Milling" &&
				   _name != "SawCutTop" &&
				   _name != "SawCutBottom";
		}

		/// <summary>
		/// Neither constructor sets this field, so it stays null until it is assigned from outside.
		/// </summary>
		public System.Drawing.Pen pen;


		/// <summary>
		/// Each alias shares its number with a main member: Right equals Horizontal (1) and
		/// Backward equals Back (3). Both direction_0 and direction_270 equal Up (0), so these
		/// pairs compare equal at run time.
		/// </summary>
		public enum TextDirectionType { Up, Horizontal, Down, Back, perimetrCount,
			// The editor's names: Right and Backward, the quarter turns it cycles through; perimetrCount (after Back) ends a cycle.
			Right = Horizontal, Backward = Back, direction_0 = Up, direction_90 = Down, direction_270 = Up };
		public enum VertAlignmentType { Top, Center, Bottom };

		private TextDirectionType _textDirection;
		public TextDirectionType TextDirection
		{
			get { return _textDirection; }
			set { _textDirection = value; }
		}
		public StringRect.TextAlignmentType TextAlignment
		{
			get { return _textAlignment; }
			set { _textAlignment = value; }
		}
		public VertAlignmentType VertAlignment
		{
			get { return _vertAlignment; }
			set { _vertAlignment = value; }
		}

		public LabelItem(String name, String text, Rectangle rect, Font font, Int32 rotation)
		{
			this._name = name;
			this._text = text;
			// Width takes the rectangle's height and Length takes its width, so Length is the
			// horizontal extent. Both are read as millimetres; for example, a 60×20 rectangle
			// gives Length 60 mm and Width 20 mm.
			this._width = new MeasuredValue(rect.Height, MeasureSystem.Millimeter);
			this._length = new MeasuredValue(rect.Width, MeasureSystem.Millimeter);
			this._font = font;
			this._textDirection = TextDirectionType.Horizontal;
			this._textAlignment = StringRect.TextAlignmentType.Center;
			this._vertAlignment = VertAlignmentType.Center;

			this._x = MeasuredValue.zero;
			this._y = MeasuredValue.zero;
			this._frame = false;
			this._wrapByWords = false;

			this._rotation = rotation;
		}

		public LabelItem(LabelItem item)
		{
			// Copies every field except pen. Reference-type values such as the Font are shared
			// with the source item rather than duplicated.
			this._name = item._name;
			this._text = item._text;
			this._width = item.Width;
			this._length = item._length;
			this._font = item._font;
			this._x = item._x;
			this._y = item._y;
			this._textDirection = item._textDirection;
			this._textAlignment = item._textAlignment;
			this._vertAlignment = item._vertAlignment;
			this._frame = item._frame;
			this._wrapByWords = item._wrapByWords;
			this._rotation = item._rotation;

		}


	}


}
