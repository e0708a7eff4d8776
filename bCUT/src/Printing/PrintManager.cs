/*
 * Holds the printer, page and dialog state for two kinds of output, reports and labels, and runs
 * both printing and preview through one shared PrintDocumentImpl. Callers pass in either an
 * ICustomPrinter or a PrintableDocument. The matching PrintDocument or Preview method stores it on
 * the shared document, nulls the other slot, then shows the print dialog or a preview form. The
 * document's BeginPrint, QueryPageSettings, PrintPage and EndPrint handlers render it: a
 * PrintableDocument is laid out once per job by DocumentPrintLayout and printed one page per
 * PrintPage call, while a custom document draws itself. Page settings confirmed in the page setup
 * dialog are written back to the application settings and saved.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Reporting;
using CyteRel.Works.Workflow;

namespace CyteRel.bCUT.Printing
{
    class PrintManager
    {
        /// <summary>
        /// _pageSettings is the active set that QueryPageSettings hands to every page; the report
        /// and label sets keep the stored values and are copied into it before use.
        /// </summary>
        public PageSettings _pageSettings;
        public PageSettings _pageSettingsReport;
        public PageSettings _pageSettingsLabel;

        /// <summary>
        /// Only _printerSettings is read when printing; the report and label fields start out as
        /// the same object (see the constructor).
        /// </summary>
        public PrinterSettings _printerSettings;
        public PrinterSettings _printerSettingsReport;
        public PrinterSettings _printerSettingsLabel;

        public PrintDocumentImpl _printDocument;

        PrintDialog _dialogPrint;
        PageSetupDialog _pageSetupDialog;

        DocumentPrintLayout _printLayout;
        /// <summary>
        /// Zero-based index of the next page to print in the current job; BeginPrint and EndPrint
        /// reset it to 0.
        /// </summary>
        uint _printPage;

        string _pageHeader = String.Empty;
        string _pageFooter = String.Empty;

        public PrintManager()
        {
            _pageSettings = new PageSettings();
            // Report defaults come from the stored application settings; the Margins constructor
            // takes left, right, top and bottom in that order.
            _pageSettings.Landscape = Properties.Settings.Default.PageSettings_Report_Landscape;
            _pageSettings.Margins = new Margins(
                Properties.Settings.Default.PageSettings_Report_LeftMargin,
                Properties.Settings.Default.PageSettings_Report_RightMargin,
                Properties.Settings.Default.PageSettings_Report_TopMargin,
                Properties.Settings.Default.PageSettings_Report_BottomMargin);

			// The report set gets its own PageSettings with the values copied field by field, so
			// later changes to _pageSettings do not alter it.
			_pageSettingsReport = new PageSettings();
			_pageSettingsReport.Landscape = _pageSettings.Landscape;
			_pageSettingsReport.Margins.Bottom = _pageSettings.Margins.Bottom;
			_pageSettingsReport.Margins.Left = _pageSettings.Margins.Left;
			_pageSettingsReport.Margins.Right = _pageSettings.Margins.Right;
			_pageSettingsReport.Margins.Top = _pageSettings.Margins.Top;

            // labels
            _pageSettingsLabel = new PageSettings();
            _pageSettingsLabel.Landscape = Properties.Settings.Default.PageSettings_Label_Landscape;
            _pageSettingsLabel.Margins = new Margins(
                Properties.Settings.Default.PageSettings_Label_LeftMargin,
                Properties.Settings.Default.PageSettings_Label_RightMargin,
                Properties.Settings.Default.PageSettings_Label_TopMargin,
                Properties.Settings.Default.PageSettings_Label_BottomMargin);

            // printer
            _printerSettings = new PrinterSettings();
			// All three printer fields refer to one PrinterSettings instance until a dialog
			// replaces _printerSettings.
			_printerSettingsReport = _printerSettings;
			_printerSettingsLabel = _printerSettings;

            // dialogs
            _pageSetupDialog = new PageSetupDialog();
            _dialogPrint = new PrintDialog();
            _dialogPrint.AllowCurrentPage = true;
            _dialogPrint.AllowSelection = true;
            _dialogPrint.AllowSomePages = true;
            _dialogPrint.ShowHelp = true;

            // doc
            _printDocument = new PrintDocumentImpl();
            // The handlers are wired once here; every print and preview of any document runs
            // through them.
            _printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
            _printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            _printDocument.EndPrint += new PrintEventHandler(printDocument_EndPrint);

            _printDocument.QueryPageSettings += 
                new QueryPageSettingsEventHandler(printDocument_QueryPageSettings);
        }

        /// <summary>
        /// Only one of the two slots is set at a time; PrintPage checks the printable slot first,
        /// so the other one must be nulled.
        /// </summary>
        public void PrintDocument(ICustomPrinter document)
        {
            _printDocument._customDocument = document;
            _printDocument._printableDocument = null;

            Print();
        }

        public void PrintDocument(PrintableDocument document)
        {
            _printDocument._customDocument = null;
			_printDocument._printableDocument = document;

            Print();
        }

        public void Preview(ICustomPrinter document)
        {
            _printDocument._customDocument = document;
            _printDocument._printableDocument = null;

            PrintPreview();
        }

        /// <summary>
        /// Stores the document without showing anything, for callers that host their own preview.
        /// </summary>
        public void SetPreviewDocument(PrintableDocument document)
        {
            _printDocument._customDocument = null;
            _printDocument._printableDocument = document;
        }

        public void Preview(PrintableDocument document)
        {
            SetPreviewDocument(document);
            PrintPreview();
        }

        /// <summary>
        /// Copies only orientation and the four margins into the active settings; paper size and
        /// other fields stay as they were.
        /// </summary>
        public void CopyPageSettings(PageSettings from)
        {
            _pageSettings.Landscape = from.Landscape;
            _pageSettings.Margins.Bottom = from.Margins.Bottom;
            _pageSettings.Margins.Left = from.Margins.Left;
            _pageSettings.Margins.Right = from.Margins.Right;
            _pageSettings.Margins.Top = from.Margins.Top;
        }

        /// <summary>
        /// Returns true only when the dialog is confirmed. The chosen set (labels or report) is
        /// copied into _pageSettings first, so the dialog opens with it. On OK, each margin is
        /// multiplied by 2.54, 0.5 is added and the result is rounded. The value is then stored in
        /// the active set, in the label or report set and in the application settings. Example: a
        /// margin of 40 becomes 101.6 + 0.5 = 102.1, which rounds to 102.
        /// </summary>
        public bool ConfigurePageSettings( bool labels )
        {
            _pageSetupDialog.Document = _printDocument;

            if (labels)
                CopyPageSettings(_pageSettingsLabel);
            else
                CopyPageSettings(_pageSettingsReport);
            
            _pageSetupDialog.PageSettings = _pageSettings;
            
            if( _pageSetupDialog.ShowDialog() == DialogResult.OK )
            {
                _pageSettings = _pageSetupDialog.PageSettings;
                if (labels)
                {
                    _pageSettingsLabel.Landscape = _pageSettings.Landscape;
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Label_Landscape = _pageSettings.Landscape;

                    // Math.Round with no mode rounds halves to even: a margin of 50 gives 127 +
                    // 0.5 = 127.5, which becomes 128.
                    _pageSettings.Margins.Left = (int)Math.Round(_pageSettings.Margins.Left * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Label_LeftMargin = _pageSettings.Margins.Left;
                    _pageSettings.Margins.Right = (int)Math.Round(_pageSettings.Margins.Right * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Label_RightMargin = _pageSettings.Margins.Right;
                    _pageSettings.Margins.Top = (int)Math.Round(_pageSettings.Margins.Top * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Label_TopMargin = _pageSettings.Margins.Top;
                    _pageSettings.Margins.Bottom = (int)Math.Round(_pageSettings.Margins.Bottom * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Label_BottomMargin = _pageSettings.Margins.Bottom;

                    _pageSettingsLabel.Margins.Left = _pageSettings.Margins.Left;
                    _pageSettingsLabel.Margins.Right = _pageSettings.Margins.Right;
                    _pageSettingsLabel.Margins.Top = _pageSettings.Margins.Top;
                    _pageSettingsLabel.Margins.Bottom = _pageSettings.Margins.Bottom;
                }
                else
                {
                    // The report branch does the same conversion as the label branch, writing to
                    // the report settings keys.
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Report_Landscape = _pageSettings.Landscape;

					_pageSettings.Margins.Left = (int)Math.Round(_pageSettings.Margins.Left * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Report_LeftMargin = _pageSettings.Margins.Left;

					_pageSettings.Margins.Right = (int)Math.Round(_pageSettings.Margins.Right * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Report_RightMargin = _pageSettings.Margins.Right;

					_pageSettings.Margins.Top = (int)Math.Round(_pageSettings.Margins.Top * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Report_TopMargin = _pageSettings.Margins.Top;

					_pageSettings.Margins.Bottom = (int)Math.Round(_pageSettings.Margins.Bottom * 2.54 + 0.5, 0);
                    CyteRel.bCUT.Properties.Settings.Default.PageSettings_Report_BottomMargin = _pageSettings.Margins.Bottom;

                    _pageSettingsReport.Landscape = _pageSettings.Landscape;
                    _pageSettingsReport.Margins.Bottom = _pageSettings.Margins.Bottom;
                    _pageSettingsReport.Margins.Left = _pageSettings.Margins.Left;
                    _pageSettingsReport.Margins.Right = _pageSettings.Margins.Right;
                    _pageSettingsReport.Margins.Top = _pageSettings.Margins.Top;
                }

                // Persists the settings for either branch before reporting success.
                CyteRel.bCUT.Properties.Settings.Default.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// If the user picks a different printer, the active page settings are replaced by that
        /// printer's defaults. This drops the orientation and margins loaded from the report or
        /// label set.
        /// </summary>
        public void ConfigurePrintSettings()
        {
            String oldPrinter = _printerSettings.PrinterName;
            if (_dialogPrint.ShowDialog() == DialogResult.OK)
            {
                _printerSettings = _dialogPrint.PrinterSettings;
                if (_dialogPrint.PrinterSettings.PrinterName != oldPrinter)
                {
                    _pageSettings = _printerSettings.DefaultPageSettings;
                }
            }
        }

        /// <summary>
        /// The print dialog opens on the current printer settings. Only on OK are the chosen
        /// settings kept and the job started; Cancel leaves everything unchanged and prints
        /// nothing.
        /// </summary>
        void Print()
        {
            _dialogPrint.Document = _printDocument;

            _dialogPrint.PrinterSettings = _printerSettings;

            if( _dialogPrint.ShowDialog() == DialogResult.OK )
            {
               _printerSettings = _dialogPrint.PrinterSettings;
               _printDocument.PrinterSettings = _printerSettings;
               // A preview under Mono leaves its preview controller on the shared document.
               _printDocument.PrintController = new StandardPrintController();
               _printDocument.Print();
            }
        }

        /// <summary>
        /// Label report documents get a PrintLabelForm; any other document gets a PrintPreviewForm.
        /// Each loop opens a fresh form for as long as the form closes with Retry, as
        /// PrintPreviewForm does after a page settings change. Any other result ends the loop. An
        /// exception while showing the form is reported in a message box and treated as Abort.
        /// </summary>
        void PrintPreview()
        {
            DialogResult dr = DialogResult.Retry;

            if (_printDocument._printableDocument is LabelReportDocument)
            {
                while (dr == DialogResult.Retry)
                {
                    // Mono's preview control keeps a controller it finds on the document, even one
                    // left by an earlier preview, so each preview starts without one.
                    _printDocument.PrintController = null;
                    PrintLabelForm frm = new PrintLabelForm();
                    // The stored preview size and position are applied only when both width and
                    // height are non-zero, so settings that were never saved leave the form at its
                    // own default size.
                    if (WinApp.Properties.Settings.Default.LabelPreviewSize.Width != 0 && WinApp.Properties.Settings.Default.LabelPreviewSize.Height != 0)
                    {
                        frm.Size = WinApp.Properties.Settings.Default.LabelPreviewSize;
                        frm.Location = WinApp.Properties.Settings.Default.LabelPreviewXY;
                    }
                    frm.Document = _printDocument;
                    frm.LabelReportDoc = (LabelReportDocument)_printDocument._printableDocument;
                    try
                    {
                        dr = frm.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        dr = DialogResult.Abort;
                        MessageBox.Show(ex.Message);
                    }
                    frm.Document = null;
                    frm = null;
                }
                return;
            }

            while (dr == DialogResult.Retry)
            {
                _printDocument.PrintController = null;
                PrintPreviewForm frm = new PrintPreviewForm();
                frm.Document = _printDocument;
                frm._printableDocument = _printDocument._printableDocument;
                try
                {
                    dr = frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    dr = DialogResult.Abort;
                    MessageBox.Show(ex.Message);
                }
                frm.Document = null;
                frm = null;
            }
        }

        /// <summary>
        /// Shortcut to the printable document currently stored on the shared document.
        /// </summary>
        PrintableDocument PrintingDocument
        {
			get { return _printDocument._printableDocument; }
        }
        
		// gdi functions
        void printDocument_BeginPrint( object sender, PrintEventArgs e )
        {
            _printPage = 0;
            _printLayout = null;
            // Pushes the manager's printer settings onto the document before any page is drawn.
            _printDocument.PrinterSettings = _printerSettings;
            // Mono turns the printed sheet by the document's default page settings only.
            _printDocument.DefaultPageSettings.Landscape = _pageSettings.Landscape;
            if( _printDocument._customDocument != null )
                _printDocument._customDocument.BeginPrint(_printDocument);
        }

        /// <summary>
        /// Every page of every job gets the active _pageSettings, so label or report settings apply
        /// only after they have been copied into it.
        /// </summary>
        void printDocument_QueryPageSettings( object sender, QueryPageSettingsEventArgs e )
        {
            e.PageSettings = _pageSettings;
        }

        /// <summary>
        /// Called once per page. Drawing is shifted to the top-left corner of the margin bounds,
        /// and the DrawingContext covers the margin area starting at the origin.
        /// </summary>
        void printDocument_PrintPage( object sender, PrintPageEventArgs e )
        {
            Rectangle margin = e.MarginBounds;
            RectangleF marginF = new RectangleF(margin.X, margin.Y, margin.Width, margin.Height);

            // Mono prints all pages of a job on one Graphics: each page starts from no transform.
            e.Graphics.ResetTransform();
            e.Graphics.TranslateTransform(marginF.X, marginF.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
            // libgdiplus (Mono) draws text on a printer page in points whatever the page unit; in
            // points scaled to 1/100 inch, text and lines keep the layout the preview shows.
            if (Type.GetType("Mono.Runtime") != null && !_printDocument.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // 0.72 turns hundredths of an inch into points: 100 units times 0.72 is 72 points,
                // one inch.
                e.Graphics.ScaleTransform(0.72f, 0.72f, System.Drawing.Drawing2D.MatrixOrder.Append);
            }

            DrawingContext context = new DrawingContext( new Rectangle(Point.Empty, e.MarginBounds.Size), e.Graphics );
 
            context.Printing = true;
            context._pageSettings = _pageSettings;
            context._pageNumber = _printPage;

            // Converts the print range to zero-based page indexes: SomePages 3 to 5 gives
            // _fromPage 2 and _lastPage 4. Selection uses the same conversion, and CurrentPage
            // clamps at 0, so a FromPage of 0 still yields page 0. All other ranges take pages 0
            // to 9999.
            if (context.Printing && _printerSettings.PrintRange == PrintRange.SomePages)
            {
                context._fromPage = (uint)_printerSettings.FromPage - 1;
                context._lastPage = (uint)_printerSettings.ToPage - 1;
            } else if (context.Printing && _printerSettings.PrintRange == PrintRange.CurrentPage)
            {                   
                context._fromPage = (uint)Math.Max(_printerSettings.FromPage - 1, 0);
                context._lastPage = (uint)Math.Max(_printerSettings.ToPage - 1, 0);
            } else if (context.Printing && _printerSettings.PrintRange == PrintRange.Selection)
            {
                // not implemented
                context._fromPage = (uint)_printerSettings.FromPage - 1;
                context._lastPage = (uint)_printerSettings.ToPage - 1;
            } else
            {
                context._fromPage = 0;
                context._lastPage = 9999;
            }

            // Only the first page of a job explicitly resets the page offset to the origin.
            if (_printPage == 0)
                context._pageOffset = new PointF();

            if (_printDocument._printableDocument != null)
            {

                // layout
                if (_printLayout == null)
                {
                  // print layout ok
                  _printLayout = new DocumentPrintLayout();

                  PrintableDocument doc = PrintingDocument;
                  _printLayout. AddDocument( context, doc );

                  // For label reports, the page count is handed back to the document and the
                  // manager's header and footer are emptied. Because these are the fields
                  // themselves, they stay empty for later jobs until they are set again.
                  LabelReportDocument lrd = doc as LabelReportDocument;
                  if (lrd != null)
                  {
                    lrd.Pages = _printLayout.PagesCount;
                    _pageHeader = String.Empty;
                    _pageFooter = String.Empty;
                  }
                  
                  _printLayout.PageHeader = _pageHeader;
                  _printLayout.PageFooter = _pageFooter;
                }

                // Prints the page at _printPage and advances the counter; a layout with no pages
                // prints nothing.
                if( _printLayout != null && _printPage < _printLayout.PageCount)
                { // print page ok
                  context._pageNumber = _printPage;
                  _printLayout.PrintPage(_printPage, context);
                  _printPage++;
                }

                // With 3 pages, the third call leaves _printPage at 3, so HasMorePages turns false
                // and the job ends.
                e.HasMorePages = _printPage < _printLayout.PageCount;

            }
            else if (_printDocument._customDocument != null)
                e.HasMorePages = _printDocument._customDocument.PrintPage(e.Graphics);
            else
                e.HasMorePages = false;
        }

        /// <summary>
        /// Lets a custom document finish, then clears the counter and layout so the next job starts
        /// at page 0 with a new layout.
        /// </summary>
        void printDocument_EndPrint( object sender, PrintEventArgs e )
        {
            if( _printDocument._customDocument != null )
                _printDocument._customDocument.EndPrint(_printDocument);

            _printPage = 0;
            _printLayout = null;
        }

        /// <summary>
        /// Builds one line used for both header and footer. It holds the task number padded to six
        /// digits, then the name with a trailing space when the name is non-empty, then the
        /// executing date formatted through ReportTitles.DateFormat. Task number 42 starts the line
        /// with "000042 ".
        /// </summary>
        public void SetNewHeader(IManufacturingTask task)
        {
            String info = String.Format("{0:D6} ", task.Number);
            if (task.Name.Length > 0)
                info = info + task.Name + " ";

            info += String.Format(ReportTitles.DateFormat, task.ExecutingTime.ToShortDateString());

            PageHeader = info;
            PageFooter = info;
        }

        public String PageHeader
        {
            get { return _pageHeader; }
            set { _pageHeader = value; }
        }

        public String PageFooter
        {
            get { return _pageFooter; }
            set { _pageFooter = value; }
        }

        /// <summary>
        /// Scales only the width and height of the default printable area by 100/25.4, leaving X
        /// and Y unchanged; a width of 254 becomes 1000.
        /// </summary>
        public RectangleF PrintableArea()
        {
            RectangleF tmp = _printerSettings.DefaultPageSettings.PrintableArea;

            tmp.Width = (tmp.Width * 100) / 25.4f;
            tmp.Height = (tmp.Height * 100) / 25.4f;

            return tmp;
        }

        /// <summary>
        /// PrintDocument carrying the two document slots that the manager's handlers read.
        /// </summary>
        public class PrintDocumentImpl : PrintDocument
        {
            public PrintDocumentImpl()
            {
            }

            public ICustomPrinter _customDocument;
            public PrintableDocument _printableDocument;
        }
    }
}
