// Stand-in for the spreadsheet application (a host program, reached by Office through late-bound
// COM, which Mono cannot activate): a plain object model with only the members Office calls by
// name. It keeps the cells it is given in a workbook of the ClosedXML package, which writes and
// reads the real workbook files.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Office.Host
{
    public class Application
    {
        private const string ProgID = "Excel.Application";
        private readonly Workbooks _workbooks;
        private bool _visible;

        /// <summary>
        /// The type to create for progId: the registered COM class where the platform can
        /// activate one, else this stand-in.
        /// </summary>
        public static Type TypeFromProgID(string progId)
        {
            Type type = null;
            try
            {
                type = Type.GetTypeFromProgID(progId);
            }
            catch (NotImplementedException)
            {
            }
            return type ?? (progId == ProgID ? typeof(Application) : null);
        }

        public Application()
        {
            _workbooks = new Workbooks(this);
            SheetsInNewWorkbook = 1;
        }

        public Workbooks Workbooks { get { return _workbooks; } }

        public int SheetsInNewWorkbook { get; set; }

        /// <summary>
        /// ScreenUpdating and the five properties after it are only stored in this stub and change
        /// nothing. In the application they switch screen redraw, alert prompts, scroll bars,
        /// comment indicators and separators.
        /// </summary>
        public bool ScreenUpdating { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool DisplayScrollBars { get; set; }
        public object DisplayCommentIndicator { get; set; }
        public object ThousandsSeparator { get; set; }
        public object UseSystemSeparators { get; set; }

        /// <summary>
        /// Showing the application hands the user its workbooks: one never saved is written to
        /// the documents folder as BookN.xlsx (the first free N).
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                // In the application, Visible only shows or hides the window. Writing files when
                // shown belongs to this stub alone, and setting false neither writes nor hides
                // anything.
                if (value)
                    _workbooks.SaveNew(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            }
        }

        /// <summary>
        /// Every workbook is closed and disposed without saving and without a prompt, whatever
        /// DisplayAlerts holds. The application asks about unsaved changes while alerts are on.
        /// </summary>
        public void Quit()
        {
            _workbooks.Close();
        }
    }

    public class Workbooks
    {
        private readonly Application _application;
        private readonly List<Workbook> _books = new List<Workbook>();

        internal Workbooks(Application application)
        {
            _application = application;
        }

        public int Count { get { return _books.Count; } }

        public Workbook Add()
        {
            Workbook book = new Workbook(this, new XLWorkbook(), null);
            for (int i = 0; i < Math.Max(1, _application.SheetsInNewWorkbook); i++)
                book.Worksheets.Add();
            _books.Add(book);
            return book;
        }

        /// <summary>
        /// The template's sheets and cells start the new workbook, which has no file yet.
        /// </summary>
        public Workbook Add(object template)
        {
            Workbook book = new Workbook(this, new XLWorkbook(template.ToString()), null);
            _books.Add(book);
            return book;
        }

        public Workbook Open(string fileName)
        {
            Workbook book = new Workbook(this, new XLWorkbook(fileName), fileName);
            _books.Add(book);
            return book;
        }

        /// <summary>
        /// updateLinks is ignored here. The application uses it to decide whether links to other
        /// workbooks are updated on opening.
        /// </summary>
        public Workbook Open(string fileName, object updateLinks)
        {
            return Open(fileName);
        }

        public void Close()
        {
            foreach (Workbook book in _books.ToArray())
                book.Close();
        }

        internal void Remove(Workbook book)
        {
            _books.Remove(book);
        }

        // each under the first BookN.xlsx name not taken yet
        internal void SaveNew(string folder)
        {
            int n = 1;
            foreach (Workbook book in _books)
            {
                if (book.FullName != null)
                    continue;
                while (File.Exists(Path.Combine(folder, string.Format("Book{0}.xlsx", n))))
                    n++;
                book.SaveAs(Path.Combine(folder, string.Format("Book{0}.xlsx", n)));
            }
        }
    }

    public class Workbook
    {
        private readonly Workbooks _owner;
        private readonly Sheets _sheets;
        internal readonly XLWorkbook Book;

        internal Workbook(Workbooks owner, XLWorkbook book, string fileName)
        {
            _owner = owner;
            Book = book;
            FullName = fileName;
            _sheets = new Sheets(this);
        }

        /// <summary>
        /// The file the workbook was opened from or saved to; null until then.
        /// </summary>
        public string FullName { get; private set; }

        public Sheets Worksheets { get { return _sheets; } }

        public void Save()
        {
            if (FullName == null)
                throw new InvalidOperationException("The workbook has no file yet: use SaveAs.");
            Book.SaveAs(FullName);
        }

        public void SaveAs()
        {
            Save();
        }

        public void SaveAs(string fileName)
        {
            Book.SaveAs(fileName);
            FullName = fileName;
        }

        public void Close()
        {
            _owner.Remove(this);
            Book.Dispose();
        }

        /// <summary>
        /// A true saveChanges on a workbook that never had a file closes it unsaved here. The
        /// application would ask the user for a file name instead.
        /// </summary>
        public void Close(object saveChanges)
        {
            if (Convert.ToBoolean(saveChanges) && FullName != null)
                Save();
            Close();
        }
    }

    public class Sheets
    {
        private readonly Workbook _book;

        internal Sheets(Workbook book)
        {
            _book = book;
        }

        public int Count { get { return _book.Book.Worksheets.Count; } }

        // 1-based, as the application counts
        public Worksheet this[int index]
        {
            get { return new Worksheet(_book.Book.Worksheet(index)); }
        }

        /// <summary>
        /// The new sheet goes after the last one here, while the application's Add with no
        /// arguments puts it before the active sheet.
        /// </summary>
        public Worksheet Add()
        {
            int n = Count + 1;
            while (_book.Book.Worksheets.Contains("Sheet" + n))
                n++;
            return new Worksheet(_book.Book.Worksheets.Add("Sheet" + n));
        }
    }

    /// <summary>
    /// What sheets, ranges and borders share: Office reads some members through one type on an
    /// object of another (Columns of a range through the sheet's type, LineStyle of borders
    /// through the range's).
    /// </summary>
    public abstract class CellArea
    {
        internal abstract IXLRange Area { get; }

        public Range Columns { get { return new Range(Area, 'C'); } }

        public Range Rows { get { return new Range(Area, 'R'); } }

        /// <summary>
        /// Any line style draws thin lines round and between the cells (2 dashed ones); 0 or
        /// xlNone (-4142) removes them. Office sets it through the range's type on the borders.
        /// </summary>
        public object LineStyle
        {
            set
            {
                int style = Convert.ToInt32(value);
                XLBorderStyleValues border = style == 0 || style == -4142 ? XLBorderStyleValues.None
                    : style == 2 ? XLBorderStyleValues.Dashed : XLBorderStyleValues.Thin;
                Area.Style.Border.OutsideBorder = border;
                Area.Style.Border.InsideBorder = border;
            }
        }
    }

    public class Worksheet : CellArea
    {
        private readonly IXLWorksheet _sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        internal override IXLRange Area { get { return _sheet.Range(1, 1, 1, 1); } }

        /// <summary>A name of blanks (the report export names its sheet " ") keeps the sheet's own: the package refuses it.</summary>
        public string Name
        {
            get { return _sheet.Name; }
            set { if (!string.IsNullOrWhiteSpace(value)) _sheet.Name = value; }
        }

        [IndexerName("Range")]
        public Range this[string address]
        {
            get { return new Range(_sheet.Range(address), '\0'); }
        }

        public PageSetup PageSetup { get { return new PageSetup(_sheet); } }

        /// <summary>
        /// Puts the image on the clipboard at the selected cell (A1 when none was selected).
        /// </summary>
        public void Paste()
        {
            // Only an image on the clipboard is pasted. Text or copied cells, which the
            // application's Paste would also place, leave the sheet as it is.
            System.Drawing.Image image = Clipboard.GetImage();
            if (image == null)
                return;
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            IXLRangeBase selected = _sheet.SelectedRanges.Count > 0 ? (IXLRangeBase)_sheet.SelectedRanges.First() : _sheet.Cell(1, 1).AsRange();
            _sheet.AddPicture(stream).MoveTo(selected.FirstCell());
        }
    }

    public class PageSetup
    {
        private readonly IXLWorksheet _sheet;

        internal PageSetup(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        // 1 portrait, 2 landscape
        public int Orientation
        {
            get { return _sheet.PageSetup.PageOrientation == XLPageOrientation.Landscape ? 2 : 1; }
            set { _sheet.PageSetup.PageOrientation = value == 2 ? XLPageOrientation.Landscape : XLPageOrientation.Portrait; }
        }
    }

    public class Range : CellArea
    {
        // the application's alignment constants
        private const int xlLeft = -4131, xlCenter = -4108, xlRight = -4152, xlTop = -4160, xlBottom = -4107;

        private readonly IXLRange _range;
        private readonly char _part;

        internal Range(IXLRange range, char part)
        {
            _range = range;
            _part = part;
        }

        internal override IXLRange Area { get { return _range; } }

        private IXLCell First { get { return _range.FirstCell(); } }

        /// <summary>
        /// A number for a numeric cell, text otherwise, null for an empty cell. Text that reads
        /// as a number is stored as one, as the application does with typed input.
        /// </summary>
        public object Value
        {
            get
            {
                XLCellValue value = First.Value;
                if (value.IsBlank)
                    return null;
                if (value.IsNumber)
                    return value.GetNumber();
                return First.GetString();
            }
            set
            {
                double number;
                string text = value as string;
                if (value == null)
                    _range.Value = Blank.Value;
                else if (text == null)
                    _range.Value = XLCellValue.FromObject(value);
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                    _range.Value = number;
                else
                    _range.Value = text;
            }
        }

        public object Text
        {
            get { return First.GetFormattedString(); }
        }

        public object NumberFormat
        {
            get { return _range.Style.NumberFormat.Format; }
            set { _range.Style.NumberFormat.Format = value.ToString(); }
        }

        public void Merge()
        {
            _range.Merge();
        }

        public bool MergeCells
        {
            get { return First.IsMerged(); }
            set
            {
                if (value)
                    _range.Merge();
                else
                    _range.Unmerge();
            }
        }

        public object HorizontalAlignment
        {
            set
            {
                // The property can only be set here, unlike in the application. Codes other than
                // left, right and centre, such as justify or distributed, fall back to general
                // alignment instead of being applied.
                int code = Convert.ToInt32(value);
                _range.Style.Alignment.Horizontal = code == xlLeft ? XLAlignmentHorizontalValues.Left
                    : code == xlRight ? XLAlignmentHorizontalValues.Right
                    : code == xlCenter ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.General;
            }
        }

        public object VerticalAlignment
        {
            set
            {
                // The property can only be set here. Any code but top or centre gives bottom, so
                // justify and distributed are not kept as the application would keep them.
                int code = Convert.ToInt32(value);
                _range.Style.Alignment.Vertical = code == xlTop ? XLAlignmentVerticalValues.Top
                    : code == xlCenter ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
            }
        }

        public bool WrapText
        {
            get { return _range.Style.Alignment.WrapText; }
            set { _range.Style.Alignment.WrapText = value; }
        }

        // text rotation in degrees
        public int Orientation
        {
            get { return _range.Style.Alignment.TextRotation; }
            set { _range.Style.Alignment.TextRotation = value; }
        }

        public Borders Borders { get { return new Borders(_range); } }

        public void Select()
        {
            _range.Worksheet.SelectedRanges.RemoveAll();
            _range.Worksheet.SelectedRanges.Add(_range);
        }

        public double RowHeight
        {
            get { return _range.Worksheet.Row(_range.RangeAddress.FirstAddress.RowNumber).Height; }
            set { _range.Worksheet.Rows(FirstRow, LastRow).Height = value; }
        }

        public double ColumnWidth
        {
            get { return _range.Worksheet.Column(FirstColumn).Width; }
            set { _range.Worksheet.Columns(FirstColumn, LastColumn).Width = value; }
        }

        public void AutoFit()
        {
            if (_part == 'R')
                _range.Worksheet.Rows(FirstRow, LastRow).AdjustToContents();
            else
                _range.Worksheet.Columns(FirstColumn, LastColumn).AdjustToContents();
        }

        // read as properties, as Office does
        public object Group
        {
            get
            {
                if (_part == 'C')
                    _range.Worksheet.Columns(FirstColumn, LastColumn).Group();
                else
                    _range.Worksheet.Rows(FirstRow, LastRow).Group();
                return true;
            }
        }

        public object Ungroup
        {
            get
            {
                if (_part == 'C')
                    _range.Worksheet.Columns(FirstColumn, LastColumn).Ungroup();
                else
                    _range.Worksheet.Rows(FirstRow, LastRow).Ungroup();
                return true;
            }
        }

        // start is 1-based
        [IndexerName("Characters")]
        public Characters this[int start, int length]
        {
            get { return new Characters(First.GetRichText().Substring(start - 1, length)); }
        }

        public void AddComment()
        {
            First.CreateComment();
        }

        public Comment Comment
        {
            get { return First.HasComment ? new Comment(First.GetComment()) : null; }
        }

        public void ClearComments()
        {
            _range.Clear(XLClearOptions.Comments);
        }

        private int FirstRow { get { return _range.RangeAddress.FirstAddress.RowNumber; } }
        private int LastRow { get { return _range.RangeAddress.LastAddress.RowNumber; } }
        private int FirstColumn { get { return _range.RangeAddress.FirstAddress.ColumnNumber; } }
        private int LastColumn { get { return _range.RangeAddress.LastAddress.ColumnNumber; } }
    }

    public class Borders : CellArea
    {
        private readonly IXLRange _range;

        internal Borders(IXLRange range)
        {
            _range = range;
        }

        internal override IXLRange Area { get { return _range; } }
    }

    public class Characters
    {
        private readonly IXLFormattedText<IXLRichText> _text;

        internal Characters(IXLFormattedText<IXLRichText> text)
        {
            _text = text;
        }

        public Font Font { get { return new Font(_text); } }
    }

    public class Font
    {
        private readonly IXLFormattedText<IXLRichText> _text;

        internal Font(IXLFormattedText<IXLRichText> text)
        {
            _text = text;
        }

        // an index into the application's colour palette
        public int ColorIndex
        {
            set { _text.SetFontColor(XLColor.FromIndex(value)); }
        }

        // "Regular", "Bold", "Italic" or "Bold Italic"
        public object FontStyle
        {
            set
            {
                string style = value.ToString();
                _text.SetBold(style.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0);
                _text.SetItalic(style.IndexOf("Italic", StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        public int Size
        {
            set { _text.SetFontSize(value); }
        }
    }

    public class Comment
    {
        private readonly IXLComment _comment;

        internal Comment(IXLComment comment)
        {
            _comment = comment;
        }

        public bool Visible
        {
            get { return _comment.Visible; }
            set { _comment.Visible = value; }
        }

        public string Text(string text)
        {
            _comment.AddText(text);
            return _comment.Text;
        }
    }
}
