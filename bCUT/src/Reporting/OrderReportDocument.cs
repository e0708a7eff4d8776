/*
 * Builds the approval block: a table with a header row of name, date and signature columns and
 * four role rows. Names come from settings, and today's date is filled in where the matching flag
 * is set. When ReportCommonPrint is off, the table is created but left empty. AddTable adds border
 * and padding and registers the table with Pagination, and RecalcLayout sizes it to the view
 * width.
 */
using System;
using System.Drawing;
using CyteRel.bCUT.Controls;
using CyteRel.WinApp.Tables;

namespace CyteRel.bCUT.Reporting
{
	internal class OrderReportDocument : PrintableDocument
	{
		private Table _orderReportTable;
		private Properties.Settings _settings = Properties.Settings.Default;

		public OrderReportDocument()
		{
			// The table is always created, so AddTable and RecalcLayout have an object even when
			// the rows are skipped.
			_orderReportTable = new Table();

			if (!_settings.ReportCommonPrint)
				return;

			var font = _settings.ReportHeaderFont;
			_orderReportTable.Font = font;
			var row = new TableRow(font);
			row.AddCell(string.Empty);
			row.AddCell(ReportTitles.Family, StringRect.TextAlignmentType.Center);
			row.AddCell(ReportTitles.Date, StringRect.TextAlignmentType.Center);
			row.AddCell(ReportTitles.Signature, StringRect.TextAlignmentType.Center);
			_orderReportTable.AddRow(row);

			var row1 = new TableRow(font);
			row1.AddCell(ReportTitles.Accepted);
			AddCreator(ref row1, _settings.ReportCommonAccepted, _settings.ReportCommonAcceptedToday);
			_orderReportTable.AddRow(row1);

			var row2 = new TableRow(font);
			row2.AddCell(ReportTitles.Verify);
			AddCreator(ref row2, _settings.ReportCommonVerify, _settings.ReportCommonVerifyToday);
			_orderReportTable.AddRow(row2);

			var row3 = new TableRow(font);
			row3.AddCell(ReportTitles.Perform);
			AddCreator(ref row3, _settings.ReportCommonPerform, _settings.ReportCommonPerformToday);
			_orderReportTable.AddRow(row3);

			var row4 = new TableRow(font);
			row4.AddCell(ReportTitles.Etc);
			// The last role row gets no name and no date.
			AddCreator(ref row4, string.Empty, false);
			_orderReportTable.AddRow(row4);
		}

		/// <summary>
		/// Adds three cells after the role label: the name, today's short date or a blank, and a
		/// blank signature cell. The width weights 40, 20 and 40 split the width across them.
		/// </summary>
		private void AddCreator(ref TableRow row, string name, bool date)
		{
			row.AddCell(name);
			if (date)
				row.AddCell(DateTime.Now.ToShortDateString());
			else
				row.AddCell(string.Empty);
			row.AddCell(string.Empty);
			// Indices 1 to 3 are the cells just added; index 0 holds the role label.
			row.Cell(1).FillWeight = 40;
			row.Cell(1).SizeMode = SizeMode.AutoSize;
			row.Cell(2).FillWeight = 20;
			row.Cell(2).SizeMode = SizeMode.AutoSize;
			row.Cell(3).FillWeight = 40;
			row.Cell(3).SizeMode = SizeMode.AutoSize;
		}

		public void AddTable()
		{
			_orderReportTable.Border = TablePen.DefaultPrintPen();
			_orderReportTable.CellPadding = new SizeF(0, 10);
			Pagination.AddBlock(_orderReportTable);
		}

		protected override void RecalcLayout(DrawingContext context)
		{
			if (_orderReportTable == null) return;
			_orderReportTable.Width = context._viewRect.Width;
			_orderReportTable.TopMargin = new SizeF(0, 10);
			_orderReportTable.RecalcLayout(context._graphics, true, false);
			MergeSize(_orderReportTable.Size);
		}
	}
}
