/*
 * Holds one piece of text as a page block: the string, a measured size, page and document
 * positions, alignment and styling. It draws the text with GDI+ horizontally, upside down or
 * turned a quarter turn. Width stays zero until RecalcSize runs, so Break returns the text unsplit
 * before then. RecalcTextPozition turns the slack between box width and text width into the
 * horizontal offset that Draw applies. Break cuts too-wide text at the spaces found by Disassemble
 * and returns new pieces that share this one's styling objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CyteRel.WinApp.Tables
{
    // the transform type of System.Drawing, not the geometry namespace Matrix
    using Matrix = System.Drawing.Drawing2D.Matrix;

    public class StringRect : CyteRel.WinApp.Tables.IPageBlock
    {
        /// <summary>
        /// Starts black, left aligned, single line, with no font or border and with zero size and
        /// padding; drawing substitutes the context's default font while the font is null.
        /// </summary>
        public StringRect(string value)
        {
            _value = value;
            _brush = Brushes.Black;
            _docPos = PointF.Empty;
            _pagePos = PointF.Empty;
            _size = SizeF.Empty;
            _format = new StringFormat();
            _textFitting = TextFittingType.SingleLine;
            _textAlignment = TextAlignmentType.Left;
            _alignmentAdd = 0;
            _border = null;
            _font = null;
            _textSize = SizeF.Empty;
            _padding = 0;
            _pageNumber = 0;
        }

        /// <summary>
        /// Creates new text in copy's style. Brush, StringFormat, border and font are the same
        /// object references as copy's, while positions, sizes, padding and page number start at
        /// zero.
        /// </summary>
        public StringRect(string value, StringRect copy)
        {
            _value = value;
            _brush = copy._brush;
            _docPos = PointF.Empty;
            _pagePos = PointF.Empty;
            _size = SizeF.Empty;
            _format = copy._format;
            _textFitting = copy._textFitting;
            _textAlignment = copy._textAlignment;
            _alignmentAdd = copy._alignmentAdd;
            _border = copy._border;
            _font = copy._font;
            _textSize = SizeF.Empty;
            _padding = 0;
            _pageNumber = 0;
        }

        /// <summary>
        /// Clones size, measured text size, padding and page number, and sets _calcX. Positions
        /// start empty and the top margin is not carried over. The StringFormat object is shared,
        /// so setting TextFitting on either instance changes Trimming for both.
        /// </summary>
        public StringRect Copy()
        {
            return new StringRect(_value)
            {
                _brush = _brush,
                _size = _size,
                _format = _format,
                _textFitting = _textFitting,
                _textAlignment = _textAlignment,
                _alignmentAdd = _alignmentAdd,
                _border = _border,
                _font = _font,
                _textSize = _textSize,
                _padding = _padding,
                _pageNumber = _pageNumber,
                _calcX = true
            };
        }

        public PointF DocPosition
        {
            get { return _docPos; }
            set { _docPos = value; }
        }

        public PointF PagePosition
        {
            get { return _pagePos; }
            set { _pagePos = value; }
        }

        /// <summary>
        /// Sets only the vertical page position, so Pagination can move the block down a page while
        /// X stays unchanged.
        /// </summary>
        public PointF PagePositionH
        {
            set { _pagePos.Y = value.Y; }
        }

        public PointF PageTopRight
        {
            get { return _pagePos + new SizeF(_size.Width, 0); }
        }

        public float Width
        {
            get { return _size.Width; }
        }

        public float Height
        {
            get { return _size.Height; }
        }

        public SizeF Size
        {
            get { return new SizeF(Width, Height); }
        }

        /// <summary>
        /// Space Pagination reserves above the block; only its Height is used there.
        /// </summary>
        public SizeF TopMargin
        {
            get { return _margin; }
            set { _margin = value; }
        }

        public IPageBlock Parent
        {
            get { return null; }
        }

        public uint PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public Pen Border
        {
            get { return _border; }
            set { _border = value; }
        }

        /// <summary>
        /// Measures with the given font and truncates to whole units through ToSize, so 57.8 × 13.6
        /// becomes 57 × 13; a null font gives zero size. The box size is reset to the text size,
        /// and the alignment offset from an earlier RecalcTextPozition is kept until that method
        /// runs again.
        /// </summary>
        public void RecalcSize(Graphics graphics, Font font)
        {
            if (font == null)
            {
                _textSize = new SizeF(0, 0);
            }
            else
            {
                _textSize = graphics.MeasureString(_value, font).ToSize();
            }
            _size = _textSize;
        }

        /// <summary>
        /// Same as above but with the block's own Font, which must be set, because GDI+
        /// MeasureString throws on a null font.
        /// </summary>
        public void RecalcSize(Graphics graphics)
        {
            _textSize = graphics.MeasureString(_value, Font).ToSize();
            _size = _textSize;
        }

        /// <summary>
        /// Computes the slack as box width minus text width minus half the padding. Example: box
        /// 100, text 60 and padding 8 give 36; Right uses 36, Center 18, and Left leaves the offset
        /// alone. When the slack is zero or negative, the previous offset stays.
        /// </summary>
        internal void RecalcTextPozition()
        {
            float add = _size.Width - _textSize.Width - (_padding / 2.0F);
            if (add > 0)
            {
                if (_textAlignment == TextAlignmentType.Right)
                {
                    _alignmentAdd = add;
                }
                else if (_textAlignment == TextAlignmentType.Center)
                {
                    _alignmentAdd = add / 2.0F;
                }
            }
        }

        /// <summary>
        /// Cuts after each run of spaces and keeps the spaces on the preceding word, so joining the
        /// pieces gives back the original. For example, 'ab  cd e' gives 'ab  ', 'cd ' and 'e'.
        /// Only the space character splits; tabs and newlines stay inside words. A trailing space
        /// yields a final empty piece.
        /// </summary>
        private List<string> Disassemble(string original)
        {
            List<string> result = new List<string>();
            string copy = String.Copy(original);
            while (true)
            {
                int pos = copy.IndexOf(' ');
                if (pos < 0)
                {
                    result.Add(copy);
                    break;
                }
                while ((pos + 1 < copy.Length) && (copy[pos + 1] == ' ')) pos++;
                string first = copy.Substring(0, pos + 1);
                int len = copy.Length - pos - 1;
                copy = copy.Substring(pos + 1, len);
                result.Add(first);
            }
            return result;
        }

        /// <summary>
        /// Returns this same object in a one-item list when it already fits. Otherwise it packs
        /// whole words into lines narrower than width, measured with the block's font or the
        /// context's default. Example: width 100 and words 'aa ', 'bb ', 'cc' measuring 40, 80 and
        /// 120 cumulatively. 'cc' overflows, so 'aa bb ' becomes one line and 'cc' the next.
        /// </summary>
        public List<StringRect> Break(float width, IPrintContext context)
        {
            List<StringRect> result = new List<StringRect>();
            if (Width <= width)
            {
                result.Add(this);
                return result;
            }
            List<string> words = Disassemble(_value);
            Font font = Font ?? context.DefaultTextFont;
            int i = 0;
            while (i < words.Count)
            {
                int startPhrase = i;
                string phrase = words[i];
                SizeF size = context.Graphics.MeasureString(phrase, font);
                // lastfull trails phrase by one word and holds the longest prefix known to fit
                // before the latest word was appended.
                string lastfull = String.Copy(phrase);
                while ((size.Width < width) && (i + 1 < words.Count))
                {
                    i++;
                    lastfull = String.Copy(phrase);
                    phrase += words[i];
                    size = context.Graphics.MeasureString(phrase, font);
                }
                StringRect strinRect;
                // This test is true only when the words ran out while the phrase still fit; then
                // the whole phrase is the line and i moves past it. Otherwise the line is
                // lastfull, and i stays on the overflowing word, which starts the next line.
                if (size.Width < width)
                {
                    strinRect = new StringRect(phrase, this);
                    i++;
                }
                else
                {
                    strinRect = new StringRect(lastfull, this);
                }
                // A single word wider than the limit gets a line of its own and i is advanced, so
                // the outer loop always makes progress.
                if (startPhrase == i)
                    i++;
                // Each piece is measured with the same font used for packing; its positions are
                // empty for the caller to set.
                strinRect.RecalcSize(context.Graphics, font);
                result.Add(strinRect);
            }
            return result;
        }

        /// <summary>
        /// Draws at the page position, not the document position; when the context's DisplayedMap
        /// flag is set, the brush is red.
        /// </summary>
        public void Draw(IPrintContext cntx)
        {
            Font font = _font ?? cntx.DefaultTextFont;
            Brush brush = _brush ?? Brushes.Black;
            if (cntx.DisplayedMap)
                brush = Brushes.Red;

            Draw(cntx.Graphics, font, brush, _pagePos);
        }

        /// <summary>
        /// Draws upside down at the page position, with the block's font or the context default.
        /// </summary>
        public void DrawBack(IPrintContext cntx)
        {
            Font font = _font ?? cntx.DefaultTextFont;
            Brush brush = _brush ?? Brushes.Black;
            if (cntx.DisplayedMap)
                brush = Brushes.Red;

            DrawBack(cntx.Graphics, font, _pagePos);
        }

        /// <summary>
        /// Translate is prepended, so the text is first lifted by its height and then turned 180°
        /// about pos, and the existing transform is appended last. Text that would fill pos to pos
        /// + (w, h) ends up in x = pos.X − w to pos.X, y = pos.Y to pos.Y + h. The old transform is
        /// restored even if drawing throws.
        /// </summary>
        public void DrawBack(Graphics graphics, Font font, PointF pos)
        {
            Brush brush = _brush ?? Brushes.Black;
            Matrix old = graphics.Transform;
            try
            {
                Matrix matrix = new Matrix();
                matrix.RotateAt(180, pos);
                matrix.Translate(0, -_size.Height);
                matrix.Multiply(graphics.Transform, MatrixOrder.Append);
                graphics.Transform = matrix;
                graphics.DrawString(_value, font, brush, pos);
            }
            finally
            {
                graphics.Transform = old;
            }
        }

        /// <summary>
        /// Uses the caller's font as given, with no fallback to the context default.
        /// </summary>
        public void DrawVertical(IPrintContext cntx, Font font)
        {
            DrawVertical(cntx.Graphics, font, _pagePos);
        }
       
        /// <summary>
        /// Built like DrawBack but with a −90° turn. The text reads bottom to top and fills x =
        /// pos.X − h to pos.X, y = pos.Y − w to pos.Y, ending at pos.
        /// </summary>
        public void DrawVertical(Graphics graphics, Font font, PointF pos)
        {
            Brush brush = _brush ?? Brushes.Black;
            Matrix old = graphics.Transform;
            try
            {
                Matrix matrix = new Matrix();
                matrix.RotateAt(-90, pos);
                matrix.Translate(0, -_size.Height);
                matrix.Multiply(graphics.Transform, MatrixOrder.Append);
                graphics.Transform = matrix;
                graphics.DrawString(_value, font, brush, pos);
            }
            finally
            {
                graphics.Transform = old;
            }
        }

        public void DrawVerticalUp(IPrintContext cntx)
        {
            DrawVertical(cntx.Graphics, _font ?? cntx.DefaultTextFont, _pagePos, true);
        }

        /// <summary>
        /// With up, the turn is −90° as in the overload above. Otherwise +90° makes the text read
        /// top to bottom and fill x = pos.X to pos.X + h, y = pos.Y to pos.Y + w.
        /// </summary>
        public void DrawVertical(Graphics graphics, Font font, PointF pos, bool up)
        {
            Brush brush = _brush ?? Brushes.Black;
            Matrix old = graphics.Transform;
            try
            {
                Matrix matrix = new Matrix();
                if (up)
                    matrix.RotateAt(-90, pos);
                else
                    matrix.RotateAt(90, pos);
                matrix.Translate(0, -_size.Height);
                matrix.Multiply(graphics.Transform, MatrixOrder.Append);
                graphics.Transform = matrix;
                graphics.DrawString(_value, font, brush, pos);
            }
            finally
            {
                graphics.Transform = old;
            }
        }

        public void DrawVerticalDown(IPrintContext cntx)
        {
            DrawVertical(cntx.Graphics, _font ?? cntx.DefaultTextFont, _pagePos, false);
        }

        /// <summary>
        /// The border frames the whole box at pos, and only the text shifts right by the alignment
        /// offset for Center or Right. PointF is a struct, so the caller's point is unchanged.
        /// </summary>
        internal void Draw(Graphics graphics, Font font, Brush brush, PointF pos)
        {
            if (_border != null)
            {
                graphics.DrawRectangle(_border, pos.X, pos.Y, _size.Width, _size.Height);
            }

            if (_textAlignment != TextAlignmentType.Left)
            {
                pos.X += _alignmentAdd;
            }
            graphics.DrawString(_value, font, brush, pos);
        }

        /// <summary>
        /// Only half of the padding reduces the slack in RecalcTextPozition; drawing does not use
        /// it.
        /// </summary>
        public float Padding
        {
            get { return _padding; }
            set { _padding = value; }
        }

        // aligment
        public TextAlignmentType TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; }
        }

        // fitting flags
        public TextFittingType TextFitting
        {
            get { return _textFitting; }
            // Maps the mode onto the shared StringFormat's trimming: SingleLine and Ellipsis both
            // trim with an ellipsis, and FitToWidth trims at word boundaries.
            set
            {
                _textFitting = value;
                switch (_textFitting)
                {
                    case TextFittingType.SingleLine:
                        _format.Trimming = StringTrimming.EllipsisCharacter;
                        break;
                    case TextFittingType.Ellipsis:
                        _format.Trimming = StringTrimming.EllipsisCharacter;
                        break;
                    case TextFittingType.FitToWidth:
                        _format.Trimming = StringTrimming.Word;
                        break;
                    default:
                        break;
                }
            }
        }

        private List<string> Wrap(Graphics graphics, Font font, float szFit)
        {
            SizeF szBret = new SizeF();
            SizeF szSpace = graphics.MeasureString(" ", font);

            List<string> headers = new List<string>();
            StringBuilder linesAdd = null;
            string[] words = _value.Split(_signs);
            for (int i = 0; i < words.Length; i++)
            {
                SizeF size = graphics.MeasureString(words[i], font);
                if (szBret.Width + size.Width + szSpace.Width < szFit)
                {
                    if (linesAdd != null)
                        linesAdd.AppendFormat(" {0}", words[i]);
                    else
                        linesAdd = new StringBuilder(words[i]);
                }
                else
                {
                    headers.Add(linesAdd.ToString());
                    linesAdd = null;
                }
            }
            return headers;
        }

        /// <summary>
        /// Text is never a label, so Pagination places it as an ordinary block.
        /// </summary>
        public bool IsLabel()
        {
            return false;
        }

        public string _value = string.Empty;
        private SizeF _margin;

        // properties
        private uint _pageNumber;
        /// <summary>
        /// _pagePos is where Draw and the rotated variants paint, while _docPos is only stored and
        /// returned by this class.
        /// </summary>
        public PointF _docPos, _pagePos;

        // for alignment
        private float _alignmentAdd;
        private static char[] _signs = new char[] { ' ', '\n', '\r', '\t' };

        /// <summary>
        /// Set by Copy; both constructors leave it false.
        /// </summary>
        public bool _calcX;
        public Brush _brush;
        /// <summary>
        /// _size is the box, which is public and can be changed directly, while _textSize is the
        /// measured text; their width difference drives alignment.
        /// </summary>
        public SizeF _size;
        // padding
        private float _padding;

        // aligment flags
        public enum TextAlignmentType { Left, Center, Right, Near = Left, centered = Center, right = Right };
        /// <summary>
        /// Near, centered and right alias Left, Center and Right, so either spelling compares
        /// equal.
        /// </summary>
        private TextAlignmentType _textAlignment;

        // fitting flags
        public enum TextFittingType { SingleLine, Ellipsis, FitToWidth };

        private TextFittingType _textFitting;

        // size of text without padding
        private SizeF _textSize;

        // border
        private Pen _border;

        // font
        private Font _font;

        // format
        private StringFormat _format;
    }
}
