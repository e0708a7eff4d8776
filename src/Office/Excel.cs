/*
 * Drives a running Excel application through late-bound COM calls made with reflection. It writes
 * list views, string tables and formatted table cells into worksheets, and it also adjusts
 * formatting, comments, grouping and page setup. The constructor starts Excel and switches the
 * calling thread to en-US. NewDocument or OpenDocument must then run to fill the shared workbook,
 * sheet collection and current sheet fields that the sheet methods read. Many methods fetch a
 * range into the shared _range field, so each call replaces whatever an earlier call left there.
 * Row-writing methods take a zero-based row and return the next free one, so calls can be chained
 * down a sheet.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using CyteRel.WinApp.Tables;

namespace Office
{
    public class Excel : IDisposable
    {

        /// <summary>
        /// Values match Excel's own comment indicator constants, so DisplayCommentIndicator can
        /// hand them to the application unchanged.
        /// </summary>
        public enum XlCommentDisplayMode
        {
            xlCommentAndIndicator = 1,
            xlCommentIndicatorOnly = -1,
            xlNoIndicator = 0,
        }
        /// <summary>
        /// The Excel Application COM object, created in the constructor and released by Dispose.
        /// </summary>
        private object        _excel;
        private const string  appProgID = "Excel.Application";
        private object        _sheets;
        /// <summary>
        /// Target of every range call; ArrayToWorksheet, ImageToWorksheet and OpenSheet replace it
        /// when they select a sheet by its one-based number.
        /// </summary>
        private object        _sheet;
        private object        _book;
        private object        _books;
        /// <summary>
        /// Holds whichever range the latest call fetched, including merged areas and column sets;
        /// each method sets it before reading it.
        /// </summary>
        private object        _range;
        /// <summary>
        /// Cached when a workbook is created or opened and raised by AddSheets only; GetSheets
        /// trusts it, so sheets added any other way are not listed.
        /// </summary>
        private int           _sheetsCount;
        /// <summary>
        /// The en-US culture, passed to several InvokeMember calls as the binding culture.
        /// </summary>
        private CultureInfo   _usLocale;
        /// <summary>
        /// Static, so the setting is shared by every instance; -1 turns the replacement in
        /// getListViewStrings off.
        /// </summary>
        public  static int    demoStrIdx = -1;
        public  static string DEMOSTR    = String.Empty;
        /// <summary>
        /// Used in numeric text written to cells, through changeDecimalSymbol in the array writers
        /// and in CellToWorksheet.
        /// </summary>
        public  char          DecimalSeparator = '.';
        /// <summary>
        /// The constructor replaces this with the thread's culture at that moment, which Close,
        /// Dispose and ReleaseComObjects put back.
        /// </summary>
        private CultureInfo   _initCulture = new CultureInfo("en-US");

        
        
        /// <summary>
        /// The original culture is saved before the switch so it can be restored later. From here
        /// on the whole thread, not only this object, parses and formats as en-US, which the
        /// Double.TryParse calls below rely on.
        /// </summary>
        public Excel()
        {
            _initCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Creates a new Excel Application from the type looked up for appProgID.
            _excel = Activator.CreateInstance(Office.Host.Application.TypeFromProgID(appProgID));
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            _usLocale = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Excel started through automation has no visible window until this is set to true.
        /// </summary>
        public bool Visible
        {
            get { return Convert.ToBoolean(_excel.GetType().InvokeMember("Visible", BindingFlags.GetProperty, null, _excel, null)); }
            set { _excel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, _excel, new object[] { value }); }
        }

        /// <summary>
        /// Adds a blank workbook and makes its first worksheet the current sheet, with A1 as the
        /// current range; Excel collections start at one. The sheet count comes from the new
        /// workbook, so it is Excel's default number of sheets for a new workbook.
        /// </summary>
        public void NewDocument()
        {
            _books = _excel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, _excel, null, _usLocale);
            _book = _books.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, _books, null, _usLocale);
            _sheets = _book.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, _book, null, _usLocale);
            _sheet = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { 1 });
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { "A1" }, _usLocale);
            _sheetsCount = (int)_sheets.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, _sheets, null);
        }

        /// <summary>
        /// Opens the file with true as the UpdateLinks argument and makes its first worksheet
        /// current. Unlike NewDocument it leaves _range as it was.
        /// </summary>
        public void OpenDocument(string name)
        {
            _books = _excel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, _excel, null, _usLocale);
            _book = _books.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, _books, new object[] { name, true }, _usLocale);
            _sheets = _book.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, _book, null, _usLocale);
            _sheet = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { 1 }, _usLocale);
            _sheetsCount = (int)_sheets.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, _sheets, null, _usLocale);
        }

        /// <summary>
        /// The workbook's own file is saved in place, while any other path, an existing file
        /// included, goes through SaveAs.
        /// </summary>
        public void SaveDocument(string name)
        {
            // GetFullPath resolves a relative name against the current directory before the
            // case-insensitive comparison with FullName. A path to a file that does not exist yet
            // always takes SaveAs, as does a new workbook that has never been saved.
            if (System.IO.File.Exists(name) && String.Equals(System.IO.Path.GetFullPath(name), Convert.ToString(_book.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, _book, null)), StringComparison.OrdinalIgnoreCase))
                _book.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, _book, null);
            else
                _book.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, _book, new object[] { name });
        }

        /// <summary>
        /// Passes true as SaveChanges, so pending changes are saved on close. Excel keeps running,
        /// and the cached workbook and sheet fields still hold their references.
        /// </summary>
        public void CloseDocument()
        {
            _book.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, _book, new object[] { true });
        }

        /// <summary>
        /// Each read fetches the application's Workbooks collection again and wraps it anew,
        /// separate from the cached _books field.
        /// </summary>
        public Workbooks Workbooks
        {
            get 
            {
                object wb = _excel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, _excel, null);
                return new Workbooks(wb);
            }
        }

        /// <summary>
        /// Builds one header row of column captions followed by one row per item, with every row as
        /// wide as the column count. For example, 3 columns and 2 items give a 3-by-3 array whose
        /// row 0 holds the captions.
        /// </summary>
        private string[][] getListViewStrings(ListView lv)
        {
            string[][] data = new string[lv.Items.Count + 1][];
            for (int i = 0; i < lv.Items.Count + 1; i++)
                data[i] = new string[lv.Columns.Count];

            for (int i = 0; i < data[0].Length; i++)
                data[0][i] = lv.Columns[i].Text;
            for (int i = 1; i < data.Length; i++)
            {
                var item = lv.Items[i - 1];
                data[i][0] = item.Text;
                for (int j = 1; j < data[i].Length; j++)
                {
                    // An item with fewer subitems than columns makes the indexer throw
                    // ArgumentOutOfRangeException, a subclass of ArgumentException, so the missing
                    // cells become empty strings.
                    try
                    {
                        data[i][j] = item.SubItems[j].Text;
                    }
                    catch (ArgumentException)
                    {
                        data[i][j] = String.Empty;
                    }
                }

            }
            // Rows 2, 4, 6 and so on hold the second, fourth and sixth items, because row 0 holds
            // the captions; the header and the odd rows keep their text.
            if (demoStrIdx > -1)
                for (int i = 2; i < data.Length; i += 2)
                    data[i][demoStrIdx] = DEMOSTR;
            return data;
        }

        /// <summary>
        /// Writes the list view from A1, header row included, and returns the number of columns
        /// written.
        /// </summary>
        public int ArrayToWorksheet(int worksheet, ListView lv, string caption)
        {
            return ArrayToWorksheet(worksheet, getListViewStrings(lv), caption);
        }

        /// <summary>
        /// Pastes the clipboard contents at column A of the zero-based row, then estimates how many
        /// rows the picture covers and returns the row below it. Worksheet.Paste without a
        /// destination pastes at the selection, which is why the cell is selected first.
        /// </summary>
        public int ImageToWorksheet(int row, int worksheet, string caption, int imageHeight)
        {
            _sheet = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { worksheet });
            _sheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, _sheet, new object[] { caption });

            string range = ("a" + (row + 1).ToString()).ToUpper();

            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            _range.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, _range, null);
            _sheet.GetType().InvokeMember("Paste", BindingFlags.InvokeMethod, null, _sheet, null);

            double curRowHeight = (double)_range.GetType().InvokeMember("RowHeight", BindingFlags.GetProperty, null, _range, null);

            // For example, a 15-point row scales to about 20.07, and an imageHeight of 200 gives 9
            // whole rows, so row 4 returns 14. A zero height would divide by zero, so that case
            // moves down one row.
            if (curRowHeight != 0)
            {
                curRowHeight *= 1.338307;
                int numRow = (int)(imageHeight / curRowHeight);
                row += numRow + 1;
            }
            else
                row++;

            return row;
        }
        /// <summary>
        /// Selects the worksheet by its one-based number and renames it; StringRectToWorksheet and
        /// CellToWorksheet then write into it.
        /// </summary>
        public void OpenSheet(int worksheet, string caption)
        {
            _sheet = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { worksheet });
            _sheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, _sheet, new object[] { caption });
        }

        /// <summary>
        /// Writes the rectangle's text into column A of the zero-based row, with tabs turned into
        /// spaces and the cell formatted as text, and returns the next row. A null rectangle writes
        /// nothing and returns the row unchanged.
        /// </summary>
        public int StringRectToWorksheet(int row, StringRect data)
        {
            if (data == null)
                return row;
                
            string range = ("a" + (row + 1).ToString()).ToUpper();

            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            Range pRange = new Range(_range);
            
            string sData = data._value.Replace('\t', ' ');

            if (sData == null)
                sData = String.Empty;
            // An empty string leaves the cell's value untouched, but the text format is still
            // applied.
            if (!String.IsNullOrEmpty(sData))
                pRange.Value = sData;
            pRange.NumberFormat = "@";

            row++;

            return row;
        }

        /// <summary>
        /// Writes one table cell at the zero-based row and column n and returns the column for the
        /// next cell, so a caller walks a row by feeding the result back in. The column letter is
        /// 'a' plus n, so n = 0 is A and n = 2 is C. A null cell writes nothing and returns n
        /// itself, which keeps the caller on the same column.
        /// </summary>
        public int CellToWorksheet(int row, int n, TableCell data)
        {
            if (data == null)
                return n;

            // Excel's alignment constants for top, center, right and left.
            const int xlTop = -4160;
            const int xlCenter  = -4108;
            const int xlRight = -4152;
            const int xlLeft = -4131;


            string range = (((char)('a'+n)).ToString() + (row + 1).ToString()).ToUpper();

            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            Range pRange = new Range(_range);

            string sData = data.StringValue;

            // A null value counts as empty, which fails to parse and takes the text branch without
            // setting a value.
            if (sData == null)
                sData = String.Empty;

            double tryNum;
            // A comma is turned into DecimalSeparator for the cell. TryParse uses the thread
            // culture, which is en-US after construction, so it reads the text with the comma
            // turned into '.': "1,5" is 1.5 whatever DecimalSeparator is.
            string sCheckedData = sData.Replace(',', DecimalSeparator);
            if (Double.TryParse(sData.Replace(',', '.'), out tryNum))
            {
                pRange.Value = sCheckedData;
                string format = "0";
                // Whole numbers get the format "0", and anything with a fractional part gets two
                // decimals. For example, 3 becomes "0" and 3.25 becomes "0.00". NumberFormat takes
                // English format codes, where '.' is the decimal point whatever the separator and
                // ',' groups thousands. A value outside the int range makes the cast meaningless.
                if (tryNum != (int)tryNum)
                    format += ".00";
                pRange.NumberFormat = format;

            }
            else
            {
                if (!String.IsNullOrEmpty(sData))
                    pRange.Value = sData;
                pRange.NumberFormat = "@"; //текст
            }

            // A row span merges this column downward and anchors the text at the top; for row = 2,
            // n = 1 and RowSpan = 3 the range is B3:B5.
            if (data.RowSpan > 1)
            {
                range = (((char)('a' + n)).ToString() + (row + 1).ToString() + ":" + ((char)('a' + n)).ToString() + (row + 1 + (data.RowSpan - 1)).ToString()).ToUpper();
                _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
                _range.GetType().InvokeMember("Merge", BindingFlags.InvokeMethod, null, _range, null);
                object[] param = new object[] { xlTop };
                _range.GetType().InvokeMember("VerticalAlignment", BindingFlags.SetProperty, null, _range, param);
            }

            // A column span merges rightward along this row only and moves n to the last merged
            // column, so the n++ below steps past it; n = 1 with ColSpan = 3 merges B3:D3 and
            // returns 4. With both spans set, only the first row is merged across.
            if (data.ColSpan > 1)
            {
                range = (((char)('a' + n)).ToString() + (row + 1).ToString() + ":" + ((char)('a' + n + data.ColSpan - 1)).ToString() + (row + 1).ToString()).ToUpper();
                _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
                _range.GetType().InvokeMember("Merge", BindingFlags.InvokeMethod, null, _range, null);
                n += data.ColSpan - 1;
            }

            // The alignment goes to the last range fetched above: the single cell, the vertical
            // merge, or the horizontal merge. Any alignment other than Left or Right is centred.
            object[] alignment = new object[] { xlCenter };
            if (data.TextAlignment == StringRect.TextAlignmentType.Left)
                alignment = new object[] { xlLeft };
            else if (data.TextAlignment == StringRect.TextAlignmentType.Right)
                alignment = new object[] { xlRight };

            _range.GetType().InvokeMember("HorizontalAlignment", BindingFlags.SetProperty, null, _range, alignment);

            // LineStyle 1 is Excel's continuous line, set on the borders of that same last range.
            if (data.Border != null)
            {
                object[] param = new object[] { 1 };
                object borders = _range.GetType().InvokeMember("Borders", BindingFlags.GetProperty, null, _range, null);
                borders = _range.GetType().InvokeMember("LineStyle", BindingFlags.SetProperty, null, borders, param);
            }

            n++;

            return n;
        }

        /// <summary>
        /// Writes ragged rows of strings from column A of the zero-based row, outlines the block
        /// and returns the next free row. The sheet is chosen by its one-based number and renamed
        /// to caption. Null or empty data writes nothing and returns row unchanged.
        /// </summary>
        public int ArrayToWorksheet(int row, int worksheet, List<List<string>> data, string caption)
        { 
            if (data == null || data.Count == 0)
                return row;

            // Tracks the widest row so the border covers every written cell; it starts at 1 so a
            // block of empty rows still gets a one-column border.
            int maxColNum = 1;
            int firstRow = row;

            _sheet = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { worksheet });
            _sheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, _sheet, new object[] { caption });

            for (int i = 0; i < data.Count; i++)
            {
                int curColNum = data[i].Count;

                if (maxColNum < curColNum)
                    maxColNum = curColNum;

                for (int j = 0; j < curColNum; j++)
                {
                    string range = (((char)('a' + j)).ToString() + (row + 1).ToString()).ToUpper();

                    _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
                    Range pRange = new Range(_range);

                    string sData = data[i][j];

                    if (sData == null)
                        sData = String.Empty;

                    double tryNum;
                    // Parsing uses the thread culture, en-US after construction, so '.' is read as
                    // the decimal point. The written text keeps its digits with '.' swapped for
                    // DecimalSeparator, and the format is "0" or "0.00" as in CellToWorksheet.
                    if (Double.TryParse(sData, out tryNum))
                    {
                        string sCheckedData = changeDecimalSymbol(sData, DecimalSeparator);
                        pRange.Value = sCheckedData;
                        string format = "0"; //num с точностью 0
                        if (tryNum != (int)tryNum)
                            format += ".00";
                        pRange.NumberFormat = format;

                    }
                    else
                    {
                        // An empty or null entry is left blank but still formatted as text.
                        if (!String.IsNullOrEmpty(sData))
                            pRange.Value = sData;
                        pRange.NumberFormat = "@"; //текст
                    }
                }
                row++;

            }

            // After the loop, row is one past the last written zero-based row, which is that row's
            // one-based number; starting at row 0 with three rows at most four wide gives A1:D3.
            string rangeBorders = ("a" + (firstRow+1) +":" + ((char)('a' + maxColNum - 1)) + row).ToUpper();

            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { rangeBorders });

            //borders
            int borderLineStyle = 2;

            object[] param = new object[] { borderLineStyle };
            object borders = _range.GetType().InvokeMember("Borders", BindingFlags.GetProperty, null, _range, null);
            borders = _range.GetType().InvokeMember("LineStyle", BindingFlags.SetProperty, null, borders, param);

            return row;
        }
        
        /// <summary>
        /// Writes the table from A1 on the numbered sheet, renames that sheet, fits the column
        /// widths and returns the column count taken from the first row. Null data writes nothing
        /// and returns 0. Every row is read to the first row's width.
        /// </summary>
        public int ArrayToWorksheet(int worksheet, string[][] data, string caption)
        {
            if (data == null)
                return 0;

            int colCount = data[0].Length;

            _sheet = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { worksheet });
            _sheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, _sheet, new object[] { caption });

            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < colCount; j++)
                {
                    string range = (((char)('a' + j)).ToString() + (i + 1).ToString()).ToUpper();

                    _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
                    Range pRange = new Range(_range);

                    string sData = data[i][j];

                    if (sData == null)
                        sData = String.Empty;

                    double tryNum;
                    if (Double.TryParse(sData, out tryNum))
                    {
                        string sCheckedData = changeDecimalSymbol(sData, DecimalSeparator);
                        pRange.Value = sCheckedData;
                        string format = "0"; //num с точностью 0
                        if (tryNum != (int)tryNum)
                            format += ".00";
                        pRange.NumberFormat = format;

                    }
                    else
                    {
                        // Unlike the list overload, empty strings are written too, so an empty
                        // entry clears whatever the cell held.
                        pRange.Value = sData;
                        pRange.NumberFormat = "@"; //текст
                    }
                }
            }

            // For 5 rows and 3 columns this fits A1:D5, since ParseColNum(3) gives "D".
            AutoFit(data.Length, colCount);

            return colCount;
        }

        /// <summary>
        /// Fits the width of every column the address touches to its contents; the columns object
        /// replaces _range.
        /// </summary>
        public void AutoFit(string range)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            _range = _sheet.GetType().InvokeMember("Columns", BindingFlags.GetProperty, null, _range, null);
            _range.GetType().InvokeMember("AutoFit", BindingFlags.InvokeMethod, null, _range, null);
        }

        /// <summary>
        /// Row numbers go into the address unchanged, so they are one-based, while columns go
        /// through ParseColNum; (1, 1, 10, 2) gives B1:C10.
        /// </summary>
        public void AutoFit(int startRow, int startColumn, int endRow, int endColumn)
        {
            string startPos = ParseColNum(startColumn) + startRow.ToString();
            string endPos   = ParseColNum(endColumn)   + endRow.ToString();
            string range = startPos + ":" + endPos;
            AutoFit(range);
        }

        public void AutoFit(int endRow, int endColumn)
        {
            string range = "A1:" + ParseColNum(endColumn) + endRow.ToString();
            AutoFit(range);
        }


        /// <summary>
        /// Replaces every '.' with the symbol, or returns the input itself when the symbol is '.';
        /// with ',' the text "1234.5" becomes "1234,5".
        /// </summary>
        private static string changeDecimalSymbol( string data, char symbol)
        {
            if (symbol == '.')
                return data;
            else
                return data.Replace('.', symbol);
        }
        /// <summary>
        /// Excel applies this application-wide separator only while UseSystemSeparators is false.
        /// </summary>
        public object ThousandsSeparator
        {
            get { return _excel.GetType().InvokeMember("ThousandsSeparator", BindingFlags.GetProperty, null, _excel, null); }
            set { _excel.GetType().InvokeMember("ThousandsSeparator", BindingFlags.SetProperty, null, _excel, new object[] { value }); }
        }

        public object UseSystemSeparators
        {
            get { return _excel.GetType().InvokeMember("UseSystemSeparators", BindingFlags.GetProperty, null, _excel, null); }
            set { _excel.GetType().InvokeMember("UseSystemSeparators", BindingFlags.SetProperty, null, _excel, new object[] { value }); }
        }

        public int SheetsCount { get { return _sheetsCount; } }
        /// <summary>
        /// Re-reads the worksheet collection and adds count blank sheets one at a time, keeping the
        /// cached count in step; zero or a negative count adds none. Excel places each new sheet
        /// before the active one, so the numbers the writing methods use to pick sheets can shift.
        /// </summary>
        public void AddSheets(int count)
        {
            _sheets = _book.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, _book, null, _usLocale);
            for (int i = 0; i < count; i++)
            {
                _sheets.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, _sheets, null);
                _sheetsCount++;
            }

        }
        public string GetValue(string range)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            // Reading an empty cell gives null for Value, which Convert.ToString turns into an empty string.
            return Convert.ToString(_range.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, _range, null));
        }

        /// <summary>
        /// The string goes to Value, where Excel reads it as if typed unless the cell is formatted
        /// as text.
        /// </summary>
        public void SetValue(string range, string value)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            _range.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, _range, new object[] { value });
        }

        /// <summary>
        /// Application-wide setting, not tied to the current sheet.
        /// </summary>
        public bool DisplayScrollBarsVisible
        {
            get { return Convert.ToBoolean(_excel.GetType().InvokeMember("DisplayScrollBars", BindingFlags.GetProperty, null, _excel, null)); }
            set { _excel.GetType().InvokeMember("DisplayScrollBars", BindingFlags.SetProperty, null, _excel, new object[] { value }); }
        }

        /// <summary>
        /// Formats part of the range's text. Characters takes a one-based start and a length, color
        /// is an index into the workbook palette, fontStyle is a style name such as "Bold", and
        /// fontSize is in points.
        /// </summary>
        public void SelectText(string range, int start, int length, int color, string fontStyle, int fontSize)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { start, length };
            object characters = _range.GetType().InvokeMember("Characters", BindingFlags.GetProperty, null, _range, param);
            object font = characters.GetType().InvokeMember("Font", BindingFlags.GetProperty, null, characters, null);
            font.GetType().InvokeMember("ColorIndex", BindingFlags.SetProperty, null, font, new object[] { color });
            font.GetType().InvokeMember("FontStyle", BindingFlags.SetProperty, null, font, new object[] { (object)fontStyle});
            font.GetType().InvokeMember("Size", BindingFlags.SetProperty, null, font, new object[] { fontSize });
        }

        public void SetWrapText(string range, bool Value)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Value };
            _range.GetType().InvokeMember("WrapText", BindingFlags.SetProperty, null, _range, param);
        }

        public void SetTextOrientation(string range, int Orientation)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Orientation };
            _range.GetType().InvokeMember("Orientation", BindingFlags.SetProperty, null, _range, param);

        }


        /// <summary>
        /// Adds a comment, hides it and sets its text through the Comment object's Text method.
        /// Excel raises an error when the cell already has a comment, so DeleteComment must run
        /// first to replace one.
        /// </summary>
        public void CreateComment(string range, bool CommentVisible, string Text)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            _range.GetType().InvokeMember("AddComment", BindingFlags.InvokeMethod, null, _range, null);
            object comment = _range.GetType().InvokeMember("Comment", BindingFlags.GetProperty, null, _range, null);
            comment.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, comment, new object[] { false });
            comment.GetType().InvokeMember("Text", BindingFlags.InvokeMethod, null, comment, new object[] { Text });

        }

       /// <summary>
       /// ClearComments removes the comments from every cell in the range.
       /// </summary>
       public void DeleteComment(string range) 
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
             _range.GetType().InvokeMember("ClearComments", BindingFlags.InvokeMethod, null, _range, null);
        }
        /// <summary>
        /// Applies to the whole Excel application, not just the current sheet.
        /// </summary>
        public void DisplayCommentIndicator(XlCommentDisplayMode Mode)
        {
            object[] param = new object[] { Mode};
            _excel.GetType().InvokeMember("DisplayCommentIndicator", BindingFlags.SetProperty, null, _excel, param);
        }

        /// <summary>
        /// True adds the range's rows to an outline group, and false removes one outline level.
        /// </summary>
        public void SetRowsGroup(string range, bool Value)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object rows = _range.GetType().InvokeMember("Rows", BindingFlags.GetProperty, null, _range, null);
            if (Value)
                rows.GetType().InvokeMember("Group", BindingFlags.GetProperty, null, rows, null);
            else
                rows.GetType().InvokeMember("Ungroup", BindingFlags.GetProperty, null, rows, null);
        }

        /// <summary>
        /// The same as SetRowsGroup, but for whole columns of the range.
        /// </summary>
        public void SetColumnsGroup(string range, bool Value)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object columns = _range.GetType().InvokeMember("Columns", BindingFlags.GetProperty, null, _range, null);
            if (Value)
                columns.GetType().InvokeMember("Group", BindingFlags.GetProperty, null, columns, null);
            else
                columns.GetType().InvokeMember("Ungroup", BindingFlags.GetProperty, null, columns, null);
        }

        /// <summary>
        /// Merges the range into one cell, keeping only the upper-left value, then sets horizontal
        /// alignment to an Excel constant like those in CellToWorksheet.
        /// </summary>
        public void SetMerge(string range, int Alignment)
        {

            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Alignment};
            _range.GetType().InvokeMember("MergeCells", BindingFlags.SetProperty, null, _range, new object[] {true});
            _range.GetType().InvokeMember("HorizontalAlignment", BindingFlags.SetProperty, null, _range, param);
        }

        /// <summary>
        /// Excel uses 1 for portrait and 2 for landscape in the current sheet's print setup.
        /// </summary>
        public void SetOrientation(int Orientation)
        {
            object pageSetup = _sheet.GetType().InvokeMember("PageSetup", BindingFlags.GetProperty, null, _sheet, null);
            pageSetup.GetType().InvokeMember("Orientation", BindingFlags.SetProperty, null, pageSetup, new object[] { Orientation});
        }

        /// <summary>
        /// Width is counted in characters of the standard font.
        /// </summary>
        public void SetColumnWidth(string range, double Width)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Width };
            _range.GetType().InvokeMember("ColumnWidth", BindingFlags.SetProperty, null, _range, param);
        }

        /// <summary>
        /// Height is in points.
        /// </summary>
        public void SetRowHeight(string range, double Height)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Height };
            _range.GetType().InvokeMember("RowHeight", BindingFlags.SetProperty, null, _range, param);
        }

        /// <summary>
        /// Style is an Excel line style constant, such as 1 for a continuous line.
        /// </summary>
        public void SetBorderStyle(string range, int Style)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Style };
            object borders = _range.GetType().InvokeMember("Borders", BindingFlags.GetProperty, null, _range, null);
            borders = _range.GetType().InvokeMember("LineStyle", BindingFlags.SetProperty, null, borders, param);
        }

        public void SetVerticalAlignment(string range, int Alignment)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Alignment };
            _range.GetType().InvokeMember("VerticalAlignment", BindingFlags.SetProperty, null, _range, param);

        }

        public void SetHorisontalAlignment(string range, int Alignment)
        {
            _range = _sheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, _sheet, new object[] { range });
            object[] param = new object[] { Alignment };
            _range.GetType().InvokeMember("HorizontalAlignment", BindingFlags.SetProperty, null, _range, param);

        }

        /// <summary>
        /// Sets a Boolean application property by name, with en-US as the binding culture.
        /// </summary>
        private void SetAppProperty(string property, bool value)
        {
            _excel.GetType().InvokeMember(property, BindingFlags.SetProperty, null, _excel, new object[] { value }, _usLocale);
        }

        /// <summary>
        /// Reads an application property by name; the caller converts the returned object.
        /// </summary>
        private object GetAppProperty(string property)
        {
            return _excel.GetType().InvokeMember(property, BindingFlags.GetProperty, null, _excel, null, _usLocale);
        }

        /// <summary>
        /// Returns the names of sheets 1 up to the cached count, in order. Each sheet object is
        /// fully released as soon as its name is read. On failure the current sheet reference is
        /// released before the exception goes on to the caller.
        /// </summary>
        public List<string> GetSheets()
        {
            List<string> retData = new List<string>();
            for (int i = 1; i <= _sheetsCount; i++)
            {
                object _sh = null;
                try
                {
                    _sh = _sheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, _sheets, new object[] { i }, _usLocale);
                    string name = (string)_sh.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, _sh, null, _usLocale);
                    retData.Add((string)name.Clone());
                    name = null;
                    ReleaseComObject(ref _sh);
                }
                catch (Exception ex)
                {
                    ReleaseComObject(ref _sh);
                    throw ex;
                }
            }
            return retData;
        }

        /// <summary>
        /// Builds letters from the base-26 digits of ColNum, least significant first, with digit 0
        /// as 'A'. Zero or less gives "A", 1 gives "B", 3 gives "D" and 28 gives "CB".
        /// </summary>
        public static string ParseColNum(int ColNum)
        {
            if (ColNum <= 0)
                return "A";
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                while (ColNum != 0)
                {
                    sb.Append((char)('A' + ColNum % 26));
                    ColNum /= 26;
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Drops the runtime wrapper's hold on the COM object and clears the caller's variable. A
        /// null reference passes through. Any exception, such as one for an object that is not a
        /// COM object, is swallowed and leaves the variable as it was.
        /// </summary>
        private static void ReleaseComObject(ref object o)
        {
            try
            {
                while (o != null && Marshal.FinalReleaseComObject(o) > 0);
                o = null;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Restores the thread culture and releases the application object without quitting Excel;
        /// Close calls Quit before this. GetTotalMemory(true) forces a collection so released
        /// wrappers are cleaned up.
        /// </summary>
        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = _initCulture;
            if (Marshal.IsComObject(_excel)) Marshal.ReleaseComObject(_excel);
            _excel = null;
            GC.GetTotalMemory(true);
        }

        /// <summary>
        /// Releases the cached objects from the narrowest to the widest, then restores the thread
        /// culture. The released fields are null afterwards, so sheet and range methods need
        /// NewDocument or OpenDocument first.
        /// </summary>
        public void ReleaseComObjects()
        {
            ReleaseComObject(ref _range);
            ReleaseComObject(ref _sheet);
            ReleaseComObject(ref _sheets);
            ReleaseComObject(ref _book);
            ReleaseComObject(ref _books);
            System.Threading.Thread.CurrentThread.CurrentCulture = _initCulture;
        }

        /// <summary>
        /// Quits Excel, then collects garbage and waits for finalizers so wrappers not held in
        /// fields are freed. It then releases the cached fields and the application object; after
        /// Close the instance cannot be used.
        /// </summary>
        public void Close()
        {
            _excel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, _excel, null, _usLocale);
            System.Threading.Thread.CurrentThread.CurrentCulture = _initCulture;

            GC.Collect();
            GC.WaitForPendingFinalizers();
            ReleaseComObjects();
            Dispose();
 
        }

    }
}
