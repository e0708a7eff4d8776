/*
 * Drives the database manager through its controls in a temporary database folder. Each test
 * points the system configuration at that folder and starts the server and a logged-in context the
 * way the manager's program does. It then opens the window and creates, edits, saves and removes
 * assets through the tree, the pages and the dialogs. Dialog handlers and message-box answers are
 * set up on _modal before the action that opens them. Anything unplanned lands in
 * _modal.Unexpected, which each test checks is empty. Reopen checks persistence by starting again
 * on the same folder, and shared settings are restored in finally blocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Communicator;
using CyteRel.Render;
using CyteRel.WinApp;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using drarebex.ui;
using Xunit;
using MvcListView = CyteRel.WinApp.MvcControls.MvcListView;
using ManagerProgram = CyteRel.Works.Manager.Program;
using ManagerSettings = CyteRel.Works.Manager.Properties.Settings;

namespace CyteRel.Tests
{
    /// <summary>
    /// The database manager as a user drives it: its window on a database folder of its own,
    /// the server started as its Main starts it, dialogs answered as they open.
    /// </summary>
    [Collection("server")]
    public class ManagerTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance, so each test works on its own database folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "manager-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor changes the setting, so Dispose can put it back.
        /// </summary>
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();
        private readonly Modal _modal = new Modal();
        /// <summary>
        /// Set by Open, and replaced by Reopen or by tests that open a new window; it stays null if
        /// a test never opens one.
        /// </summary>
        private DatabaseManager _manager;

        public ManagerTests()
        {
            Directory.CreateDirectory(_folder);
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            try
            {
                if (_manager != null && !_manager.IsDisposed)
                {
                    // Answers "No" to up to two prompts that disposing an edited window may raise,
                    // so the prompts cannot block teardown.
                    _modal.Press("No");
                    _modal.Press("No");
                    _manager.Dispose();
                }
            }
            finally
            {
                // Runs even if closing the window failed: the folder setting is restored and the
                // folder is deleted.
                _modal.Dispose();
                SystemConfiguration.SetDatabaseDirectory(_previous);
                Directory.Delete(_folder, true);
            }
        }

        /// <summary>Closes the saved manager and opens the database anew, as the next start does.</summary>
        private IUserContext Reopen()
        {
            // Close runs the window's closing handlers before it is disposed, as a user's exit
            // would.
            _manager.Close();
            _manager.Dispose();
            return Start();
        }

        /// <summary>
        /// The order matters. The communicator connects, the server is started and restarted, and
        /// the communicator and context are placed on the manager's Program. Only after login is
        /// the communicator marked as the server.
        /// </summary>
        private static IUserContext Start()
        {
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            ConnectionManager.StartServer("en");
            ConnectionManager.RestartServer();
            ManagerProgram._communicator = communicator;
            ManagerProgram.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            ConnectionManager.Login(ManagerProgram.Context);
            // A failed login leaves LastError set; asserting here stops later steps from hiding
            // the cause.
            Assert.Null(ManagerProgram.Context.LastError);
            communicator.SetIsServer();
            return ManagerProgram.Context;
        }

        /// <summary>Starts the server and opens the manager's window.</summary>
        private AssetTree Open()
        {
            Start();
            _manager = new DatabaseManager();
            _manager.Show();
            // Pumps pending messages so the shown window finishes loading and laying out before
            // the tree is read.
            Application.DoEvents();
            return Tree;
        }

        private AssetTree Tree
        {
            // Looked up on every use because Reopen and some tests replace the window.
            get { return Modal.Find<AssetTree>(_manager, "assetsTree"); }
        }

        private Control Page
        {
            // The page for the selected tree item is the only control in the splitter's right
            // panel.
            get { return Modal.Find<SplitContainer>(_manager, "assetPageSplitter").Panel2.Controls[0]; }
        }

        private void Click(string button)
        {
            Press(Modal.Find<Button>(_manager, button));
        }

        /// <summary>Clicks a button, bringing its tab page to front first as a user would.</summary>
        private static void Press(Button button)
        {
            // Selects every enclosing tab page. PerformClick does nothing for a button that cannot
            // be selected, which is the case on a hidden tab.
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            button.PerformClick();
            Application.DoEvents();
        }

        private void Menu(string item)
        {
            // Searches the drop-downs of each top-level menu and one level below them; Single
            // throws if the name is missing or appears twice.
            _manager.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>().Concat(m.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(s => s.DropDownItems.OfType<ToolStripMenuItem>())))
                .Single(i => i.Name == item).PerformClick();
            Application.DoEvents();
        }

        private static TreeNode Node(AssetTree tree, string text)
        {
            // The whole tree is expanded first. The first node in depth-first order with that text
            // is returned, and First throws when none matches.
            tree.ExpandAll();
            return All(tree.Nodes).First(n => n.Text == text);
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Depth first, with each parent ahead of its children.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        private Control Select(string text)
        {
            // Selecting a node and pumping messages makes the window show that item's page, which
            // is returned.
            Tree.SelectedNode = Node(Tree, text);
            Application.DoEvents();
            return Page;
        }

        private static void Choose(ComboBox box, string text)
        {
            // FindIndex gives −1 when no item matches, which clears the selection instead of
            // throwing.
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text);
        }

        /// <summary>New in a folder's context menu: the page in its dialog is filled, then OK.</summary>
        private void New(string folder, Action<Control> fill)
        {
            // The handler must be in place before the command runs, because the dialog is modal
            // and the command only returns once it closes.
            _modal.Then(dialog =>
            {
                fill(Modal.Find<Panel>(dialog, "panel").Controls[0]);
                Application.DoEvents();
                Accept(dialog);
            });
            // Calls the tree's context-menu handler directly, with the folder node carried in the
            // menu item's Tag.
            Tree.OnNewEntity(new ToolStripMenuItem { Tag = Node(Tree, folder) }, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>The assets a sheet material needs, made as a user makes them.</summary>
        private void NewMaterials()
        {
            // Each asset builds on the one before: an appearance, then a physical material using
            // it, then a materials manufacturer, then a sheet material left at its defaults. Tests
            // later find the sheet material as "Chipboard 16.0 MM".
            New("Appearances", page =>
            {
                Modal.Find<TextBox>(page, "edtName").Text = "Oak";
                Modal.Find<ColorButton>(page, "colorPicker").Color = Color.Peru;
            });
            New("Physical materials", page =>
            {
                Modal.Find<TextBox>(page, "edtMaterialName").Text = "Chipboard";
                Choose(Modal.Find<ComboBox>(page, "cmbAppearance"), "Oak");
            });
            New("Manufacturers", page => Produces(page, "Boards", "Materials"));
            New("Sheet materials", page => { });
        }

        private static void Produces(Control page, string name, string category)
        {
            Modal.Find<TextBox>(page, "edtName").Text = name;
            Choose(Modal.Find<ComboBox>(page, "cmbAssets"), category);
            // Every subtype of the chosen category is checked.
            CheckedListBox kinds = Modal.Find<CheckedListBox>(page, "assetSubtypesList");
            for (int i = 0; i < kinds.Items.Count; i++)
                kinds.SetItemChecked(i, true);
        }

        /// <summary>ID of the entity a tree item shows.</summary>
        private Guid Id(string text)
        {
            // A tree node's Tag is the observer that wraps the entity it shows.
            return ((CyteRel.WinApp.MvcControls.CatalogueTree.CatalogueObserver)Node(Tree, text).Tag).Item.Object.ID;
        }

        [Fact]
        public void Opens_on_an_empty_database_folder_with_the_asset_folders()
        {
            AssetTree tree = Open();

            Assert.Equal(new[] { "Appearances", "Edge materials", "Machines", "Manufacturers", "Physical materials", "Sheet materials", "Textures" },
                tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // "Panel saws" is a subfolder, and is found only because Node expands and searches
            // every level.
            Assert.NotNull(Node(tree, "Panel saws"));
            // Opening alone creates the store's registry in the database folder.
            Assert.True(File.Exists(Path.Combine(_folder, "documents", "registry.data")));
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Edits_are_saved_undone_and_offered_for_saving_on_closing()
        {
            Open();
            NewMaterials();
            Click("btnSave");
            // The id is taken after saving, so it can be looked up in a freshly started context.
            Guid sheet = Id("Chipboard 16.0 MM");

            Modal.Find<TextBox>(Select("Chipboard 16.0 MM"), "edtName").Text = "White";
            Click("btnSave");
            Assert.Equal("White", Reopen().GetObject<ISheetMaterial>(sheet).Name);

            Open();
            Modal.Find<TextBox>(Select("White"), "edtName").Text = "Grey";
            _modal.Press("No");
            Click("btnRevert");
            // The unsaved "Grey" never reaches the context: after Revert the stored name still
            // reads "White".
            Assert.Equal("White", ManagerProgram.Context.GetObject<ISheetMaterial>(sheet).Name);

            Modal.Find<TextBox>(Select("White"), "edtName").Text = "Grey";
            // "Yes" is the answer prepared for the save prompt on closing, which is why the next
            // start reads "Grey".
            _modal.Press("Yes");
            _manager.Close();
            Assert.Equal("Grey", Start().GetObject<ISheetMaterial>(sheet).Name);
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void An_entity_is_made_copied_and_deleted_but_not_while_a_task_uses_it()
        {
            Open();
            NewMaterials();
            Select("Chipboard 16.0 MM");
            // The clone button sits in the page panel, and clicking it adds a second sheet
            // material.
            Modal.Find<Button>(Modal.Find<SplitContainer>(_manager, "assetPageSplitter").Panel2, "btnClone").PerformClick();
            Assert.Equal(2, Node(Tree, "Sheet materials").Nodes.Count);
            // Removes the clone, which is the second child; the count drops once the change is
            // saved.
            Tree.OnRemoveEntity(new ToolStripMenuItem { Tag = Node(Tree, "Sheet materials").Nodes[1] }, EventArgs.Empty);
            Click("btnSave");
            Assert.Equal(1, Node(Tree, "Sheet materials").Nodes.Count);
            // "OK" answers the box shown when removing "Oak", which the physical material still
            // uses; the Appearances folder keeps its node.
            _modal.Press("OK");
            Tree.OnRemoveEntity(new ToolStripMenuItem { Tag = Node(Tree, "Oak") }, EventArgs.Empty);
            Assert.Equal(1, Node(Tree, "Appearances").Nodes.Count);

            New("Manufacturers", page => Produces(page, "Saws", "Machines"));
            New("Panel saws", page => Modal.Find<TextBox>(page, "edtName").Text = "Saw");
            _modal.Then(dialog =>
            {
                Modal.Find<DimentionEditor>(dialog, "edtBilletSize").Dimension = new SquareDimension(2800, 2070, MeasureSystem.Millimeter);
                Accept(dialog);
            });
            Modal.Find<Button>(Select("Chipboard 16.0 MM"), "btnAddBillet").PerformClick();
            Click("btnSave");
            ManufacturingTask task = new ManufacturingTask();
            // A task whose sawing uses the saw and the sheet's first billet, so the saw is in use
            // when removal is tried.
            ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
            sawing.Machine = ManagerProgram.Context.GetObject<ISawMachine>(Id("Saw"));
            sawing.Billet = ManagerProgram.Context.GetObject<SheetMaterial>(Id("Chipboard 16.0 MM")).Billets[0];
            ManagerProgram.Communicator.CreateNewTask(task, "Task");
            _modal.Press("OK");
            // The removal is answered by the "OK" pressed above, and the saw stays under Panel
            // saws.
            Tree.OnRemoveEntity(new ToolStripMenuItem { Tag = Node(Tree, "Saw") }, EventArgs.Empty);
            Assert.Equal(1, Node(Tree, "Panel saws").Nodes.Count);
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Texture_appearance_and_physical_material_are_made_in_their_pages()
        {
            string image = Path.Combine(_folder, "oak.png");
            using (Bitmap bitmap = new Bitmap(8, 4))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            Open();
            New("Textures", page =>
            {
                // The file dialog's answer is prepared before Load opens it.
                _modal.File(image, "Open");
                Button load = Modal.Find<Button>(page, "btnLoad");
                // The Load button's rectangle, converted through screen coordinates into page
                // coordinates, must end within the page's visible height.
                Assert.True(page.RectangleToClient(load.RectangleToScreen(load.ClientRectangle)).Bottom <= page.ClientSize.Height);
                load.PerformClick();
            });
            NewMaterials();
            Assert.True(Modal.Find<Button>(Select("oak.png"), "btnSaveImage").Enabled);
            Click("btnSave");
            Guid texture = Id("oak.png"), physical = Id("Chipboard");

            IUserContext context = Reopen();
            Assert.Equal(new Size(8, 4), context.GetObject<Texture>(texture)._image.Size);
            IAppearance face = context.GetObject<IPhysicalMaterial>(physical).FaceAppearance;
            Assert.Equal("Oak", face.Name);
            Assert.Equal(Color.Peru.ToArgb(), ((SolidFillMaterial)face.FaceMaterial).FillColor.ToArgb());
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Sheet_material_keeps_billets_leftovers_defects_and_shape_material_its_billets()
        {
            Open();
            NewMaterials();
            // In the new edge material's dialog the billet button is disabled. The material is
            // then named after the physical material, thickness and width.
            New("Edge materials", page => Assert.False(page.Controls["btnAddBillet"].Enabled));
            Assert.Equal("Chipboard 1.0 MM×16.0 MM", Node(Tree, "Edge materials").Nodes[0].Text);

            Control sheet = Select("Chipboard 16.0 MM");
            _modal.Then(dialog =>
            {
                Modal.Find<DimentionEditor>(dialog, "edtBilletSize").Dimension = new SquareDimension(2800, 2070, MeasureSystem.Millimeter);
                Accept(dialog);
            });
            Modal.Find<Button>(sheet, "btnAddBillet").PerformClick();
            // A billet row and then a scrap row are selected so the scrap can be added and edited.
            Modal.Find<ListView>(sheet, "billetView").Items[0].Selected = true;
            _modal.Then(dialog =>
            {
                Modal.Find<DimentionEditor>(dialog, "edtScrapSize").Dimension = new SquareDimension(800, 600, MeasureSystem.Millimeter);
                Accept(dialog);
            });
            Modal.Find<Button>(sheet, "btnAddScrap").PerformClick();
            Modal.Find<ListView>(sheet, "scrapView").Items[0].Selected = true;
            _modal.Then(dialog =>
            {
                // The defect dialog opens from inside the scrap dialog, so its handler is queued
                // before btnAddDefect is clicked.
                _modal.Then(defect => Modal.Find<Button>(defect, "btnOK").PerformClick());
                Modal.Find<Button>(dialog, "btnAddDefect").PerformClick();
                Accept(dialog);
            });
            Modal.Find<Button>(sheet, "btnEditScrap").PerformClick();

            Control shape = Select("Chipboard 1.0 MM×16.0 MM");
            _modal.Then(dialog =>
            {
                Modal.Find<NamedValueEditor>(dialog, "edtLength").Value = new MeasuredValue(2000, MeasureSystem.Millimeter);
                Accept(dialog);
            });
            Modal.Find<Button>(shape, "btnAddBillet").PerformClick();
            Click("btnSave");
            Guid sheetId = Id("Chipboard 16.0 MM"), shapeId = Id("Chipboard 1.0 MM×16.0 MM");
            // Scraps have no tree node, so the id comes from the list row's observer.
            Guid scrap = ((IUnique)((MvcListView.ListViewObserver)Modal.Find<ListView>(Select("Chipboard 16.0 MM"), "scrapView").Items[0].Tag).ModelObject).ID;

            IUserContext context = Reopen();
            ISheetBillet billet = context.GetObject<SheetMaterial>(sheetId).Billets.Single();
            // Lengths are compared to three decimal places in millimetres.
            Assert.Equal(2800, billet.Dimension.Length.ToMillimeter, 3);
            Assert.Equal(1, context.GetObject<ISheetScrap>(scrap).DefectList.Count);
            Assert.Equal(2000, context.GetObject<ShapeMaterial>(shapeId).Billets.Single().Length.ToMillimeter, 3);
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Manufacturers_are_made_in_their_page_and_in_a_machine_page()
        {
            Open();
            New("Manufacturers", page => Produces(page, "Saws", "Machines"));
            New("Panel saws", page => Modal.Find<TextBox>(page, "edtName").Text = "Saw");
            // The manufacturers list opens a name dialog from Add. Its OK stays disabled until a
            // name is typed, and the list is then closed directly.
            _modal.Then(list =>
            {
                _modal.Then(name =>
                {
                    Assert.False(Modal.Find<Button>(name, "btnOK").Enabled);
                    Modal.Find<TextBox>(name, "edtName").Text = "Cutters";
                    Accept(name);
                });
                Modal.Find<Button>(list, "btnAdd").PerformClick();
                list.Close();
            });
            Modal.Find<Button>(Select("Saw"), "btnManufacturers").PerformClick();
            Click("btnSave");
            Guid cutters = Id("Cutters");

            IManufacturer made = Reopen().GetObject<IManufacturer>(cutters);
            // "Cutters", added from the saw's page, produces saw machines.
            Assert.True(made.Produce(SawMachineType.Instanse));
            // A new window on the reopened context still shows the earlier manufacturer "Saws".
            _manager = new DatabaseManager();
            _manager.Show();
            Assert.Equal("Saws", Modal.Find<TextBox>(Select("Saws"), "edtName").Text);
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void A_manufacturer_of_two_categories_keeps_both_when_each_is_shown_and_saved()
        {
            Open();
            New("Manufacturers", page => Produces(page, "Makers", "Machines"));
            // The second category is added by editing the same manufacturer's page.
            Produces(Select("Makers"), "Makers", "Materials");
            Click("btnSave");
            Tree.SelectedNode = Node(Tree, "Manufacturers");
            // Showing the page with the other category selected and saving must keep both
            // categories.
            Choose(Modal.Find<ComboBox>(Select("Makers"), "cmbAssets"), "Materials");
            Click("btnSave");
            Guid makers = Id("Makers");

            IManufacturer made = Reopen().GetObject<IManufacturer>(makers);
            Assert.True(made.Produce(SawMachineType.Instanse));
            Assert.True(made.Produce(SheetMaterialType.Instanse));
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Saw_machine_keeps_its_sawing_regime_and_edge_banding_machine_is_made()
        {
            Open();
            New("Manufacturers", page => Produces(page, "Saws", "Machines"));
            New("Panel saws", page => Modal.Find<TextBox>(page, "edtName").Text = "Saw");
            New("Edge banding machines", page => Modal.Find<TextBox>(page, "edtName").Text = "Bander");
            _modal.Then(dialog =>
            {
                Modal.Find<TextBox>(dialog, "edtName").Text = "Fine";
                Modal.Find<NamedValueEditor>(dialog, "edtBladeWidth0").Value = new MeasuredValue(3.2, MeasureSystem.Millimeter);
                Accept(dialog);
            });
            Modal.Find<Button>(Select("Saw"), "btnAddRegime").PerformClick();
            Select("Bander");
            Click("btnSave");
            Guid saw = Id("Saw"), bander = Id("Bander");

            IUserContext context = Reopen();
            // Single also checks that the saw has exactly one regime.
            SawingProcess regime = context.GetObject<SawingMachine>(saw).AvailableProcess.Single();
            Assert.Equal("Fine", regime.Name);
            Assert.Equal(3.2, regime.DirectCut.BladeThickness.ToMillimeter, 3);
            Assert.NotNull(context.GetObject<IEdgeCoveringMachine>(bander));
            Assert.Empty(_modal.Unexpected);
        }

        /// <summary>OK of a configuration dialog; one that stays open is listed as unexpected.</summary>
        private void Accept(Form dialog)
        {
            ((Button)dialog.AcceptButton ?? Modal.Find<Button>(dialog, "btnOK")).PerformClick();
            // Uses the form's AcceptButton, or btnOK when there is none. A dialog still open
            // afterwards is recorded and cancelled so its modal loop ends.
            if (dialog.DialogResult != DialogResult.OK)
            {
                _modal.Unexpected.Add(dialog.Text + " refused OK");
                dialog.DialogResult = DialogResult.Cancel;
            }
        }

        [Fact]
        public void Each_CAM_generator_is_configured_from_the_saw_page_and_tool_tables_are_written()
        {
            // Shared settings that the dialogs write are read here and restored in the finally
            // block.
            double ripFence = ServerSettings.Default.KappaRipFence;
            int nameSize = ServerSettings.Default.GibenTaskNameSize;
            string programs = Path.Combine(_folder, "programs");
            Open();
            New("Manufacturers", page => Produces(page, "Saws", "Machines"));
            New("Panel saws", page => Modal.Find<TextBox>(page, "edtName").Text = "Saw");
            Control saw = Select("Saw");
            Modal.Find<CheckBox>(saw, "chkCAMModule").Checked = true;
            ComboBox modules = Modal.Find<ComboBox>(saw, "cmbCAMModule");
            // The saw page offers 18 CAM generators.
            Assert.Equal(18, modules.Items.Count);
            try
            {
                // Iterates over a copy, so changing the selection inside the loop cannot disturb
                // the enumeration.
                foreach (ICAMProgramGenerator module in modules.Items.Cast<ICAMProgramGenerator>().ToList())
                {
                    modules.SelectedItem = module;
                    _modal.Then(dialog =>
                    {
                        Modal.Find<TextBox>(dialog, "edtProgramFolder").Text = programs;
                        // Some generators have a setting typed in or chosen, to check that it
                        // reaches the server settings.
                        if (module.Name == "Kappa550")
                            Modal.Find<TextBox>(dialog, "KappaRipFence").Text = "1234.5";
                        if (module.Name == "WoodTec(*.cnc)")
                            Modal.Find<RadioButton>(dialog, "rbtBackSide").Checked = true;
                        if (module.Name == "Giben")
                            Modal.Find<NumericUpDown>(dialog, "UDtaskSize").Value = 5;
                        if (module.Name == "Baoyuan LNC")
                        {
                            // This generator's dialog opens a tool form from Add; the tool "Mill
                            // 8" later appears in a tool table in the database folder.
                            _modal.Then(form =>
                            {
                                SyntecToolForm tool = (SyntecToolForm)form;
                                tool.SpindleNumber = 1;
                                tool.Diameter = 8;
                                tool.RotationSpeed = 18000;
                                tool.WorkingFeed = 5;
                                tool.ToolName = "Mill 8";
                                Accept(tool);
                            });
                            // Press rather than PerformClick, because Add may sit on a tab that is
                            // not shown.
                            Press(Modal.Find<Button>(dialog, "btnAdd"));
                        }
                        Accept(dialog);
                    });
                    Modal.Find<Button>(saw, "btnCAMConfigure").PerformClick();
                    Application.DoEvents();
                }
                Assert.Equal(1234.5, ServerSettings.Default.KappaRipFence);
                Assert.False(ServerSettings.Default.WoodtecFrontSide);
                Assert.Equal(5, ServerSettings.Default.GibenTaskNameSize);
            }
            finally
            {
                ServerSettings.Default.KappaRipFence = ripFence;
                // Put back to true, the value the test changes away from.
                ServerSettings.Default.WoodtecFrontSide = true;
                ServerSettings.Default.GibenTaskNameSize = nameSize;
                ServerSettings.Default.Save();
            }
            Assert.Contains("Mill 8", File.ReadAllText(Path.Combine(_folder, "BaoyuanTools.xml")));
            // The generator chosen last in the loop stays the saw's CAM module.
            Guid generator = ((ICAMProgramGenerator)modules.SelectedItem).ID;
            Select("Saws");
            Click("btnSave");
            Guid id = Id("Saw");

            ISawMachine machine = Reopen().GetObject<ISawMachine>(id);
            Assert.Equal(generator, machine.CAMModule.GeneratorID);
            Assert.Equal(programs, ((CyteRel.Works.Manufacturing.CAM.SawingModuleConfiguration)machine.CAMModule).ProgramFolder.FullName);
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Database_administration_backs_up_clears_tasks_and_clears_all()
        {
            // Backups go into a subfolder of the database folder.
            string backups = Directory.CreateDirectory(Path.Combine(_folder, "backups")).FullName;
            string kept = ManagerSettings.Default.BackUpFolder;
            Open();
            NewMaterials();
            Select("Chipboard");
            Click("btnSave");
            Guid chipboard = Id("Chipboard");
            ManagerProgram.Communicator.CreateNewTask(new ManufacturingTask(), "Task");
            // Creating a task writes works.data.
            Assert.True(File.Exists(Path.Combine(_folder, "works.data")));
            try
            {
                ManagerSettings.Default.BackUpFolder = backups;
                // "OK" answers the success box.
                _modal.Press("OK");
                Click("btnCreateBackup");
                // Each backup is a new subfolder holding assets.data.
                Assert.True(File.Exists(Path.Combine(Directory.GetDirectories(backups).Single(), "assets.data")));
                // /proc exists but takes no new folder: the error box shows, not the success box without a caption
                ManagerSettings.Default.BackUpFolder = "/proc";
                string caption = null;
                _modal.Then(box => { caption = box.Text; Modal.Button(box, "OK").PerformClick(); });
                Click("btnCreateBackup");
                Assert.NotEqual(string.Empty, caption);

                Click("btnScrapsRepair");
                Click("btnClearTask");
                // Clearing tasks removes works.data but keeps assets such as the physical
                // material.
                Assert.False(File.Exists(Path.Combine(_folder, "works.data")));
                Assert.NotNull(ManagerProgram.Context.GetObject<IPhysicalMaterial>(chipboard));

                // "No" answers the question that clearing everything asks, and the physical
                // material is gone afterwards.
                _modal.Press("No");
                Click("btnClearAll");
                Assert.False(ManagerProgram.Context.ObjectExist<IPhysicalMaterial>(chipboard));

                Click("btnClearSettings");
                // Clearing settings empties the backup folder setting.
                Assert.Equal(string.Empty, ManagerSettings.Default.BackUpFolder);
            }
            finally
            {
                ManagerSettings.Default.BackUpFolder = kept;
                ManagerSettings.Default.Save();
            }
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void Statistics_are_exported_settings_menu_about_help_and_exit_work()
        {
            string export = Path.Combine(_folder, "materials.xml");
            string language = ManagerSettings.Default.ProgramLanguage;
            uint separation = ServerSettings.Default.SheetSeparation;
            Open();
            NewMaterials();
            _modal.Then(dialog =>
            {
                Modal.Find<DimentionEditor>(dialog, "edtBilletSize").Dimension = new SquareDimension(2800, 2070, MeasureSystem.Millimeter);
                Accept(dialog);
            });
            Modal.Find<Button>(Select("Chipboard 16.0 MM"), "btnAddBillet").PerformClick();
            Click("btnSave");

            // The save dialog is answered with the export path.
            _modal.File(export, "Save");
            Menu("materialStatisticsToolStripMenuItem");
            // The exported statistics include the billet length 2800.
            Assert.Contains("2800", File.ReadAllText(export));
            try
            {
                _modal.Press("OK");
                Menu("langEnglish");
                // The English menu item stores "en-US" after its box is answered with OK.
                Assert.Equal("en-US", ManagerSettings.Default.ProgramLanguage);
                _modal.Press("OK");
                Menu("chkSheetSeparation1");
                // The menu item named with 1 sets the sheet separation to 2.
                Assert.Equal(2u, ServerSettings.Default.SheetSeparation);
            }
            finally
            {
                ManagerSettings.Default.ProgramLanguage = language;
                ManagerSettings.Default.Save();
                ServerSettings.Default.SheetSeparation = separation;
                ServerSettings.Default.Save();
            }
            // The About box is closed by its handler, the help box by the prepared OK, and exit
            // hides the window.
            _modal.Then(about => Modal.Button(about, "OK").PerformClick());
            Menu("aboutToolStripMenuItem");
            _modal.Press("OK");
            Menu("helpToolStripMenuItem1");
            Menu("exitToolStripMenuItem");
            Assert.False(_manager.Visible);
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void A_sheet_material_is_refused_without_a_physical_material_and_named_after_it()
        {
            Open();
            _modal.Then(dialog =>
            {
                // With no physical material, OK stays disabled; the dialog is cancelled and
                // nothing is added.
                Assert.False(Modal.Find<Button>(dialog, "btnOK").Enabled);
                Modal.Button(dialog, "Cancel").PerformClick();
            });
            Tree.OnNewEntity(new ToolStripMenuItem { Tag = Node(Tree, "Sheet materials") }, EventArgs.Empty);
            Assert.Empty(Node(Tree, "Sheet materials").Nodes);

            NewMaterials();
            New("Sheet materials", page => Modal.Find<CheckBox>(page, "chkThicknessInName").Checked = false);
            // With the thickness option off, the second sheet is named just after the physical
            // material. Sorting by length compares the names regardless of tree order.
            Assert.Equal(new[] { "Chipboard 16.0 MM", "Chipboard" }, Node(Tree, "Sheet materials").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderByDescending(t => t.Length));
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void A_CAM_setting_that_does_not_read_as_its_type_keeps_the_dialog_open()
        {
            double ripFence = ServerSettings.Default.KappaRipFence;
            // Shown directly, not through a saw page.
            using (KappaCAMConfigurationForm form = new KappaCAMConfigurationForm())
            {
                _modal.Then(dialog =>
                {
                    // "12,x" does not parse as a number. The error box gets OK, the dialog stays
                    // open with DialogResult None, and Cancel then returns Cancel without changing
                    // the setting.
                    Modal.Find<TextBox>(dialog, "KappaRipFence").Text = "12,x";
                    _modal.Press("OK");
                    ((Button)dialog.AcceptButton).PerformClick();
                    Application.DoEvents();
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    ((Button)dialog.CancelButton).PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
            Assert.Equal(ripFence, ServerSettings.Default.KappaRipFence);
            Assert.Empty(_modal.Unexpected);
        }
    }
}
