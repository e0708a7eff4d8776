using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using drarebex.ui;
using CyteRel.Remoting;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.WinApp;
using Settings = CyteRel.Works.Manager.Properties.Settings;
using ServerSettings = CyteRel.Works.Server.Properties.ServerSettings;

namespace CyteRel.Works.Manager
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class DatabaseManager : ErrorHandlingForm, IDatabaseConfigurator
    {
        private DatabaseManager.Mode _mode;

        private readonly Timer _timer;
        
        private static object _eventLocker = new object();
        private static readonly Queue<string> _queue = new Queue<string>();
        private static object _stackLocker = new object();

        private IContainer components;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ImageList machinesManufacturesIcons;
        [System.Reflection.Obfuscation(Exclude = true)]
        private StatusStrip statusStrip;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ContextMenuStrip entityContextMenu;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem newToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem removeToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem createCopyToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripSeparator toolStripSeparator2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TabControl tabCtrl;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TabPage tabPageMaterials;
        [System.Reflection.Obfuscation(Exclude = true)]
        private SplitContainer assetPageSplitter;
        [System.Reflection.Obfuscation(Exclude = true)]
        private AssetTree assetsTree;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnCollapseNodes;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnExpandNodes;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnDelete;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolTip toolTip1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnAdd;
        [System.Reflection.Obfuscation(Exclude = true)]
        private MenuStrip menuStrip1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem fileToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem menuItemLanguage;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem helpToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem helpToolStripMenuItem1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem aboutToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem langRussian;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem langEnglish;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripSeparator toolStripSeparator1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TabPage tabPageAdministrator;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnMoveDatabase;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnClearTask;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnClearAll;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnCreateBackup;
        [System.Reflection.Obfuscation(Exclude = true)]
        private GroupBox grpDatabase;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Label label2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TextBox edtBackUpFolder;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Label label1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TextBox edtDatabasePath;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnPickBackUpFolder;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnClearSettings;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnRestore;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Label txtStartUpError;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TextBox edtStartUpError;
        [System.Reflection.Obfuscation(Exclude = true)]
        private TextBox edtVersion;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Label txtDatabaseVersion;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ComboBox cmbLocale;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Label txtDatabaseLocale;
        [System.Reflection.Obfuscation(Exclude = true)]
        private Button btnApply;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem settingsStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem sheetMaterialsToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkSheetNoSeparation;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkSheetSeparation0;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkSheetSeparation1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkSheetSeparation2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem shapeMaterialsToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkShapeNoSeparation;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkShapeSeparation0;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkShapeSeparation1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkShapeSeparation2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem chkShapeSeparation3;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem materialStatisticsToolStripMenuItem;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem exitToolStripMenuItem;
        private Button btnRevert;
        private Button btnSave;
        private Button btnScrapsRepair;
        private ImageList assetsTreeImageList;

        /// <summary>
        /// The default constructor opens the window in standalone mode.
        /// </summary>
        public DatabaseManager()
            : this(DatabaseManager.Mode.Standalone)
        {
            Program.Context.MemoryOnlyUpdate = true;
        }

        /// <summary>
        /// Builds the form; in network mode it also registers the listener callback and starts a
        /// one-second timer that applies queued messages from other users.
        /// </summary>
        public DatabaseManager(DatabaseManager.Mode mode)
        {
            _mode = mode;
            InitializeComponent();
            Program.Context.MemoryOnlyUpdate = true;

            // _timer is only created in network mode, so StopTimer and LaunchTimer must not be
            // called otherwise.
            if (Program.Communicator.Net)
            {

                Program.Communicator.SetListenerLog(ListenerLog);
                _timer = new Timer();
                _timer.Tick += OnTimer;
                _timer.Interval = 1000;
                _timer.Start();
            }
        }

        public enum Mode
        {
            Standalone,
            External
        }

        /// <summary>
        /// Loads settings, then either attaches the asset tree or removes the materials tab when
        /// there is no connection, then shows any start-up error and fills the administration tab.
        /// </summary>
        private void DatabaseManager_Load(object sender, EventArgs e)
        {
            ApplicationSettings_Load(this, EventArgs.Empty);


            if (Program.Context.IsConnected())
            {
                StartUpNormally();
            }
            else
            {
                StartUpInErrorState();
            }

            if (Program.Context.LastError != null)
            {
                edtStartUpError.Text = string.Format("{0} {1} {2}", Program.Context.LastError.Message, Environment.NewLine, Program.Context.LastError.StackTrace);
                edtStartUpError.Visible = true;
                txtStartUpError.Visible = true;
            }
            else
            {
                edtStartUpError.Visible = false;
                txtStartUpError.Visible = false;
            }

            Administration_Load();
        }

        private void StartUpNormally()
        {
            Connect();
        }

        /// <summary>
        /// Without a connection the materials tab is removed and the actions that need the server
        /// are disabled.
        /// </summary>
        private void StartUpInErrorState()
        {
            tabCtrl.Controls.Remove(tabPageMaterials);
            btnCreateBackup.Enabled = false;
            btnMoveDatabase.Enabled = false;
            btnClearTask.Enabled = false;
        }

        private void ApplicationSettings_Load(object sender, EventArgs e)
        {
            // Any stored language other than en-US shows Russian as checked.
            if (Settings.Default.ProgramLanguage == "en-US")
            {
                langRussian.Checked = false;
                langEnglish.Checked = true;
            }
            else
            {
                langRussian.Checked = true;
                langEnglish.Checked = false;
            }

            LoadSeparation();

        }

        /// <summary>
        /// Maps the stored separation numbers to the menu check marks: 0 means no separation, 1 to
        /// 3 for sheets and 1 to 4 for profiles select the matching option. Any other value leaves
        /// no item checked.
        /// </summary>
        private void LoadSeparation()
        {            
            uint dat = ServerSettings.Default.SheetSeparation;
            chkSheetNoSeparation.Checked = dat == 0;
            chkSheetSeparation0.Checked = dat == 1;
            chkSheetSeparation1.Checked = dat == 2;
            chkSheetSeparation2.Checked = dat == 3;

            dat = ServerSettings.Default.ShapeSeparation;
            chkShapeNoSeparation.Checked = dat == 0;
            chkShapeSeparation0.Checked = dat == 1;
            chkShapeSeparation1.Checked = dat == 2;
            chkShapeSeparation2.Checked = dat == 3;
            chkShapeSeparation3.Checked = dat == 4;
        }

        /// <summary>
        /// In external mode every control on the administration tab is disabled, so settings can be
        /// viewed but not changed.
        /// </summary>
        private void Administration_Load()
        {
            btnApply.Enabled = false;
            btnApply.Visible = false;
            edtVersion.ReadOnly = true;
            cmbLocale.Enabled = false;
            edtVersion.Text = Program.Context.ServerAdministrator.DatabaseVersion;          
            // A database locale other than ru or en leaves the combo box without a selection.
            switch (Program.Context.ServerAdministrator.DatabaseLocale)
            {
                case "ru":
                    cmbLocale.SelectedIndex = 0;
                    break;
                case "en":
                    cmbLocale.SelectedIndex = 1;
                    break;
            }

            edtDatabasePath.Text = Program.Context.ServerAdministrator.DatabasePath;
            edtBackUpFolder.Text = Settings.Default.BackUpFolder;

            if (_mode == Mode.External)
            {
                foreach (Control control in tabPageAdministrator.Controls)
                {
                    control.Enabled = false;
                }
            }
        }

        private void DatabaseManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            assetsTree.StopEdit();
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// In standalone mode unsaved edits are either saved or undone before closing; in network
        /// mode no prompt is shown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {

            if (!Program.Communicator.Net && Program.Context != null && Program.Context.IsModifyed)
            {
                if (MessageBox.Show(Strings.SaveChanges, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    OnSave(null, EventArgs.Empty);
                }
                else
                {
                    OnUndo(null, EventArgs.Empty);
                }

                // Cleared after either choice so the prompt does not come back on a later close.
                Program.Context.IsModifyed = false;
            }
            Disconnect();
            base.OnClosing(e);
            // Memory-only updates are turned off again only in standalone mode.
            if (!Program.Communicator.Net)
                Program.Context.MemoryOnlyUpdate = false;
        }

        private void Connect()
        {
            assetsTree.MvcAttach(Program.Context, assetPageSplitter.Panel2, "Works.Assets");
        }
        private void Disconnect()
        {
            if (Program.Context.IsConnected())
            {
                assetsTree.MvcDetach();
            }
        }
        private void OnAbout(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        private void OnHelp(object sender, EventArgs e)
        {
            string helpDoc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help\\bCUT 3.0.chm");
            Help.ShowHelp(this, helpDoc);
        }
        private void OnCollapseAssetTree(object sender, EventArgs e)
        {
            assetsTree.CollapseAll();
        }
        private void OnExpandAssetTree(object sender, EventArgs e)
        {
            assetsTree.ExpandAll();
        }

        private void OnDeleteAsset(object sender, EventArgs e)
        {
            assetsTree.OnRemoveEntity(this, EventArgs.Empty);
        }

        private void OnNewAsset(object sender, EventArgs e)
        {
            assetsTree.OnNewEntity(this, EventArgs.Empty);
        }

        /// <summary>
        /// The context menu is rebuilt for each right-click and is only shown when the tree added
        /// items for that node.
        /// </summary>
        private void AssetsTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (!this.Focused)
            {
                Focus();
            }

            entityContextMenu.Items.Clear();
            assetsTree.SelectedNode = e.Node;
            assetsTree.FillContextMenu(e.Node, entityContextMenu);

            if (entityContextMenu.Items.Count > 0)
            {
                Point location = new Point(e.Node.Bounds.Left, e.Node.Bounds.Bottom);
                entityContextMenu.Show(assetsTree.PointToScreen(location));
            }
        }

        private void OnAssetSelected(object sender, TreeViewEventArgs e)
        {
            CyteRel.WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = e.Node.Tag as CyteRel.WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            btnDelete.Enabled = observer != null && observer.IsItem;
            // Adding is allowed on an item or on a uniform depot; deleting only on an item.
            btnAdd.Enabled = observer != null && (observer.IsItem || (observer.IsDepot && observer.Depot.Uniform));
        }

        /// <summary>
        /// Any language other than English is saved as Russian.
        /// </summary>
        private void SaveLanguageSettings()
        {
            if (langEnglish.Checked)
            {
                Settings.Default.ProgramLanguage = "en-US";
            }
            else
            {
                Settings.Default.ProgramLanguage = "ru-RU";
            }

            Settings.Default.Save();
        }

        private void OnSetRussian(object sender, EventArgs e)
        {
            langEnglish.Checked = false;
            langRussian.Checked = true;
            OnToggleLanguage();
        }

        private void OnSetEnglish(object sender, EventArgs e)
        {
            langEnglish.Checked = true;
            langRussian.Checked = false;
            OnToggleLanguage();
        }

        private void OnToggleLanguage()
        {
            SaveLanguageSettings();
            MessageBox.Show(Strings.ToggleLanguage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void OnResetSettings(object sender, EventArgs e)
        {
            Settings.Default.Reset();
            Settings.Default.Save();
        }

        /// <summary>
        /// Only changes the configured database directory; the message tells the user the change
        /// takes effect later.
        /// </summary>
        private void OnSelectDatabase(object sender, EventArgs e)
        {
            if (!Program.Context.IsConnected())
            {
                return;
            }

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton = false;
            dialog.SelectedPath = edtDatabasePath.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo databaseDirectory = new DirectoryInfo(dialog.SelectedPath);
                if (!databaseDirectory.Exists)
                {
                    MessageBox.Show(Strings.AbsentFolder, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                edtDatabasePath.Text = databaseDirectory.FullName;
                SystemConfiguration.SetDatabaseDirectory(databaseDirectory.FullName);
                MessageBox.Show(Strings.SelectDatabase, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void OnSelectBackUpFolder(object sender, EventArgs e)
        {
            SelectBackUpFolder();
        }

        private void OnCreateBackUpCopy(object sender, EventArgs e)
        {
            if (!Program.Context.IsConnected())
            {
                return;
            }

            // With no backup folder configured, the user is asked to pick one first; cancelling
            // that dialog cancels the backup.
            if (string.IsNullOrEmpty(Settings.Default.BackUpFolder) && !SelectBackUpFolder())
            {
                return;
            }

            DirectoryInfo directory = new DirectoryInfo(Settings.Default.BackUpFolder);
            if (!directory.Exists)
            {
                MessageBox.Show(Strings.AbsentFolder, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Program.Context.ServerAdministrator.CreateBackUp(directory);
            }
            catch (Exception exception)
            {
                Report.Exception(exception);
                return;
            }
            MessageBox.Show(Strings.BackUpSucceeded, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Restore, clear tasks and clear all follow the same order: detach the tree, change the
        /// database, restart the server, log in again and reattach. Skipping the detach or login
        /// leaves the tree bound to a stopped server.
        /// </summary>
        private void OnRestoreBackUpCopy(object sender, EventArgs e)
        {
            if (!Program.Context.IsConnected())
            {
                return;
            }

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Settings.Default.BackUpFolder;
            dialog.ShowNewFolderButton = true;
            // A restore happens only when the chosen folder exists; otherwise nothing happens and
            // no message is shown.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo directory = new DirectoryInfo(dialog.SelectedPath);
                if (directory.Exists)
                {
                    Disconnect();
                    Program.Context.ServerAdministrator.RestoreBackUp(directory);
                    ConnectionManager.RestartServer();
                    ConnectionManager.Login(Program.Context);
                    Program.Communicator.SetIsServer(); // the restarted server has to be told again that it writes the files
                    Connect();
                    MessageBox.Show(Strings.DatabaseRestored, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Stores the chosen folder in user settings and refreshes the administration tab so the
        /// new path shows; returns false when the dialog is cancelled.
        /// </summary>
        private bool SelectBackUpFolder()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Settings.Default.BackUpFolder;
            dialog.ShowNewFolderButton = true;
            dialog.Description = Strings.SelectBackupFolder;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.BackUpFolder = dialog.SelectedPath;
                Settings.Default.Save();
                Administration_Load();
                return true;
            }

            return false;
        }

        private void OnClearTasks(object sender, EventArgs e)
        {
            if (!Program.Context.IsConnected())
            {
                return;
            }

            Disconnect();
            Program.Context.ServerAdministrator.ClearTasks();
            ConnectionManager.RestartServer();
            ConnectionManager.Login(Program.Context);
            Program.Communicator.SetIsServer(); // the restarted server has to be told again that it writes the files
            Connect();
        }

        private void OnClearAll(object sender, EventArgs e)
        {
            if (!Program.Context.IsConnected())
            {
                return;
            }

            // Yes refills the database with defaults, No clears it empty, Cancel aborts before
            // anything is detached.
            DialogResult fillWithDefaults = MessageBox.Show(Strings.RestoreDefaultDatabase, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (fillWithDefaults == DialogResult.Cancel)
            {
                return;
            }

            Disconnect();
            Program.Context.ServerAdministrator.ClearAll(fillWithDefaults == DialogResult.Yes);
            ConnectionManager.RestartServer();
            ConnectionManager.Login(Program.Context);
            Program.Communicator.SetIsServer(); // the restarted server has to be told again that it writes the files
            Connect();
        }

        private void ApplyConfiguration(object sender, EventArgs e)
        {
            Program.Context.ServerAdministrator.ApplyConfiguration(this);
        }

        /// <summary>
        /// Index 0 is ru and 1 is en, the same order Administration_Load uses; with no selection
        /// this throws.
        /// </summary>
        string IDatabaseConfigurator.Locale
        {
            get
            {
                switch (cmbLocale.SelectedIndex)
                {
                    case 0:
                        return "ru";
                    case 1:
                        return "en";
                    default:
                        throw new Exception("Unsupported locale.");
                }
            }
        }

        string IDatabaseConfigurator.Version
        {
            get { return edtVersion.Text; }
        }

        /// <summary>
        /// Keeps exactly one sheet option checked and stores the value in the server settings right
        /// away.
        /// </summary>
        private void OnToggleSheetSeparation(uint separation)
        {
            chkSheetNoSeparation.Checked = separation == 0;
            chkSheetSeparation0.Checked = separation == 1;
            chkSheetSeparation1.Checked = separation == 2;
            chkSheetSeparation2.Checked = separation == 3;

            ServerSettings.Default.SheetSeparation = separation;
            ServerSettings.Default.Save();
            MessageBox.Show(Strings.SeparateMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void SheetNoSeparate(object sender, EventArgs e)
        {
            OnToggleSheetSeparation(0);
        }

        private void SheetSeparate0(object sender, EventArgs e)
        {
            OnToggleSheetSeparation(1);
        }

        private void SheetSeparate1(object sender, EventArgs e)
        {
            OnToggleSheetSeparation(2);
        }

        private void SheetSeparate2(object sender, EventArgs e)
        {
            OnToggleSheetSeparation(3);
        }

        /// <summary>
        /// Same as the sheet version, with one extra option at value 4.
        /// </summary>
        private void OnToggleShapeSeparation(uint separation)
        {
            chkShapeNoSeparation.Checked = separation == 0;
            chkShapeSeparation0.Checked = separation == 1;
            chkShapeSeparation1.Checked = separation == 2;
            chkShapeSeparation2.Checked = separation == 3;
            chkShapeSeparation3.Checked = separation == 4;

            ServerSettings.Default.ShapeSeparation = separation;
            ServerSettings.Default.Save();

            MessageBox.Show(Strings.SeparateMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShapeNoSeparate(object sender, EventArgs e)
        {
            OnToggleShapeSeparation(0);
        }

        private void ShapeSeparate0(object sender, EventArgs e)
        {
            OnToggleShapeSeparation(1);
        }

        private void ShapeSeparate1(object sender, EventArgs e)
        {
            OnToggleShapeSeparation(2);
        }

        private void ShapeSeparate2(object sender, EventArgs e)
        {
            OnToggleShapeSeparation(3);
        }

        private void ShapeSeparate3(object sender, EventArgs e)
        {
            OnToggleShapeSeparation(4);
        }

        /// <summary>
        /// The defect list element is written only when the scrap has defects.
        /// </summary>
        private void WriteDefects(XmlWriter writer, ISheetScrap scrap)
        {
            List<IDefect> defectList = scrap.DefectList;
            if (defectList.Count == 0)
            {
                return;
            }

            writer.WriteStartElement("ScrapDefectList");
            for (int i = 0; i < defectList.Count; i++)
            {
                writer.WriteStartElement("ScrapDefect");
                IDefect defectNode = defectList[i];

                writer.WriteAttributeString("id", defectNode.ID.ToString());
                writer.WriteAttributeString("X", defectNode.X.ToString());
                writer.WriteAttributeString("Y", defectNode.Y.ToString());
                writer.WriteAttributeString("W", defectNode.W.ToString());
                writer.WriteAttributeString("H", defectNode.H.ToString());

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WriteSheetScrap(XmlWriter writer, ISheetBillet billet)
        {
            List<ISheetScrap> scrapSet = Program.Context.ScrapList(billet.ID);
            if (scrapSet.Count > 0)
            {
                writer.WriteStartElement("SheetScraps");
                for (int i = 0; i < scrapSet.Count; i++)
                {
                    writer.WriteStartElement("Scrap");
                    ISheetScrap scrap = scrapSet[i];

                    writer.WriteAttributeString("id", scrap.ID.ToString());
                    // A negative reserved quantity is set to zero on the scrap object itself, not
                    // only in the file.
                    if (scrap.ReservedQuantity < 0)
                    {
                        scrap.ReservedQuantity = 0;
                    }
                    writer.WriteAttributeString("ScrapReserved", scrap.ReservedQuantity.ToString());
                    writer.WriteAttributeString("ScrapFree", scrap.FreeQuantity.ToString());

                    writer.WriteAttributeString("ScrapWaneLeft", scrap.Wane.Left.ToString(MeasureSystem.Millimeter, "C"));
                    writer.WriteAttributeString("ScrapWaneTop", scrap.Wane.Top.ToString(MeasureSystem.Millimeter, "C"));
                    writer.WriteAttributeString("ScrapWaneRight", scrap.Wane.Right.ToString(MeasureSystem.Millimeter, "C"));
                    writer.WriteAttributeString("ScrapWaneBottom", scrap.Wane.Bottom.ToString(MeasureSystem.Millimeter, "C"));

                    WriteDefects(writer, scrap);

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        private void WriteSheetBillet(XmlWriter writer, ISheetBillet billet)
        {
            writer.WriteStartElement("SheetBillet");
            writer.WriteAttributeString("id", billet.ID.ToString());
            writer.WriteAttributeString("name", billet.Material.Name);
            writer.WriteAttributeString("thickness", billet.Material.Thickness.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("size", billet.Dimension.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("WaneLeft", billet.Wane.Left.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("WaneTop", billet.Wane.Top.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("WaneRight", billet.Wane.Right.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("WaneBottom", billet.Wane.Bottom.ToString(MeasureSystem.Millimeter, "C"));
            WriteSheetScrap(writer, billet);
            writer.WriteEndElement();
        }

        private void WriteSheetMaterials(XmlWriter writer)
        {
            writer.WriteStartElement("SheetMaterials");

            List<ISheetMaterial> sheetMaterials = Program.Context.SheetMaterials();
            for (int i = 0; i < sheetMaterials.Count; i++)
            {
                // The casts assume every material in the context is the concrete SheetMaterial or
                // ShapeMaterial type.
                List<ISheetBillet> billets = ((SheetMaterial)sheetMaterials[i]).Billets;
                for (int j = 0; j < billets.Count; j++)
                {
                    ISheetBillet billet = billets[j];
                    WriteSheetBillet(writer, billet);
                }
            }
            writer.WriteEndElement();
        }

        private void WriteShapeBillet(XmlWriter writer, IShapeBillet billet)
        {
            writer.WriteStartElement("ShapeBillet");
            writer.WriteAttributeString("id", billet.ID.ToString());
            writer.WriteAttributeString("name", billet.Material.Name);
            writer.WriteAttributeString("thickness", billet.Material.Thickness.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("Width", billet.Material.Width.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("Length", billet.Length.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("StartWane", billet.StartWane.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteAttributeString("EndWane", billet.EndWane.ToString(MeasureSystem.Millimeter, "C"));
            writer.WriteEndElement();
        }

        private void WriteShapeMaterials(XmlWriter writer)
        {
            writer.WriteStartElement("ShapeMaterials");

            List<IShapeMaterial> shapeMaterials = Program.Context.ShapeMaterials();
            for (int i = 0; i < shapeMaterials.Count; i++)
            {
                List<IShapeBillet> billets = ((ShapeMaterial)shapeMaterials[i]).Billets;
                for (int j = 0; j < billets.Count; j++)
                {
                    IShapeBillet billet = billets[j];
                    WriteShapeBillet(writer, billet);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes all sheet billets with their scraps and all profile billets into one XML file
        /// chosen by the user; write errors are reported in a message box instead of being thrown.
        /// </summary>
        private void OnStatistics(object sender, EventArgs e)
        {

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = "c:\\\\";
            dialog.Filter = Strings.XmlOnlyDialogFilter;
            dialog.FileName = Strings.SaveMaterialsDefaultName + " " + DateTime.Now.Date.ToShortDateString().Replace('/', '.');
            dialog.AddExtension = true;
            dialog.RestoreDirectory = true;
            dialog.CreatePrompt = false;
            dialog.OverwritePrompt = true;
            dialog.SupportMultiDottedExtensions = true;
            dialog.Title = Strings.SaveMaterialsPrompt;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                Stream stream = dialog.OpenFile();
                // OpenFile can return null, in which case nothing is written and no message is
                // shown.
                if (stream != null)
                {
                    using (stream)
                    {
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.Indent = true;
                        settings.IndentChars = " ";

                        using (XmlWriter writer = XmlWriter.Create(stream, settings))
                        {
                            writer.WriteStartDocument(true);

                            writer.WriteStartElement("Materials");
                            WriteSheetMaterials(writer);
                            WriteShapeMaterials(writer);
                            writer.WriteEndElement();

                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.FileWriteError + ex.Message);
            }
        }

        /// <summary>
        /// Saves the tree edits; in standalone mode memory-only updates are switched off during
        /// ApplyChanges so the changes are written through, then the previous flag is restored.
        /// </summary>
        private void OnSave(object sender, EventArgs e)
        {
            Cursor cursor = Cursor;
            Cursor = Cursors.WaitCursor;
            bool memoryUpdatedFlag = Program.Context.MemoryOnlyUpdate;

            if (!Program.Communicator.Net)
            {
                Program.Context.MemoryOnlyUpdate = false;
            }
            assetsTree.ApplyChanges();
            // The flag is only set back when it was true before; when it was false it stays false,
            // which is the value set above anyway.
            if (memoryUpdatedFlag)
            {
                Program.Context.MemoryOnlyUpdate = memoryUpdatedFlag;

            }
            Cursor = cursor;
        }

        private void OnUndo(object sender, EventArgs e)
        {
            Cursor cursor = Cursor;
            Cursor = Cursors.WaitCursor;
            assetsTree.CancelChanges();
            Cursor = cursor;
        }

        /// <summary>
        /// Shows the text returned by the repair in the start-up error box; an empty result leaves
        /// the box hidden as before.
        /// </summary>
        private void OnScrapsRepair(object sender, EventArgs e)
        {
            edtStartUpError.Text = Program.Context.ScrapsRepair();
            if (!string.IsNullOrEmpty(edtStartUpError.Text))
            {
                edtStartUpError.Visible = true;
                txtStartUpError.Visible = true;
             }
        
        }
        public void StopTimer()
        {
            _timer.Stop();
        }
        private void OnTimer(object sender, EventArgs args)
        {
            // The timer is stopped while the queue is drained so a long batch of messages cannot
            // cause overlapping ticks; it is restarted when the pass ends with a one-second interval.
            _timer.Stop();
            try
            {

            while (ContainsLogs())
            {
                string val = GetNextMsg();
                Guid id = Guid.Empty;

                // The first character of each queued message is a code, not text: its numeric char
                // value is compared against NetManager.ErrorCode values.
                int error_no = val[0];

                // All model changes from network messages are made under this lock.
                lock (_eventLocker)
                {
                    if (error_no == (int)NetManager.ErrorCode.EDIT_LOCK ||
                        error_no == (int)NetManager.ErrorCode.EDIT_UNLOCK)
                    {
                        //edit lock and unlock
                        string sID = val.Substring(1, 36);
                       
                        id = new Guid(sID);
                        if (id != Guid.Empty)
                        {
                            //user id
                            sID = val.Substring(38);
                            // String.Trim returns a new string, so this call leaves sID unchanged
                            // and the Guid constructor receives the text with any surrounding
                            // whitespace.
                            sID.Trim();
                            Guid userId = new Guid(sID);
                            {
                                if (Program.Context != null)
                                {
                                    if (Program.Context.ObjectExist<ILocked>(id))
                                    {
                                        ILocked lockedObject = Program.Context.GetObject<ILocked>(id);
                                        if (lockedObject != null)
                                        {
                                            if (error_no == (int)NetManager.ErrorCode.EDIT_LOCK)
                                                lockedObject.LockUser = userId;
                                            else if (error_no == (int)NetManager.ErrorCode.EDIT_UNLOCK)
                                                lockedObject.ModifyUser = userId;
                                        }
                                    }
                                }
                            }
                        }
                       
                    }
                    else if ((int)NetManager.ErrorCode.EDIT_END == error_no)
                    {
                        string sID = val.Substring(1, 36);
                        Guid entityId = new Guid(sID);
                        if (entityId != Guid.Empty)
                        {
                            sID = val.Substring(38);
                            sID.Trim();
                            Guid entityType = new Guid(sID);
                            Program.Communicator.UpdateEntity(entityId, entityType);                        
                        }
                    }
                    else if ((int)NetManager.ErrorCode.DELETE == error_no)
                    {
                        string sID = val.Substring(1, 36);

                        id = new Guid(sID);
                        if (Program.Context != null)
                        {
                            if (Program.Context.ObjectExist<IUnique>(id))
                            {
                                IUnique unique = Program.Context.GetObject<IUnique>(id);
                                Program.Context.DeleteEntity(unique, out sID);
                            }
                        }
                    }
                    else if ((int)NetManager.ErrorCode.SHEET_EDIT == error_no)
                    {
                        string sID = val.Substring(1, 36);
                        id = new Guid(sID);
                        if (id != Guid.Empty)
                        {
                            sID = val.Substring(38);
                            sID.Trim();

                            int lockCount = (int)new drarebex.ui.ArithmeticParser().Parse(sID);
                            SheetBillet billet = Program.Context.GetObject<SheetBillet>(id);
                            if (billet != null)
                            {
                                billet.LockedCounter = lockCount;
                            }
                        }
                    }
                    else if ((int)NetManager.ErrorCode.SHEET_STATISTIC_LOCK == error_no)
                    {
                        string sID = val.Substring(1);
                        id = new Guid(sID);
                        if (id != Guid.Empty)
                        {
                            GetScrapSetLockedList(id);
                        }
                        
                    }
                    else if ((int)NetManager.ErrorCode.SHEET_STATISTIC_UNLOCK == error_no)
                    {
                        string sID = val.Substring(1, 36);
                        id = new Guid(sID);
                        if (id != Guid.Empty)
                        {
                            // This message layout is code, 36-character GUID, the free count from
                            // index 37 up to the first space, then the reserved count after that
                            // space.
                            int index = val.IndexOf(' ', 37);
                            if (index < 0)
                            {
                                // A message without the space is skipped and the next queued
                                // message is handled.
                                continue;
                            }

                            sID = val.Substring(37, index - 37);

                            int free = Parser.ParseInt(sID);
                            sID = val.Substring(index + 1);
                            int reserved = Parser.ParseInt(sID);
                            // A negative reserved count from another user is shown as zero, as the
                            // XML export does for scraps.
                            if (reserved < 0)
                            {
                                reserved = 0;
                            }

                            // GetObject may return null for an unknown id; such a message is
                            // skipped.
                            SheetScrapSet set = Program.Context.GetObject<SheetScrapSet>(id);
                            if (set == null)
                            {
                                continue;
                            }

                            set.FreeQuantity = free;
                            if (reserved < 0)
                            {
                                reserved = 0;
                            }
                            set.ReservedQuantity = reserved;
                            GetScrapSetLockedList(id);
                            assetsTree.UpdateImageIndex(id);
                        }
                    }

                    // Only lock and unlock messages change the tree node icon here; the other
                    // message kinds refresh the entity view below or update icons themselves.
                    if (error_no == (int)NetManager.ErrorCode.EDIT_LOCK ||
                        error_no == (int)NetManager.ErrorCode.EDIT_UNLOCK)
                    {

                        {
                            assetsTree.UpdateImageIndex(id);
                            assetsTree.Update();
                        }
                    }

                    assetsTree.UpdateEntityView();
                }
            }
            }
            finally
            {
                _timer.Interval = 1000;
                _timer.Start();
            }
        }
        public void LaunchTimer()
        {
            _timer.Interval = 1000;
            _timer.Start();
        }

        /// <summary>
        /// The queue is shared with ListenerLog, so every access goes through _stackLocker.
        /// </summary>
        private static bool ContainsLogs()
        {
            lock (_stackLocker)
            {
                return _queue.Count > 0;
            }
        }
        private static string GetNextMsg()
        {
            lock (_stackLocker)
            {
                return _queue.Dequeue();
            }
        }

        /// <summary>
        /// Called by the communicator, possibly from another thread; messages are only queued here
        /// and applied later on the UI thread by OnTimer.
        /// </summary>
        private static void ListenerLog(string str)
        {
            lock (_stackLocker)
            {
                _queue.Enqueue(str);
            }
        }

        /// <summary>
        /// Replaces the locked-entry list of the scrap set with the one fetched from the
        /// communicator; does nothing when the set is not in the local context.
        /// </summary>
        public static void GetScrapSetLockedList(Guid scrapsetId)
        {
            // The list is fetched before the null check, so the communicator is queried even for
            // sets that are not loaded.
            var locked = Program.Communicator.GetScrapSetLockedList(scrapsetId);
            SheetScrapSet set = Program.Context.GetObject<SheetScrapSet>(scrapsetId);
            if (set == null)
            {
                return;
            }
            set._lockeds = locked;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseManager));
            assetPageSplitter = new SplitContainer();
            btnRevert = new Button();
            btnSave = new Button();
            btnAdd = new Button();
            btnDelete = new Button();
            btnExpandNodes = new Button();
            btnCollapseNodes = new Button();
            assetsTreeImageList = new ImageList(components);
            machinesManufacturesIcons = new ImageList(components);
            statusStrip = new StatusStrip();
            entityContextMenu = new ContextMenuStrip(components);
            newToolStripMenuItem = new ToolStripMenuItem();
            createCopyToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            removeToolStripMenuItem = new ToolStripMenuItem();
            tabCtrl = new TabControl();
            tabPageMaterials = new TabPage();
            tabPageAdministrator = new TabPage();
            btnScrapsRepair = new Button();
            btnClearSettings = new Button();
            btnClearTask = new Button();
            edtStartUpError = new TextBox();
            btnClearAll = new Button();
            txtStartUpError = new Label();
            grpDatabase = new GroupBox();
            btnApply = new Button();
            edtVersion = new TextBox();
            txtDatabaseVersion = new Label();
            cmbLocale = new ComboBox();
            txtDatabaseLocale = new Label();
            btnMoveDatabase = new Button();
            btnRestore = new Button();
            edtBackUpFolder = new TextBox();
            label1 = new Label();
            label2 = new Label();
            edtDatabasePath = new TextBox();
            btnPickBackUpFolder = new Button();
            btnCreateBackup = new Button();
            toolTip1 = new ToolTip(components);
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            menuItemLanguage = new ToolStripMenuItem();
            langRussian = new ToolStripMenuItem();
            langEnglish = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            materialStatisticsToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            settingsStripMenuItem = new ToolStripMenuItem();
            sheetMaterialsToolStripMenuItem = new ToolStripMenuItem();
            chkSheetNoSeparation = new ToolStripMenuItem();
            chkSheetSeparation0 = new ToolStripMenuItem();
            chkSheetSeparation1 = new ToolStripMenuItem();
            chkSheetSeparation2 = new ToolStripMenuItem();
            shapeMaterialsToolStripMenuItem = new ToolStripMenuItem();
            chkShapeNoSeparation = new ToolStripMenuItem();
            chkShapeSeparation0 = new ToolStripMenuItem();
            chkShapeSeparation1 = new ToolStripMenuItem();
            chkShapeSeparation2 = new ToolStripMenuItem();
            chkShapeSeparation3 = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem1 = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            assetsTree = new AssetTree();
            assetPageSplitter.Panel1.SuspendLayout();
            assetPageSplitter.SuspendLayout();
            entityContextMenu.SuspendLayout();
            tabCtrl.SuspendLayout();
            tabPageMaterials.SuspendLayout();
            tabPageAdministrator.SuspendLayout();
            grpDatabase.SuspendLayout();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // assetPageSplitter
            // 
            assetPageSplitter.BackColor = Color.Transparent;
            resources.ApplyResources(assetPageSplitter, "assetPageSplitter");
            assetPageSplitter.Name = "assetPageSplitter";
            assetPageSplitter.Panel1.Controls.Add(btnRevert);
            assetPageSplitter.Panel1.Controls.Add(btnSave);
            assetPageSplitter.Panel1.Controls.Add(btnAdd);
            assetPageSplitter.Panel1.Controls.Add(btnDelete);
            assetPageSplitter.Panel1.Controls.Add(btnExpandNodes);
            assetPageSplitter.Panel1.Controls.Add(btnCollapseNodes);
            assetPageSplitter.Panel1.Controls.Add(assetsTree);
            resources.ApplyResources(assetPageSplitter.Panel2, "assetPageSplitter.Panel2");
            assetPageSplitter.Panel2.BackColor = SystemColors.Control;
            // 
            // btnRevert
            // 
            resources.ApplyResources(btnRevert, "btnRevert");
            btnRevert.Image = Resources.undo;
            btnRevert.Name = "btnRevert";
            toolTip1.SetToolTip(btnRevert, resources.GetString("btnRevert.ToolTip"));
            btnRevert.UseVisualStyleBackColor = true;
            btnRevert.Click += OnUndo;
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Image = Resources.save;
            btnSave.Name = "btnSave";
            toolTip1.SetToolTip(btnSave, resources.GetString("btnSave.ToolTip"));
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += OnSave;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Image = Resources.add;
            btnAdd.Name = "btnAdd";
            toolTip1.SetToolTip(btnAdd, resources.GetString("btnAdd.ToolTip"));
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += OnNewAsset;
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.Image = Resources.delete;
            btnDelete.Name = "btnDelete";
            toolTip1.SetToolTip(btnDelete, resources.GetString("btnDelete.ToolTip"));
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += OnDeleteAsset;
            // 
            // btnExpandNodes
            // 
            resources.ApplyResources(btnExpandNodes, "btnExpandNodes");
            btnExpandNodes.Image = Resources.expanded;
            btnExpandNodes.Name = "btnExpandNodes";
            toolTip1.SetToolTip(btnExpandNodes, resources.GetString("btnExpandNodes.ToolTip"));
            btnExpandNodes.UseVisualStyleBackColor = true;
            btnExpandNodes.Click += OnExpandAssetTree;
            // 
            // btnCollapseNodes
            // 
            resources.ApplyResources(btnCollapseNodes, "btnCollapseNodes");
            btnCollapseNodes.Image = Resources.collapsed;
            btnCollapseNodes.Name = "btnCollapseNodes";
            toolTip1.SetToolTip(btnCollapseNodes, resources.GetString("btnCollapseNodes.ToolTip"));
            btnCollapseNodes.UseVisualStyleBackColor = true;
            btnCollapseNodes.Click += OnCollapseAssetTree;
            // 
            // assetsTreeImageList
            // 
            assetsTreeImageList.ImageStream = (ImageListStreamer)resources.GetObject("assetsTreeImageList.ImageStream");
            assetsTreeImageList.TransparentColor = Color.Transparent;
            assetsTreeImageList.Images.SetKeyName(0, "folder.png");
            assetsTreeImageList.Images.SetKeyName(1, "empty_x16.png");
            assetsTreeImageList.Images.SetKeyName(2, "checked-out.png");
            assetsTreeImageList.Images.SetKeyName(3, "pencil.png");
            assetsTreeImageList.Images.SetKeyName(4, "pencil_checked.png");
            assetsTreeImageList.Images.SetKeyName(5, "locked.png");
            // 
            // machinesManufacturesIcons
            // 
            machinesManufacturesIcons.ImageStream = (ImageListStreamer)resources.GetObject("machinesManufacturesIcons.ImageStream");
            machinesManufacturesIcons.TransparentColor = Color.Transparent;
            machinesManufacturesIcons.Images.SetKeyName(0, "altendorf_ico.png");
            // 
            // statusStrip
            // 
            resources.ApplyResources(statusStrip, "statusStrip");
            statusStrip.Name = "statusStrip";
            // 
            // entityContextMenu
            // 
            entityContextMenu.Items.AddRange(new ToolStripItem[] { newToolStripMenuItem, createCopyToolStripMenuItem, toolStripSeparator2, removeToolStripMenuItem });
            entityContextMenu.Name = "entityContextMenu";
            resources.ApplyResources(entityContextMenu, "entityContextMenu");
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(newToolStripMenuItem, "newToolStripMenuItem");
            // 
            // createCopyToolStripMenuItem
            // 
            createCopyToolStripMenuItem.Name = "createCopyToolStripMenuItem";
            resources.ApplyResources(createCopyToolStripMenuItem, "createCopyToolStripMenuItem");
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // removeToolStripMenuItem
            // 
            removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(removeToolStripMenuItem, "removeToolStripMenuItem");
            // 
            // tabCtrl
            // 
            resources.ApplyResources(tabCtrl, "tabCtrl");
            tabCtrl.Controls.Add(tabPageMaterials);
            tabCtrl.Controls.Add(tabPageAdministrator);
            tabCtrl.HotTrack = true;
            tabCtrl.Name = "tabCtrl";
            tabCtrl.SelectedIndex = 0;
            // 
            // tabPageMaterials
            // 
            tabPageMaterials.BackColor = SystemColors.Control;
            tabPageMaterials.Controls.Add(assetPageSplitter);
            resources.ApplyResources(tabPageMaterials, "tabPageMaterials");
            tabPageMaterials.Name = "tabPageMaterials";
            // 
            // tabPageAdministrator
            // 
            tabPageAdministrator.Controls.Add(btnScrapsRepair);
            tabPageAdministrator.Controls.Add(btnClearSettings);
            tabPageAdministrator.Controls.Add(btnClearTask);
            tabPageAdministrator.Controls.Add(edtStartUpError);
            tabPageAdministrator.Controls.Add(btnClearAll);
            tabPageAdministrator.Controls.Add(txtStartUpError);
            tabPageAdministrator.Controls.Add(grpDatabase);
            resources.ApplyResources(tabPageAdministrator, "tabPageAdministrator");
            tabPageAdministrator.Name = "tabPageAdministrator";
            tabPageAdministrator.UseVisualStyleBackColor = true;
            // 
            // btnScrapsRepair
            // 
            resources.ApplyResources(btnScrapsRepair, "btnScrapsRepair");
            btnScrapsRepair.Name = "btnScrapsRepair";
            toolTip1.SetToolTip(btnScrapsRepair, resources.GetString("btnScrapsRepair.ToolTip"));
            btnScrapsRepair.UseVisualStyleBackColor = true;
            btnScrapsRepair.Click += OnScrapsRepair;
            // 
            // btnClearSettings
            // 
            resources.ApplyResources(btnClearSettings, "btnClearSettings");
            btnClearSettings.Name = "btnClearSettings";
            toolTip1.SetToolTip(btnClearSettings, resources.GetString("btnClearSettings.ToolTip"));
            btnClearSettings.UseVisualStyleBackColor = true;
            btnClearSettings.Click += OnResetSettings;
            // 
            // btnClearTask
            // 
            resources.ApplyResources(btnClearTask, "btnClearTask");
            btnClearTask.Name = "btnClearTask";
            toolTip1.SetToolTip(btnClearTask, resources.GetString("btnClearTask.ToolTip"));
            btnClearTask.UseVisualStyleBackColor = true;
            btnClearTask.Click += OnClearTasks;
            // 
            // edtStartUpError
            // 
            edtStartUpError.BackColor = SystemColors.ControlLightLight;
            resources.ApplyResources(edtStartUpError, "edtStartUpError");
            edtStartUpError.Name = "edtStartUpError";
            edtStartUpError.ReadOnly = true;
            // 
            // btnClearAll
            // 
            resources.ApplyResources(btnClearAll, "btnClearAll");
            btnClearAll.Name = "btnClearAll";
            toolTip1.SetToolTip(btnClearAll, resources.GetString("btnClearAll.ToolTip"));
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += OnClearAll;
            // 
            // txtStartUpError
            // 
            resources.ApplyResources(txtStartUpError, "txtStartUpError");
            txtStartUpError.Name = "txtStartUpError";
            // 
            // grpDatabase
            // 
            grpDatabase.Controls.Add(btnApply);
            grpDatabase.Controls.Add(edtVersion);
            grpDatabase.Controls.Add(txtDatabaseVersion);
            grpDatabase.Controls.Add(cmbLocale);
            grpDatabase.Controls.Add(txtDatabaseLocale);
            grpDatabase.Controls.Add(btnMoveDatabase);
            grpDatabase.Controls.Add(btnRestore);
            grpDatabase.Controls.Add(edtBackUpFolder);
            grpDatabase.Controls.Add(label1);
            grpDatabase.Controls.Add(label2);
            grpDatabase.Controls.Add(edtDatabasePath);
            grpDatabase.Controls.Add(btnPickBackUpFolder);
            grpDatabase.Controls.Add(btnCreateBackup);
            resources.ApplyResources(grpDatabase, "grpDatabase");
            grpDatabase.Name = "grpDatabase";
            grpDatabase.TabStop = false;
            // 
            // btnApply
            // 
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.Name = "btnApply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += ApplyConfiguration;
            // 
            // edtVersion
            // 
            resources.ApplyResources(edtVersion, "edtVersion");
            edtVersion.Name = "edtVersion";
            // 
            // txtDatabaseVersion
            // 
            resources.ApplyResources(txtDatabaseVersion, "txtDatabaseVersion");
            txtDatabaseVersion.Name = "txtDatabaseVersion";
            // 
            // cmbLocale
            // 
            cmbLocale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLocale.FormattingEnabled = true;
            cmbLocale.Items.AddRange(new object[] { resources.GetString("cmbLocale.Items"), resources.GetString("cmbLocale.Items1") });
            resources.ApplyResources(cmbLocale, "cmbLocale");
            cmbLocale.Name = "cmbLocale";
            // 
            // txtDatabaseLocale
            // 
            resources.ApplyResources(txtDatabaseLocale, "txtDatabaseLocale");
            txtDatabaseLocale.Name = "txtDatabaseLocale";
            // 
            // btnMoveDatabase
            // 
            resources.ApplyResources(btnMoveDatabase, "btnMoveDatabase");
            btnMoveDatabase.Name = "btnMoveDatabase";
            toolTip1.SetToolTip(btnMoveDatabase, resources.GetString("btnMoveDatabase.ToolTip"));
            btnMoveDatabase.UseVisualStyleBackColor = true;
            btnMoveDatabase.Click += OnSelectDatabase;
            // 
            // btnRestore
            // 
            resources.ApplyResources(btnRestore, "btnRestore");
            btnRestore.Name = "btnRestore";
            btnRestore.UseVisualStyleBackColor = true;
            btnRestore.Click += OnRestoreBackUpCopy;
            // 
            // edtBackUpFolder
            // 
            edtBackUpFolder.BackColor = SystemColors.ControlLight;
            resources.ApplyResources(edtBackUpFolder, "edtBackUpFolder");
            edtBackUpFolder.Name = "edtBackUpFolder";
            edtBackUpFolder.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // edtDatabasePath
            // 
            edtDatabasePath.BackColor = SystemColors.ControlLight;
            resources.ApplyResources(edtDatabasePath, "edtDatabasePath");
            edtDatabasePath.Name = "edtDatabasePath";
            edtDatabasePath.ReadOnly = true;
            // 
            // btnPickBackUpFolder
            // 
            resources.ApplyResources(btnPickBackUpFolder, "btnPickBackUpFolder");
            btnPickBackUpFolder.Name = "btnPickBackUpFolder";
            toolTip1.SetToolTip(btnPickBackUpFolder, resources.GetString("btnPickBackUpFolder.ToolTip"));
            btnPickBackUpFolder.UseVisualStyleBackColor = true;
            btnPickBackUpFolder.Click += OnSelectBackUpFolder;
            // 
            // btnCreateBackup
            // 
            resources.ApplyResources(btnCreateBackup, "btnCreateBackup");
            btnCreateBackup.Name = "btnCreateBackup";
            toolTip1.SetToolTip(btnCreateBackup, resources.GetString("btnCreateBackup.ToolTip"));
            btnCreateBackup.UseVisualStyleBackColor = true;
            btnCreateBackup.Click += OnCreateBackUpCopy;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, settingsStripMenuItem, helpToolStripMenuItem });
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuItemLanguage, toolStripSeparator1, materialStatisticsToolStripMenuItem, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // menuItemLanguage
            // 
            menuItemLanguage.DropDownItems.AddRange(new ToolStripItem[] { langRussian, langEnglish });
            menuItemLanguage.Image = Resources.language;
            menuItemLanguage.Name = "menuItemLanguage";
            resources.ApplyResources(menuItemLanguage, "menuItemLanguage");
            // 
            // langRussian
            // 
            resources.ApplyResources(langRussian, "langRussian");
            langRussian.Checked = true;
            langRussian.CheckState = CheckState.Checked;
            langRussian.Name = "langRussian";
            langRussian.Click += OnSetRussian;
            // 
            // langEnglish
            // 
            langEnglish.Name = "langEnglish";
            resources.ApplyResources(langEnglish, "langEnglish");
            langEnglish.Click += OnSetEnglish;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // materialStatisticsToolStripMenuItem
            // 
            materialStatisticsToolStripMenuItem.Name = "materialStatisticsToolStripMenuItem";
            resources.ApplyResources(materialStatisticsToolStripMenuItem, "materialStatisticsToolStripMenuItem");
            materialStatisticsToolStripMenuItem.Click += OnStatistics;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(exitToolStripMenuItem, "exitToolStripMenuItem");
            exitToolStripMenuItem.Click += OnClose;
            // 
            // settingsStripMenuItem
            // 
            settingsStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { sheetMaterialsToolStripMenuItem, shapeMaterialsToolStripMenuItem });
            settingsStripMenuItem.Name = "settingsStripMenuItem";
            resources.ApplyResources(settingsStripMenuItem, "settingsStripMenuItem");
            // 
            // sheetMaterialsToolStripMenuItem
            // 
            sheetMaterialsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { chkSheetNoSeparation, chkSheetSeparation0, chkSheetSeparation1, chkSheetSeparation2 });
            sheetMaterialsToolStripMenuItem.Name = "sheetMaterialsToolStripMenuItem";
            resources.ApplyResources(sheetMaterialsToolStripMenuItem, "sheetMaterialsToolStripMenuItem");
            // 
            // chkSheetNoSeparation
            // 
            chkSheetNoSeparation.Name = "chkSheetNoSeparation";
            resources.ApplyResources(chkSheetNoSeparation, "chkSheetNoSeparation");
            chkSheetNoSeparation.Click += SheetNoSeparate;
            // 
            // chkSheetSeparation0
            // 
            chkSheetSeparation0.Name = "chkSheetSeparation0";
            resources.ApplyResources(chkSheetSeparation0, "chkSheetSeparation0");
            chkSheetSeparation0.Click += SheetSeparate0;
            // 
            // chkSheetSeparation1
            // 
            chkSheetSeparation1.Name = "chkSheetSeparation1";
            resources.ApplyResources(chkSheetSeparation1, "chkSheetSeparation1");
            chkSheetSeparation1.Click += SheetSeparate1;
            // 
            // chkSheetSeparation2
            // 
            chkSheetSeparation2.Name = "chkSheetSeparation2";
            resources.ApplyResources(chkSheetSeparation2, "chkSheetSeparation2");
            chkSheetSeparation2.Click += SheetSeparate2;
            // 
            // shapeMaterialsToolStripMenuItem
            // 
            shapeMaterialsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { chkShapeNoSeparation, chkShapeSeparation0, chkShapeSeparation1, chkShapeSeparation2, chkShapeSeparation3 });
            shapeMaterialsToolStripMenuItem.Name = "shapeMaterialsToolStripMenuItem";
            resources.ApplyResources(shapeMaterialsToolStripMenuItem, "shapeMaterialsToolStripMenuItem");
            // 
            // chkShapeNoSeparation
            // 
            chkShapeNoSeparation.Name = "chkShapeNoSeparation";
            resources.ApplyResources(chkShapeNoSeparation, "chkShapeNoSeparation");
            chkShapeNoSeparation.Click += ShapeNoSeparate;
            // 
            // chkShapeSeparation0
            // 
            chkShapeSeparation0.Name = "chkShapeSeparation0";
            resources.ApplyResources(chkShapeSeparation0, "chkShapeSeparation0");
            chkShapeSeparation0.Click += ShapeSeparate0;
            // 
            // chkShapeSeparation1
            // 
            chkShapeSeparation1.Name = "chkShapeSeparation1";
            resources.ApplyResources(chkShapeSeparation1, "chkShapeSeparation1");
            chkShapeSeparation1.Click += ShapeSeparate1;
            // 
            // chkShapeSeparation2
            // 
            chkShapeSeparation2.Name = "chkShapeSeparation2";
            resources.ApplyResources(chkShapeSeparation2, "chkShapeSeparation2");
            chkShapeSeparation2.Click += ShapeSeparate2;
            // 
            // chkShapeSeparation3
            // 
            chkShapeSeparation3.Name = "chkShapeSeparation3";
            resources.ApplyResources(chkShapeSeparation3, "chkShapeSeparation3");
            chkShapeSeparation3.Click += ShapeSeparate3;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { helpToolStripMenuItem1, aboutToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpToolStripMenuItem1
            // 
            helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(helpToolStripMenuItem1, "helpToolStripMenuItem1");
            helpToolStripMenuItem1.Click += OnHelp;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(aboutToolStripMenuItem, "aboutToolStripMenuItem");
            aboutToolStripMenuItem.Click += OnAbout;
            // 
            // assetsTree
            // 
            resources.ApplyResources(assetsTree, "assetsTree");
            assetsTree.ImageList = assetsTreeImageList;
            assetsTree.MultiSelect = false;
            assetsTree.Name = "assetsTree";
            assetsTree.Sorted = true;
            assetsTree.AfterSelect += OnAssetSelected;
            assetsTree.NodeMouseClick += AssetsTreeNodeMouseClick;
            // 
            // DatabaseManager
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(tabCtrl);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip1);
            DoubleBuffered = true;
            MainMenuStrip = menuStrip1;
            Name = "DatabaseManager";
            WindowState = FormWindowState.Maximized;
            Load += DatabaseManager_Load;
            FormClosing += DatabaseManager_FormClosing;
            assetPageSplitter.Panel1.ResumeLayout(false);
            assetPageSplitter.Panel1.PerformLayout();
            assetPageSplitter.ResumeLayout(false);
            entityContextMenu.ResumeLayout(false);
            tabCtrl.ResumeLayout(false);
            tabPageMaterials.ResumeLayout(false);
            tabPageAdministrator.ResumeLayout(false);
            tabPageAdministrator.PerformLayout();
            grpDatabase.ResumeLayout(false);
            grpDatabase.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
