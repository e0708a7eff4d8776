/*
 * Runs the cutting optimiser on a sawing operation built in memory, the way the map control's
 * layout worker does, and checks what it writes back. Operation builds the sheet and saw. Add
 * fills the detail schedule. Control wraps the operation in a control whose constructor never ran,
 * and Lay starts the run. The tests then read the tickets, placements, detail sets and info
 * document that the run fills in. Each fact covers one area: run results and stopping, map
 * geometry, grain, sheet limits and packages, and scrap modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.Geometry;
using CyteRel.Works.Assets;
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
    /// bCUT's cutting optimiser on a sawing operation, run as TicketViewControl's layout worker runs
    /// it: CuttingOptimizerImpl(control).Optimize((int)operation.UseScrapMode).
    /// </summary>
    public class OptimizerTests
    {
        /// <summary>
        /// Every size in these tests is in millimetres, so all values pass through here.
        /// </summary>
        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        private static Sawing Operation(double length, double width, double wane, double kerf, bool package = false)
        {
            // These bCUT settings are static and shared by all runs. Each test builds its
            // operation through this method before laying out, so each run starts with turn checks
            // and package-only mode off.
            BCutSettings.Default.CheckTurns = false;
            BCutSettings.Default.OnlyPack = false;
            CustomSheetBillet sheet = new CustomSheetBillet();
            sheet._length = Mm(length);
            sheet._width = Mm(width);
            // The geometry test measures maps against the sheet's EffectiveDimension, not its raw
            // length and width, so whatever the wane takes off is already excluded there.
            sheet.Wane = new SheetWane(Mm(wane));
            // The 16 mm thickness matters to the package test, which stacks these sheets against
            // the saw's 60 mm cut depth.
            sheet._material = new CustomSheetBillet.CustomMaterial("Oak 16", "", true, Mm(16), Mm(200), Mm(100));

            ManufacturerBuilder maker = new ManufacturerBuilder();
            maker.Name = "Boards Ltd";
            maker.AddProductType(SawMachineType.Instanse);
            SawMachineBuilder saw = new SawMachineBuilder();
            saw.Name = "Panel saw";
            saw.Model = "PS 3200";
            // The saw needs a manufacturer entity. The builder is turned into one through
            // IEntityCreator, the same way the saw becomes its machine below.
            saw.Manufacturer = (IManufacturer)((IEntityCreator)maker).NewEntity();
            // At 3200 mm, both cut lengths exceed every sheet used here (at most 2800 mm), so cut
            // length never limits a layout.
            saw._cutLength = saw._crosscutLength = Mm(3200);
            saw._cutDepth = Mm(60);
            // The same kerf is used for both blade directions. The geometry test checks gaps
            // between details against this value.
            saw._cutBladeWidth = saw._crosscutBladeWidth = Mm(kerf);
            saw._detailLength = saw._detailWidth = Mm(30);
            saw._minCutOffset = Mm(0);
            // Only the package test turns this on.
            saw._useInPackage = package;

            Sawing operation = new Sawing();
            operation.Billet = sheet;
            operation.Machine = (ISawMachine)((IEntityCreator)saw).NewEntity();
            // Sheets start unlimited. Tests that check the sheet limit lower BilletsCount after
            // this call.
            operation.BilletsCount = TicketViewControl.UnlimitedCount;
            return operation;
        }

        /// <summary>
        /// Adds count copies of one detail, tied to the operation's sheet, and marks the set
        /// Included. The set is returned so tests can read its processed and unprocessed counts
        /// after the run.
        /// </summary>
        private static DetailSet<ISawing, CuttingDetail> Add(ISawing operation, uint number, double length, double width, uint count, bool rotate = true)
        {
            CuttingDetail detail = new CuttingDetail(new GuidPtr<ISheetBillet>(operation.Billet));
            detail.DetailNumber = number;
            detail.Length = Mm(length);
            detail.Width = Mm(width);
            detail.CanRotate = rotate;
            DetailSet<ISawing, CuttingDetail> set = operation.DetailSchedule.AddDetail(detail, count, false);
            set.State = SetState.Included;
            return set;
        }

        /// <summary>The operation's manager as the map control reads it: only the operation.</summary>
        private sealed class Manager : ICuttingTaskManager
        {
            private readonly ISawing _operation;
            public Manager(ISawing operation) { _operation = operation; }
            public ISawing Operation { get { return _operation; } }
            /// <summary>
            /// Members the optimiser is not expected to touch throw. A run that reaches one fails
            /// the test instead of working on an empty value.
            /// </summary>
            public IManufacturingTaskManager ManufacturingTaskManager { get { throw new NotSupportedException(); } }
            public AllowanceManager AllowanceManager { get { throw new NotSupportedException(); } }
            public ICuttingManager CuttingManager { get { throw new NotSupportedException(); } }
            public IDetailListManager DetailsManager { get { throw new NotSupportedException(); } }
            public EdgeCoveringOperation EdgeCoveringOperation { get { throw new NotSupportedException(); } }
            public IWorkflowOperation WorkflowOperation { get { throw new NotSupportedException(); } }
            public ISheetBillet Billet { get { return _operation.Billet; } }
            public DisplayMode ViewMode { get; set; }
            public MeasuredValue GetMaterialUsage(IManufacturingMaterial m) { throw new NotSupportedException(); }
            /// <summary>
            /// Recalculation, notifications and events are accepted and ignored, so the optimiser
            /// can call them freely.
            /// </summary>
            public void CalculateMaterialUsage() { }
            public void NotifyChanges(NotifyCode state) { }
            public void ChangeMaterial(object sender, EventArgs e) { }
            public event MaterialChangingHandler MaterialChanging { add { } remove { } }
            public event PropertiesChangedHandler MaterialChanged { add { } remove { } }
            public event OperationChangedHandler OperationChanged { add { } remove { } }
        }

        /// <summary>
        /// The map control without its screen: the optimiser reads only the operation of its
        /// manager.
        /// </summary>
        private static TicketViewControl Control(ISawing operation)
        {
            // GetUninitializedObject skips the constructor, so no window or child controls exist.
            // Only _operationManager is set, which is all the optimiser reads.
            TicketViewControl control = (TicketViewControl)FormatterServices.GetUninitializedObject(typeof(TicketViewControl));
            // Suppressing finalization keeps the finalizer from running on an object whose
            // constructor never ran.
            GC.SuppressFinalize(control);
            control._operationManager = new Manager(operation);
            return control;
        }

        private static CuttingOptimizer.Result Lay(ISawing operation)
        {
            // The scrap mode is passed as an int, as the layout worker passes it.
            return new CuttingOptimizerImpl(Control(operation)).Optimize((int)operation.UseScrapMode);
        }

        private static List<CuttingTicket> Tickets(ISawing operation)
        {
            // A group can hold several tickets; the sheet-limit test reads one group of 3.
            // Flattening gives every ticket once.
            return operation.TicketGroups().SelectMany(group => group).ToList();
        }

        private static IEnumerable<DetailBlock.DetailPlacement> Placements(CuttingTicket ticket)
        {
            return ticket.Blocks.SelectMany(block => block.Details);
        }

        /// <summary>A scrap set of the operation: free scraps of the given size cut from its sheet.</summary>
        private static IScrapUndo Scraps(ISawing operation, double length, double width, int free, params ClipRect[] defects)
        {
            // The set is cut from the operation's own sheet. Defects are rectangles in the scrap's
            // coordinates, the same space the scrap test compares placements in.
            SheetScrapSet scrap = new SheetScrapSet(operation.Billet, Guid.NewGuid(), new SquareDimension(length, width, MeasureSystem.Millimeter));
            scrap.FreeQuantity = free;
            foreach (ClipRect defect in defects)
                scrap.DefectList.Add(new Defect(Guid.NewGuid(), scrap, defect.X, defect.Y, defect.W, defect.H));
            // The free scraps are locked under a fresh user id, and ScrapUndo is given that same
            // id.
            Guid user = Guid.NewGuid();
            scrap.LockFreeScraps(user);
            return new ScrapUndo(scrap, user);
        }

        /// <summary>Stops the run when the optimiser reads its free count, as the stop button would.</summary>
        private sealed class StoppingScraps : IScrapUndo
        {
            public CuttingOptimizer Optimizer;
            public ISheetScrap Scrap { get; set; }
            /// <summary>
            /// Reading the free count stops the optimiser, then reports one scrap. Optimizer must
            /// be assigned before the run starts, or this getter throws NullReferenceException.
            /// </summary>
            public int FreeScraps { get { Optimizer.Stop(); return 1; } set { } }
            public int ReserveScraps { set { } }
            public int Action { get; set; }
            public bool Used { get; set; }
            public void Undo() { }
        }

        [Fact]
        public void Layout_places_the_details_that_fit_lists_the_rest_and_stops_when_asked()
        {
            // 20 + 12 + 5 = 37 details, all small enough for the sheet, so all 37 are placed with
            // none left, on 2 to 4 sheets.
            Sawing fits = Operation(2800, 2070, 10, 4.4);
            Add(fits, 1, 600, 400, 20);
            Add(fits, 2, 720, 560, 12, rotate: false);
            Add(fits, 3, 2000, 300, 5);

            Assert.Equal(CuttingOptimizer.Result.Succeeded, Lay(fits));
            Assert.Equal(37u, fits.DetailSchedule.ProcessedDetailsCount);
            Assert.Equal(37u, fits.InfoDocument.TotalDetails);
            Assert.Equal(0u, fits.InfoDocument.UnplacedDetailsCount);
            Assert.InRange(fits.InfoDocument.TotalSheets, 2u, 4u);

            // Only one sheet is allowed. Detail 2 is 3000 mm long, longer than the 2800 mm sheet,
            // so it can never be placed. Five of the ten 1200x800 details fit, so 5 + 1 = 6 are
            // unplaced.
            Sawing tooMany = Operation(2800, 2070, 0, 4.4);
            tooMany.BilletsCount = 1;
            Add(tooMany, 1, 1200, 800, 10);
            Add(tooMany, 2, 3000, 200, 1);
            CuttingOptimizerImpl optimizer = new CuttingOptimizerImpl(Control(tooMany));
            Assert.Equal(CuttingOptimizer.Result.Unplaced, optimizer.Optimize((int)tooMany.UseScrapMode));
            // The result reports unplaced details, but the run itself ends in LayoutSucceeded:
            // running out of sheets is not a failure.
            Assert.Equal(NotifyCode.LayoutSucceeded, optimizer.CurrentState);
            Assert.Equal(1u, tooMany.InfoDocument.TotalSheets);
            Assert.Equal(5u, tooMany.InfoDocument.TotalDetails);
            Assert.Equal(6u, tooMany.InfoDocument.UnplacedDetailsCount);

            Sawing stopped = Operation(2800, 2070, 0, 4.4);
            Add(stopped, 1, 600, 400, 20);
            // UseScrapFirst makes the optimiser read the scrap set's free count, which triggers
            // Stop before any map is built, so no ticket group is left.
            stopped.UseScrapMode = ScrapUsage.UseScrapFirst;
            StoppingScraps stop = new StoppingScraps { Scrap = (ISheetScrap)Scraps(stopped, 1000, 700, 1).Scrap };
            stopped.ListScrapSet.Add(stop);
            stop.Optimizer = optimizer = new CuttingOptimizerImpl(Control(stopped));
            Assert.Equal(CuttingOptimizer.Result.Stopped, optimizer.Optimize((int)stopped.UseScrapMode));
            Assert.Equal(NotifyCode.Stopped, optimizer.CurrentState);
            Assert.Equal(0u, stopped.InfoDocument.TicketGroupsCount);
        }

        [Fact]
        public void Maps_are_guillotine_cuts_inside_the_sheet_without_overlap_and_a_kerf_between_details()
        {
            // FixDepth bounds how deep cuts may nest. Each map is checked at depth 5 and at depth
            // 2.
            foreach (int depth in new[] { 5, 2 })
            {
                Sawing operation = Operation(2440, 1830, 10, 4.4);
                operation.Settings.FixDepth = depth;
                Add(operation, 1, 500, 350, 17);
                Add(operation, 2, 450, 300, 23);
                Add(operation, 3, 800, 123, 9, rotate: false);
                Add(operation, 4, 1820, 100, 4);
                Lay(operation);

                Assert.NotEmpty(Tickets(operation));
                foreach (CuttingTicket ticket in Tickets(operation))
                {
                    double length = ticket.Billet.EffectiveDimension.Length.ToMillimeter, width = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
                    List<ClipRect> details = Placements(ticket).Select(p => new ClipRect(p.Detail.OffsetX.ToMillimeter, p.Detail.OffsetY.ToMillimeter, p.Length.ToMillimeter, p.Width.ToMillimeter)).ToList();
                    double area = 0;
                    foreach (ClipRect a in details)
                    {
                        // A tolerance of 1e-6 absorbs rounding in the millimetre conversions.
                        Assert.True(a.X > -1e-6 && a.Y > -1e-6 && a.X + a.W < length + 1e-6 && a.Y + a.H < width + 1e-6, "detail outside the sheet");
                        area += a.W * a.H;
                        foreach (ClipRect b in details.Where(b => !b.Equals(a)))
                        {
                            Assert.False(a.crossrect(b), "details overlap");
                            // Applies when the two details share some height and a lies left of b.
                            // The gap from a's right edge to b must then be at least the 4.4 mm
                            // kerf; for example, a at X 0 and width 500 puts b at X 504.4 or more.
                            if (a.Y < b.Y + b.H - 1e-6 && b.Y < a.Y + a.H - 1e-6 && a.X < b.X)
                                Assert.True(b.X - a.X - a.W > 4.4 - 1e-6, "no kerf between details side by side");
                            if (a.X < b.X + b.W - 1e-6 && b.X < a.X + a.W - 1e-6 && a.Y < b.Y)
                                Assert.True(b.Y - a.Y - a.H > 4.4 - 1e-6, "no kerf between details one above the other");
                        }
                    }
                    foreach (CuttingLine cut in ticket.CuttingList)
                    {
                        ClipRect kerf = cut.GetCutRect();
                        area += kerf.W * kerf.H;
                        // The cut is shrunk by 1e-6, so a kerf that merely touches a detail or the
                        // sheet edge does not count as crossing it. That is why the bounds below
                        // are strict.
                        kerf.Enlarge(-1e-6, false);
                        Assert.True(kerf.X > 0 && kerf.Y > 0 && kerf.X + kerf.W < length && kerf.Y + kerf.H < width, "cut outside the sheet");
                        Assert.DoesNotContain(details, d => kerf.crossrect(d));
                        Assert.True(cut.Level < depth, "cut deeper than the depth asked for");
                    }
                    area += ticket.Scraps.Sum(s => s.EffectiveDimension.Length.ToMillimeter * s.EffectiveDimension.Width.ToMillimeter);
                    // Details, kerfs and scraps must add up to the effective sheet area to 3
                    // decimals. Any area lost or counted twice fails here.
                    Assert.Equal(length * width, area, 3);

                    // Every cut runs across the whole piece it splits: the stripe tree the maps and
                    // CAM programs read finds each one, at the level written.
                    List<CuttingLine> found = new List<CuttingLine>();
                    // The lambda is declared null first so it can call itself. It walks the stripe
                    // tree and expects each cut at exactly its nesting level, in the same order as
                    // CuttingList.
                    Action<Stripe, uint> read = null;
                    read = (stripe, level) =>
                    {
                        foreach (CuttingLine cut in stripe._cuts)
                        {
                            Assert.Equal(level, cut.Level);
                            found.Add(cut);
                        }
                        foreach (Stripe child in stripe._childs)
                            read(child, level + 1);
                    };
                    read(new Stripe(ticket, true), 0);
                    Assert.Equal(ticket.CuttingList, found);
                }
            }
        }

        [Fact]
        public void Grained_details_keep_their_length_along_the_sheet()
        {
            // A detail 2100 mm across cannot fit the 2070 mm sheet width unless turned. Set 1 fits
            // lengthwise, set 2 may not rotate and stays unplaced, and set 3 is placed turned.
            Sawing operation = Operation(2800, 2070, 0, 4);
            DetailSet<ISawing, CuttingDetail> along = Add(operation, 1, 2100, 300, 10, rotate: false);
            DetailSet<ISawing, CuttingDetail> across = Add(operation, 2, 300, 2100, 3, rotate: false);
            DetailSet<ISawing, CuttingDetail> free = Add(operation, 3, 300, 2100, 3);

            Assert.Equal(CuttingOptimizer.Result.Unplaced, Lay(operation));

            List<DetailBlock.DetailPlacement> placed = Tickets(operation).SelectMany(Placements).ToList();
            Assert.Equal(10, placed.Count(p => p.Detail.DetailNumber == 1));
            Assert.All(placed.Where(p => p.Detail.DetailNumber == 1), p => Assert.Equal(0, p.Rotated));
            Assert.Equal(3u, across.UnprocessedCount);
            Assert.Equal(0u, free.UnprocessedCount);
            Assert.All(placed.Where(p => p.Detail.DetailNumber == 3), p => Assert.Equal(1, p.Rotated));
        }

        [Fact]
        public void Counts_sheet_limits_and_packages_are_kept()
        {
            // Sheet limit: 20 details a sheet, 3 sheets: the map is cut 3 times, as copies with
            // details of their own, and a second run finds no sheet left.
            Sawing limited = Operation(2800, 2070, 0, 4);
            // With a 4 mm kerf, 600x400 details fit 4 along the sheet (2400 + 3×4 = 2412 ≤ 2800)
            // and 5 across (2000 + 4×4 = 2016 ≤ 2070). That gives 20 a sheet, and 60 on 3 sheets,
            // leaving 40.
            limited.BilletsCount = 3;
            DetailSet<ISawing, CuttingDetail> many = Add(limited, 1, 600, 400, 100, rotate: false);
            Assert.Equal(CuttingOptimizer.Result.Unplaced, Lay(limited));
            // The second run finds the 3 sheets used and changes no count checked below.
            Lay(limited);
            List<CuttingTicket> tickets = Tickets(limited);
            Assert.Equal(1u, limited.InfoDocument.TicketGroupsCount);
            Assert.Equal(3, tickets.Count);
            Assert.Equal(60u, many.ProcessedCount);
            Assert.Equal(40u, many.UnprocessedCount);
            // 60 distinct detail IDs show that each copy of the map carries its own details.
            Assert.Equal(60, tickets.SelectMany(Placements).Select(p => p.Detail.ID).Distinct().Count());
            TicketViewControl.RecalcSimilar(limited, 0);
            Assert.Equal(1u, limited.InfoDocument.TicketGroupsCount);
            // After RecalcSimilar, the operation has one map entry, and its _num is 3.
            Assert.Equal(3u, Assert.Single(TicketViewControl.CalcMapDetails(limited, 0))._num);

            // Packages: a 60 mm cut depth holds 3 sheets of 16 mm, so no map is cut more often;
            // the 3 small details are placed once each.
            Sawing packed = Operation(2800, 2070, 0, 4, package: true);
            Add(packed, 1, 600, 400, 100, rotate: false);
            DetailSet<ISawing, CuttingDetail> few = Add(packed, 2, 100, 100, 3);
            Assert.Equal(CuttingOptimizer.Result.Succeeded, Lay(packed));
            // At 20 a sheet, 100 details need 5 sheets. The 3 small details fit in leftover space,
            // since no sixth sheet is counted and the run succeeds.
            Assert.Equal(5u, packed.InfoDocument.TotalSheets);
            Assert.Equal(3u, few.ProcessedCount);
            Assert.Equal(103u, packed.InfoDocument.TotalDetails);
            Assert.All(packed.TicketGroups(), group => Assert.InRange(group.Count, 1, 3));
        }

        [Fact]
        public void Scraps_are_used_first_only_or_not_and_their_defects_kept_clear()
        {
            // The operation has two 1000x700 scraps, each with a 50 mm defect at (100, 100), and
            // 30 details of 480x330. The details are too many for the scraps alone.
            foreach (ScrapUsage mode in new[] { ScrapUsage.NotUseScrap, ScrapUsage.UseScrapFirst, ScrapUsage.UseScrapOnly })
            {
                Sawing operation = Operation(2800, 2070, 0, 4);
                operation.UseScrapMode = mode;
                operation.ListScrapSet.Add(Scraps(operation, 1000, 700, 2, new ClipRect(100, 100, 50, 50)));
                Add(operation, 1, 480, 330, 30);
                Lay(operation);

                List<CuttingTicket> onScraps = Tickets(operation).Where(t => t.Billet.IsScrap).ToList();
                List<CuttingTicket> onSheets = Tickets(operation).Where(t => !t.Billet.IsScrap).ToList();
                // Only NotUseScrap leaves the scraps unused. The other two modes lay out on both
                // scraps.
                Assert.Equal(mode == ScrapUsage.NotUseScrap ? 0 : 2, onScraps.Count);
                Assert.Equal(mode == ScrapUsage.UseScrapOnly, onSheets.Count == 0);
                if (mode == ScrapUsage.UseScrapFirst)
                    Assert.True(operation.TicketGroups()[0][0].Billet.IsScrap);
                // With UseScrapOnly, details still wait in the schedule, since the scraps cannot
                // hold all 30. In the other modes, sheets take the rest.
                Assert.Equal(mode == ScrapUsage.UseScrapOnly, operation.DetailSchedule.ScheduledCount > 0);
                // Placements on a scrap must never cross its defect rectangle.
                foreach (DetailBlock.DetailPlacement p in onScraps.SelectMany(Placements))
                    Assert.False(new ClipRect(p.Detail.OffsetX.ToMillimeter, p.Detail.OffsetY.ToMillimeter, p.Length.ToMillimeter, p.Width.ToMillimeter).crossrect(new ClipRect(100, 100, 50, 50)));
            }
        }
    }
}
