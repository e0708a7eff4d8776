/*
 * Shows a PrintDocument in a PrintPreviewControl. The user can page through it, switch between
 * one-page and two-page layouts, print a page range, change report page settings or export the
 * document to Excel. The constructor points the shared PrintManager at the report printer and page
 * settings before anything is rendered. The page spinner and the control's start page update each
 * other; the spinner counts from one and the control from zero. Changing page settings closes the
 * form with Retry, which PrintManager's preview loop answers by opening a new form; Exit closes
 * with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CyteRel.WinApp.Tables;
using CyteRel.bCUT.Reporting;
using CyteRel.bCUT.Controls;
using Office;

namespace CyteRel.bCUT.Printing
{
	public partial class PrintPreviewForm : Form
	{
        /// <summary>
        /// Source for the Excel export, set by PrintManager next to Document; the export does
        /// nothing while it is null.
        /// </summary>
        public CyteRel.bCUT.Reporting.PrintableDocument _printableDocument;

  		public PrintPreviewForm()
		{
            InitializeComponent();

            // Replaces the dialog created in InitializeComponent with a new one that allows page
            // ranges and the current page.
            _printDialog = new PrintDialog();
            _printDialog.AllowSomePages = true;
            _printDialog.UseEXDialog = true;

            _printDialog.AllowCurrentPage = true;

            pageUpDown.Value = 1;

			// Makes the manager print with the report printer settings and copies the report
			// orientation and margins into its active page settings. Previews therefore use the
			// report layout even after a label job.
			if (Program.PrintManager._printerSettingsReport != null)
			{
                Program.PrintManager._printerSettings = Program.PrintManager._printerSettingsReport;
			}
			if (Program.PrintManager._pageSettingsReport != null)
			{
                Program.PrintManager.CopyPageSettings(Program.PrintManager._pageSettingsReport);
			}
        }

        /// <summary>
        /// Starts from the preview document's printer settings with the range reset to page 1. If
        /// the user chooses the current page, the page shown in the spinner is used. Example: with
        /// page 4 shown, FromPage and ToPage become 4, which PrintManager turns into index 3.
        /// Cancel prints nothing.
        /// </summary>
        private void OnPrint( object sender, EventArgs e )
        {
            _printDialog.PrinterSettings = printPreviewControl.Document.PrinterSettings;

            _printDialog.PrinterSettings.FromPage = 1;
            _printDialog.PrinterSettings.ToPage = 1;

            _printDialog.AllowSomePages = true;
            _printDialog.AllowCurrentPage = true;

            if (_printDialog.ShowDialog() != DialogResult.OK)
				return;
            if (_printDialog.PrinterSettings.PrintRange == PrintRange.CurrentPage)
            {
                _printDialog.PrinterSettings.FromPage = (int)pageUpDown.Value;
                _printDialog.PrinterSettings.ToPage = (int)pageUpDown.Value;
            }
            
            
			printPreviewControl.Document.PrinterSettings = _printDialog.PrinterSettings;
            // Mono's preview control leaves its preview controller on the document.
            printPreviewControl.Document.PrintController = new StandardPrintController();
            printPreviewControl.Document.Print();

        }

        /// <summary>
        /// Write-only; the preview control renders the assigned document through its print
        /// handlers.
        /// </summary>
        public PrintDocument Document
        {
            set { printPreviewControl.Document = value; }
        }

        /// <summary>
        /// Maps the one-based spinner to the zero-based start page. A value of 0 is pushed back to
        /// 1, which raises this handler again with a valid value.
        /// </summary>
        private void PageNum( object sender, EventArgs e )
        {
            if( pageUpDown.Value > 0 )
                printPreviewControl.StartPage = (int)pageUpDown.Value - 1;
            else
                pageUpDown.Value = 1;
        }

        private void OnePage( object sender, EventArgs e )
        {
            printPreviewControl.Columns = 1;
            printPreviewControl.Rows = 1;
        }

        private void TwoPage( object sender, EventArgs e )
        {
            printPreviewControl.Columns = 2;
            printPreviewControl.Rows = 1;
        }

        /// <summary>
        /// Two pages stacked: one column, two rows.
        /// </summary>
        private void TwoPageHorizontal(object sender, EventArgs e)
        {
            printPreviewControl.Columns = 1;
            printPreviewControl.Rows = 2;
        }

        /// <summary>
        /// Setting Value raises PageNum, which sets the same start page again.
        /// </summary>
        private void PageChanged( object sender, EventArgs e )
        {
            pageUpDown.Value = printPreviewControl.StartPage + 1;
        }

        /// <summary>
        /// Flattens the document into a list with EnlistDocuments and writes each entry to
        /// worksheet 1 in turn, carrying the row across documents. Excel stays hidden while it is
        /// filled and is shown at the end. On an exception, Excel is closed and the error is shown.
        /// The COM objects are released whether or not the export succeeded.
        /// </summary>
        private void OnExcel(object sender, EventArgs e)
        {
            if(_printableDocument == null)
                return;

            Excel _excel = null;

            try
            {
                _excel = new Excel();
                _excel.Visible = false;

                _excel.NewDocument();
                _excel.DecimalSeparator = CyteRel.bCUT.Properties.Settings.Default.ExportExcelSeparator;

                int row = 0;
                const int worksheetNum = 1;
                _excel.OpenSheet(worksheetNum, " ");

                List<CyteRel.bCUT.Reporting.PrintableDocument> documentList = new List<CyteRel.bCUT.Reporting.PrintableDocument>();
                _printableDocument.EnlistDocuments(documentList);

                for (int i = 0; i < documentList.Count; i++)
                    DocumentToExcel(ref row, documentList[i], _excel);

                _excel.Visible = true;
            }
            catch (Exception ex)
            {
                if (_excel != null)
                    _excel.Close();
                MessageBox.Show(this, ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (_excel != null)
                    _excel.ReleaseComObjects();
                _excel = null;
            }
        }

        /// <summary>
        /// Writes each pagination block by type: tables, string rects and display documents. Blocks
        /// of any other type are skipped. A display document adds its 500 by 500 bitmap through the
        /// clipboard, replacing whatever the clipboard held. It then adds the details table with
        /// its amount line, the scraps table with its amount line, the edges table and finally the
        /// ticket info.
        /// </summary>
        private void DocumentToExcel(ref int row, PrintableDocument doc, Excel excel)
        {
            for (int i = 0; i < doc.Pagination.Blocks.Count; ++i)
            {
				IPageBlock block = doc.Pagination.Blocks[i];

                Table table = block as Table;

                if (table != null)
                    row = TableToExcel(row, table, excel);
                else
                {
                    StringRect s = block as StringRect;
                    if (s != null)
                        row = excel.StringRectToWorksheet(row, s);
                    else
                    {
                        DisplayDocument d = block as DisplayDocument;
                        if (d != null)
                        {
                            Bitmap bmp = d.GetBitmap(500, 500);
                            if (bmp != null)
                            {
                                ++row;
                                Clipboard.SetImage(bmp);
                                row = excel.ImageToWorksheet(row, 1, " ", bmp.Height);
                            }

                            table = d._detailsTable;
                            if (table != null)
                            {
                                row = excel.StringRectToWorksheet(row, d._ticketDetailsAmount);
                                row = TableToExcel(row, table, excel);
                            }

                            table = d._scrapsTable;
                            if (table != null)
                            {
                                row = excel.StringRectToWorksheet(row, d._ticketScrapAmount);
                                row = TableToExcel(row, table, excel);
                            }

                            table = d._edgesTable;
                            if (table != null)
                                row = TableToExcel(row, table, excel);

                            row = excel.StringRectToWorksheet(row, d._ticketInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each table row goes to one worksheet row, and CellToWorksheet returns the next column to
        /// write. On the second row of a table whose header spans several rows, columns still
        /// covered by a cell above with RowSpan over 1 are skipped. Returns one past the last row,
        /// leaving a blank row: three rows written from row 10 fill rows 10 to 12 and return 14.
        /// </summary>
        private int TableToExcel(int row, Table table, Excel excel)
        {
            for (int iRow = 0; iRow < table.RowsCount; iRow++)
            {
                int iCell = 0;
                for (uint iCol = 0; iCol < table.Row(iRow).CellCount; iCol++)
                {
                    if (iRow == 1 && table._headerRow > 1)
                    {
                        TableRow tRow = table.Row(iRow - 1);
                        while (GetRowSpan(tRow, iCell) > 1)
                            iCell++;
                    }
                    iCell = excel.CellToWorksheet(row, iCell, table.Row(iRow).Cell(iCol));
                }
                row++;
            }
            return row + 1;
        }

        /// <summary>
        /// Finds the cell of tRow covering column n by adding up column spans and returns its
        /// RowSpan, or 0 past the last cell. With ColSpans 2 and 1, the first cell covers columns 0
        /// to 1 and the second covers column 2, so n = 2 returns the second cell's RowSpan.
        /// </summary>
        private int GetRowSpan(TableRow tRow, int n)
        {
            int cell = 0;   // cell[] start index
            for (uint i = 0; i < tRow.CellCount; i++)
            {
                int end = cell + tRow.Cell(i).ColSpan - 1;
                if (n >= cell && n <= end)
                    return tRow.Cell(i).RowSpan;
                cell = end;
                ++cell;
            }

            return 0;
        }

        /// <summary>
        /// Cancel ends PrintManager's preview loop.
        /// </summary>
        private void OnExit( object sender, EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closes with Retry so PrintManager opens a new preview, after saving this form's size and
        /// position under the label preview settings, which the label preview path reads.
        /// </summary>
        private void ReOpenForm()
        {
            this.DialogResult = DialogResult.Retry;
            WinApp.Properties.Settings.Default.LabelPreviewSize = this.Size;
            WinApp.Properties.Settings.Default.LabelPreviewXY = this.Location;
            WinApp.Properties.Settings.Default.Save();
            Close();
        }

        /// <summary>
        /// Edits the report page settings (false) and reopens the preview only if the dialog was
        /// confirmed.
        /// </summary>
        private void OnChangePageSettings(object sender, EventArgs e)
        {
            if (Program.PrintManager.ConfigurePageSettings(false))
                ReOpenForm();
        }
	}
}
