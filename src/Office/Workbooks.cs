/*
 * Wraps Excel's Workbooks collection and single Workbook objects for late-bound calls made through
 * reflection. Excel.Workbooks hands out the collection wrapper, whose Add and Open return workbook
 * wrappers. Each wrapper holds only the COM object it was given and forwards calls by name. The
 * Close methods close in Excel, then release the held object once and force a garbage collection,
 * so a wrapper is not usable after Close.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Office
{
    public class Workbooks
    {
        private object _workbooks;

        public Workbook Add()
        {
            var book = _workbooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, _workbooks, null);
            return new Workbook(book);
        }

        public Workbook Open(string fileName)
        {
            // Only the file name is passed, so Excel's defaults apply to every other Open
            // argument.
            var book = _workbooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, _workbooks, new object[] { fileName });
            return new Workbook(book);
        }

        public void Close()
        {
            // Closes every workbook open in the application.
            _workbooks.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, _workbooks, null);
            if (Marshal.IsComObject(_workbooks)) Marshal.ReleaseComObject(_workbooks);
            GC.GetTotalMemory(true);
        }

        public Workbooks(object workbooks)
        {
            _workbooks = workbooks;
        }
    }

    public class Workbook
    {
        private object _workbook;

        public void Save()
        {
            // Save keeps the workbook's current name and location.
            _workbook.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, _workbook, null);
        }

        public void SaveAs(string fileName)
        {
            _workbook.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, _workbook, new object[] {fileName});
        }

        public void Close()
        {
            _workbook.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, _workbook, null);
            if (Marshal.IsComObject(_workbook)) Marshal.ReleaseComObject(_workbook);
            GC.GetTotalMemory(true);
        }

        public Worksheets Worksheets
        {
            get
            {
                // Each read fetches the collection again and wraps it anew.
                var sh = _workbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, _workbook, null);
                return new Worksheets(sh);
            }         
        }



        public Workbook(object workbook)
        {
            _workbook = workbook;
        }
    }
}
