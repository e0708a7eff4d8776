/*
 * Hosts the main window, which shows either a task browser or a task editor in one docked area
 * under a shared toolbar. The constructor wires the browser's buttons and the editor's begin and
 * end events to handlers here. Starting an edit calls RelayControls to show the editor and add the
 * view-mode buttons, and ending it returns to the browser and removes them. In network mode,
 * ListenerLog is handed to the communicator and queues incoming strings under a lock. A one-second
 * UI timer drains that queue and dispatches each message by its first character to update cached
 * entities and the browser.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;
using CyteRel.WinApp;
using CyteRel.Works.Server;
using CyteRel.Works.Core;
using CyteRel.Works.Manager;
namespace CyteRel.bCUT
{
    #region MainForm
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    class MainForm : ErrorHandlingForm
    {
        #region Form Generated Code
        /// <summary>
        /// Created in the constructor, not by InitializeComponent, so it is outside the designer's
        /// control list until RelayControls adds it.
        /// </summary>
        private ManufacturingTaskControl _taskBrowserControl;
        private TaskEditingControl _taskEditingControl;
        /// <summary>
        /// Captured from Text after InitializeComponent has applied resources, so UpdateTitle
        /// always builds on the bare title instead of stacking task names.
        /// </summary>
        private readonly string _title;
        /// <summary>
        /// Must be assigned through CommandLine before the form loads, because OnLoad reads its
        /// Length.
        /// </summary>
        private string[] _commandLine;

        private System.ComponentModel.IContainer components;

        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStrip toolStrip;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ErrorProvider errorProvider;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnInfo;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnAppSettings;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolTip mainFormTips;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorEnd;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnHelp;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnShowMap;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnShowDetails;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnShowBoth;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnToggleTask;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripButton btnReportSettings;
        [Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer _timer;
        #endregion
        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Both controls must exist before the subscriptions below, which bind their members
            // and handlers.
            _taskEditingControl = new TaskEditingControl();
            _taskBrowserControl = new ManufacturingTaskControl();

            // Task browser event handlers
            _taskBrowserControl.btnNewTask.Click += OnNewTask;
            _taskBrowserControl.btnExcel.Click += OnLoadExcel;
            _taskBrowserControl.btnText.Click += OnLoadText;
            _taskBrowserControl.btnXml.Click += OnLoadXml;
            _taskBrowserControl.btnBCUTxml.Click += OnLoadBCUTxml;
            _taskBrowserControl.btnExit.Click += OnExit;
            _taskBrowserControl.EditTask += OnEditTask;
            // Task editing event handlers
            _taskEditingControl.EndEdit += OnEndEdit;
            _taskEditingControl.BeginEdit += OnBeginEdit;
            // Subscribe show/hide task info panel handler to toolbar button
            btnToggleTask.Click += _taskEditingControl.OnToggleTaskPanel;
            // Subscribe view mode selection handlers to toolbar buttons
            btnShowMap.Click += _taskEditingControl.OnShowMap;
            btnShowDetails.Click += _taskEditingControl.OnShowDetails;
            btnShowBoth.Click += _taskEditingControl.OnShowBoth;

            _title = this.Text;

            // Outside network mode the timer is never started and no listener is set, so the queue
            // stays empty.
            if (Program.Communicator.Net)
            {
                _timer.Tick += OnTimer;
                _timer.Interval = 1000;
                _timer.Start();

                // From here on ListenerLog receives the communicator's messages, and OnTimer
                // consumes them on the UI thread.
                Program.Communicator.SetListenerLog(ListenerLog);
                _taskEditingControl.OnTestConnect += _taskBrowserControl.OnConnect;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Licence reading and browser attachment run only with a context; OnClosing detaches
            // under the same condition.
            if (Program.Context != null)
            { new LibViwer().ReadLicence(); _taskBrowserControl.MvcAttach(); }
            // Exactly two arguments with "/x" first load the second as an XML path, e.g. "/x
            // job.xml"; any other argument count shows the browser.
            if (_commandLine.Length == 2)
            {
                if (_commandLine[0] == "/x")
                {
                    _taskEditingControl.LoadFromXml(_commandLine[1]);
                }
            }
            else
                RelayControls(_taskBrowserControl);
        }

        public string[] CommandLine
        {
            get { return _commandLine; }
            set { _commandLine = value; }
        }

        /// <summary>
        /// Example: with a title "bCUT" and task "Job" the caption becomes "bCUT: Job"; null or
        /// empty restores the bare title.
        /// </summary>
        public void UpdateTitle(string taskName)
        {
            if (!string.IsNullOrEmpty(taskName))
                this.Text = string.Format("{0}: {1}", _title, taskName);
            else
                this.Text = _title;
        }

        /// <summary>
        /// Swaps the docked content by first removing both controls and the toolbar, then adding
        /// the chosen control filled and the toolbar after it. This keeps the same order between
        /// the two on every swap.
        /// </summary>
        private void RelayControls(Control control)
        {
            this.SuspendLayout();

            if (this.Controls.Contains(_taskBrowserControl))
                this.Controls.Remove(_taskBrowserControl);

            if (this.Controls.Contains(_taskEditingControl))
                this.Controls.Remove(_taskEditingControl);

            this.Controls.Remove(this.toolStrip);

            if (control == _taskBrowserControl)
            {
                // The browser view has no use for the map, details and toggle buttons, so they and
                // their trailing separator leave the toolbar.
                this.toolStrip.Items.Remove(this.btnToggleTask);
                this.toolStrip.Items.Remove(this.btnShowMap);
                this.toolStrip.Items.Remove(this.btnShowDetails);
                this.toolStrip.Items.Remove(this.btnShowBoth);
                this.toolStrip.Items.Remove(this.toolStripSeparatorEnd);
            }
            else if (control == _taskEditingControl)
            {
                // Inserting at index 0 in reverse order leaves the toolbar starting with toggle,
                // map, details, both, separator, the same order the designer creates.
                this.toolStrip.Items.Insert(0, this.toolStripSeparatorEnd);
                this.toolStrip.Items.Insert(0, this.btnShowBoth);
                this.toolStrip.Items.Insert(0, this.btnShowDetails);
                this.toolStrip.Items.Insert(0, this.btnShowMap);
                this.toolStrip.Items.Insert(0, this.btnToggleTask);
            }

            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
            this.Controls.Add(this.toolStrip);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            // Split layout runs only after the form has laid out, so the editor sees its final
            // size.
            if (control == _taskEditingControl)
            {
                _taskEditingControl.LayoutSplit();
            }
            if (control == _taskBrowserControl)
            {
                _taskBrowserControl.Focus();
            }
            // Called on every swap with a fixed label, whichever control is now shown.
            _taskBrowserControl.OnConnect("RelayControls");
        }

        #region Event handlers
        private void OnBeginEdit(object sender, EventArgs e)
        {
            // The title is updated before the swap, so the caption already names the task when the
            // editor appears.
            UpdateTitle(_taskEditingControl.Task.Name);
            RelayControls(_taskEditingControl);
        }

        private void OnEndEdit(object sender, EventArgs e)
        {
            UpdateTitle(string.Empty);
            RelayControls(_taskBrowserControl);
        }

        /// <summary>
        /// Raised by the browser with the chosen task; the wait cursor is restored in the finally
        /// block even when loading fails.
        /// </summary>
        private void OnEditTask(IManufacturingTask task)
        {
            var cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Cleared before Task is assigned, so the editor treats the task as an existing
                // one.
                _taskEditingControl._superNew = false;
                _taskEditingControl.Task = task;
            }
            catch (Exception ex)
            {
                // A failed load is reported with a task-loading message rather than thrown out of
                // the event.
                Report.Error(Properties.Strings.FailedToLoadTask, ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Creation is left entirely to the editor; no cursor or error handling is added here.
        /// </summary>
        private void OnNewTask(object sender, EventArgs e)
        {
            _taskEditingControl.CreateNew();
        }

        /// <summary>
        /// This handler and the three load handlers after it share one pattern: wait cursor, editor
        /// call, any exception reported, cursor restored.
        /// </summary>
        private void OnLoadExcel(object sender, EventArgs e)
        {
            var cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                _taskEditingControl.LoadFromExcel();
            }
            catch (Exception ex)
            {
                Report.Exception(ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        private void OnLoadText(object sender, EventArgs e)
        {
            var cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                _taskEditingControl.LoadFromText();
            }
            catch (Exception ex)
            {
                Report.Exception(ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        private void OnLoadBCUTxml(object sender, EventArgs e)
        {
            var cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                _taskEditingControl.LoadFromBCUTXml();
            }
            catch (Exception ex)
            {
                Report.Exception(ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        private void OnLoadXml(object sender, EventArgs e)
        {
            var cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // An empty path is passed here, unlike the command-line path given in OnLoad.
                _taskEditingControl.LoadFromXml(string.Empty);
            }
            catch (Exception ex)
            {
                Report.Exception(ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// The report is refreshed after the dialog closes whatever its result, unlike
        /// btnReportSettings_Click, which refreshes only on OK.
        /// </summary>
        private void OnSettings(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm();

            settingsForm.ShowDialog();

            _taskEditingControl.ReportUpdate();
        }

        private void OnHelp(object sender, EventArgs e)
        {
            // Resolved against the application base directory, not the working directory.
            string helpFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Help\bCUT 3.1.chm");
            // The help file is not installed with every copy; without it the command does nothing.
            if (File.Exists(helpFilePath))
                Help.ShowHelp(this, helpFilePath);
        }

        /// <summary>
        /// Pressing F1 on the form follows the same route as the help button.
        /// </summary>
        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            OnHelp(sender, EventArgs.Empty);
        }

        private void OnAbout(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        private void OnRunMaterialsBank(object sender, EventArgs e)
        {
            CyteRel.Works.Manager.Program.RunManager(Program.Context, Program.Communicator);
        }

        /// <summary>
        /// Close runs OnClosing first, where the editor may cancel the close.
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            this.Close();
            Application.Exit();
        }
        #endregion

        /// <summary>
        /// The editor gets a say only while it is shown; it may set e.Cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.Controls.Contains(_taskEditingControl))
                _taskEditingControl.OnClose(this, e);

            // A cancelled close leaves the browser attached, so the form can keep running.
            if (Program.Context != null && !e.Cancel)
                _taskBrowserControl.MvcDetach();

            base.OnClosing(e);
        }

        /// <summary>
        /// The report is refreshed only when the dialog returns OK.
        /// </summary>
        private void btnReportSettings_Click(object sender, EventArgs e)
        {
            ReportSettingsForm reportForm = new ReportSettingsForm();
            if (reportForm.ShowDialog() == DialogResult.OK)
                _taskEditingControl.ReportUpdate();
        }

        /// <summary>
        /// Guards _queue; static so the static ListenerLog, ContainsLogs and GetNextMsg can share
        /// it.
        /// </summary>
        static object _stackLocker = new object();
        static readonly Queue<string> _queue = new Queue<string>();

        /// <summary>
        /// Held around the handling of each message in OnTimer.
        /// </summary>
        static object _eventLocker = new object();

        /// <summary>
        /// Only enqueues; all parsing happens later in OnTimer on the UI thread.
        /// </summary>
        static void ListenerLog(string str)
        {
            lock (_stackLocker)
            {
                _queue.Enqueue(str);
            }
        }

        /// <summary>
        /// The locked-user list is fetched from the communicator first, then stored on the cached
        /// scrap set; if that set is not cached, the list is dropped.
        /// </summary>
        public static void GetScrapSetLockedList(Guid scrapsetId)
        {
            List<LockedByUser> users = Program.Communicator.GetScrapSetLockedList(scrapsetId);
            SheetScrapSet scrap = Program.Context.GetObject<SheetScrapSet>(scrapsetId);
            if (scrap == null)
                return;
            scrap._lockeds = users;
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // The timer is stopped while the queue is drained, so no tick fires during a pass. It
            // is started again when the pass ends.
            _timer.Stop();
            // The finally block restarts the timer even when a message throws or the loop returns
            // early.
            try
            {

            // OnTimer is the only caller of GetNextMsg, so a count above zero still holds when the
            // next message is dequeued.
            while (ContainsLogs())
            {
                string msg = GetNextMsg();
                lock (_eventLocker)
                {
                    if (msg[0] == '\x3')//Lock
                    {
                        {
                            // Characters 1 to 36 hold a hyphenated GUID and index 37 is skipped;
                            // e.g. "\x3", a GUID, a space and "5" set LockedCounter to 5.
                            string buf = msg.Substring(1, 36);
                            Guid id = new Guid(buf);
                            if (id != Guid.Empty)
                            {
                                buf = msg.Substring(38);
                                buf = buf.Trim();
                                // The trimmed text is evaluated as an expression and its result
                                // truncated to int.
                                int lockedCount = (int)new drarebex.ui.ArithmeticParser().Parse(buf);

                                SheetBillet ddd = Program.Context.GetObject<SheetBillet>(id);
                                if (ddd != null)
                                    ddd.LockedCounter = lockedCount;
                            }
                        }
                        // The browser is notified with the raw message even when the GUID is empty
                        // or the billet is not cached.
                        _taskBrowserControl.OnConnect(msg);
                    }
                    else if (msg[0] == '\x4')
                    {
                        {
                            // Here everything after the first character is the GUID.
                            string buf = msg.Substring(1);
                            Guid id = new Guid(buf);
                            if (id != Guid.Empty) GetScrapSetLockedList(id);
                        }
                        _taskBrowserControl.OnConnect(msg);
                    }
                    else if (msg[0] == '\x5')
                    {
                        {
                            string buf = msg.Substring(1, 36);
                            Guid id = new Guid(buf);
                            if (id != Guid.Empty)
                            {
                                // The free quantity starts right at index 37 and runs to the next
                                // space; e.g. a GUID followed by "12 3" gives free 12 and reserved
                                // 3.
                                int offset = msg.IndexOf(' ', 37);
                                // With no space the method returns, leaving later messages queued
                                // for the next tick.
                                if (offset < 0)
                                    return;

                                buf = msg.Substring(37, offset - 37);
                                int freeQ = Parser.ParseInt(buf);

                                buf = msg.Substring(offset + 1);
                                int lockedCount = Parser.ParseInt(buf);

                                // Quantities update only a cached scrap set, but the locked-user
                                // list is requested either way.
                                SheetScrapSet ss = Program.Context.GetObject<SheetScrapSet>(id);
                                if (ss != null)
                                {
                                    ss.FreeQuantity = freeQ;
                                    ss.ReservedQuantity = lockedCount;
                                }
                                GetScrapSetLockedList(id);
                            }
                        }
                        _taskBrowserControl.OnConnect(msg);
                    }
                    else if (msg[0] == '\x8')
                    {
                        {
                            // The old id is at 1 to 36 and the new id runs from index 38, trimmed;
                            // the communicator remaps the entity.
                            string buf = msg.Substring(1, 36);
                            Guid oldId = new Guid(buf);
                            if (oldId != Guid.Empty)
                            {
                                buf = msg.Substring(38);
                                buf = buf.Trim();
                                Guid newId = new Guid(buf);

                                Program.Communicator.UpdateEntity(oldId, newId);
                            }
                        }
                        _taskBrowserControl.OnConnect(msg);
                    }
                    else if (msg[0] == '\x2')
                    {
                        // The whole message, including its first character, goes to the tree
                        // update.
                        _taskBrowserControl.UpdateTreeNode(msg);
                        _taskBrowserControl.OnConnect(msg);
                    }
                    else if (msg[0] == '\t')
                    {
                        {
                            string buf = msg.Substring(1, 36);
                            Guid id = new Guid(buf);
                            // The tree node goes first, then the cached entity is deleted if the
                            // context still holds it.
                            _taskBrowserControl.RemoveTaskNode(new Guid(buf));

                            if (Program.Context != null)
                            {
                                if (Program.Context.ObjectExist<IUnique>(id))
                                {
                                    IUnique u = Program.Context.GetObject<IUnique>(id);
                                    {
                                        string error;
                                        Program.Context.DeleteEntity(u, out error);
                                    }
                                }
                            }
                        }
                        _taskBrowserControl.OnConnect(msg);
                    }

                }
            }
            }
            finally
            {
                _timer.Start();
            }
        }

        /// <summary>
        /// Takes the lock so the count is read consistently with ListenerLog's enqueues.
        /// </summary>
        static bool ContainsLogs()
        {
            lock (_stackLocker)
            {
                return _queue.Count > 0;
            }
        }

        /// <summary>
        /// Throws if the queue is empty, so it is only called after ContainsLogs returns true.
        /// </summary>
        static string GetNextMsg()
        {
            lock (_stackLocker)
            {
                return _queue.Dequeue();
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components in the container are disposed; the controls made in the
            // constructor are disposed with the form's Controls only while they are shown.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar with every button in its full order, which RelayControls later trims
        /// or restores at the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnToggleTask = new System.Windows.Forms.ToolStripButton();
            this.btnShowMap = new System.Windows.Forms.ToolStripButton();
            this.btnShowDetails = new System.Windows.Forms.ToolStripButton();
            this.btnShowBoth = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorEnd = new System.Windows.Forms.ToolStripSeparator();
            this.btnAppSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReportSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnInfo = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mainFormTips = new System.Windows.Forms.ToolTip(this.components);
            this._timer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnToggleTask,
            this.btnShowMap,
            this.btnShowDetails,
            this.btnShowBoth,
            this.toolStripSeparatorEnd,
            this.btnAppSettings,
            this.toolStripSeparator4,
            this.btnReportSettings,
            this.toolStripSeparator2,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.btnInfo,
            this.btnHelp});
            this.toolStrip.Name = "toolStrip";
            // 
            // btnToggleTask
            // 
            this.btnToggleTask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnToggleTask.Image = global::CyteRel.bCUT.Properties.Resources.application_side_contract;
            resources.ApplyResources(this.btnToggleTask, "btnToggleTask");
            this.btnToggleTask.Name = "btnToggleTask";
            // 
            // btnShowMap
            // 
            this.btnShowMap.Image = global::CyteRel.bCUT.Properties.Resources.map_editor;
            resources.ApplyResources(this.btnShowMap, "btnShowMap");
            this.btnShowMap.Name = "btnShowMap";
            // 
            // btnShowDetails
            // 
            this.btnShowDetails.Image = global::CyteRel.bCUT.Properties.Resources.application_view_detail;
            resources.ApplyResources(this.btnShowDetails, "btnShowDetails");
            this.btnShowDetails.Name = "btnShowDetails";
            // 
            // btnShowBoth
            // 
            this.btnShowBoth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnShowBoth, "btnShowBoth");
            this.btnShowBoth.Name = "btnShowBoth";
            // 
            // toolStripSeparatorEnd
            // 
            this.toolStripSeparatorEnd.Name = "toolStripSeparatorEnd";
            resources.ApplyResources(this.toolStripSeparatorEnd, "toolStripSeparatorEnd");
            // 
            // btnAppSettings
            // 
            this.btnAppSettings.Image = global::CyteRel.bCUT.Properties.Resources.application_settings;
            this.btnAppSettings.Name = "btnAppSettings";
            resources.ApplyResources(this.btnAppSettings, "btnAppSettings");
            this.btnAppSettings.Click += new System.EventHandler(this.OnSettings);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // btnReportSettings
            // 
            this.btnReportSettings.Image = global::CyteRel.bCUT.Properties.Resources.grid_checks;
            resources.ApplyResources(this.btnReportSettings, "btnReportSettings");
            this.btnReportSettings.Name = "btnReportSettings";
            this.btnReportSettings.Click += new System.EventHandler(this.btnReportSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::CyteRel.bCUT.Properties.Resources.materials_bank;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.OnRunMaterialsBank);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnInfo
            // 
            this.btnInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInfo.Image = global::CyteRel.bCUT.Properties.Resources.information;
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Click += new System.EventHandler(this.OnAbout);
            // 
            // btnHelp
            // 
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.Image = global::CyteRel.bCUT.Properties.Resources.help;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.OnHelp);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.DoubleBuffered = true;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #endregion
}
