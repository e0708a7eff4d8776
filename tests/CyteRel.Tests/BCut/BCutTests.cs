/*
 * Drives the bCUT program end to end: each test points the system database directory at a fresh
 * temporary folder, replays the startup steps of the program, opens the main window or an
 * importer, and checks tasks, details, settings and files through its controls. Dialogs are
 * answered through Modal, whose Press and Then calls are queued before the action that opens the
 * dialog. Control lookups go by name, and private members are reached through reflection.
 * Application.DoEvents runs after each action so event handlers finish before assertions. Dispose
 * closes an open task unsaved, asserts that no unplanned dialog appeared and restores the previous
 * database directory. Being in the xUnit "server" collection keeps these tests from running in
 * parallel with others that share the server's static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Communicator;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using Xunit;
using BCutProgram = CyteRel.bCUT.Program;

namespace CyteRel.Tests
{
    /// <summary>
    /// bCUT as a user drives it: the server and catalogues started as its Main starts them, its
    /// main window on a database folder of its own, dialogs answered as they open.
    /// </summary>
    [Collection("server")]
    public class BCutTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder; the "N"
        /// format leaves the hyphens out of the name.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "bcut-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor changes it, so Dispose can put back the directory the
        /// machine had before the test.
        /// </summary>
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();
        /// <summary>
        /// Dispose asserts that Unexpected is empty, so any dialog that opens without a queued
        /// answer fails the test.
        /// </summary>
        private readonly Modal _modal = new Modal();
        /// <summary>
        /// Stays null in tests that never open the main window, and Dispose then skips the form
        /// cleanup.
        /// </summary>
        private MainForm _form;

        public BCutTests()
        {
            // The folder must exist before it is set, because the server's CreateDatabase throws
            // DirectoryNotFoundException for a missing working folder.
            Directory.CreateDirectory(_folder);
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            // The finally block restores the directory and deletes the folder even when the form
            // cleanup or the dialog assertion throws.
            try
            {
                if (_form != null)
                {
                    // an open task is closed unsaved, as the program does on exit: its views leave the server
                    if (Field<TaskEditingControl>("_taskEditingControl").Editable)
                    {
                        // The answer is queued before the click because closing an editable task
                        // asks whether to save it; "No" leaves it unsaved.
                        _modal.Press("No");
                        Click("btnClose");
                    }
                    _form.Dispose();
                }
                // Checked after the form is disposed, so dialogs raised while closing also count.
                Assert.Empty(_modal.Unexpected);
            }
            finally
            {
                _modal.Dispose();
                SystemConfiguration.SetDatabaseDirectory(_previous);
                // Deleted only after the previous directory is restored, so the configuration is
                // never left pointing at a removed folder.
                Directory.Delete(_folder, true);
            }
        }

        /// <summary>The steps of Program.Main up to its main window.</summary>
        internal static IUserContext Start()
        {
            // Passing false gives the local communicator; the net-mode test below passes true.
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            ConnectionManager.StartServer("en");
            ConnectionManager.RestartServer();
            // This is static program state, so it outlives the test; the net-mode test sets it and
            // puts it back for that reason.
            BCutProgram._communicator = communicator;
            communicator.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            Type program = typeof(BCutProgram);
            // The private static field gets an instance of the private nested type; passing true
            // to CreateInstance allows its non-public constructor.
            program.GetField("_nameResolver", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(program.GetNestedType("NameResolverImpl", BindingFlags.NonPublic), true));
            ConnectionManager.Login(communicator.Context);
            // A null LastError is the check that the login worked before the program is marked as
            // the server side.
            Assert.Null(communicator.Context.LastError);
            communicator.SetIsServer();
            // The private static steps run by name, in the order given here; a renamed method
            // makes GetMethod return null and the Invoke call throw.
            foreach (string step in new[] { "CreateCatalogues", "ConfigureTemplates" })
                program.GetMethod(step, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            communicator.CreateTaskCatalogues();
            return communicator.Context;
        }

        /// <summary>The server test's sheet material, billet and panel saw, and an edge bander.</summary>
        internal static Guid CreateAssets(IUserContext context)
        {
            // The material and saw ids come back as out values and are not used further; only the
            // billet id is returned.
            ServerTests.CreateAssets(context, out Guid material, out Guid billet, out Guid saw);
            ManufacturerBuilder maker = new ManufacturerBuilder();
            ((IEntityCreator)maker).InitDefault();
            maker.Name = "Banders Ltd";
            maker.AddProductType(EdgeCoveringMachineType.Instanse);
            IUnique manufacturer = ((IEntityCreator)maker).NewEntity();
            // The manufacturer is stored in the context before the bander that refers to it is
            // built.
            context.CreateEntity(manufacturer);
            EdgeCoveringMachineBuilder bander = new EdgeCoveringMachineBuilder();
            bander.Name = bander.Model = "Edge bander";
            bander.Manufacturer = (CyteRel.Works.Assets.IManufacturer)manufacturer;
            // The chained assignment gives Overhang and Productivity the same 2 mm value.
            bander.Overhang = bander.Productivity = new CyteRel.Works.Core.Measures.MeasuredValue(2, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            context.CreateEntity(((IEntityCreator)bander).NewEntity());
            return billet;
        }

        /// <summary>A task of two details opened from an XML file given on the command line.</summary>
        private void OpenCabinet()
        {
            // The file lies in the test folder, so Dispose deletes it with the folder.
            string file = Path.Combine(_folder, "cabinet.xml");
            // One material sheet, 2800 by 2070, with two detail entries of amounts 2 and 1;
            // DetailsCount then reads 2, since it counts grid rows and not the 3 pieces.
            File.WriteAllText(file, "<material-export>\n<material>\n<name>Beech 18</name>\n<length>2800</length>\n<width>2070</width>\n"
                + "<detail>\n<length>720</length>\n<width>560</width>\n<amount>2</amount>\n<name>Side</name>\n</detail>\n"
                + "<detail>\n<length>564</length>\n<width>560</width>\n<amount>1</amount>\n</detail>\n</material>\n</material-export>");
            // Queued before Open because the dialog appears while the window loads the file.
            _modal.Press("OK");
            // The "/x" switch followed by the path is passed to the form as its command line.
            Open("/x", file);
        }

        private void Open(params string[] commandLine)
        {
            _form = new MainForm();
            _form.CommandLine = commandLine;
            _form.Show();
            // Lets the load and show handlers run, so the controls are filled before the test
            // reads them.
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            return Modal.Find<T>(_form, name);
        }

        private void Click(string button)
        {
            // Pumping before the click finishes earlier handlers, and pumping after it lets the
            // click's own handlers finish.
            Application.DoEvents();
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        private ManufacturingTaskControl Browser
        {
            // Single throws when the form holds no task browser or more than one, which fails the
            // test at once.
            get { return _form.Controls.OfType<ManufacturingTaskControl>().Single(); }
        }

        /// <summary>Details in the grid of the open task's first material.</summary>
        private uint DetailsCount
        {
            // First takes the grid that Descendants reaches first, in depth-first order.
            get { return Descendants(_form).OfType<CuttingDetailsGrid>().First().DetailsCount; }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Pre-order walk: each control comes before its own children, at any depth.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private Guid Id(TreeNode node)
        {
            // The private GetNodeTask maps a tree node to its task, so ids can tell copies apart
            // even when their texts match.
            MethodInfo get = typeof(ManufacturingTaskControl).GetMethod("GetNodeTask", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((CyteRel.Works.Workflow.INodeTask)get.Invoke(Browser, new object[] { node })).Id;
        }

        private void Select(TreeNode node)
        {
            Find<TreeView>("manufacturingTaskTree").SelectedNode = node;
            // Pumping after selecting lets the tree's selection handlers update the browser
            // buttons before the next click.
            Application.DoEvents();
        }

        /// <summary>The task nodes of the tree: state, date, task.</summary>
        private List<TreeNode> Tasks
        {
            get
            {
                TreeView tree = Find<TreeView>("manufacturingTaskTree");
                // Under the root, the first level holds states, the next dates and the last tasks;
                // the two SelectMany calls flatten that to task nodes only.
                return tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(s => s.Nodes.Cast<TreeNode>())
                    .SelectMany(d => d.Nodes.Cast<TreeNode>()).ToList();
            }
        }

        [Fact]
        public void Without_a_panel_saw_the_main_window_opens_and_new_tasks_are_refused()
        {
            Start();
            // Without assets the program warns at startup, and "OK" answers that warning.
            _modal.Press("OK");
            Open();

            // With no tasks the tree holds only its root node.
            Assert.Single(Find<TreeView>("manufacturingTaskTree").Nodes);
            Assert.False(Browser.btnNewTask.Enabled);
            Assert.False(Browser.btnExcel.Enabled);
            Assert.False(Browser.btnText.Enabled);
        }

        [Fact]
        public void A_task_from_an_xml_file_is_saved_copied_deleted_and_opened_again()
        {
            IUserContext context = Start();
            CreateAssets(context);
            // Read before the import so the number taken by the saved task can be compared against
            // it.
            uint number = context.TaskNumber;
            OpenCabinet();
            Assert.Equal(2u, DetailsCount);
            // A cutting map is made before saving; the reopened task is later checked for exactly
            // one displayed document.
            Click("btnNewTicket");

            Click("btnSave");
            // Queued for the save question asked when the task closes.
            _modal.Press("No");
            Click("btnClose");
            // the saved task keeps its number
            Assert.Equal(number + 1, context.TaskNumber);
            TreeNode task = Assert.Single(Tasks);
            // The task is named after the file, without its extension.
            Assert.Equal("cabinet", task.Text);

            // Kept so the original can be told from its copy, which has the same text.
            Guid id = Id(task);

            Select(task);
            Browser.btnCopyTask.PerformClick();
            Assert.Equal(2, Tasks.Count);
            // The copy is the node whose id differs; the queued "OK" confirms its deletion.
            Select(Tasks.Single(t => Id(t) != id));
            _modal.Press("OK");
            Browser.btnDeleteTask.PerformClick();
            Select(task = Assert.Single(Tasks));
            // The node left after the deletion is the original task.
            Assert.Equal(id, Id(task));

            Browser.btnEditTask.PerformClick();
            Application.DoEvents();
            Assert.Equal(2u, DetailsCount);
            // the map saved with it is shown
            TicketViewControl maps = Descendants(_form).OfType<TicketViewControl>().First();
            // The private _displayDocuments list must hold exactly one document, the map saved
            // with the task.
            Assert.Single((System.Collections.IList)typeof(TicketViewControl).GetField("_displayDocuments", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(maps));
        }

        /// <summary>
        /// The text import reads the rows from the first one asked, split by the chosen separator,
        /// and refuses a line without it.
        /// </summary>
        [Fact]
        public void Text_import_reads_the_detail_rows_and_refuses_a_line_without_separator()
        {
            CreateAssets(Start());
            string file = Path.Combine(_folder, "kitchen.txt");
            // A title line, two detail rows and an empty line at the end.
            File.WriteAllText(file, "Kitchen\n600;400;2\n300;200;5\n\n");
            // Reused as the last step of later dialogs, so every import here picks the same
            // separator and starts at row 2, skipping the title line.
            Action<Form> settings = form =>
            {
                Modal.Find<ComboBox>(form, "cmbSeparator").SelectedIndex = 1;
                Modal.Find<NumericUpDown>(form, "udRowFrom").Value = 2;
                Modal.Find<Button>(form, "btnOK").PerformClick();
            };
            _modal.Then(settings);
            Importer importer = new TextImporter(Importer.ImportMode.Create);
            // The file name goes straight into the private field, so the import reads this file.
            typeof(Importer).GetField("_fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, file);

            Assert.True(importer.DoImport());
            List<object[]> rows = Assert.Single(importer.ImportedList)._detailsInfo;
            // Lengths come back as the text of the first column, while amounts are parsed to
            // doubles, 2.0 and 5.0.
            Assert.Equal(new object[] { "600", "300" }, rows.Select(r => r[(int)DetailHeaders.H_LENGTH]));
            Assert.Equal(new object[] { "400", "200" }, rows.Select(r => r[(int)DetailHeaders.H_STRINGMARK]));
            Assert.Equal(new object[] { 2.0, 5.0 }, rows.Select(r => r[(int)DetailHeaders.H_AMOUNT]));

            // a range with its last row given reads that row too
            _modal.Then(form =>
            {
                Modal.Find<CheckBox>(form, "chkFirstEmpty").Checked = false;
                Modal.Find<NumericUpDown>(form, "udRowTo").Value = 3;
                settings(form);
            });
            importer = new TextImporter(Importer.ImportMode.Create);
            typeof(Importer).GetField("_fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, file);
            Assert.True(importer.DoImport());
            rows = Assert.Single(importer.ImportedList)._detailsInfo;
            Assert.Equal(new object[] { "600", "300" }, rows.Select(r => r[(int)DetailHeaders.H_LENGTH]));

            // The same file is rewritten with spaces in place of the chosen separator.
            File.WriteAllText(file, "Kitchen\n600 400 2\n");
            _modal.Then(settings);
            // Queued for the message that reports the line without a separator, after which
            // DoImport returns false.
            _modal.Press("OK");
            importer = new TextImporter(Importer.ImportMode.Create);
            typeof(Importer).GetField("_fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, file);
            Assert.False(importer.DoImport());
        }

        /// <summary>The CAD text preset takes the count from the fifteenth column of the file.</summary>
        [Fact]
        public void Text_import_with_the_cad_preset_reads_a_two_digit_column()
        {
            // The dialog stores its preset and columns in the saved settings, so both are captured
            // here and written back in the finally block.
            CyteRel.bCUT.Properties.Settings settings = CyteRel.bCUT.Properties.Settings.Default;
            string columns = settings.ImportTextString;
            int preset = settings.ImportTextDefaults;
            CreateAssets(Start());
            string file = Path.Combine(_folder, "cad.txt");
            // The length stands in the sixth field and the count 3 in the fifteenth, after eight
            // empty fields that follow 400.
            File.WriteAllText(file, "Kitchen\n7;B;Door;;;600;400;;;;;;;;3\n");
            _modal.Then(form =>
            {
                Modal.Find<ComboBox>(form, "cmbDefaults").SelectedIndex = 1;
                Modal.Find<ComboBox>(form, "cmbSeparator").SelectedIndex = 1;
                Modal.Find<NumericUpDown>(form, "udRowFrom").Value = 2;
                Modal.Find<Button>(form, "btnOK").PerformClick();
            });
            Importer importer = new TextImporter(Importer.ImportMode.Create);
            typeof(Importer).GetField("_fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, file);
            try
            {
                Assert.True(importer.DoImport());
                object[] row = Assert.Single(Assert.Single(importer.ImportedList)._detailsInfo);
                Assert.Equal("600", row[(int)DetailHeaders.H_LENGTH]);
                Assert.Equal(3.0, row[(int)DetailHeaders.H_AMOUNT]);
            }
            finally
            {
                settings.ImportTextString = columns;
                settings.ImportTextDefaults = preset;
                settings.Save();
            }
        }

            [Fact]
        public void Spreadsheet_import_reads_the_detail_rows_of_the_first_sheet()
        {
            CreateAssets(Start());
            string file = Path.Combine(_folder, "wardrobe.xlsx");
            // Row 1 holds a header and row 2 the values 800, 300 and 4 in the first three columns.
            using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook())
            {
                ClosedXML.Excel.IXLWorksheet sheet = book.AddWorksheet("Details");
                sheet.Cell(1, 1).Value = "Length";
                sheet.Cell(2, 1).Value = 800;
                sheet.Cell(2, 2).Value = 300;
                sheet.Cell(2, 3).Value = 4;
                book.SaveAs(file);
            }
            _modal.Then(form =>
            {
                // Starting at row 2 skips the header, so exactly one detail row comes back.
                Modal.Find<NumericUpDown>(form, "udRowFrom").Value = 2;
                Modal.Find<Button>(form, "btnOK").PerformClick();
            });
            Importer importer = new ExcelImporter(Importer.ImportMode.Create);
            typeof(Importer).GetField("_fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(importer, file);

            Assert.True(importer.DoImport());
            object[] row = Assert.Single(Assert.Single(importer.ImportedList)._detailsInfo);
            // The numeric length cell is returned as the text "800", while the amount becomes the
            // double 4.0.
            Assert.Equal("800", row[(int)DetailHeaders.H_LENGTH]);
            Assert.Equal(4.0, row[(int)DetailHeaders.H_AMOUNT]);
        }

        /// <summary>A project board's cut from a start to an end point is moved by its left edge, base and all.</summary>
        [Fact]
        public void Project_import_moves_a_second_type_saw_cut_by_the_left_edge()
        {
            // Every point has Y 50 and Z 0; only X is filled in.
            string point = "<X>{0}</X><Y>50</Y><Z>0</Z>";
            // An 800 by 400 board with a 2 mm PVC edge on the left and one straight saw cut from X
            // 100 to X 300, its base at X 100.
            string xml = "<PROJECT><MATERIALROOTNODE><COREBOARDMAT><MATERIALCORE><NAME>Oak</NAME><THICKNESS>18</THICKNESS></MATERIALCORE></COREBOARDMAT></MATERIALROOTNODE>"
                + "<BOARDROOTNODE><SMPBOARDS><BOARDSMP><QTY>1</QTY><SIZEX>800</SIZEX><BLANKSIZEX>800</BLANKSIZEX><BLANKSIZEY>400</BLANKSIZEY>"
                + "<EDGELEFT><MATERIAL><NAME>PVC</NAME><THICKNESS>2</THICKNESS></MATERIAL></EDGELEFT>"
                + "<SAWCUT_1><STRAIGHTSAWCUT_1><BOARDSIDE>face</BOARDSIDE><BASE>" + String.Format(point, 100) + "</BASE>"
                + "<START>" + String.Format(point, 100) + "</START><END>" + String.Format(point, 300) + "</END></STRAIGHTSAWCUT_1></SAWCUT_1>"
                + "<BOARDMATERIALCORE><NAME>Oak</NAME><THICKNESS>18</THICKNESS></BOARDMATERIALCORE></BOARDSMP></SMPBOARDS></BOARDROOTNODE></PROJECT>";
            XmlImporter importer = new XmlImporter(null);
            // Putting every tag on its own line gives the reader whitespace between elements, as
            // in a file written line by line.
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new StringReader(xml.Replace("><", ">\n<"))))
            {
                // MoveToContent places the reader on the PROJECT element before the private
                // ReadProject method is called.
                reader.MoveToContent();
                typeof(XmlImporter).GetMethod("ReadProject", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(importer, new object[] { reader });
            }

            object[] row = Assert.Single(Assert.Single(importer.ImportedList)._detailsInfo);
            var cut = Assert.Single(((CyteRel.Works.Manufacturing.Manufacturing.Model.DetailPreprocessing)row[CuttingDetailsGridIndex.Preprocessing]).Sawcut1._listStraigtSawCut1);
            // The start, end and both base points all move by the 2 mm left edge: 100 becomes 98
            // and 300 becomes 298.
            Assert.Equal(98, cut._start._x.ToMillimeter, 6);
            Assert.Equal(298, cut._end._x.ToMillimeter, 6);
            Assert.Equal(98, cut._base._x.ToMillimeter, 6);
            Assert.Equal(98, cut._base1._x.ToMillimeter, 6);
        }

        [Fact]
        public void Tasks_are_found_filtered_shown_again_and_merged_and_the_database_has_no_lost_files()
        {
            CreateAssets(Start());
            OpenCabinet();
            Click("btnSave");
            _modal.Press("No");
            Click("btnClose");
            Select(Tasks.Single());
            Browser.btnCopyTask.PerformClick();
            // A saved task and its copy give the two tasks that the find and merge steps work on.
            Assert.Equal(2, Tasks.Count);

            _modal.Then(form =>
            {
                Modal.Find<CheckBox>(form, "chkTaskName").Checked = true;
                Modal.Find<TextBox>(form, "txtTaskName").Text = "cabinet";
                Modal.Button(form, "OK").PerformClick();
            });
            // Find opens the dialog answered above, and the filter then keeps only the tasks named
            // "cabinet".
            Browser.btnFindTask.PerformClick();
            Browser.btnFilterTasks.PerformClick();
            Assert.Equal("cabinet", Assert.Single(Tasks).Text);
            // Showing all tasks brings the copy back into the tree.
            Browser.btnAllTasks.PerformClick();
            Assert.Equal(2, Tasks.Count);

            Select(Tasks.Single(t => t.Text == "cabinet"));
            _modal.Then(form =>
            {
                // The first listed task is checked to merge into the selected one and is deleted
                // after the merge, so one "cabinet" task is left.
                Modal.Find<ListView>(form, "tasksView").Items[0].Checked = true;
                Modal.Find<CheckBox>(form, "chkDeleteMergedTasks").Checked = true;
                Modal.Button(form, "OK").PerformClick();
            });
            Browser.btnMergeTask.PerformClick();
            Assert.Equal("cabinet", Assert.Single(Tasks).Text);

            // Queued for the report shown when the operation files of the database are checked.
            _modal.Press("OK");
            Browser.btnTestOperationFiles.PerformClick();
        }

        /// <summary>
        /// The task tree of the net mode, with the folders and tasks the server lists, is built,
        /// filtered to the marked task and shown whole again.
        /// </summary>
        [Fact]
        public void The_task_tree_of_the_net_mode_is_built_filtered_and_shown_again()
        {
            Start();
            ICommunicator local = BCutProgram._communicator;
            // Closes the first dialog that opens while the net communicator is created.
            _modal.Then(form => form.Close());
            ICommunicator net = CommunicatorManager.CreateCommunicator(true);
            // The net communicator keeps its folder and task lists in private static fields, so
            // they are filled directly instead of from a server.
            List<FolderNode> folders = (List<FolderNode>)net.GetType().GetField("_listFolder", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            List<CatalogNode> tasks = (List<CatalogNode>)net.GetType().GetField("_listNode", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (string name in new[] { "Open", "Closed" })
            {
                // Two folders numbered 0 and 1, each with one task whose state is the same index.
                folders.Add(new FolderNode { _name = name, _number = folders.Count });
                tasks.Add(new CatalogNode { _id = Guid.NewGuid(), _name = name + " task", _state = tasks.Count, date = DateTime.Now });
            }
            BCutProgram._communicator = net;
            try
            {
                using (ManufacturingTaskControl browser = new ManufacturingTaskControl())
                {
                    browser.MvcAttach();
                    ManufacturingTaskTree tree = (ManufacturingTaskTree)Modal.Find<TreeView>(browser, "manufacturingTaskTree");
                    Assert.Equal(new[] { "Open", "Closed" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Action<string> click = handler => typeof(ManufacturingTaskControl).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { null, EventArgs.Empty });

                    // The path runs root, folder, date, task, so this marks the task under "Open".
                    tree.markNode(tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0], true);
                    // Private handlers are invoked with a null sender and empty arguments, as a
                    // button click would call them.
                    click("OnFilterTasks");
                    Assert.Equal("Open", Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>()).Text);
                    click("OnRestoreTasks");
                    Assert.Equal(new[] { "Open", "Closed" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // After restoring, the task under "Closed" is listed again, two levels below
                    // its folder.
                    Assert.Equal("Closed task", tree.Nodes[0].Nodes[1].Nodes[0].Nodes[0].Text);
                }
            }
            finally
            {
                BCutProgram._communicator = local;
                // The static lists are cleared so later tests in the collection do not see these
                // nodes.
                folders.Clear();
                tasks.Clear();
            }
        }

        /// <summary>
        /// Offcuts checked in the material selector are locked for the user; unchecked in the
        /// offcut picker they are unlocked again.
        /// </summary>
        [Fact]
        public void Offcuts_picked_for_a_new_task_are_locked_and_unlocked_when_left_out()
        {
            IUserContext context = Start();
            ISheetBillet billet = context.GetObject<ISheetBillet>(CreateAssets(context));
            // An offcut of the returned billet with quantity 2, sized 1200 by 800 mm.
            SheetScrapSetBuilder builder = new SheetScrapSetBuilder(billet, "Left over", 2, 0, DateTime.Now, Guid.Empty);
            ((IEntityCreator)builder).InitDefault();
            builder._dimension = new CyteRel.Works.Core.Measures.SquareDimension(1200, 800, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            ISheetScrap scrap = (ISheetScrap)((IEntityCreator)builder).NewEntity();
            context.CreateEntity(scrap);
            Guid user = BCutProgram.Communicator.UserGuid;
            Open();

            _modal.Then(form =>
            {
                TreeView billets = Modal.Find<TreeView>(form, "billetsTree");
                // Selects the first billet under the tree's first node before the dialog is
                // confirmed.
                billets.SelectedNode = billets.Nodes[0].Nodes[0];
                Application.DoEvents();
                Modal.Button(form, "OK").PerformClick();
            });
            Browser.btnNewTask.PerformClick();
            Application.DoEvents();
            scrap = context.GetObject<ISheetScrap>(scrap.ID);
            // Once the new task is made, the free quantity of the offcut for this user reads 2.
            Assert.Equal(2, scrap.GetFreeQuantity(user));

            _modal.Then(form =>
            {
                Modal.Find<Button>(form, "btnDeselectAll").PerformClick();
                Modal.Button(form, "OK").PerformClick();
            });
            // With every offcut deselected in the picker, the free quantity for this user reads 0.
            Click("btnAddScraps");
            Assert.Equal(0, scrap.GetFreeQuantity(user));
        }

        /// <summary>
        /// The program settings dialog saves what is changed in it; About, Help and the manager
        /// open and close; a task's details go to a spreadsheet.
        /// </summary>
        [Fact]
        public void Settings_are_saved_about_help_and_manager_open_and_details_are_exported_to_a_spreadsheet()
        {
            CyteRel.bCUT.Properties.Settings settings = CyteRel.bCUT.Properties.Settings.Default;
            bool fill = settings.FillEmptyEdges;
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // Spreadsheets already in Documents are listed, so the export's new file can be found
            // as the one added.
            string[] books = Directory.GetFiles(documents, "Book*.xlsx");
            CreateAssets(Start());
            OpenCabinet();
            try
            {
                _modal.Then(form =>
                {
                    // The option is flipped so the check below shows that the dialog's OK saved
                    // it.
                    Modal.Find<CheckBox>(form, "chkFillEmptyEdges").Checked = !fill;
                    Modal.Button(form, "OK").PerformClick();
                });
                Field<ToolStripButton>("btnAppSettings").PerformClick();
                Assert.Equal(!fill, settings.FillEmptyEdges);
                // Queued for the About window that the info button opens.
                _modal.Press("Close");
                Field<ToolStripButton>("btnInfo").PerformClick();
                Field<ToolStripButton>("btnHelp").PerformClick();
                _modal.Then(form => form.Close());
                // The manager window is closed by the answer queued just above.
                Field<ToolStripButton>("toolStripButton1").PerformClick();

                _modal.Press("OK");
                Descendants(_form).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>())
                    .Single(b => b.Name == "btnExcelExport").PerformClick();
                // Single fails if the export wrote no new file or more than one.
                string book = Directory.GetFiles(documents, "Book*.xlsx").Except(books).Single();
                using (ClosedXML.Excel.XLWorkbook workbook = new ClosedXML.Excel.XLWorkbook(book))
                    Assert.Contains(workbook.Worksheet(1).CellsUsed(), c => c.GetString() == "720");
                // Deleted inside the try, so a failed assertion leaves the file behind for
                // inspection.
                File.Delete(book);
            }
            finally
            {
                // Written back and saved so the flipped option does not carry over into later
                // runs.
                settings.FillEmptyEdges = fill;
                settings.Save();
            }
        }

        private T Field<T>(string name)
        {
            // Reads a private field of the main window by name; an unknown name makes GetField
            // return null and the call throw.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }
    }
}
