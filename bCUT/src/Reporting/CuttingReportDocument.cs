/*
 * Builds a composite printable report for a manufacturing task. When the PrintReport setting is
 * on, the constructor walks each sawing operation and creates per-operation child documents for
 * details, scraps, maps and cutting maps. It also feeds shared summary and edge documents, and
 * creates order and free-text documents, each gated by its own setting. Tickets are appended later
 * through AddTicket. GetChildDocument maps a flat child index onto the four fixed documents, then
 * each enabled group behind its heading, then the tickets. Because the same settings decide both
 * what is built and how indices are counted, they must not change between construction and
 * printing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Manufacturing;
using StringRect = CyteRel.WinApp.Tables.StringRect;
using CyteRel.WinApp.Tables;

namespace CyteRel.bCUT.Reporting
{
    public class CuttingReportDocument : PrintableDocument
    {
        #region Fields

        CuttingSummaryDocument _summaryDoc;
        OrderReportDocument _orderDoc;
        AnyTextReportDocument _anyText;
        /// <summary>
        /// One entry per sawing operation, filled only when PrintDetailsReports is on, in operation
        /// order.
        /// </summary>
        List<DetailReportDocument> _detailsReports;
        EdgeReportDocument _edgeReports;
        List<ScrapReportDocument> _scrapsReports;
        List<MapsReportDocument> _mapsReports;
        /// <summary>
        /// Filled for every operation whatever the settings; it is only filtered out at lookup time
        /// by PrintDetailsLayout.
        /// </summary>
        List<CuttingMapsReport> _cuttingMapsReports;
        /// <summary>
        /// Filled only through AddTicket, after construction, so tickets always come last in the
        /// child order.
        /// </summary>
        List<TicketsReportDocument> _ticketsReportDocuments;
        Properties.Settings _settings = Properties.Settings.Default;

        #endregion Fields

        #region Constructors
        internal CuttingReportDocument(IManufacturingTaskManager mgr)
        {
            var tablePen = new TablePen(_settings.PrintLinesInTables);
            // With PrintReport off, no field is assigned and every child document and list stays
            // null.
            if (_settings.PrintReport)
            {
                uint operationCount = mgr.Task.GetOperationCount<ISawing>();

                _detailsReports = new List<DetailReportDocument>();
                _scrapsReports = new List<ScrapReportDocument>();
                _mapsReports = new List<MapsReportDocument>();
                _cuttingMapsReports = new List<CuttingMapsReport>();
                _ticketsReportDocuments = new List<TicketsReportDocument>();
                _edgeReports = new EdgeReportDocument();

                _summaryDoc = new CuttingSummaryDocument(mgr);
                _orderDoc = new OrderReportDocument();
                _anyText = new AnyTextReportDocument();
                if (_settings.AnyText)
                    _anyText.AddStringRects();
                //operation cycle
                for (uint i = 0; i < operationCount; i++)
                {
                    // The loop index i selects both the sawing operation and, below, the
                    // per-operation task manager whose edge covering is counted.
                    ISawing currentOperation = (ISawing)mgr.Task.GetOperation<ISawing>(i).Operation;
                    if (_settings.ReportCommonMaterialTablePrint)
                        _summaryDoc.AddMaterial(currentOperation);

                    if (_settings.PrintDetailsReports)
                    {
                        var details = new DetailReportDocument(currentOperation);
                        _detailsReports.Add(details);
                    }
                    if (_settings.PrintEdgesReport)
                    {
                        EdgeCoveringOperation coveringOper = mgr.GetTaskManager(i).EdgeCoveringOperation;
                        // Edges from all operations accumulate in the one shared edge document;
                        // its table is built once after the loop.
                        _edgeReports.AddEdgesToCounter(coveringOper, false);
                    }
                    // Scrap reports are skipped for laser-cut machines and whenever scraps are not
                    // allowed, even if scrap printing is on.
                    if (_settings.PrintScrapsReports && !currentOperation.Machine.LaserCut && _settings.AllowScraps)
                    {
                        var scraps = new ScrapReportDocument(currentOperation);
                        _scrapsReports.Add(scraps);
                    }
					if (_settings.PrintMapsReport)
					{
						var maps = new MapsReportDocument(currentOperation);
						_mapsReports.Add(maps);
					}

                    CuttingMapsReport cutMaps = new CuttingMapsReport(currentOperation);
                    _cuttingMapsReports.Add(cutMaps);
                }

                // Tables are added only after every operation has been folded in, so the summary
                // and edge totals cover the whole task.
                _summaryDoc.AddTable();
                _edgeReports.AddEdgesTable();
                _orderDoc.AddTable();
            }
        }

        /// <summary>
        /// Tickets are kept only when PrintReport is on, which is also the only case where the
        /// ticket list exists.
        /// </summary>
        public void AddTicket(TicketsReportDocument doc)
        {
            if (_settings.PrintReport)
                _ticketsReportDocuments.Add(doc);
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Section 0 gives the details heading, 1 scraps, 2 maps, and any other value the
        /// detail-report title, which is used before the cutting maps.
        /// </summary>
        StringRect HeaderString(uint section)
        {
            StringRect header;
            if (section == 0)
                header = new StringRect(ReportTitles.DetailTables);
            else if (section == 1)
                header = new StringRect(ReportTitles.ScrapsTables);
            else if (section == 2)
                header = new StringRect(ReportTitles.MapsTables);
            else
                header = new StringRect(Properties.Strings.DetailReport);
            header.TopMargin = new SizeF(0, 20);
            header.Font = ReportingSettings.Default.Heading1Font;
            return header;
        }
        /// <summary>
        /// Each fixed slot or group consumed decrements doc. Example with details on and two detail
        /// reports: 0 order, 1 free text, 2 summary, 3 edges, 4 details heading, 5 and 6 the detail
        /// reports, 7 starts the next group.
        /// </summary>
        protected override PrintableDocument GetChildDocument(uint doc)
        {
            if (doc == 0)
                return _orderDoc;
            doc--;
            if (doc == 0)
                return _anyText;
            doc--;
            if (doc == 0)
                return _summaryDoc;
            doc--;
            if (doc == 0)
                return _edgeReports;
            doc--;

            // An empty group yields no heading and subtracts zero, so it takes no index; a
            // non-empty one takes one slot for its heading plus one per report.
            if (_settings.PrintDetailsReports)
            {
                if (_detailsReports.Count > 0)
                {
                    if (doc == 0)
                        return new SringRectDocument(HeaderString(0));
                    doc--;
                    if (doc < _detailsReports.Count)
                        return _detailsReports[(int)doc];
                }
                doc -= (uint)_detailsReports.Count;
            }

            if (_settings.PrintScrapsReports)
            {
                if (_scrapsReports.Count > 0)
                {
                    if (doc == 0)
                        return new SringRectDocument(HeaderString(1));
                    doc--;
                    if (doc < _scrapsReports.Count)
                        return _scrapsReports[(int)doc];
                }
                doc -= (uint)_scrapsReports.Count;
            }

            if (_settings.PrintMapsReport)
            {
                if (_mapsReports.Count > 0)
                {
                    if (doc == 0)
                        return new SringRectDocument(HeaderString(2));
                    doc--;
                    if (doc < _mapsReports.Count)
                        return _mapsReports[(int)doc];
                }
                doc -= (uint)_mapsReports.Count;
            }
            // Unlike the other groups, the cutting-maps heading is returned even when the list is
            // empty.
            if (_settings.PrintDetailsLayout)
            {
                if (doc == 0)
                    return new SringRectDocument(HeaderString(3));
                doc--;
                if (doc < _cuttingMapsReports.Count)
                    return _cuttingMapsReports[(int)doc];
                doc -= (uint)_cuttingMapsReports.Count;
            }

            if (doc < _ticketsReportDocuments.Count)
                return _ticketsReportDocuments[(int)doc];
            // Null marks that the index is past the last child.
            return null;
        }

        #endregion Methods
    }
}
