/*
 * Drives bCUT's cutting maps through their controls the way a user would, each test on a database
 * in a temporary folder of its own. Open starts the server, makes the assets and shows an
 * operation page in an offscreen form, so every other helper needs Open first. Buttons and menu
 * items are private fields that Field reads by name; Cut and Run start a layout and pump both the
 * test's Window queue and the window messages until the worker is done. Screen and Count check the
 * painted pixels, while Click and Choose drive the map's mouse and context menus. Modal answers
 * the dialogs that the page opens, and Dispose undoes what Open and the constructor set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Communicator;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.Geometry;
using CyteRel.Render;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Assets;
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
    /// bCUT's cutting maps as a user meets them: an operation page (CuttingTaskControl with its
    /// details grid and map view) on a sheet and a panel saw of a database of its own, the
    /// layout started with the Cut button, the maps painted as the screen paints them.
    /// </summary>
    [Collection("server")]
    public class MapTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance, so no test sees another's database.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "maps-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction and put back in Dispose, because the database folder setting
        /// belongs to the whole machine.
        /// </summary>
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();
        private readonly Modal _modal = new Modal();
        private readonly Form _form = new Form();
        private readonly Window _window = new Window();
        /// <summary>
        /// Set by Open; it stays null in a test that never opens a page, which Dispose checks.
        /// </summary>
        private CuttingTaskControl _page;
        /// <summary>
        /// The client size Open gives the form; a test can change it before calling Open.
        /// </summary>
        private Size _screen = new Size(1100, 900);

        /// <summary>
        /// The window thread's queue: the layout worker reports its end to it, as to the
        /// program's window (Mono's own window context posts to the thread that first made one,
        /// which in a test run is another test's).
        /// </summary>
        private sealed class Window : SynchronizationContext
        {
            /// <summary>
            /// Guarded by a lock: the layout worker posts from its own thread while the test thread
            /// drains.
            /// </summary>
            private readonly Queue<KeyValuePair<SendOrPostCallback, object>> _posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            public bool Pending { get { lock (_posted) return _posted.Count > 0; } }

            /// <summary>
            /// Only queues the call; nothing runs until Run is called on the test thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_posted)
                    _posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            /// <summary>
            /// Drains until empty, so calls posted while earlier ones run are taken too; each call
            /// runs outside the lock, so the worker can post meanwhile.
            /// </summary>
            public void Run()
            {
                while (Pending)
                {
                    KeyValuePair<SendOrPostCallback, object> call;
                    lock (_posted)
                        call = _posted.Dequeue();
                    call.Key(call.Value);
                }
            }
        }

        public MapTests()
        {
            Directory.CreateDirectory(_folder);
            // Switched before any Open, so the server started there creates its database inside
            // the test's folder.
            SystemConfiguration.SetDatabaseDirectory(_folder);
            // Settings are shared statics, so each test sets these before a page is opened.
            BCutSettings.Default.CheckTurns = false;
            BCutSettings.Default.MapsViewSplit = true;
        }

        /// <summary>
        /// The page is detached before the form that holds it is disposed, and the database folder
        /// is restored before the test's folder is deleted.
        /// </summary>
        public void Dispose()
        {
            // As TaskEditingControl.DetachPage lets a page go.
            if (_page != null)
            {
                _page.CuttingManager.MvcDetach();
                _page.Detach();
            }
            _form.Dispose();
            _modal.Dispose();
            SystemConfiguration.SetDatabaseDirectory(_previous);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A minimal task manager for the page: it hands over the task and serves as its own edge
        /// covering manager, and its other members do nothing or return null or false.
        /// </summary>
        private sealed class TaskPage : IManufacturingTaskManager, IEdgeCoveringManager
        {
            public bool Editable { get { return true; } }
            public IManufacturingTask Task { get; set; }
            public IEdgeCoveringManager EdgeCoveringManager { get { return this; } }
            public ICuttingTaskManager GetTaskManager(uint index) { return null; }
            public void OnNotify(ICuttingTaskManager manager, NotifyCode code) { }
            public void ManageDetails(ICuttingTaskManager operation) { }
            public void RefineUnplaced(ICuttingTaskManager operation) { }
            public void DeleteOperation(ICuttingTaskManager operation) { }
            public void FixTask() { }
            public bool FixTaskEnable() { return false; }
            public void SeparateTask() { }
            public bool SeparateTaskEnable() { return false; }
            public void UpdateStatistics() { }
            public ICuttingTaskManager CurrentOperation { set { } }
            public void MvcAttach() { }
            public void MvcDetach() { }
        }

        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        private static T Field<T>(object owner, string name)
        {
            // Looks up the field on the runtime type, public or not; a wrong name makes GetField
            // return null and the call throw, and a wrong T fails the cast.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Starts the server as bCUT's Main does, makes a 2800 x 2070 sheet with a 4.4 mm panel
        /// saw, and opens an operation page on them with the given details (length, width,
        /// count).
        /// </summary>
        private TicketViewControl Open(params int[][] details)
        {
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            // The connection must succeed before the server is started and the user logged in; the
            // statics on Program are what the page's code reads.
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            ConnectionManager.StartServer("en");
            ConnectionManager.RestartServer();
            Program._communicator = communicator;
            IUserContext context = Program.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            ConnectionManager.Login(context);
            communicator.SetIsServer();

            // The first asset id is not needed here; the billet and the saw are read back through
            // the context.
            ServerTests.CreateAssets(context, out Guid _, out Guid billet, out Guid saw);
            ManufacturingTask task = new ManufacturingTask();
            IWorkflowOperation page = task.ScheduleOperation<ISawing>();
            ISawing sawing = (ISawing)page.Operation;
            sawing.Billet = context.GetObject<ISheetBillet>(billet);
            sawing.Machine = context.GetObject<ISawMachine>(saw);
            // With no limit on sheets, the layout uses as many as the details need.
            sawing.BilletsCount = TicketViewControl.UnlimitedCount;
            uint number = 1;
            foreach (int[] d in details)
            {
                CuttingDetail detail = new CuttingDetail(new GuidPtr<ISheetBillet>(sawing.Billet));
                detail.DetailNumber = number++;
                // Each array is length, width and count in millimetres: { 600, 400, 20 } is twenty
                // 600 × 400 details, numbered in order from 1.
                detail.Length = Mm(d[0]);
                detail.Width = Mm(d[1]);
                detail.CanRotate = true;
                detail.LengthAllowance = detail.WidthAllowance = Mm(0);
                // Only rows marked Included take part in a layout.
                sawing.DetailSchedule.AddDetail(detail, (uint)d[2], false).State = SetState.Included;
            }

            // As TaskEditingControl.AttachPage joins an operation page.
            CuttingTaskControl control = _page = new CuttingTaskControl(new TaskPage { Task = task }, page);
            // Attached as a page is joined; Dispose detaches it again.
            control.CuttingManager.MvcAttach();
            // The layout worker, started right after this notice, reports to the test's queue.
            control.OperationChanged += code =>
            {
                if (code == NotifyCode.StartLayout)
                    SynchronizationContext.SetSynchronizationContext(_window);
            };
            control.Dock = DockStyle.Fill;
            // Uses _screen, so a test that set a smaller size gets its page laid out at that size
            // first.
            _form.ClientSize = _screen;
            // Away from the pointer: Mono hangs painting a window the pointer enters as it is made.
            _form.StartPosition = FormStartPosition.Manual;
            _form.Location = new Point(-3000, -3000);
            _form.Controls.Add(control);
            _form.Show();
            // Lets the form create and lay out its controls before the test reads them.
            Application.DoEvents();
            return (TicketViewControl)control.CuttingManager;
        }

        /// <summary>Clicks the Cut button and waits for the layout run to end.</summary>
        private void Cut(TicketViewControl maps)
        {
            // PerformButtonClick clicks the main part of the split button, not its drop-down.
            Run(maps, () => Field<ToolStripSplitButton>(maps, "btnPerformLayout").PerformButtonClick());
        }

        /// <summary>Does what starts a layout run and waits for the run to end.</summary>
        private void Run(TicketViewControl maps, System.Action start)
        {
            // Saved before start, because the StartLayout handler installs the test's Window as
            // the context.
            SynchronizationContext previous = SynchronizationContext.Current;
            start();
            // Both checks are needed: the worker's last post may still be queued after Busy turns
            // false, and Busy may still be true with nothing queued yet.
            while (maps.Busy || _window.Pending)
            {
                _window.Run();
                Application.DoEvents();
            }
            // Restored so that later code on this thread does not post into the test's queue.
            SynchronizationContext.SetSynchronizationContext(previous);
        }

        /// <summary>The displayed map as the screen paints it.</summary>
        private static Bitmap Screen(TicketViewControl maps)
        {
            MapDrawingPanel pane = Field<MapDrawingPanel>(maps, "ticketPane");
            Bitmap bitmap = new Bitmap(pane.Width, pane.Height);
            // DrawToBitmap paints the pane at its current size, as the screen would.
            pane.DrawToBitmap(bitmap, new Rectangle(Point.Empty, pane.Size));
            return bitmap;
        }

        /// <summary>
        /// Counts the pixels whose ARGB exactly equals any of the given colours.
        /// </summary>
        private static int Count(Bitmap bitmap, params Color[] colors)
        {
            int n = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (colors.Any(c => bitmap.GetPixel(x, y).ToArgb() == c.ToArgb()))
                        n++;
            return n;
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Depth first: each control comes before its own descendants.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static DisplayDocument Shown(TicketViewControl maps)
        {
            return Field<MapDrawingPanel>(maps, "ticketPane").DisplayedDocument;
        }

        /// <summary>A mouse click on the displayed map at a point of the screen.</summary>
        private static void Click(MapDrawingPanel pane, PointF at, MouseButtons button)
        {
            // OnMouseClick is protected, so reflection raises it with a single click at the
            // point's truncated integer coordinates; DoEvents then lets the resulting work run.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(pane, new object[] { new MouseEventArgs(button, 1, (int)at.X, (int)at.Y, 0) });
            Application.DoEvents();
        }

        /// <summary>Right-clicks the map and chooses a command of the menu that opens.</summary>
        private static void Choose(TicketViewControl maps, PointF at, string command, string menu)
        {
            MapDrawingPanel pane = Field<MapDrawingPanel>(maps, "ticketPane");
            Click(pane, at, MouseButtons.Right);
            // The right click opens the pane's context menu; the command is taken from the pane's
            // field of that name, then the named menu is closed.
            Field<ToolStripMenuItem>(pane, command).PerformClick();
            Field<ContextMenuStrip>(pane, menu).Close();
            Application.DoEvents();
        }

        /// <summary>The centre, on screen, of a one-detail block of the displayed map.</summary>
        private static PointF Detail(TicketViewControl maps, out DetailBlock block)
        {
            // The pane is painted before the block's rectangle is read, as the screen would have
            // painted it.
            Screen(maps);
            // The first block holding exactly one detail; First throws if the map has none.
            block = Shown(maps).Ticket.Blocks.First(b => b.DetailsCount == 1);
            RectangleF r = Shown(maps).CalcBlockRect(block);
            return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        private static uint Unplaced(TicketViewControl maps)
        {
            return maps.Manager.Operation.InfoDocument.UnplacedDetailsCount;
        }

        [Fact]
        public void Cut_lays_out_the_details_draws_filled_maps_with_cuts_lists_the_unplaced_and_stops()
        {
            // 20 + 12 + 5 = 37 details, all of which must be placed.
            TicketViewControl maps = Open(new[] { 600, 400, 20 }, new[] { 720, 560, 12 }, new[] { 2000, 300, 5 });
            Cut(maps);

            ISawingInfoDoc info = maps.Manager.Operation.InfoDocument;
            Assert.Equal(37u, info.TotalDetails);
            Assert.Equal(0u, Unplaced(maps));
            // The map number spinner goes up to the number of ticket groups.
            Assert.Equal((int)info.TicketGroupsCount, (int)Field<NumericUpDown>(maps, "udDisplayedMap").Maximum);
            Bitmap screen = Screen(maps);
            // Details turned across the grain are filled in their own colour.
            Assert.True(Count(screen, BCutSettings.Default.DetailColorScreen, BCutSettings.Default.NonIsotropicScreen) > screen.Width * screen.Height / 10, "details are not filled");
            Assert.True(Count(screen, BCutSettings.Default.CutLineColorLevel1) > 0, "no cut lines");
            // The unplaced menu stays hidden while nothing is unplaced.
            Assert.False(Field<ToolStripDropDownButton>(maps, "menuUnplaced").Visible);

            // One sheet only: recalculated, the rest is listed as unplaced.
            Field<CheckBox>(maps, "chkUnlimited").Checked = false;
            Field<NumericUpDown>(maps, "udMaterialSheets").Value = 1;
            // With a single sheet, placed and unplaced details together must still make 37, and
            // the unplaced menu shows their count.
            Run(maps, Field<ToolStripMenuItem>(maps, "recalculateToolStripMenuItem").PerformClick);
            Assert.Equal(1u, info.TotalSheets);
            Assert.Equal(37u, info.TotalDetails + Unplaced(maps));
            Assert.True(Field<ToolStripDropDownButton>(maps, "menuUnplaced").Visible);
            Assert.Contains(Unplaced(maps).ToString(), Field<ToolStripDropDownButton>(maps, "menuUnplaced").Text);

            // Placing all again, with many small details, is stopped by a second click on Cut.
            CuttingDetail small = new CuttingDetail(new GuidPtr<ISheetBillet>(maps.Manager.Operation.Billet));
            small.DetailNumber = 4;
            small.Length = Mm(100);
            small.Width = Mm(80);
            small.LengthAllowance = small.WidthAllowance = Mm(0);
            // 4000 details of 100 × 80 make a run long enough to stop; ReadProperties makes the
            // page read the new row.
            maps.Manager.Operation.DetailSchedule.AddDetail(small, 4000, false).State = SetState.Included;
            maps.Manager.NotifyChanges(NotifyCode.ReadProperties);
            // The first click starts the worker, so Busy is already true; the second click on Cut
            // stops it, and Run then waits for the end.
            Run(maps, () =>
            {
                Field<ToolStripMenuItem>(maps, "recalculateAllToolStripMenuItem").PerformClick();
                Assert.True(maps.Busy);
                Field<ToolStripSplitButton>(maps, "btnPerformLayout").PerformButtonClick();
            });
            // The stopped run leaves details unplaced.
            Assert.Equal(NotifyCode.Stopped, Field<CuttingOptimizer>(maps, "_optimizer").CurrentState);
            Assert.True(Unplaced(maps) > 0);
        }

        [Fact]
        public void Maps_are_paged_overviewed_summed_up_and_show_the_saw()
        {
            TicketViewControl maps = Open(new[] { 600, 400, 20 }, new[] { 720, 560, 12 }, new[] { 2000, 300, 5 });
            Cut(maps);
            NumericUpDown number = Field<NumericUpDown>(maps, "udDisplayedMap");
            Field<Button>(maps, "btnNextMap").PerformClick();
            // Both the spinner and the displayed document follow the next and previous buttons.
            Assert.Equal(2, (int)number.Value);
            Assert.Equal(2u, Shown(maps).MapNumber);
            Field<Button>(maps, "btnPrevMap").PerformClick();
            Assert.Equal(1u, Shown(maps).MapNumber);

            // The overview holds a picture of each map; a click on one shows that map.
            Field<Button>(maps, "btnOverview").PerformClick();
            Panel overview = Field<Panel>(maps, "panel2");
            Assert.True(overview.Visible);
            // Child index 0 puts the overview in front of the other controls.
            Assert.Equal(0, maps.Controls.GetChildIndex(overview));
            // One picture for each map.
            Assert.Equal((int)number.Maximum, overview.Controls.Count);
            // The pointer on a picture marks it once: Mono makes a new window for a new border,
            // which the pointer enters again.
            MethodInfo enter = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic);
            enter.Invoke(overview.Controls[2], new object[] { EventArgs.Empty });
            IntPtr window = overview.Controls[2].Handle;
            enter.Invoke(overview.Controls[2], new object[] { EventArgs.Empty });
            Assert.Equal(window, overview.Controls[2].Handle);
            // Controls[2] is the third picture, so a click on it shows map 3.
            Click((MapDrawingPanel)overview.Controls[2], new PointF(5, 5), MouseButtons.Left);
            Assert.Equal(3u, Shown(maps).MapNumber);
            Field<Button>(maps, "btnOverview").PerformClick();
            Assert.False(overview.Visible);

            Field<Button>(maps, "btnClipboardCopy").PerformClick();
            // The copied summary holds the 37 details and a square unit.
            Assert.Contains("37", Clipboard.GetText());
            Assert.Contains("²)", Clipboard.GetText());

            string shown = null;
            // Queued before the click, because the saw's dialog is modal and the click returns
            // only once the answer has closed it.
            _modal.Then(form =>
            {
                shown = string.Join(" ", All(form).OfType<TextBox>().Select(c => c.Text));
                Modal.Button(form, "Close").PerformClick();
            });
            Field<Button>(maps, "btnPanelSawInfo").PerformClick();
            // Values of the saw that ServerTests.CreateAssets makes, among them its 4.4 mm kerf.
            Assert.Contains("3200", shown);
            Assert.Contains("4.4", shown);
            Assert.Contains("60", shown);
        }

        [Fact]
        public void Maps_are_edited_by_hand()
        {
            // Equal details typed twice are merged into one row before the maps are made.
            TicketViewControl maps = Open(new[] { 600, 400, 16 }, new[] { 720, 560, 12 }, new[] { 2000, 300, 5 }, new[] { 600, 400, 4 });
            // Queued for the message box that MergeDetails opens.
            _modal.Press("OK");
            maps.MergeDetails();
            Assert.Equal(3u, maps.Manager.Operation.DetailSchedule.Count);
            Cut(maps);
            ISawingInfoDoc info = maps.Manager.Operation.InfoDocument;
            // Copies the map shown as an image, through the menu at its top-left corner.
            Choose(maps, new PointF(2, 2), "_cmdCopy2", "_copyMapMenu2");
            Assert.True(Clipboard.ContainsImage());
            DetailBlock block;
            PointF at = Detail(maps, out block);

            // A detail cut out leaves an offcut in its place and is listed unplaced; added back
            // into that offcut it is placed again.
            int scraps = Shown(maps).Ticket.ScrapList.Count;
            // Cutting the detail out gives one unplaced detail and an offcut at its place.
            Choose(maps, at, "_cmdCut", "_cutDetailMenu");
            Assert.Equal(1u, Unplaced(maps));
            Assert.True(Shown(maps).FindScrap(Point.Round(at)));
            Choose(maps, at, "_cmdAdd", "_addDetailMenu");
            // Add and a click on the offcut place the detail again, leaving as many offcuts as
            // before.
            Click(Field<MapDrawingPanel>(maps, "ticketPane"), at, MouseButtons.Left);
            Assert.Equal(0u, Unplaced(maps));
            Assert.Equal(scraps, Shown(maps).Ticket.ScrapList.Count);

            // Cleared, the map is one offcut and its details are unplaced.
            uint onMap = Shown(maps).Ticket.DetailsCount;
            at = Detail(maps, out block);
            // Clearing unplaces every detail the map held and leaves the whole sheet as its one
            // offcut.
            Choose(maps, at, "_cmdClear", "_cutDetailMenu");
            Assert.Equal(onMap, Unplaced(maps));
            Assert.Single(Shown(maps).Ticket.ScrapList);

            // A new empty map takes a block of them (one, as chosen in the block dialog), and is
            // cut once more as a package.
            int count = (int)Field<NumericUpDown>(maps, "udDisplayedMap").Maximum;
            maps.AddEmptyDoc();
            Assert.Equal(count + 1, (int)Field<NumericUpDown>(maps, "udDisplayedMap").Maximum);
            Screen(maps);
            // The new map's title carries its number, read from the title's private fields.
            Assert.Contains((count + 1).ToString(), Field<string>(Field<StringRect>(Shown(maps), "_titleMap"), "_value"));
            // Answers the block dialog: the pointer moves to the first cell of its grid and clicks
            // there, choosing a block of one.
            _modal.Then(form =>
            {
                Control cells = Modal.Find<Panel>(form, "blockPanel");
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(cells, new object[] { new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0) });
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cells, new object[] { EventArgs.Empty });
            });
            Screen(maps);
            // The new map's only offcut is the whole sheet; the point sits 5 pixels inside its
            // lower-left corner.
            RectangleF sheet = Shown(maps).CalcBlockRect(Shown(maps).Ticket.ScrapList[0]);
            Choose(maps, new PointF(sheet.X + 5, sheet.Bottom - 5), "_cmdAddBlock", "_addDetailMenu");
            Click(Field<MapDrawingPanel>(maps, "ticketPane"), new PointF(sheet.X + 5, sheet.Bottom - 5), MouseButtons.Left);
            Assert.Equal(1u, Shown(maps).Ticket.DetailsCount);
            Assert.Equal(onMap - 1, Unplaced(maps));
            // Cutting the map once more as a package places one more detail: onMap - 2 remain, and
            // the group holds two maps.
            maps.Package(1);
            Assert.Equal(onMap - 2, Unplaced(maps));
            Assert.Equal(2u, info.TicketsInGroup(Shown(maps).Ticket.Group));

            // Deleting a map returns its details, deleting all maps all of them.
            Field<ToolStripMenuItem>(maps, "menuItemDeleteMap").PerformClick();
            // Deleting one map of the package returns its one detail, and the spinner still counts
            // the group.
            Assert.Equal(onMap - 1, Unplaced(maps));
            Assert.Equal(count + 1, (int)Field<NumericUpDown>(maps, "udDisplayedMap").Maximum);
            Field<ToolStripMenuItem>(maps, "menuItemDeleteAllMaps").PerformClick();
            // Deleting all maps returns all 37 details and leaves no map to show.
            Assert.Equal(37u, Unplaced(maps));
            Assert.Equal(0, (int)Field<NumericUpDown>(maps, "udDisplayedMap").Maximum);
        }

        [Fact]
        public void Unplaced_details_move_to_a_new_operation()
        {
            // 20 + 12 = 32 details on one sheet, so some remain unplaced.
            TicketViewControl maps = Open(new[] { 600, 400, 20 }, new[] { 720, 560, 12 });
            Field<CheckBox>(maps, "chkUnlimited").Checked = false;
            Field<NumericUpDown>(maps, "udMaterialSheets").Value = 1;
            Cut(maps);
            uint unplaced = Unplaced(maps);
            Assert.True(unplaced > 0);

            // As TaskEditingControl.RefineUnplaced hands them to the page of a new operation.
            ISawing first = maps.Manager.Operation;
            IWorkflowOperation next = maps.Manager.ManufacturingTaskManager.Task.ScheduleOperation<ISawing>();
            ((ISawing)next.Operation).Billet = first.Billet;
            ((ISawing)next.Operation).Machine = first.Machine;
            // A page for the new operation on the same task manager, as the first page's own.
            CuttingTaskControl page = new CuttingTaskControl(maps.Manager.ManufacturingTaskManager, next);
            page.CuttingManager.MvcAttach();
            // Takes the unplaced details from the first page's details manager.
            page.DetailsManager.RefineUnplaced(maps.Manager.DetailsManager);
            Assert.Equal(unplaced, ((ISawing)next.Operation).DetailSchedule.ScheduledCount);
            page.CuttingManager.MvcDetach();
            page.Detach();
            page.Dispose();
            Assert.Equal(0u, Unplaced(maps));
            // The first operation keeps only what it placed: 32 minus the details that moved.
            Assert.Equal(32u - unplaced, first.InfoDocument.TotalDetails);
        }

        [Fact]
        public void Offcuts_are_used_first_only_or_not_as_chosen()
        {
            TicketViewControl maps = Open(new[] { 480, 330, 30 });
            // As the offcut selector gives them to the operation: two 1000 x 700 offcuts of the sheet.
            ISawing sawing = maps.Manager.Operation;
            // As the existing comment says, two offcuts of the sheet; the size is set on the
            // builder before NewEntity makes one.
            SheetScrapSetBuilder offcuts = new SheetScrapSetBuilder(sawing.Billet, "", 2, 0, DateTime.Now, Guid.Empty);
            offcuts.InitDefault();
            offcuts._dimension = new SquareDimension(1000, 700, MeasureSystem.Millimeter);
            ISheetScrap scrap = (ISheetScrap)offcuts.NewEntity();
            Program.Context.CreateEntity(scrap);
            scrap = Program.Context.GetObject<ISheetScrap>(scrap.ID);
            // Read back from the context, then locked for this user before the operation takes it.
            scrap.Lockeds = Program.Communicator.LockScrapSet(true, scrap.ID);
            sawing.ListScrapSet.Add(new ScrapUndo(scrap, Program.Communicator.UserGuid));
            // Update makes the page see the offcuts, which enables the choice of their use.
            maps.Manager.NotifyChanges(NotifyCode.Update);

            ComboBox use = Field<ComboBox>(maps, "cmbCuttingBilletScrap");
            Assert.True(use.Enabled);
            foreach (ScrapUsage mode in new[] { ScrapUsage.UseScrapFirst, ScrapUsage.UseScrapOnly, ScrapUsage.NotUseScrap })
            {
                // The index is the mode's value, so the combo's items follow ScrapUsage's order.
                use.SelectedIndex = (int)mode;
                Run(maps, Field<ToolStripMenuItem>(maps, "recalculateToolStripMenuItem").PerformClick);
                var billets = Field<List<DisplayDocument>>(maps, "_displayDocuments").Select(d => d.Ticket.Billet).ToList();
                Assert.Equal(mode != ScrapUsage.NotUseScrap, billets.First().IsScrap);
                Assert.Equal(mode == ScrapUsage.NotUseScrap ? 0 : 2, billets.Count(b => b.IsScrap));
                Assert.Equal(mode == ScrapUsage.UseScrapOnly, billets.All(b => b.IsScrap));
                // Two 1000 × 700 offcuts hold at most 4 details of 480 × 330 each by area, far
                // fewer than 30, so offcuts alone leave details unplaced.
                Assert.Equal(mode == ScrapUsage.UseScrapOnly, Unplaced(maps) > 0);
            }
        }

        /// <summary>
        /// Static, because DoCallBack runs it in another domain; it saves a single setting.
        /// </summary>
        private static void SaveOneSetting()
        {
            BCutSettings.Default.SplitterDistance = 200;
            BCutSettings.Default.Save();
        }

        private static void ReadColours()
        {
            // The ARGB values are stored in the domain's data so that the test reads them back
            // through GetData.
            AppDomain.CurrentDomain.SetData("colours", new[] { BCutSettings.Default.DetailColorScreen.ToArgb(), BCutSettings.Default.CutLineColorScreen.ToArgb() });
        }

        [Fact]
        public void Map_colours_survive_a_settings_save_at_the_first_start()
        {
            // Two starts of the program (each in a domain of its own) on a user folder with no
            // settings yet: the first saves one setting, the second reads the map colours.
            string home = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // Points the user settings into the test's folder, so they are deleted with it; the
            // finally puts back the previous value.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "home"));
            try
            {
                AppDomain first = AppDomain.CreateDomain("bCUT", null, AppDomain.CurrentDomain.SetupInformation);
                first.DoCallBack(SaveOneSetting);
                AppDomain.Unload(first);
                // A second domain reads its settings afresh rather than from the first's loaded
                // ones.
                AppDomain second = AppDomain.CreateDomain("bCUT", null, AppDomain.CurrentDomain.SetupInformation);
                second.DoCallBack(ReadColours);
                // After the save of the splitter alone, the detail and cut line colours are still
                // PaleGreen and Blue.
                Assert.Equal(new[] { Color.PaleGreen.ToArgb(), Color.Blue.ToArgb() }, (int[])second.GetData("colours"));
                AppDomain.Unload(second);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            }
        }

        [Fact]
        public void The_map_pane_keeps_to_its_view_made_too_small_for_it()
        {
            // Set before Open, so the page is first laid out in a 400 × 150 view and only then
            // enlarged.
            _screen = new Size(400, 150);
            TicketViewControl maps = Open(new[] { 600, 400, 2 });
            _form.ClientSize = new Size(1100, 900);
            Application.DoEvents();
            MapDrawingPanel pane = Field<MapDrawingPanel>(maps, "ticketPane");
            // After the resize, the pane reaches down to the bottom of its view.
            Assert.Equal(maps.ClientSize.Height, pane.Bottom);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void A_detail_put_into_part_of_an_offcut_leaves_a_guillotine_map(bool horizontalFirst)
        {
            // Set before Open, so the page takes the cut direction from the start.
            BCutSettings.Default.InsertCutHorizontal = horizontalFirst;
            TicketViewControl maps = Open(new[] { 600, 400, 3 });
            maps.AddEmptyDoc();
            Screen(maps);
            CuttingTicket ticket = Shown(maps).Ticket;
            RectangleF sheet = Shown(maps).CalcBlockRect(ticket.ScrapList[0]);
            Choose(maps, new PointF(sheet.X + 5, sheet.Bottom - 5), "_cmdAdd", "_addDetailMenu");
            // Puts one detail into the empty map, 5 pixels inside the lower-left corner of the
            // sheet.
            Click(Field<MapDrawingPanel>(maps, "ticketPane"), new PointF(sheet.X + 5, sheet.Bottom - 5), MouseButtons.Left);

            DetailBlock block = Assert.Single(ticket.Blocks);
            ClipRect detail = new ClipRect(block.X.ToMillimeter, block.Y.ToMillimeter, block.Length.ToMillimeter, block.Width.ToMillimeter);
            double length = ticket.Billet.EffectiveDimension.Length.ToMillimeter, width = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
            double area = detail.W * detail.H;
            foreach (Scrap offcut in ticket.ScrapList)
            {
                ClipRect r = new ClipRect(offcut.X.ToMillimeter, offcut.Y.ToMillimeter, offcut.EffectiveDimension.Length.ToMillimeter, offcut.EffectiveDimension.Width.ToMillimeter);
                // No offcut overlaps the detail, and each lies within the sheet's effective size,
                // to 1e-6 mm.
                Assert.False(r.crossrect(detail));
                Assert.True(r.X > -1e-6 && r.Y > -1e-6 && r.X + r.W < length + 1e-6 && r.Y + r.H < width + 1e-6);
                area += r.W * r.H;
            }
            // Two cuts of one blade each separate the detail from the rest of the sheet, the
            // first one across all of it in the direction the cut-direction button sets.
            Assert.Equal(2, ticket.CuttingList.Count);
            // With horizontalFirst set, the first cut is not vertical.
            Assert.Equal(horizontalFirst, !ticket.CuttingList[0].IsVertical);
            area += ticket.CuttingList.Sum(c => { ClipRect k = c.GetCutRect(); return k.W * k.H; });
            // The detail, the offcuts and the kerf strips of the cuts add up to the sheet's area,
            // to whole square millimetres.
            Assert.Equal(length * width, area, 0);
        }
    }
}
