/*
 * Builds a laid-out task without any form: one ManufacturingTask with one sawing, one 2800 x 2070
 * sheet, a panel saw and two detail kinds. It is optimised by CuttingOptimizerImpl through an
 * uninitialised TicketViewControl whose operation page is the only field set. The Page and
 * TaskPage stubs answer the manager interfaces with the task, the sawing and fresh edge usage, and
 * return null or do nothing elsewhere. Report joins one map document per ticket into a
 * CuttingReportDocument. Layout, Print and SummaryInfo then turn the task into laid-out pages,
 * printed pages or an XML file for the tests to check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using CyteRel.Barcodes;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Printing;
using CyteRel.bCUT.Reporting;
using CyteRel.Works.Assets;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.Works.Workflow;
using Xunit;
using BCutSettings = CyteRel.bCUT.Properties.Settings;

namespace CyteRel.Tests
{
    /// <summary>
    /// bCUT's reports of a laid-out task, built as TaskEditingControl and TicketViewControl build
    /// them (CreateReportDocument, CreatePrintDocument) and laid out, printed and written as
    /// PrintManager and SummaryInfo do it.
    /// </summary>
    [Collection("UI")]
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// A new Guid per test instance gives each run its own output folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is the shared Default instance, so every assignment in the constructor changes the
        /// settings for the whole process.
        /// </summary>
        private readonly BCutSettings _settings = BCutSettings.Default;
        /// <summary>
        /// Only PrintScrapsReports and CommonReportDir are kept for Dispose, because those two are
        /// the ones the tests change after construction. The switches set in the constructor stay
        /// as set.
        /// </summary>
        private readonly bool _scraps = BCutSettings.Default.PrintScrapsReports;
        private readonly string _commonReportDir = BCutSettings.Default.CommonReportDir;

        public ReportTests()
        {
            Directory.CreateDirectory(_folder);
            // Chained assignment: all four switches take the value true.
            _settings.PrintReport = _settings.PrintDetailsReports = _settings.PrintScrapsReports = _settings.AllowScraps = true;
            _settings.PrintMapsReport = _settings.PrintDetailsLayout = _settings.PrintMapLayout = true;
            _settings.ReportCommonPrint = _settings.ReportCommonMaterialTablePrint = _settings.PrintEdgesReport = _settings.ReportCommonEdges = true;
            _settings.CheckTurns = _settings.OnlyPack = false;
            _settings.PrintReportDetailQuantity = _settings.PrintReportDetailSquare = true;
        }

        public void Dispose()
        {
            _settings.PrintScrapsReports = _scraps;
            _settings.CommonReportDir = _commonReportDir;
            Directory.Delete(_folder, true);
        }

        private sealed class Page : ICuttingTaskManager
        {
            /// <summary>
            /// A public field filled by LaidOutTask. Operation, Billet and EdgeCoveringOperation
            /// all read it, so it must be set before any of them is used.
            /// </summary>
            public ISawing Sawing;
            public IManufacturingTaskManager ManufacturingTaskManager { get; set; }
            public AllowanceManager AllowanceManager { get { return null; } }
            public ICuttingManager CuttingManager { get { return null; } }
            public IDetailListManager DetailsManager { get { return null; } }
            public ISawing Operation { get { return Sawing; } }
            /// <summary>The edge usage as the page counts it: the placed pieces of each detail.</summary>
            public EdgeCoveringOperation EdgeCoveringOperation
            {
                get
                {
                    // A new EdgeCoveringOperation is built on every read from the schedule's
                    // current processed counts. A read after optimisation therefore sees the
                    // placed pieces, and two reads give two separate objects.
                    EdgeCoveringOperation edges = new EdgeCoveringOperation(Sawing);
                    // The enumerator is walked by hand with MoveNext, adding each detail set's
                    // template with its ProcessedCount until the sets run out.
                    IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = Sawing.DetailSchedule.Details;
                    while (sets.MoveNext())
                        edges.AddDetail(sets.Current.Template, sets.Current.ProcessedCount);
                    return edges;
                }
            }
            public IWorkflowOperation WorkflowOperation { get { return null; } }
            public ISheetBillet Billet { get { return Sawing.Billet; } }
            public DisplayMode ViewMode { get; set; }
            /// <summary>
            /// Material usage is always zero and recalculation does nothing. The three events
            /// accept handlers and drop them.
            /// </summary>
            public MeasuredValue GetMaterialUsage(IManufacturingMaterial m) { return MeasuredValue.zero; }
            public void CalculateMaterialUsage() { }
            public void NotifyChanges(NotifyCode state) { }
            public void ChangeMaterial(object sender, EventArgs e) { }
            public event MaterialChangingHandler MaterialChanging { add { } remove { } }
            public event PropertiesChangedHandler MaterialChanged { add { } remove { } }
            public event OperationChangedHandler OperationChanged { add { } remove { } }
        }

        /// <summary>The task page: the task and one operation page per sawing.</summary>
        private sealed class TaskPage : IManufacturingTaskManager
        {
            public ManufacturingTask Manufacturing = new ManufacturingTask();
            public List<Page> Pages = new List<Page>();
            public bool Editable { get { return true; } }
            public IManufacturingTask Task { get { return Manufacturing; } }
            public IEdgeCoveringManager EdgeCoveringManager { get { return null; } }
            /// <summary>
            /// The uint index is cast to int. With the single page LaidOutTask adds, any index
            /// other than 0 throws ArgumentOutOfRangeException.
            /// </summary>
            public ICuttingTaskManager GetTaskManager(uint index) { return Pages[(int)index]; }
            public void OnNotify(ICuttingTaskManager manager, NotifyCode code) { }
            public void ManageDetails(ICuttingTaskManager operation) { }
            public void RefineUnplaced(ICuttingTaskManager operation) { }
            public void DeleteOperation(ICuttingTaskManager operation) { }
            public void FixTask() { }
            public bool FixTaskEnable() { return false; }
            public void SeparateTask() { }
            public bool SeparateTaskEnable() { return false; }
        }

        /// <summary>
        /// Wraps a plain number as a millimetre MeasuredValue. Every size in this file goes through
        /// it.
        /// </summary>
        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        /// <summary>
        /// Task "Door": one 2800 x 2070 sheet of Oak 16 on a panel saw, 12 details 600 x 400 and
        /// 6 details 800 x 300 laid out by the optimiser, as the layout worker runs it.
        /// </summary>
        private static TaskPage LaidOutTask()
        {
            TaskPage task = new TaskPage();
            task.Manufacturing.Name = "Door";
            // the sawing as a client program makes it: its documents are the ones built here
            ISawing sawing = (ISawing)((WorkflowOperation)task.Manufacturing.ScheduleOperation<ISawing>()).CreateClientOperation(Guid.NewGuid());
            // The sheet's fields are set directly: 2800 mm by 2070 mm, with a 16 mm material named
            // Oak 16.
            CustomSheetBillet sheet = new CustomSheetBillet();
            sheet._length = Mm(2800);
            sheet._width = Mm(2070);
            sheet._material = new CustomSheetBillet.CustomMaterial("Oak 16", "", true, Mm(16), Mm(200), Mm(100));
            sawing.Billet = sheet;
            SawMachineBuilder saw = new SawMachineBuilder();
            saw.Name = "Panel saw";
            saw.Model = "PS 3200";
            ManufacturerBuilder maker = new ManufacturerBuilder();
            maker.Name = "Boards Ltd";
            maker.AddProductType(SawMachineType.Instanse);
            saw.Manufacturer = (IManufacturer)((IEntityCreator)maker).NewEntity();
            // Both cut lengths are 3200 mm, longer than the sheet's 2800 mm, and both blades are
            // 4.4 mm wide.
            saw._cutLength = saw._crosscutLength = Mm(3200);
            saw._cutDepth = Mm(60);
            saw._cutBladeWidth = saw._crosscutBladeWidth = Mm(4.4);
            saw._detailLength = saw._detailWidth = Mm(30);
            saw._minCutOffset = Mm(0);
            sawing.Machine = (ISawMachine)((IEntityCreator)saw).NewEntity();
            sawing.BilletsCount = TicketViewControl.UnlimitedCount;
            // Four edge aliases, A to D, are added, but only alias 0 receives a material: PVC 22,
            // 22 mm by 2 mm.
            foreach (string alias in new[] { "A", "B", "C", "D" })
                sawing.EdgeCovering.AddAlias(alias);
            sawing.EdgeCovering.GetAlias(0).Material = new CustomShapeMaterial("PVC 22", Mm(22), Mm(2));
            // Each row reads number, length, width, count: 12 of 600 x 400 and 6 of 800 x 300.
            // Both kinds have an area of 0.24 m², so the 18 pieces total 18 × 0.24 = 4.32 m², the
            // figure the tests match.
            foreach (double[] d in new[] { new double[] { 1, 600, 400, 12 }, new double[] { 2, 800, 300, 6 } })
            {
                CuttingDetail detail = new CuttingDetail(new GuidPtr<ISheetBillet>(sheet));
                detail.DetailNumber = (uint)d[0];
                detail.Length = Mm(d[1]);
                detail.Width = Mm(d[2]);
                detail.CanRotate = true;
                detail.LengthAllowance = detail.WidthAllowance = Mm(0);
                // Only detail 1 gets an edge code, so detail 2 carries no edges.
                detail.EdgeLen = d[0] == 1 ? "AA" : "";
                // The set returned by AddDetail is marked Included before the optimiser runs.
                sawing.DetailSchedule.AddDetail(detail, (uint)d[3], false).State = SetState.Included;
            }
            Page page = new Page { Sawing = sawing, ManufacturingTaskManager = task };
            task.Pages.Add(page);
            // GetUninitializedObject creates the control without running any constructor, so no
            // window or child controls exist. Only _operationManager is set before the control is
            // handed to the optimiser.
            TicketViewControl control = (TicketViewControl)FormatterServices.GetUninitializedObject(typeof(TicketViewControl));
            // Suppressing finalization keeps the garbage collector from finalizing an object whose
            // constructor never ran.
            GC.SuppressFinalize(control);
            control._operationManager = page;
            // The scrap mode comes from the sawing, cast to int. Any result other than Succeeded
            // fails the test before a report is built.
            Assert.Equal(CuttingOptimizer.Result.Succeeded, new CuttingOptimizerImpl(control).Optimize((int)sawing.UseScrapMode));
            return task;
        }

        /// <summary>
        /// The map control's documents of each sheet (made when the layout succeeds) and, as
        /// CreateReportDocument joins them, the report with those maps after it.
        /// </summary>
        private static CuttingReportDocument Report(TaskPage task)
        {
            ISawing sawing = task.Pages[0].Sawing;
            TicketsReportDocument maps = new TicketsReportDocument();
            // All ticket groups are flattened into one list, so the maps are numbered 1 to n
            // across the groups. With the single sheet this layout gives, n is 1.
            List<CuttingTicket> tickets = sawing.TicketGroups().SelectMany(g => g).ToList();
            for (int k = 0; k < tickets.Count; k++)
            {
                // Each map gets k + 1 and the total tickets.Count, so one ticket yields map 1 of
                // 1.
                DisplayDocument map = new DisplayDocument(task.Task, sawing, 0, tickets[k], 1, (uint)(k + 1));
                map.CreateTextFields(bCUT.Properties.DisplayPreferences.Instance, (uint)(k + 1), (uint)tickets.Count, tickets[k].PatternStyle, false);
                maps.AddTicket(map, (uint)(k + 1), (uint)(k + 1), (uint)tickets.Count);
            }
            CuttingReportDocument report = new CuttingReportDocument(task);
            report.AddTicket(maps);
            return report;
        }

        /// <summary>The layout PrintManager makes on an A4 page with 1 inch margins.</summary>
        private static DocumentPrintLayout Layout(PrintableDocument document)
        {
            // 827 x 1169 pixels is A4 at 100 pixels per inch. Taking an inch from each side gives
            // the 627 x 969 drawing rectangle below (827 − 200, 1169 − 200).
            using (Bitmap bitmap = new Bitmap(827, 1169))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                DrawingContext context = new DrawingContext(new Rectangle(0, 0, 627, 969), graphics);
                context.Printing = true;
                // The last page is set far above any page count these reports reach, so the layout
                // is not cut short.
                context._lastPage = 9999;
                DocumentPrintLayout layout = new DocumentPrintLayout();
                layout.AddDocument(context, document);
                // The layout is returned after the graphics and bitmap are disposed. Callers here
                // only read its page count.
                return layout;
            }
        }

        private static List<PrintableDocument> Parts(PrintableDocument document)
        {
            List<PrintableDocument> parts = new List<PrintableDocument>();
            // EnlistDocuments fills the list with the document's parts, which the tests search by
            // type.
            document.EnlistDocuments(parts);
            return parts;
        }

        [Fact]
        public void The_report_of_a_laid_out_task_holds_what_the_switches_turn_on_page_by_page()
        {
            TaskPage task = LaidOutTask();

            CuttingReportDocument report = Report(task);
            List<PrintableDocument> parts = Parts(report);
            // Each of the seven part types must appear at least once; other parts may appear as
            // well.
            foreach (Type part in new[] { typeof(OrderReportDocument), typeof(CuttingSummaryDocument), typeof(DetailReportDocument),
                typeof(ScrapReportDocument), typeof(MapsReportDocument), typeof(TableDocument), typeof(TicketsReportDocument) })
                Assert.Contains(parts, p => p.GetType() == part);
            // the placed details: header, one row per detail kind, then the totals of the task
            Table placed = parts.OfType<DetailReportDocument>().Single()._detailPlacedTable;
            // Row 3 is the totals row: 12 + 6 = 18 pieces and 18 × 0.24 = 4.320. The pattern
            // accepts a dot or a comma as the decimal separator and any unit word before the ².
            Assert.Equal(4u, placed.RowsCount);
            Assert.Equal("18", placed.Row(3).Cell(1).StringValue);
            Assert.Matches(@"^4[.,]320 \w+²$", placed.Row(3).Cell(2).StringValue);
            // the tables fill the first page, the map of the one sheet takes the second
            Assert.Equal(2, Layout(report).PagesCount);
            // the edges used, after the summary, though no edge-banding machine is chosen
            Table edges = parts.OfType<EdgeReportDocument>().Single().Pagination.Blocks.OfType<Table>().Single();
            Assert.Equal(2u, edges.RowsCount);
            // A Y above zero shows the row was given a position on the page, not left at the
            // origin.
            Assert.True(edges.Row(1).PagePosition.Y > 0);
            // the sign-off columns share the page width by their fill weights
            Assert.True(parts.OfType<OrderReportDocument>().Single()._documentRect.Width > 400);

            // A fresh report built with the switch off must leave the scrap part out, so the part
            // depends on the setting at build time. Dispose restores the switch.
            _settings.PrintScrapsReports = false;
            Assert.DoesNotContain(Parts(Report(task)), p => p is ScrapReportDocument);
        }
        /// <summary>
        /// A printer that draws all pages of a job on one bitmap, as Mono's CUPS printing draws
        /// them on one Graphics, and keeps each page's settings and transform at its end.
        /// </summary>
        private sealed class Pages : PrintController
        {
            /// <summary>
            /// One entry per started page, taken from that page's event args.
            /// </summary>
            public readonly List<PageSettings> Settings = new List<PageSettings>();
            /// <summary>
            /// Matrix elements recorded at the end of each page. Because one Graphics is reused, a
            /// transform left by one page would carry into the next and show up here.
            /// </summary>
            public readonly List<float[]> Transforms = new List<float[]>();
            public bool Landscape;
            private readonly Bitmap _page = new Bitmap(1169, 1169);
            private Graphics _graphics;
            /// <summary>Mono makes the printer's page from the document's default page settings here.</summary>
            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                // Recorded so the test can check the orientation the print document offered before
                // any page was drawn.
                Landscape = document.DefaultPageSettings.Landscape;
            }
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Settings.Add(e.PageSettings);
                // The Graphics is created on the first page and reused for every later one.
                return _graphics = _graphics ?? Graphics.FromImage(_page);
            }
            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                Transforms.Add(e.Graphics.Transform.Elements);
            }
            public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
            {
                // The null-conditional covers a job that started no page, where no Graphics was
                // created.
                _graphics?.Dispose();
                _page.Dispose();
            }
        }

        private static Pages Print(PrintManager printer)
        {
            Pages pages = new Pages();
            // Swapping the controller makes Print draw on the in-memory bitmap instead of a
            // printer.
            printer._printDocument.PrintController = pages;
            printer._printDocument.Print();
            return pages;
        }

        [Fact]
        public void Printing_sends_the_report_pages_with_the_report_page_settings()
        {
            // page settings exist only with a printer installed (CUPS here)
            if (PrinterSettings.InstalledPrinters.Count == 0)
                return;
            TaskPage task = LaidOutTask();
            PrintManager printer = new PrintManager();
            // Landscape is set on the report settings and copied into the print document before
            // the report is handed over.
            printer._pageSettingsReport.Landscape = true;
            printer.CopyPageSettings(printer._pageSettingsReport);
            printer.SetPreviewDocument(Report(task));

            Pages pages = Print(printer);
            // At least two pages are expected, as with the two A4 pages of the layout test. The
            // bound is loose because the landscape page is shaped differently.
            Assert.True(pages.Settings.Count >= 2);
            Assert.True(pages.Landscape);
            Assert.All(pages.Settings, p => Assert.True(p.Landscape));
            // every page is placed and scaled alike, whatever the pages before it did
            Assert.All(pages.Transforms, t => Assert.Equal(pages.Transforms[0], t));

            // Limiting the range to page 1 through page 1 must start exactly one page.
            printer._printerSettings.PrintRange = PrintRange.SomePages;
            printer._printerSettings.FromPage = printer._printerSettings.ToPage = 1;
            Assert.Single(Print(printer).Settings);
        }

        [Fact]
        public void Confirming_writes_the_common_report_of_the_task()
        {
            TaskPage task = LaidOutTask();
            // The call builds the map documents for the task; the report it returns is not used.
            Report(task);
            // Set after the constructor so SummaryInfo writes into the test folder. Dispose
            // restores the old directory.
            _settings.CommonReportDir = _folder;

            // The file name is the task name, which is why Door.xml is read below.
            new SummaryInfo(task).WriteXml(task.Task.Name);

            XElement material = XDocument.Load(Path.Combine(_folder, "Door.xml")).Root.Element("Materials").Element("Material");
            Assert.Equal("Oak 16", material.Element("MaterialName").Value);
            // The same figures as the report test: one sheet, 18 details split 12 and 6, and an
            // area of 4.320.
            Assert.Equal("1", material.Element("TotalSheets").Value);
            Assert.Equal("18", material.Element("DetailsCount").Value);
            XElement details = material.Element("Details");
            Assert.Equal(new[] { "12", "6" }, details.Elements("Detail").Select(d => d.Element("Count").Value));
            Assert.Equal("18", details.Element("Total").Element("DetailsQuantity").Value);
            Assert.Matches(@"^4[.,]320", details.Element("Total").Element("DetailsArea").Value);
        }

        [Fact]
        public void The_barcode_of_a_map_measures_one_line()
        {
            // i % 10 cycles the last digit, so each of the ten digits is measured twice. Every
            // height must fall between 10 and 60, about one line of a 16-point font.
            Font font = Code128.CreateFont(16, GraphicsUnit.Point);
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
                for (int i = 0; i < 20; i++)
                    Assert.InRange(graphics.MeasureString(Code128.MakeBarcodeString("0012.000" + i % 10), font).Height, 10f, 60f);
        }
    }
}
