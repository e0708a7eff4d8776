/*
 * Builds a printable cutting-maps report from a sawing operation: an optional material line, a
 * regime line, and for each ticket read from the ticket groups a heading string plus a table of
 * its details. The constructor builds the strings and, when the operation has ticket groups, calls
 * MapsTables. MapsTables walks each group's tickets, advancing over each ticket's Amount, and
 * stores heading/table pairs in _mapsList. Column layout comes from the shared settings instance,
 * and header, data and summary rows add cells under the same flags so columns line up.
 * GetChildDocument later hands these pieces out in a fixed order as child documents for printing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using drarebex.ui;
using ws = CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Core.Measures;
using CyteRel.bCUT.Controls;
using Layout = CyteRel.WinApp.Tables.StringRect.TextAlignmentType;

namespace CyteRel.bCUT.Reporting
{
    /// <summary>
    /// Child document order is fixed: material string, regime string, then a heading and a table
    /// for each map, and GetChildDocument relies on that order.
    /// </summary>
    class CuttingMapsReport : PrintableDocument
    {
        /// <summary>
        /// Pairs a map's heading string with its table so GetChildDocument can return them as two
        /// consecutive children.
        /// </summary>
        struct HeadedTable
        {
            public HeadedTable(StringRect header,Table table)
            {
                _header = header;
                _table = table;
            }

            public Table _table;
            public StringRect _header;

        }
        /// <summary>
        /// Stays null when the operation has no ticket groups, because the constructor returns
        /// before MapsTables; GetChildDocument then yields no map children.
        /// </summary>
        List<HeadedTable> _mapsList;

        StringRect _materialString;
        StringRect _regimeString;

        /// <summary>
        /// All column flags and fonts in this report are read through this settings instance.
        /// </summary>
        Properties.Settings _settings = Properties.Settings.Default;

        /// <summary>
        /// The material line is built only when PrintLayoutMaterial is set; with no ticket groups
        /// the regime line and the maps are never built, so both fields stay null.
        /// </summary>
        public CuttingMapsReport(ISawing operation)
        {
            if (_settings.PrintLayoutMaterial)
            {
                MaterialString(operation);
            }
            if (operation.InfoDocument.TicketGroupsCount == 0)
            {
                return;
            }
            RegimeString(operation);
            MapsTables(operation);
        }
        /// <summary>
        /// Creates a new _mapsList each time, so a second call replaces the earlier maps rather
        /// than appending to them.
        /// </summary>
        public void MapsTables(ISawing operation)
        {
            _mapsList = new List<HeadedTable>();

            ISawingInfoDoc schema = operation.InfoDocument;

            uint groupsCount = schema.TicketGroupsCount;

            // Weight columns appear only when the operation's billet has a material with a
            // non-empty ID; that material is also the fallback for detail weights further down.
            bool withMaterial = operation.Billet != null && operation.Billet.Material.ID != Guid.Empty;

            // Width of the summary label cell: one for the number column plus one for each of
            // PrintReportDetailDetail and PrintReportDetailProduct that is set, so both set gives
            // ColSpan 3.
            int columns = 1;

            if (_settings.PrintReportDetailDetail)
                columns++;

            if (_settings.PrintReportDetailProduct)
                columns++;
            
            for (uint i = 0; i < groupsCount; i++)
            {
                uint ticketsInGroup = schema.TicketsInGroup(i);
                uint tic = 0;
                // tic indexes tickets inside the group and jumps by each ticket's Amount, since
                // one ticket stands for Amount identical sheets; a group of 5 whose first ticket
                // has Amount 3 is read at tic 0 and tic 3, giving two tables.
                while (tic < ticketsInGroup)
                {
                    //Получаем текущий талон.
                    CuttingTicket ticket = schema.GetGroupTicket(i, tic);
                    tic += ticket.Amount;
                    Table table = new Table();
                    table.TopMargin = new SizeF(0, 10);
                    //Создаем таблицу карты
                    //Учитываем поля карты(верхним ставим межуток для удобства чтения

                    uint detailsCount = 0;

                    // square totals the area on one sheet, squareAll the area over all Amount
                    // sheets, and weight the mass over all sheets; each starts at zero in its
                    // measure.
                    MeasuredValue square = MeasureSystem.Square.CreateDefault(0.0);

                    MeasuredValue squareAll = MeasureSystem.Square.CreateDefault(0.0);

                    MeasuredValue weight = MeasureSystem.Mass.CreateDefault(0.0);

                    // With more than one sheet, quantity and area each get an extra all-sheets
                    // column, and the header, data and summary rows all add it under this same
                    // flag.
                    bool manyTicket = ticket.Amount > 1;

                    TableRow header = new TableRow(_settings.ReportDetailsLayoutHeaderFont);

                    header.AddCell(ReportTitles.Number, Layout.centered);

                    if (_settings.PrintLayoutDetails)
                    header.AddCell(ReportTitles.Details, Layout.centered);
                    
                    if (_settings.PrintLayoutProduct)
                        header.AddCell(ReportTitles.Products, Layout.centered);

                    if (_settings.PrintLayoutQuantity)
                    {
                        header.AddCell(ReportTitles.OnMap, Layout.centered);
                        if (manyTicket)
                            header.AddCell(ReportTitles.AllQuantity, Layout.centered);
                    }

                    if (_settings.PrintLayoutArea)
                    {
                        header.AddCell(ReportTitles.Square, Layout.centered);
                        if (manyTicket)
                            header.AddCell(ReportTitles.AllQuantity, Layout.centered);
                    }

                    // Data rows add two cells with edge signs and four cells with edge names, so
                    // the edge header spans as many columns as PrintLayoutEdgeSign gives.
                    if (_settings.PrintLayoutEdges)
                    {
                        TableCell edgeCell=new TableCell (header, ReportTitles.Edges, Layout.centered);
                        edgeCell.ColSpan = _settings.PrintLayoutEdgeSign ? 2 : 4;
                        header.AddCell(edgeCell);
                    }

                    // The weight header uses the same two conditions as the data and summary
                    // weight cells, keeping the column counts equal.
                    if (withMaterial && _settings.PrintLayoutWeight)
                        header.AddCell(ReportTitles.Weight, Layout.centered);

                    if (_settings.PrintLayoutName)
                        header.AddCell(ReportTitles.Name, Layout.centered);

                    if (_settings.PrintLayoutArticle)
                        header.AddCell(ReportTitles.Article, Layout.centered);

                    if (_settings.PrintLayoutComment)
                        header.AddCell(ReportTitles.Comment, Layout.centered);

                    //Добавляем заголовок в таблицу.
                    table.AddRow(header);
                    //Отмечаем таблицу.
                    table._headerRow = 2;

                    //Подсчет общего числа и площади деталей на карте
                    DetailsCounter details = new DetailsCounter();

                    // The counter groups the ticket's details: AllDetails is the number of entries
                    // and GetDetailCount the pieces of each entry on one sheet.
                    details.AddDetailsList(ticket);


                    for (int detail = 0; detail < details.AllDetails; detail++)
                    {

                        TableRow row = new TableRow(_settings.ReportDetailsLayoutTableFont);

                        CuttingDetail detailGeometry = details.GetDetail(detail);

                        uint amount = details.GetDetailCount(detail);

                        row.AddCell(String.Format("{0}", detailGeometry.DetailNumber), Layout.right);

                        // The detail dimension column shows size without allowances, so Length 602
                        // with LengthAllowance 2 prints as 600 mm; the product column formats the
                        // full geometry instead.
                        MeasuredValue lenValue = new MeasuredValue(detailGeometry.Length - detailGeometry.LengthAllowance, MeasureSystem.Millimeter);
                        MeasuredValue widValue = new MeasuredValue(detailGeometry.Width - detailGeometry.WidthAllowance, MeasureSystem.Millimeter);
                        if (_settings.PrintLayoutDetails)
                        {
                            row.AddCell(DimentionFormatter.FormatDetailDimension(lenValue, widValue), Layout.right);
                        }
                        if (_settings.PrintLayoutProduct)
                        {
                            row.AddCell(DimentionFormatter.FormatDetailDimension(detailGeometry), Layout.right);

                        }

                        // detailsCount sums pieces on one sheet; the summary multiplies it by
                        // ticket.Amount for the all-sheets figure.
                        detailsCount += amount;


                        if (_settings.PrintLayoutQuantity)
                        {
                            row.AddCell(String.Format("{0}", amount), Layout.right);

                            if (manyTicket)
                                row.AddCell(String.Format("{0}", amount * ticket.Amount), Layout.right);

                        }
                        SquareDimension dim = detailGeometry.Dimension;

                        // Adding to a zero Square value gives the product a square measure; a 0.5
                        // m² detail with amount 4 is 2 m² per sheet, and with Amount 3
                        // allDetailsSquare below is 6 m².
                        MeasuredValue detailsSquared = MeasureSystem.Square.CreateDefault(0) + dim.Value * amount;


                        if (_settings.PrintLayoutArea)
                        {
                            row.AddCell(detailsSquared.ToString("Z3"), Layout.right);
                        }

                        square += detailsSquared;

                        MeasuredValue allDetailsSquare = detailsSquared * (int)ticket.Amount;

                        // The all-sheets area cell needs both manyTicket and PrintLayoutArea,
                        // matching the header's second area column.
                        if (manyTicket)
                            //Добавляем итоговую площадь в таблицу
                            //Если их несколько.
                            if (_settings.PrintLayoutArea)
                                row.AddCell(allDetailsSquare.ToString("Z3"), Layout.right);

                        // Accumulated even for a single sheet, where it equals square; the summary
                        // prints it only when manyTicket.
                        squareAll += allDetailsSquare;

                        if (_settings.PrintLayoutEdges)
                        {
                            // With edge signs the raw EdgeLen and EdgeHig strings fill two cells;
                            // otherwise each character is an edge code that
                            // operation.MaterialEdgeName turns into a name, filling four cells.
                            if (_settings.PrintLayoutEdgeSign)
                            {
                                row.AddCell(detailGeometry.EdgeLen);
                                row.AddCell(detailGeometry.EdgeHig);
                            }
                            else
                            {
                                // A missing code leaves an empty name, so the row always gets four
                                // edge cells to match the header's ColSpan of 4, whatever the
                                // string lengths are.
                                string edgeHigOne = String.Empty;
                                if (detailGeometry.EdgeHig.Length > 0)
                                    edgeHigOne = operation.MaterialEdgeName(detailGeometry.EdgeHig[0].ToString());
                                else
                                    edgeHigOne = "";
                                string edgeHigTwo = String.Empty;
                                if (detailGeometry.EdgeHig.Length > 1)
                                    edgeHigTwo = operation.MaterialEdgeName(detailGeometry.EdgeHig[1].ToString());
                                else
                                    edgeHigTwo = "";
                                string edgeLenOne = String.Empty;
                                if (detailGeometry.EdgeLen.Length > 0)
                                    edgeLenOne = operation.MaterialEdgeName(detailGeometry.EdgeLen[0].ToString());
                                else
                                    edgeLenOne = "";
                                string edgeLenTwo = String.Empty;
                                if (detailGeometry.EdgeLen.Length > 1)
                                    edgeLenTwo = operation.MaterialEdgeName(detailGeometry.EdgeLen[1].ToString());
                                else
                                    edgeLenTwo = "";
                                // Length edges come first in reverse index order, then height
                                // edges in index order.
                                row.AddCell(edgeLenTwo);
                                row.AddCell(edgeLenOne);
                                row.AddCell(edgeHigOne);
                                row.AddCell(edgeHigTwo);
                            }
                        }


                        if (withMaterial)
                        {
                            if (_settings.PrintLayoutWeight)
                            {
                                MeasuredValue detailsWeight = MeasureSystem.Mass.CreateDefault(0);

                                // A detail whose own billet has a material uses its stored Weight;
                                // otherwise the weight is computed from the operation's billet
                                // material, which withMaterial ensures is set.
                                if (detailGeometry.Billet != null && detailGeometry.Billet.Material.ID != Guid.Empty)
                                    detailsWeight += detailGeometry.Weight * amount;
                                else
                                    detailsWeight += detailGeometry.detailWeight(operation.Billet.Material) * amount;

                                row.AddCell(detailsWeight.FormatAs("T", MeasureSystem.Kilogram));

                                // The row shows weight for one sheet, but the summary adds it
                                // times ticket.Amount, so 1.5 kg per sheet over 3 sheets adds 4.5
                                // kg.
                                MeasuredValue details1Weight = detailsWeight * (int)ticket.Amount;

                                weight += details1Weight;
                            }
                        }
                        if (_settings.PrintLayoutName)
                        {
                            row.AddCell(detailGeometry.Name);
                        }
                        if (_settings.PrintLayoutArticle)
                        {
                            row.AddCell(detailGeometry.Code);
                        }
                        if (_settings.PrintLayoutComment)
                        {
                            row.AddCell(detailGeometry.Comment);
                        }
                        table.AddRow(row);

                    }

                    // The summary row's cells follow the same flags as the header so each total
                    // sits under its column.
                    TableRow all = new TableRow(_settings.ReportDetailsLayoutHeaderFont);

                    all.AddCell(ReportTitles.Summary, Layout.right);

                    all.Cell(0).ColSpan = columns;

                    if (_settings.PrintLayoutQuantity)
                    {
                        all.AddCell(String.Format("{0}", detailsCount), Layout.right);

                        if (manyTicket)
                            all.AddCell(String.Format("{0}", detailsCount * ticket.Amount), Layout.right);
                    }
                    if (_settings.PrintLayoutArea)
                    {
                        all.AddCell(square.ToString("S"), Layout.right);

                        if (manyTicket)
                            all.AddCell(squareAll.ToString("S"), Layout.right);
                    }

                    // Empty cells fill the edge columns, two or four as in the header.
                    if (_settings.PrintLayoutEdges)
                    {
                        all.AddCell(string.Empty);
                        all.AddCell(string.Empty);
                        if (!_settings.PrintLayoutEdgeSign)
                        {
                            all.AddCell(string.Empty);
                            all.AddCell(string.Empty);
                        }
                    }
                    // Name, article and comment columns get no summary cells, so the row ends
                    // after the weight cell.
                    if (withMaterial)
                    {
                        if (_settings.PrintLayoutWeight)
                            all.AddCell(weight.FormatAs("T", MeasureSystem.Kilogram), Layout.right);
                    }

                    table.AddRow(all);

                    // Without PrintLayoutArea the map heading is an empty string rect, still
                    // stored so each table keeps its heading slot in GetChildDocument's pairing.
                    StringRect table_string = new StringRect("");

                    if (_settings.PrintLayoutArea)
                    {
                        table_string = TicketString(ticket);
                    }
                    // Every map heading except the first gets a 10-unit top gap.
                    if (_mapsList.Count > 0)
                        table_string.TopMargin = new SizeF(0, 10);

                    table.TopMargin = new SizeF(0, 10);
                    table.Border = TablePen.DefaultPrintPen();
                    table.RowsAsHeader = 2;
                    table._footerRow = 1;

                    HeadedTable headedTable = new HeadedTable(table_string, table);
                    _mapsList.Add(headedTable);

                }
            }
        }

        /// <summary>
        /// Takes the material text from CommonReportDocument with its flag argument set to true,
        /// then sets a 20-unit top margin and the normal report font.
        /// </summary>
        void MaterialString(ISawing operation)
        {
            _materialString = CommonReportDocument.MaterialReportString(operation, true);
            _materialString.TopMargin = new SizeF(0, 20);
            _materialString.Font = ReportingSettings.Default.NormalFont;
        }
        void RegimeString(ISawing operation)
        {
            _regimeString = CommonReportDocument.RegimeString(operation);
            _regimeString.Font = ReportingSettings.Default.NormalFont;
        }

        /// <summary>
        /// Produces the map title and number, a tab, the billet length × width × material thickness
        /// each formatted in millimetres, a tab, then the sheet title followed by ticket.Amount.
        /// </summary>
        StringRect TicketString(CuttingTicket ticket)
        {
            string ticketString = ReportTitles.MapString + " " +
                ReportTitles.Number + ticket.MapNumber.ToString() + "\t";


            SquareDimension billetSD = ticket.Billet.Dimension;

            string ticketSizeString = (new MeasuredValue(billetSD.Length, MeasureSystem.Millimeter)).ToString("C") + "×" +
                (new MeasuredValue(billetSD.Width, MeasureSystem.Millimeter)).ToString("C") + "×" +
                (new MeasuredValue(ticket.Billet.Material.Thickness, MeasureSystem.Millimeter)).ToString("C");

            return new StringRect(ticketString + ticketSizeString + "\t" + ReportTitles.Sheets + ticket.Amount.ToString()) { Font = ReportingSettings.Default.NormalFont };
        }
        /// <summary>
        /// Maps a child index to a block: 0 is the material line, 1 the regime line, and from 2 on
        /// even offsets give a map heading and odd ones its table; doc 5 becomes 3 after two
        /// decrements, which is map 1's table. Returns null past the last table or when no maps
        /// were built.
        /// </summary>
        protected override PrintableDocument GetChildDocument(uint doc)
        {
            if (doc == 0)
            {
                return new SringRectDocument(_materialString);
            }
            doc--;
            if (doc == 0)
            {
                return new SringRectDocument(_regimeString);
            }
            doc--;
            if (_mapsList == null)
                return null;
            if (doc < _mapsList.Count * 2)
            {
                HeadedTable headedTable = _mapsList[(int)doc / 2];
                if (doc % 2 == 0)
                    return new SringRectDocument(headedTable._header);
                return new TableDocument(headedTable._table);
            }
            return null;
        }
    }
}
