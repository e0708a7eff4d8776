/*
 * Builds a printable report on the scraps left by a sawing operation. The constructor walks every
 * ticket of every ticket group, collecting scraps into a ScrapCounter. If there are any, it adds
 * two blocks to Pagination in order: a material description line, then a table with one row per
 * scrap kind and a totals row. Column visibility and table fonts come from Properties.Settings,
 * while the material line font comes from ReportingSettings. When there are no groups or no
 * scraps, both blocks stay null, and RecalcLayout skips them.
 */
using System;
using System.Drawing;

using CyteRel.bCUT.Controls;
using CyteRel.WinApp.Tables;
using CyteRel.bCUT.Properties;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.bCUT.Reporting {
    /// <summary>
    /// Документ с отчетом об отходах
    /// </summary>
    class ScrapReportDocument : PrintableDocument {
        /// <summary>
        /// Created only when at least one ticket group exists, so it stays null for an empty
        /// operation.
        /// </summary>
        ScrapCounter _scrapCounter;
        Table _scrapSummaryTable;
        StringRect _materialString;
        /// <summary>
        /// This is Properties.Settings, not ReportingSettings; the Print… flags chosen here decide
        /// which columns the header, data and summary rows all get.
        /// </summary>
        Settings _settings = Settings.Default;
        /// <summary>
        /// Создает объект документа, заполняя его различными информационными блоками
        /// </summary>
        /// <param name="operation">Операция, для которой создается отчет</param>
        public ScrapReportDocument(ISawing operation) {
            // Returning here leaves every block null, so nothing is paginated and RecalcLayout
            // merges no size.
            if (operation.InfoDocument.TicketGroupsCount == 0)
                return;

            _scrapCounter = new ScrapCounter();
            CalcScraps(operation);
            // With no scraps found, neither the material line nor the table is created.
            if (_scrapCounter.AllScraps == 0)
                return;
            MaterialString(operation);
            ScrapTable(operation);
        }
        /// <summary>
        /// Подготавливает данные об отходах (подбирает листы, на которых они есть, считает их)
        /// </summary>
        void CalcScraps(ISawing operation) {
            var info = operation.InfoDocument;

            // g captures the group count once, and both g and i are uint, matching
            // TicketGroupsCount.
            for (uint g = info.TicketGroupsCount, i = 0; i < g; i++) {
                // TicketsInGroup(i) is re-read on each pass of the inner loop.
                for (uint j = 0; j < info.TicketsInGroup(i); j++) {
                    var ticket = info.GetGroupTicket(i, j);
                    _scrapCounter.AddScrapsList(ticket, false);
                }
            }
        }
        /// <summary>
        /// Создает и добавляет в документ строку с информацией о заготовке
        /// </summary>
        void MaterialString(ISawing operation) {
            // The second argument is passed as false. The result gets a 20-unit top gap and is
            // then added to Pagination ahead of the table.
            _materialString = CommonReportDocument.MaterialReportString(operation, false);
            _materialString.TopMargin = new SizeF(0, 20);
            _materialString.Font = ReportingSettings.Default.NormalFont;
            Pagination.AddBlock(_materialString);
        }
        /// <summary>
        /// Создает и добавляет в документ таблицу, содержащую информацию об отходах
        /// </summary>
        /// <param name="operation">Операция, для которой создается отчет</param>
        void ScrapTable(ISawing operation) {
            _scrapSummaryTable = new Table();
            _scrapSummaryTable.TopMargin = new SizeF(0, 15);

            // If there are no groups, the table stays empty and is never added to Pagination.
            if (operation.InfoDocument.TicketGroupsCount == 0) return;

            uint index = 1;
            // The weight column needs a billet whose material has a non-empty ID, because scraps
            // without their own material are weighed with that billet material.
            bool isBilletMaterial = operation.Billet != null && operation.Billet.Material.ID != Guid.Empty;

            if (_scrapCounter.AllScraps > 0) {
                var header = new TableRow(_settings.ReportScrapHeaderFont);

                // The Number column is always present. Every other column appears only if its
                // setting is on, and the same conditions are tested in each data row and in the
                // summary row, so the cells line up.
                header.AddCell(ReportTitles.Number, StringRect.TextAlignmentType.Center);
                if(_settings.PrintScrapsReportSize)
                    header.AddCell(ReportTitles.Scraps, StringRect.TextAlignmentType.Center);
                if (_settings.PrintScrapsReportQuantity) 
                    header.AddCell(ReportTitles.Quantity, StringRect.TextAlignmentType.Center);
                if (_settings.PrintScrapsReportArea)
                    header.AddCell(ReportTitles.Square, StringRect.TextAlignmentType.Center);
                if (isBilletMaterial && _settings.PrintScrapsReportWeight)
                    header.AddCell(ReportTitles.Weight, StringRect.TextAlignmentType.Center);

                _scrapSummaryTable.AddRow(header);
            }

            uint allQty = 0;
            MeasuredValue allSquare = MeasureSystem.Square.CreateDefault(0);
            MeasuredValue allWeight = MeasureSystem.Mass.CreateDefault(0);
            for(int i = 0; i < _scrapCounter.AllScraps; i++)  {
                var row = new TableRow(_settings.ReportScrapTableFont);

                Scrap scrap = _scrapCounter.GetScrap(i);

                // Row numbers start at 1 and increase by one per scrap kind, for example 1, 2, 3
                // for three kinds.
                row.AddCell(string.Format("{0}", index++), StringRect.TextAlignmentType.Near);
                var dimScrap = scrap.Dimension;
                if(_settings.PrintScrapsReportSize)
                    row.AddCell(CyteRel.bCUT.DimentionFormatter.FormatScrapDimension(scrap), StringRect.TextAlignmentType.Near);
                uint qty = _scrapCounter.GetScrapCount(i);
                allQty += qty;
                if (_settings.PrintScrapsReportQuantity)
                    row.AddCell(string.Format("{0}", qty), StringRect.TextAlignmentType.Near);
                // The scrap's own area is multiplied by its count and added to a zero Square
                // value, so the result is in the square measure. For example, an area of 0.5 with
                // qty 4 gives 2.0, and that is added to allSquare even when the area column is
                // hidden.
                var square = MeasureSystem.Square.CreateDefault(0) + dimScrap.Value * qty;
                allSquare += square;
                if (_settings.PrintScrapsReportArea)
                    row.AddCell(square.ToString("Z3"), StringRect.TextAlignmentType.Near);

                if (isBilletMaterial && _settings.PrintScrapsReportWeight) {
                    var weight = MeasureSystem.Mass.CreateDefault(0);
                    // A scrap with its own material is weighed by its Weight. Otherwise its weight
                    // is computed from the billet material; either result is multiplied by qty.
                    if (scrap.Material != null && scrap.Material.ID != Guid.Empty)
                        weight += scrap.Weight * qty;
                    else
                        weight += scrap.scrapWeight(operation.Billet.Material) * qty;
                    row.AddCell(weight.FormatAs("T", MeasureSystem.Kilogram));
                    allWeight += weight;
                }

                _scrapSummaryTable.AddRow(row);
            }

            // The table reaches Pagination only if it has rows. The footer styling below is
            // applied after all rows exist.
            if (_scrapSummaryTable.RowsCount > 0) {
                var summaryRow = new TableRow(_settings.ReportScrapHeaderFont);

                summaryRow.AddCell(ReportTitles.Summary, StringRect.TextAlignmentType.Near);
                var colSpan = 1;
                if (_settings.PrintScrapsReportSize) colSpan += 1; 
                // The "Summary" label spans the Number column and, if shown, the Size column, so
                // with size on ColSpan is 2 and the total quantity falls under the Quantity
                // column.
                summaryRow.Cell(0).ColSpan = colSpan;
                if (_settings.PrintScrapsReportQuantity)
                    summaryRow.AddCell(string.Format("{0}", allQty), StringRect.TextAlignmentType.Near);
                if (_settings.PrintScrapsReportArea)
                    summaryRow.AddCell(allSquare.ToString("S"), StringRect.TextAlignmentType.Near);
                if (isBilletMaterial && _settings.PrintScrapsReportWeight)
                    summaryRow.AddCell(allWeight.FormatAs("T", MeasureSystem.Kilogram), StringRect.TextAlignmentType.Near);

                _scrapSummaryTable.AddRow(summaryRow);
                _scrapSummaryTable.CellPadding = new SizeF(5,0);
                _scrapSummaryTable.Border = TablePen.DefaultPrintPen();
                _scrapSummaryTable.RowsAsHeader = 2;
                _scrapSummaryTable._footerRow = 1;

                Pagination.AddBlock(_scrapSummaryTable);
            }
        }

        /// <summary>
        /// Подготавливает данные документа для вывода, вычисляя ограничивающий прямоугольник.
        /// </summary>
        /// <param name="context">Контекст вычислений размеров документа</param>
        protected override void RecalcLayout(DrawingContext context) {            
            
            // Both blocks are null-checked because the constructor may have returned before
            // creating them.
            if (_materialString != null) {
                _materialString.RecalcSize(context._graphics, ReportingSettings.Default.Heading2Font);
                MergeSize(_materialString.Size);
            }

            if (_scrapSummaryTable != null && _scrapSummaryTable.RowsCount > 0) {
                // The table width is set to the view width before its layout is computed, then its
                // size is merged into the document size.
                _scrapSummaryTable.Width = context._viewRect.Width;
                _scrapSummaryTable.RecalcLayout(context._graphics, true, false);
                MergeSize(_scrapSummaryTable.Size);
            }
        }
    }
}
