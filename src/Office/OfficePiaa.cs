/*
 * Wraps Excel's COM object model through late binding: every call goes through reflection's
 * InvokeMember with a property or method name, so no interop assembly is referenced at compile
 * time. The Worksheets, Worksheet and Range classes each hold one raw COM object and return new
 * wrappers for the child objects they fetch. AppExcel starts Excel from its ProgID, adds a
 * workbook and keeps its first worksheet. Each cell method goes through GetRange, which replaces
 * the shared oRange field. Callers construct it, call cell, Save or Print methods, then Close to
 * quit Excel and release the held COM objects.
 */
using System;
using System.Reflection;

namespace Office
{

    #region Late Binding Object Models

    /// <summary>
    /// Wraps a worksheet collection object passed in by the caller; the wrapper adds no state
    /// beyond that one reference.
    /// </summary>
    public class Worksheets
    {
        private object _worksheets;

        /// <summary>
        /// The index goes unchanged to the collection's Item property, so it follows the COM
        /// collection's own numbering; AppExcel asks for item 1 as its first sheet.
        /// </summary>
        public Worksheet getWorksheet(int index)
        {
            object worksheetTmp = _worksheets.GetType().InvokeMember(
                        "Item", BindingFlags.GetProperty, null, _worksheets, new object[] { index });
            return new Worksheet(worksheetTmp);
        }
        public Worksheets(object worksheets)
        {
            _worksheets = worksheets;
        }
        public Worksheet Add()
        {
            // Add is invoked with no arguments, and the sheet it returns is wrapped at once so
            // callers never handle the raw object.
            object worksheet = _worksheets.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, _worksheets, null);
            return new Worksheet(worksheet);
        }
    }

    public class Worksheet
    {
        private object _worksheet;
        /// <summary>
        /// The string is an address such as "A1:C3" and is passed to the worksheet's Range property
        /// as is.
        /// </summary>
        public Range get_Range(string range)
        {
            object range1 = _worksheet.GetType().InvokeMember(
                "Range", BindingFlags.GetProperty, null, _worksheet, new object[] { range } );
            return new Range(range1);
        }

        public Worksheet(object worksheet)
        {
            _worksheet = worksheet;
        }
    }

    /// <summary>
    /// Each property below reads or writes the Excel property of the same name on the held range
    /// object, with no caching or conversion.
    /// </summary>
    public class Range
    {
        private object _range;
        /// <summary>
        /// The getter returns whatever object Excel gives back, so callers must handle its type
        /// themselves.
        /// </summary>
        public object Value
        {
            get
            {
                return _range.GetType().InvokeMember("Value",
                    BindingFlags.GetProperty, null, _range, null);
            }
            set
            {
                _range.GetType().InvokeMember("Value",
                    BindingFlags.SetProperty, null, _range, new object[] { value });
            }
        }
        public object Text
        {
            get
            {
                return _range.GetType().InvokeMember("Text",
                    BindingFlags.GetProperty, null, _range, null);
            }
            set
            {
                _range.GetType().InvokeMember("Text",
                    BindingFlags.SetProperty, null, _range, new object[] { value });
            }
        }

        public object Formula
        {
            get
            {
                return _range.GetType().InvokeMember("Formula",
                    BindingFlags.GetProperty, null, _range, null);
            }
            set
            {
                _range.GetType().InvokeMember("Formula",
                    BindingFlags.SetProperty, null, _range, new object[] { value });
            }
        }

        /// <summary>
        /// Takes a format string, for example "0.00", and applies it to the whole range.
        /// </summary>
        public object NumberFormat
        {
            get
            {
                return _range.GetType().InvokeMember("NumberFormat",
                    BindingFlags.GetProperty, null, _range, null);
            }
            set
            {
                _range.GetType().InvokeMember("NumberFormat",
                    BindingFlags.SetProperty, null, _range, new object[] { value });
            }
        }

        public Range(object range)
        {
            _range = range;
        }

        /// <summary>
        /// The integer is set on the range's Orientation property without any range check.
        /// </summary>
        public void SetTextOrientation(int Orientation)
        {
            _range.GetType().InvokeMember("Orientation",
                BindingFlags.SetProperty, null, _range, new object[] { Orientation });
        }
    }

    #endregion
}

namespace Office.MasterDetail
{   
    public class AppExcel
    {
        /// <summary>
        /// The objects form a chain from the application down to the worksheet, filled by the
        /// constructor and released by Close.
        /// </summary>
        private object oExcel = null;
        private object oWorkbooks = null;
        private object oWorkbook = null;
        private object oWorksheets = null;
        private object oWorksheet = null;
        /// <summary>
        /// Holds the range from the most recent GetRange call; each cell method overwrites it.
        /// </summary>
        private object oRange = null;
        /// <summary>
        /// Holds the child object fetched by the last property-setting or picture call.
        /// </summary>
        private object oTmp = null;

        //Appication Methods
        public bool Visible
        {

            get
            {
                // Convert.ToBoolean turns the boxed COM result into a bool.
                return Convert.ToBoolean(oExcel.GetType().InvokeMember("Visible",
                    BindingFlags.GetProperty, null, oExcel, null));
            }
            set
            {
                oExcel.GetType().InvokeMember("Visible",
                    BindingFlags.SetProperty, null, oExcel, new object[] { value });
            }
        }

        /// <summary>
        /// worksheetcount goes into SheetsInNewWorkbook before Workbooks.Add, so a blank workbook
        /// starts with that many sheets. For example, 3 gives three sheets, and the first of them
        /// becomes oWorksheet.
        /// </summary>
        public AppExcel(string filename, ushort worksheetcount)
        {
            //firstly initialize the excel and workbooks object
            try
            {
                Type oXlType = Type.GetTypeFromProgID("Excel.Application");
                oExcel = Activator.CreateInstance(oXlType);

                // Screen updating is off while the workbook is built; the finally block turns it
                // back on. DisplayAlerts stays off for the life of the object.
                SetExcelValue("ScreenUpdating", false);
                SetExcelValue("DisplayAlerts", false);

                oWorkbooks = oExcel.GetType().InvokeMember(
                    "Workbooks", BindingFlags.GetProperty, null, oExcel, null);

                // The file name is used as the template of the new workbook;
                // with an empty file name a blank workbook is added
                object[] oPara = new object[1] { filename };
                // An empty name leaves the argument array null, so Add takes no template and
                // creates a blank workbook.
                if (filename == String.Empty)
                    oPara = null;

                oExcel.GetType().InvokeMember(
                    "SheetsInNewWorkbook", BindingFlags.SetProperty, null, oExcel, new object[] { worksheetcount });

                oWorkbook = oWorkbooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oWorkbooks, oPara);

                // create the worksheets
                oWorksheets = oWorkbook.GetType().InvokeMember(
                    "Worksheets", BindingFlags.GetProperty, null, oWorkbook, null);
                // All later cell, image and print methods act on this first sheet only.
                oWorksheet = oWorksheets.GetType().InvokeMember(
                    "Item", BindingFlags.GetProperty, null, oWorksheets, new object[] { 1 });

            }
            finally
            {
                SetExcelValue("ScreenUpdating", true);
            }

        }
        /// <summary>
        /// ReleaseComObject lowers the wrapper's reference count. Setting obj to null clears only
        /// the parameter, so the caller's field still holds the released wrapper until it is
        /// reassigned.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            if (obj != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
        }
        /// <summary>
        /// Releases proceed from the innermost objects (the temporary object and the range) outward
        /// to the application, so children go before the objects that own them.
        /// </summary>
        public void Close()
        { 
            oExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oExcel, null);

            // Release the COM objects
            
            ReleaseObject(oTmp);
            ReleaseObject(oRange);
            ReleaseObject(oWorksheet);
            ReleaseObject(oWorksheets);
            ReleaseObject(oWorkbook);
            ReleaseObject(oWorkbooks);
            if (oExcel != null)
                oExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oExcel, null);

            ReleaseObject(oExcel);
            
            long myLong;
            // Passing true lets the call force a garbage collection before it returns.
            myLong = GC.GetTotalMemory(true);
        }
        /// <summary>
        /// Sets any boolean application property by name, for example
        /// SetExcelValue("DisplayAlerts", false).
        /// </summary>
        public void SetExcelValue(string flag, bool value)
        {
            
            object[] oPara = new object[1] { value };
            oExcel.GetType().InvokeMember(
                    flag, BindingFlags.SetProperty, null, oExcel, oPara);
            oPara = null;
        }

        // Cell and Range Methods

        public void GetRange(string range)
        {
            // Releasing the old range first means only one range wrapper is held at a time. After
            // GetRange("B2") and then GetRange("C3"), the B2 range has been released and oRange
            // refers to C3.
            ReleaseObject(oRange);
            object[] oPara = new object[1] { range };
            oRange = oWorksheet.GetType().InvokeMember(
                    "Range", BindingFlags.GetProperty, null, oWorksheet, oPara);
            oPara = null;
        }
        public string GetRangeValue(string range)
        {
            GetRange(range);
            object Result = oRange.GetType().InvokeMember(
                "Value", BindingFlags.GetProperty, null, oRange, null);
            // An empty cell yields a null Value, which is returned as an empty string rather than
            // throwing on ToString.
            if (Result == null)
                return "";
            return Result.ToString();
        }
        public void SetRangeValue(string range, object value)
        {

            GetRange(range);

            object[] oPara = new object[1] { value };

            oRange.GetType().InvokeMember(
                    "Value", BindingFlags.SetProperty, null, oRange, oPara);

            oPara = null;
        }
        //Bold, Interior.ColorIndex=26,Font.Color=
        public void SetRangeProperty(string range, string obj, string property, string value)
        {

            GetRange(range);
            ReleaseObject(oTmp);

            object[] oPara = new object[1] { value };
            oTmp = oRange.GetType().InvokeMember(
                    obj, BindingFlags.GetProperty, null, oRange, null);
            oTmp.GetType().InvokeMember(property, BindingFlags.SetProperty, null, oTmp, oPara);
            oPara = null;
        }
        /// <summary>
        /// Same path as the string overload but passes a bool, as in SetRangeProperty("A1", "Font",
        /// "Bold", true).
        /// </summary>
        public void SetRangeProperty(string range, string obj, string property, bool value)
        {

            GetRange(range);
            ReleaseObject(oTmp);

            object[] oPara = new object[1] { value };
            oTmp = oRange.GetType().InvokeMember(
                    obj, BindingFlags.GetProperty, null, oRange, null);
            oTmp.GetType().InvokeMember(property, BindingFlags.SetProperty, null, oTmp, oPara);
            oPara = null;
        }
        /// <summary>
        /// Works like SetRangeProperty but starts from the worksheet, so oRange is left untouched.
        /// </summary>
        public void SetWorksheetProperty(string obj, string property, object value)
        {
            ReleaseObject(oTmp);

            object[] oPara = new object[1] { value };
            oTmp = oWorksheet.GetType().InvokeMember(
                    obj, BindingFlags.GetProperty, null, oWorksheet, null);
            oTmp.GetType().InvokeMember(property, BindingFlags.SetProperty, null, oTmp, oPara);
            oPara = null;
        }
        public void RangeSetNumberFormat(string range, string numberformat)
        {
            //VARIANT NumberFormat=
            GetRange(range);
            object[] oPara = new object[1] { numberformat };
            oRange.GetType().InvokeMember("NumberFormat", BindingFlags.SetProperty, null, oRange, oPara);
            oPara = null;
        }
        /// <summary>
        /// Activating the range first makes it the active cell, which is where Excel places the
        /// picture inserted from the file.
        /// </summary>
        public void InsertImage(string range, string filename)
        {
            GetRange(range);
            oRange.GetType().InvokeMember("Activate",
                BindingFlags.InvokeMethod, null, oRange, null);
            object[] oPara = new object[1] { filename };
            oTmp = oWorksheet.GetType().InvokeMember(
                    "Pictures", BindingFlags.GetProperty, null, oWorksheet, null);
            oTmp.GetType().InvokeMember("Insert",
                BindingFlags.InvokeMethod, null, oTmp, oPara);
            oPara = null;
        }
        /// <summary>
        /// Copies the range to the clipboard; RangePaste relies on this having happened first.
        /// </summary>
        public void RangeCopy(string range)
        {
            GetRange(range);
            oRange.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, oRange, null);
        }
        /// <summary>
        /// Worksheet.Paste pastes at the current selection, so the target is selected first.
        /// RangeDeselect then moves the selection away and leaves oRange pointing at A1.
        /// </summary>
        public void RangePaste(string range)
        {
            GetRange(range);
            oRange.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, oRange, null);
            oWorksheet.GetType().InvokeMember("Paste", BindingFlags.InvokeMethod, null, oWorksheet, null);
            RangeDeselect();
        }
        public void RangeClear(string range)
        {
            GetRange(range);
            oRange.GetType().InvokeMember("Clear", BindingFlags.InvokeMethod, null, oRange, null);
        }
        /// <summary>
        /// Selecting A1 takes the selection off any pasted or highlighted area; it also replaces
        /// oRange.
        /// </summary>
        public void RangeDeselect()
        {
            GetRange("A1");
            oRange.GetType().InvokeMember("Select", BindingFlags.InvokeMethod, null, oRange, null);
        }
        public void SetRangeMerge(string range)
        {
            GetRange(range);
            oRange.GetType().InvokeMember("Merge", BindingFlags.InvokeMethod, null, oRange, null);
        }
        /// <summary>
        /// The formula string is stored as typed, for example "=SUM(A1:A3)", and Excel evaluates
        /// it.
        /// </summary>
        public void SetRangeFormula(string range, string formula)
        {
            GetRange(range);
            object[] oPara = new object[1] { formula };
            oRange.GetType().InvokeMember("Formula",
                BindingFlags.SetProperty, null, oRange, oPara);
            oPara = null;
        }
        /// <summary>
        /// Only the file name is passed to SaveAs, so Excel picks the file format. Because
        /// DisplayAlerts was turned off in the constructor, no Excel prompts appear during the
        /// save.
        /// </summary>
        public void Save(string filename)
        {
            object[] oPara = new object[1] { filename };
            oWorkbook.GetType().InvokeMember("SaveAs",
                BindingFlags.InvokeMethod, null, oWorkbook, oPara);
            oPara = null;
        }
        /// <summary>
        /// Prints only the sheet held in oWorksheet, not the whole workbook.
        /// </summary>
        public void Print()
        {
            oWorksheet.GetType().InvokeMember("PrintOut",
               BindingFlags.InvokeMethod, null, oWorksheet, null);
        }
    }
}
