/*
 * Builds the detail report for one sawing operation as a sequence of printable blocks: a material
 * line, an edges table, a table of placed details with a totals row, and a heading and table for
 * details that were not placed. The constructor calls the builders in that order. Each builder
 * creates its block, stores it in a field and appends it to Pagination, so print order follows
 * call order. Settings flags decide which columns the placed table has, and the same flags are
 * checked for the header and for each data row. RecalcLayout later measures whichever blocks were
 * created, stretching the tables to the view width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using CyteRel.WinApp.Tables;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT.Reporting
{
    /// <summary>
    /// Blocks are kept in fields so RecalcLayout can size them; a field that was never assigned is
    /// skipped there.
    /// </summary>
    public class DetailReportDocument : PrintableDocument
    {
        readonly Properties.Settings _settings = Properties.Settings.Default;
        public Table _detailPlacedTable;
        public Table _detailUnplacedTable;

        public Table _edgesTable;

        StringRect _materialString;
        StringRect _unplacedString;
        public DetailReportDocument(ISawing operation)
        {
            // Материал
            MaterialString(operation);
            // With no ticket groups, only the material line is added, and the edges, placed and
            // unplaced fields stay null.
            if (operation.InfoDocument.TicketGroupsCount == 0)
                return;

            // Материал по кромке и сторонам
            EdgesDetailsTable(operation);

            // Раскроенные детали
            PlacedDetailsTable(operation);

            // Не раскроенные детали
            UnplacedDetailsTable(operation);
        }

        // Создание строк с описанием детали: материал, размер
        void MaterialString(ISawing operation)
        {
            // When the material line is switched off, a '.' block with zero top margin and
            // ZeroFont is added instead. As a result, _materialString is never null after this
            // call and still takes part in pagination and layout.
            if (_settings.PrintReportDetailMaterial)
            {
                _materialString = CommonReportDocument.MaterialReportString(operation, false);
                _materialString.TopMargin = new SizeF(0, 20);
                _materialString.Font = ReportingSettings.Default.NormalFont;
            }
            else
            {
                _materialString = new StringRect(".");
                _materialString.TopMargin = new SizeF(0, 0);
                _materialString.Font = ReportingSettings.Default.ZeroFont;
            }
            Pagination.AddBlock(_materialString);
        }


        void UnplacedString(int number)
        {
            // The number is formatted into the ReportTitles.UnplacedString template. The caller
            // passes the number of distinct unplaced rows, not the sum of their quantities.
            _unplacedString = new StringRect(string.Format(ReportTitles.UnplacedString, number));
            _unplacedString.TopMargin = new SizeF(0, 10);
            _unplacedString.Font = ReportingSettings.Default.NormalFont;
            Pagination.AddBlock(_unplacedString);
        }

        // Создание таблицы с информацией о кромках и сторонах деталей
        void EdgesDetailsTable(ISawing operation)
        {
            // CreateEdgesTable may return null; in that case no block is added and RecalcLayout
            // skips the edges table.
            _edgesTable = EdgesTable.CreateEdgesTable(operation);
            if (_edgesTable != null)
                Pagination.AddBlock(_edgesTable);
        }

        // Создание таблицы с размещенными деталями
        public void PlacedDetailsTable(ISawing operation)
        {
            _detailPlacedTable = new Table();
            _detailPlacedTable.TopMargin = new SizeF(0, 10);

            // Формируем список деталей
            ISawingInfoDoc idoc = operation.InfoDocument;
            uint gCount = idoc.TicketGroupsCount;
            DetailsCounter det = new DetailsCounter();
            // Every ticket of every group is fed to one DetailsCounter, which merges them into the
            // rows and counts used below. Group and ticket indices are zero-based, up to the
            // counts reported by the info document.
            for (uint gNum = 0; gNum < gCount; gNum++)
            {
                uint gLength = idoc.TicketsInGroup(gNum);
                for (uint tNum = 0; tNum < gLength; tNum++)
                {
                    CuttingTicket tiсket = idoc.GetGroupTicket(gNum, tNum);
                    det.AddDetailsList(tiсket);
                }
            }
            // With no details the method returns before building any rows, so nothing is added to
            // Pagination, although _detailPlacedTable is already assigned and RecalcLayout still
            // measures it.
            if (det.AllDetails == 0)
            {
                return;
            }
            // Rows are printed in the order left by sortByIndex.
            det.sortByIndex();

            // Проверяем длину спецификации материала
            bool printWeight = operation.Billet != null &&
                operation.Billet.Material.ID != Guid.Empty;

            // Создаем строку заголовка таблицы
            TableRow headerRow = new TableRow(_settings.ReportDetailsHeaderFont);
            // Each optional header cell below is guarded by the same setting as the matching data
            // cell in the row loop, so adding or reordering a column means changing both places.
            headerRow.AddCell(ReportTitles.Number, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailDetail)
                headerRow.AddCell(ReportTitles.Details, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailProduct)
                headerRow.AddCell(ReportTitles.Products, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailQuantity)
                headerRow.AddCell(ReportTitles.Quantity, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailSquare)
                headerRow.AddCell(ReportTitles.Square, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailEdges)
            {
                // One header cell spans as many columns as a data row adds: two cells with signs on
                // and four cells with names.
                TableCell edges = new TableCell(headerRow, ReportTitles.Edges, StringRect.TextAlignmentType.Center);
                edges.ColSpan = _settings.ReportDetailEdgeSigns ? 2 : 4;

                headerRow.AddCell(edges);
            }
            // The weight column needs both the setting and printWeight, which is true only when
            // the operation has a billet whose material ID is not empty.
            if (printWeight && _settings.PrintReportDetailWeight)
                headerRow.AddCell(ReportTitles.Weight, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailName)
                headerRow.AddCell(ReportTitles.Name, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailArticle)
                headerRow.AddCell(ReportTitles.Article, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailComment)
                headerRow.AddCell(ReportTitles.Comment, StringRect.TextAlignmentType.Center);
            if (_settings.PrintReportDetailMaps)
                headerRow.AddCell(ReportTitles.DetailMaps);

            bool printTask = false;
            // The task column is added only if at least one detail has a non-empty ImportedTask;
            // the scan stops at the first one. printTask then also guards the data cells.
            if (_settings.PrintReportDetailTask)
            {
                for (int dNum = 0; dNum < det.AllDetails; ++dNum)
                {
                    if (!string.IsNullOrEmpty(det.GetDetail(dNum).ImportedTask))
                    {
                        printTask = true;
                        break;
                    }
                }
                if (printTask)
                    headerRow.AddCell(ReportTitles.DetailTask, StringRect.TextAlignmentType.Center);
            }

            // Добавляем данные в таблицу
            _detailPlacedTable.AddRow(headerRow);
            _detailPlacedTable._headerRow = 1;
            // totDetailsInSheet, summSquare and totWeight collect the quantity, area and weight
            // shown in the totals row.
            uint totDetailsInSheet = 0;
            MeasuredValue summSquare = MeasureSystem.Square.CreateDefault(0);
            MeasuredValue totSquare = MeasureSystem.Square.CreateDefault(0);
            MeasuredValue totWeight = MeasureSystem.Mass.CreateDefault(0);
            for (int dNum = 0; dNum < det.AllDetails; ++dNum)
            {
                TableRow row = new TableRow(_settings.ReportDetailsTableFont);
                CuttingDetail detail = det.GetDetail(dNum);

                // № детали
                row.AddCell(string.Format("{0}", detail.DetailNumber), StringRect.TextAlignmentType.Right);

                // габариты
                MeasuredValue l = new MeasuredValue(detail.Length - detail.LengthAllowance,
                                                    MeasureSystem.Millimeter);
                // The printed detail size excludes allowances: a Length of 602 with a
                // LengthAllowance of 2 prints as 600, and width is handled the same way.
                MeasuredValue w = new MeasuredValue(detail.Width - detail.WidthAllowance, 
                                                    MeasureSystem.Millimeter);
                if (_settings.PrintReportDetailDetail)
                    row.AddCell(DimentionFormatter.FormatDetailDimension(l, w));

                // Габариты изделия
                if (_settings.PrintReportDetailProduct)
                    row.AddCell(DimentionFormatter.FormatDetailDimension(detail),
                                StringRect.TextAlignmentType.Right);

                totSquare = totSquare + new MeasuredValue(detail.Length * detail.Width);

                // количество
                uint detailCount = det.GetDetailCount(dNum);
                // Each row's quantity is the merged count from DetailsCounter, and it is added to
                // the total whether or not its column is printed.
                totDetailsInSheet = totDetailsInSheet + detailCount;
                if (_settings.PrintReportDetailQuantity)
                    row.AddCell(string.Format("{0}", detailCount),
                                StringRect.TextAlignmentType.Right);

                // площадь
                SquareDimension squareDim = detail.Dimension;
                // Row area is the area of one detail times its count; for example, a count of 3
                // gives three times squareDim.Value. It is taken from detail.Dimension, not from l
                // and w.
                MeasuredValue summareaSquare = MeasureSystem.Square.CreateDefault(0) + (squareDim.Value * detailCount);
                summSquare = summSquare + summareaSquare;
                if (_settings.PrintReportDetailSquare)
                    row.AddCell(summareaSquare.ToString("Z3"), StringRect.TextAlignmentType.Right);

                // имена прифелей
                if (_settings.PrintReportDetailEdges)
                {
                    // с признаками или без
                    if (_settings.ReportDetailEdgeSigns)
                    {
                        // With signs, the two edge strings are printed as they are, matching the
                        // header ColSpan of 2.
                        row.AddCell(detail.EdgeLen);
                        row.AddCell(detail.EdgeHig);
                    }
                    else
                    {
                        // Without signs, the first two characters of EdgeHig and of EdgeLen are
                        // each looked up with MaterialEdgeName. A missing character leaves an
                        // empty name, so four cells are always added, matching ColSpan 4.
                        string EdgeName1 = string.Empty;
                        string EdgeName2 = string.Empty;
                        string EdgeName3 = string.Empty;
                        string EdgeName4 = string.Empty;
                        if (detail.EdgeHig.Length > 0)
                            EdgeName1 = operation.MaterialEdgeName(detail.EdgeHig[0].ToString());
                        if (detail.EdgeHig.Length > 1)
                            EdgeName2 = operation.MaterialEdgeName(detail.EdgeHig[1].ToString());
                        if (detail.EdgeLen.Length > 0)
                            EdgeName3 = operation.MaterialEdgeName(detail.EdgeLen[0].ToString());
                        if (detail.EdgeLen.Length > 1)
                            EdgeName4 = operation.MaterialEdgeName(detail.EdgeLen[1].ToString());
                        // Cells go out in the order EdgeLen[1], EdgeLen[0], EdgeHig[0],
                        // EdgeHig[1]. For example, EdgeLen 'AB' and EdgeHig 'C' give the name of
                        // B, the name of A, the name of C, then an empty cell.
                        row.AddCell(EdgeName4);
                        row.AddCell(EdgeName3);
                        row.AddCell(EdgeName1);
                        row.AddCell(EdgeName2);
                    }
                }

                // Масса
                if (printWeight && _settings.PrintReportDetailWeight)
                {
                    MeasuredValue detailWeight = MeasureSystem.Mass.CreateDefault(0);

                    // Casting to object makes this a reference null check that bypasses any
                    // overloaded == operator. A detail with its own billet uses its own Weight;
                    // otherwise the weight is computed from the operation billet's material.
                    // Either way it is multiplied by the row count.
                    if ((object)detail.Billet != null)
                        detailWeight = detailWeight + detail.Weight * detailCount;
                    else
                    {
                        detailWeight = detailWeight + detail.detailWeight(operation.Billet.Material) * detailCount;
                    }
                    row.AddCell(detailWeight.FormatAs("T", MeasureSystem.Kilogram),
                                StringRect.TextAlignmentType.Right);

                    // The row weight, already multiplied by the count, is added to the total
                    // printed in the totals row.
                    totWeight = totWeight + detailWeight;
                }

                // Наименование
                if (_settings.PrintReportDetailName)
                    row.AddCell(detail.Name);

                // Артикул
                if (_settings.PrintReportDetailArticle)
                    row.AddCell(detail.Code);

                // Комментарий
                if (_settings.PrintReportDetailComment)
                    row.AddCell(detail.Comment);

                // Карты
                if (_settings.PrintReportDetailMaps)
                {
                    String maps = string.Empty;
                    List<uint> mapList = det.GetDetailMapsList(dNum);
                    if (mapList != null && mapList.Count > 0)
                    {
                        // Map numbers are sorted ascending and joined with ', ', so 3, 1, 2 become
                        // '1, 2, 3'; a null or empty list gives an empty cell.
                        mapList.Sort();
                        maps = string.Format("{0}", mapList[0].ToString());
                        for (int idx = 1; idx < mapList.Count; ++idx)
                            maps += string.Format(", {0}", mapList[idx].ToString());
                    }
                    row.AddCell(maps);
                }

                // Техническое задание
                if (_settings.PrintReportDetailTask & printTask)
                    row.AddCell(detail.ImportedTask);

                _detailPlacedTable.AddRow(row);
            }

            // создание строки с итогами
            TableRow totalRow = new TableRow(_settings.ReportDetailsHeaderFont);
            // The summary title spans the number column plus whichever of the detail and product
            // columns are printed (ColSpan 3 when both are on), so the quantity total falls under
            // the quantity column.
            totalRow.AddCell(ReportTitles.Summary, StringRect.TextAlignmentType.Right);
            int colSpan = 1;
            if (_settings.PrintReportDetailDetail)
                colSpan++;
            if (_settings.PrintReportDetailProduct)
                colSpan++;
            totalRow.Cell(0).ColSpan = colSpan;
            if (_settings.PrintReportDetailQuantity)
                totalRow.AddCell(string.Format("{0}", totDetailsInSheet), StringRect.TextAlignmentType.Right);
            if (_settings.PrintReportDetailSquare)
                totalRow.AddCell(summSquare.ToString("S"), StringRect.TextAlignmentType.Right);
            // Blank cells fill the edge columns: two with signs and four without, matching the
            // header and data rows.
            if (_settings.PrintReportDetailEdges)
            {
                totalRow.AddCell(string.Empty);
                totalRow.AddCell(string.Empty);
                if (!_settings.ReportDetailEdgeSigns)
                {
                    totalRow.AddCell(string.Empty);
                    totalRow.AddCell(string.Empty);
                }
            }
            if (printWeight && _settings.PrintReportDetailWeight)
                totalRow.AddCell(totWeight.FormatAs("T", MeasureSystem.Kilogram));
            if (_settings.PrintReportDetailMaps)
                totalRow.AddCell(string.Empty);

            _detailPlacedTable.AddRow(totalRow);

            _detailPlacedTable._footerRow = 1;

            //Трансляция печатной таблицы
            _detailPlacedTable.Border = TablePen.DefaultPrintPen();
            _detailPlacedTable.RowsAsHeader = 2;
            _detailPlacedTable._footerRow = 1;

            Pagination.AddBlock(_detailPlacedTable);
        }

        // Создание таблицы неразмещенных деталей
        public void UnplacedDetailsTable(ISawing operation)
        {
            // The table object is created even when it stays empty, but it is added to Pagination
            // only when there are unplaced details.
            _detailUnplacedTable = new Table();
            _detailUnplacedTable.TopMargin = new SizeF(0, 15);
            ISawingInfoDoc idoc = operation.InfoDocument;

            // Формируем список деталей
            DetailsCounter unpl = new DetailsCounter();
            // AddUnplacedList gathers the operation's unplaced details. UnplacedDetails is the
            // number of rows, and GetUnplacedCount gives each row's quantity.
            unpl.AddUnplacedList(operation);
            // With no unplaced details, neither the heading nor the table is added, and
            // _unplacedString stays null.
            if (unpl.UnplacedDetails > 0)
            {
                // строка номера неуложившейся детали
                UnplacedString(unpl.UnplacedDetails);

                // заголовок таблицы 
                TableRow headerRow = new TableRow(ReportingSettings.Default.TableHeaderFont);
                {
                    // This table has a fixed four-column layout and ignores the column settings
                    // used by the placed table.
                    headerRow.AddCell(ReportTitles.Number);
                    headerRow.AddCell(ReportTitles.Details);
                    headerRow.AddCell(ReportTitles.Quantity);
                    headerRow.AddCell(ReportTitles.Square);
                }
                _detailUnplacedTable.AddRow(headerRow);

                for (int dNum = 0; dNum < unpl.UnplacedDetails; ++dNum)
                {
                    TableRow row = new TableRow(ReportingSettings.Default.TableRowFont);
                    CuttingDetail detail = unpl.GetUnplaced(dNum);

                    // № детали
                    row.AddCell(string.Format("{0}", detail.DetailNumber), StringRect.TextAlignmentType.Right);

                    // габариты
                    SquareDimension dim = detail.Dimension;
                    // The size is printed from detail.Dimension as it is, without the allowance
                    // subtraction used in the placed table.
                    row.AddCell(dim.ToString("C"), StringRect.TextAlignmentType.Right);

                    // количество
                    uint detailCount = unpl.GetUnplacedCount(dNum);
                    row.AddCell(string.Format("{0}", detailCount), StringRect.TextAlignmentType.Right);

                    // площадь
                    MeasuredValue summareaSquare = MeasureSystem.Square.CreateDefault(0) + (dim.Value * detailCount);
                    // Area is one detail's area times its unplaced count, as in the placed table;
                    // this table has no totals row.
                    row.AddCell(summareaSquare.ToString("Z3"), StringRect.TextAlignmentType.Right);


                    _detailUnplacedTable.AddRow(row);
                }

                // трансляция печатной таблицы
                _detailUnplacedTable.Border = TablePen.DefaultPrintPen();
                _detailUnplacedTable.RowsAsHeader = 2;

                Pagination.AddBlock(_detailUnplacedTable);
            }
        }


        /// <summary>
        /// Measures each block that exists and merges its size into the document's size. Tables are
        /// first stretched to the full view width, and both strings are measured with the
        /// Heading2Font passed here.
        /// </summary>
        protected override void RecalcLayout(Controls.DrawingContext context)
        {
            if (_materialString != null)
            {
                _materialString.RecalcSize(context._graphics, ReportingSettings.Default.Heading2Font);
                MergeSize(_materialString.Size);
            }

            if(_edgesTable != null)
            {
                _edgesTable.Width = context._viewRect.Width;
                _edgesTable.RecalcLayout(context._graphics, true, false);
                MergeSize(_edgesTable.Size);
            }

            if(_detailPlacedTable != null)
            {
                _detailPlacedTable.Width = context._viewRect.Width;
                _detailPlacedTable.RecalcLayout(context._graphics, true, false);
                MergeSize(_detailPlacedTable.Size);
            }

            if(_unplacedString != null)
            {
                _unplacedString.RecalcSize(context._graphics, ReportingSettings.Default.Heading2Font);
                MergeSize(_unplacedString.Size);
            }

            if(_detailUnplacedTable != null)
            {
                _detailUnplacedTable.Width = context._viewRect.Width;
                _detailUnplacedTable.RecalcLayout(context._graphics, true, false);
                MergeSize(_detailUnplacedTable.Size);
            }
        }
    }
}
