/*
 * Builds one sawing operation's map summary from its ticket groups. It can hold an optional
 * material line, an optional regime line with the total cut count and length, and a table with one
 * row per distinct map. Blocks are handed to Pagination in print order: material, then regime,
 * then table. RecalcLayout later sizes whichever of those blocks were created.
 */
using System.Drawing;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core.Typography;
using CyteRel.Works.Manufacturing;
using CyteRel.WinApp.Tables;

namespace CyteRel.bCUT.Reporting
{
	internal class MapsReportDocument : PrintableDocument
	{
		#region Fields

		StringRect _materialString;
		StringRect _regimeString;
		Table _mapSummaryTable;
		Properties.Settings _settings = Properties.Settings.Default;

		#endregion Fields

		#region Constructors
		/// <summary>
		/// The material line can exist even when there are no ticket groups; in that case no table
		/// or regime line is made.
		/// </summary>
		public MapsReportDocument(ISawing operation)
		{
			if (_settings.PrintMapsMaterial)
				MaterialString(operation);
			if (operation.InfoDocument.TicketGroupsCount == 0)
				return;
            MapsReportTable(operation);
		}
		#endregion Constructors

		#region Methods

		private void MaterialString(ISawing operation)
		{
			_materialString = CommonReportDocument.MaterialReportString(operation, false);
			_materialString.TopMargin = new SizeF(0, 20);
			_materialString.Font = ReportingSettings.Default.NormalFont;
			Pagination.AddBlock(_materialString);
		}

		private void RegimeString(ISawing operation, uint cuts, MeasuredValue cutsLength)
		{
			_regimeString = CommonReportDocument.RegimeString(operation);
			// Appends a tab, the total cuts title and "count / length". For example, 12 cuts gives
			// "... 12 / " followed by the length formatted with "T".
			_regimeString._value += "\t" + ReportTitles.CommonCuts + string.Format(" {0} / ", cuts) + cutsLength.ToString("T");
			_regimeString.Font = ReportingSettings.Default.NormalFont;
			Pagination.AddBlock(_regimeString);
		}

		public void MapsReportTable(ISawing operation)
		{
			_mapSummaryTable = new Table();
			_mapSummaryTable.TopMargin = new SizeF(0, 5);
			var infoDoc = operation.InfoDocument;
			uint ticketGroupsCount = infoDoc.TicketGroupsCount;
            // The counter folds every ticket of every group together; indices 0 to AllMaps-1 then
            // address distinct maps, each with its own billet count.
            var _mapsCounter = new MapsCounter();
            for (uint i = 0; i < ticketGroupsCount; i++)
            {
                uint ticketsCount = infoDoc.TicketsInGroup(i);
                for (uint j = 0; j < ticketsCount; j++)
                {
                    var ticket = infoDoc.GetGroupTicket(i, j);
                    _mapsCounter.AddMapsList(ticket);
                }
            }

            // Header rows are built only when at least one map exists; otherwise the table gets no
            // header and no data rows.
            if (_mapsCounter.AllMaps > 0)
            {
                uint column = 0;
                var headerRow = new TableRow(_settings.ReportMapsHeaderFont);
                // The header takes two rows when a sub-header is needed for cuts or usage, and
                // each single column spans both rows.
                int headerRowSpan = 1;
                if (_settings.PrintMapsCuts || _settings.PrintMapsUsing)
                    headerRowSpan++;
                headerRow.AddCell(ReportTitles.Number, StringRect.TextAlignmentType.Center);
                headerRow.Cell(0).RowSpan = headerRowSpan;
                // column tracks the index of the next header cell so each RowSpan lands on the
                // cell just added.
                ++column;
                if (_settings.PrintMapsTicketParam)
                {
                    headerRow.AddCell(ReportTitles.Sheet, StringRect.TextAlignmentType.Center);
                    headerRow.Cell(column).RowSpan = headerRowSpan;
                    ++column;
                }
                if (_settings.PrintMapsTickets)
                {
                    headerRow.AddCell(ReportTitles.Sheets, StringRect.TextAlignmentType.Center);
                    headerRow.Cell(column).RowSpan = headerRowSpan;
                    ++column;
                }
                if (_settings.PrintMapsDetails)
                {
                    headerRow.AddCell(ReportTitles.Details, StringRect.TextAlignmentType.Center);
                    headerRow.Cell(column).RowSpan = headerRowSpan;
                    ++column;
                }
                if (_settings.PrintMapsScraps)
                {
                    headerRow.AddCell(ReportTitles.Scraps, StringRect.TextAlignmentType.Center);
                    headerRow.Cell(column).RowSpan = headerRowSpan;
                    ++column;
                }
                if (_settings.PrintMapsCuts)
                {
                    headerRow.AddCell(ReportTitles.CommonCuts, StringRect.TextAlignmentType.Center);
                    // The cuts header spans the three sub-columns direct, cross and total in the
                    // second row.
                    headerRow.Cell(column).ColSpan = 3;
                    ++column;
                }
                if (_settings.PrintMapsUsing)
                {
                    // The usage header gets no RowSpan because its sub-header cell sits beneath it
                    // in the second row.
                    headerRow.AddCell(ReportTitles.KOMU);
                }
                _mapSummaryTable.AddRow(headerRow);

                var headerRow2 = new TableRow(_settings.ReportMapsHeaderFont);
                if (_settings.PrintMapsCuts)
                {
                    headerRow2.AddCell(ReportTitles.DirectCuts, StringRect.TextAlignmentType.Center);
                    headerRow2.AddCell(ReportTitles.CrossCuts, StringRect.TextAlignmentType.Center);
                    headerRow2.AddCell(ReportTitles.TotalCuts, StringRect.TextAlignmentType.Center);
                }

                if (_settings.PrintMapsUsing)
                {
                    headerRow2.AddCell(ReportTitles.DetailsToSheets);
                }
                if (_settings.PrintMapsCuts || _settings.PrintMapsUsing)
                {
                    _mapSummaryTable.AddRow(headerRow2);
                }
                // Records 1 or 2, matching the number of header rows actually added.
                _mapSummaryTable._headerRow = headerRowSpan;
            }

            uint commonCuts = 0u;
			var _commonCutsLength = MeasureSystem.Length.CreateDefault(0.0);
            for (int i = 0; i < _mapsCounter.AllMaps; i++)
            {
                var rowMap = new TableRow(_settings.ReportMapsTableFont);
                var billet = _mapsCounter.GetBillet(i);
                rowMap.AddCell((i + 1).ToString(), StringRect.TextAlignmentType.Right);
                var dimension = billet.Dimension;
                if (_settings.PrintMapsTicketParam)
                {
                    rowMap.AddCell(dimension.ToString(MeasureSystem.Millimeter, "C"), StringRect.TextAlignmentType.Right);
                }
                uint billetsCount = _mapsCounter.GetBilletCount(i);
                // Per-map figures are for one billet and are scaled by how many identical billets
                // used that map. For example, a 2.0 m² sheet used 3 times shows 6.0.
                MeasuredValue sheetArea = MeasureSystem.Square.CreateDefault(0.0) + dimension.Value*billetsCount;
                if (_settings.PrintMapsTickets)
                {
                    rowMap.AddCell(string.Format("{0} / ", billetsCount) + sheetArea.ToString("Z3"));
                }

                uint detailsCount = _mapsCounter.GetDetailsCount(i);
                MeasuredValue detailsArea = MeasureSystem.Square.CreateDefault(0.0) + _mapsCounter.GetDetailsArea(i)*billetsCount;
                if (_settings.PrintMapsDetails)
                {
                    rowMap.AddCell(string.Format("{0} / ", detailsCount) + detailsArea.ToString("Z3"));
                }

                uint scrapCount = _mapsCounter.GetScrapCount(i);
                MeasuredValue scrapArea = MeasureSystem.Square.CreateDefault(0.0) + _mapsCounter.GetScrapsArea(i)*billetsCount;
                if (_settings.PrintMapsScraps)
                {
                    rowMap.AddCell(string.Format("{0} / ", scrapCount) + scrapArea.ToString("Z3"));
                }
                if (_settings.PrintMapsCuts)
                {
                    // Cut counts scale the same way: 4 direct cuts on a map used 3 times gives 12.
                    uint directCuts = _mapsCounter.GetDirectCuts(i)*billetsCount;
                    MeasuredValue directCutsLength = _mapsCounter.GetDirectCutsLength(i)*billetsCount;
                    rowMap.AddCell(string.Format("{0} / ", directCuts) + directCutsLength.ToString());

                    uint crossCuts = _mapsCounter.GetCrossCuts(i)*billetsCount;
                    MeasuredValue crossCutsLength = _mapsCounter.GetCrossCutsLength(i)*billetsCount;
                    rowMap.AddCell(string.Format("{0} / ", crossCuts) + crossCutsLength.ToString());
                    MeasuredValue totalCutsLength = directCutsLength + crossCutsLength;
                    rowMap.AddCell(string.Format("{0} / ", directCuts + crossCuts) + totalCutsLength.ToString());

                    // Totals for the regime line; with PrintMapsCuts off they are summed below.
                    commonCuts += directCuts + crossCuts;
                    _commonCutsLength += totalCutsLength;
                }
                else
                {
                    // The same totals are summed without output cells, so the regime line stays
                    // correct when the cut columns are hidden.
                    commonCuts += (_mapsCounter.GetDirectCuts(i) + _mapsCounter.GetCrossCuts(i))*billetsCount;
                    MeasuredValue directLength = _mapsCounter.GetDirectCutsLength(i)*billetsCount;
                    MeasuredValue crossLength = _mapsCounter.GetCrossCutsLength(i)*billetsCount;
                    _commonCutsLength += directLength + crossLength;
                }
                if (_settings.PrintMapsUsing)
                {
                    // A zero sheet area prints fixed zero percentages instead of reading the
                    // ticket's usage values.
                    if (sheetArea.BringToDefault == 0.0)
                    {
                        rowMap.AddCell("0% / 0%");
                    }
                    else
                    {
                        var ticket = _mapsCounter.GetTicket(i);
                        // Usage fractions are scaled to percent and formatted with two decimals.
                        string detailsUsage = Typography.FormatValue(ticket.DetailsEffectiveUsage*100, 2, true);
                        string ticketUsage = Typography.FormatValue(ticket.TotalEffectiveUsage*100, 2, true);
                        rowMap.AddCell(string.Format("{0} / {1}", detailsUsage, ticketUsage));
                    }
                }
                _mapSummaryTable.AddRow(rowMap);
            }

            _mapSummaryTable.Border = TablePen.DefaultPrintPen();
            _mapSummaryTable.RowsAsHeader = 2;

            // The regime line is added before the table block, so it prints above the table.
            if (_settings.PrintMapsCutString)
            {
                RegimeString(operation, commonCuts, _commonCutsLength);
            }

            Pagination.AddBlock(_mapSummaryTable);
        }

		#endregion Methods

		/// <summary>
		/// Each block that exists is measured with the graphics context and its size merged; the
		/// table is first stretched to the full view width.
		/// </summary>
		protected override void RecalcLayout(DrawingContext context)
		{
			if (_materialString != null)
			{
				_materialString.RecalcSize(context._graphics, ReportingSettings.Default.Heading2Font);
				MergeSize(_materialString.Size);
			}
			if (_regimeString != null)
			{
				_regimeString.RecalcSize(context._graphics, ReportingSettings.Default.Heading2Font);
				MergeSize(_regimeString.Size);
			}
			if (_mapSummaryTable != null)
			{
				_mapSummaryTable.Width = context._viewRect.Width;
				_mapSummaryTable.RecalcLayout(context._graphics, true, false);
				MergeSize(_mapSummaryTable.Size);
			}
		}
	}
}
