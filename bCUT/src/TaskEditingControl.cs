/*
 * Edits one manufacturing task whose sawing operations each appear as an OperationTabPage in
 * operationsTab, with a CuttingTaskControl on each page. Every entry point (the Task setter,
 * CreateNew, the Load methods) ends in OnBeginEdit. OnBeginEdit fills _editingTask, numbers new
 * tasks, attaches one page per operation and raises BeginEdit. OnClose and OnEndEdit undo this:
 * they detach and dispose the pages, clear _editingTask and raise EndEdit. OnSaveTask recalculates
 * turns and edges, then saves through Program.Communicator or SaveTask. OnConfirmTask validates
 * with CheckConfirmation, saves, prints, and writes CAM programs per operation. Many methods pair
 * page i of operationsTab with sawing operation i of the task, so page order and operation order
 * must stay in step.
 */
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Properties;
using CyteRel.bCUT.Reporting;
using CyteRel.PDM;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core.Typography;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Resources = CyteRel.bCUT.Properties.Resources;
using Strings = CyteRel.bCUT.Properties.Strings;
using CyteRel.Works.Workflow;
using CyteRel.WinApp;
using CyteRel.WinApp.Controls;
using CyteRel.WinApp.Label;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Implements IModifier and IManufacturingTaskManager. SaveTask passes this control to
    /// Program.Context.ModifyEntity, and IModifier.Modify then replaces the stored item's content
    /// with a clone of the edited task. operationsTab is given this control as Manager, and page
    /// controls receive it when AttachPage builds them, so they can call back into methods such as
    /// OnNotify, DeleteOperation and RefineUnplaced.
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class TaskEditingControl : UserControl, IModifier, IManufacturingTaskManager
    {
        /// <summary>
        /// Pairs a detail template with a count. OnlyUnplased fills a list of these before clearing
        /// an operation's schedule, then re-adds each template with its count.
        /// </summary>
        public class AddedDetails
        {
            public CuttingDetail _detail;

            /// <summary>
            /// Becomes the UnprocessedCount of the detail set that OnlyUnplased re-adds for
            /// _detail.
            /// </summary>
            public uint _count;

            public AddedDetails(CuttingDetail detail, uint count)
            {
                this._detail = detail;
                this._count = count;
            }
        }

        /// <summary>
        /// Handlers receive a short label naming the action just done, such as "SaveTask",
        /// "OnClose" or "NewTaskNumber". The event is raised only when Program.Communicator.Net is
        /// true and a handler is attached.
        /// </summary>
        public delegate void TestConnect(string msg);

        /// <summary>
        /// Holds the element and attribute names of a stored sawing document. ReadDocumentId and
        /// ReadOperationId write the same names as literals, so a rename here must also be made in
        /// those methods.
        /// </summary>
        private static class XML
        {
            public const string documentId = "document-id";

            public const string Operation = "operation";

            public const string document = "document";

            public const string documentClass = "document-class";
        }

        /// <summary>
        /// One instance is built in the constructor and reused by every OnCreateSet call. Enable
        /// and AllOperationEnable are set again before each ShowDialog, so those flags never carry
        /// over from an earlier call.
        /// </summary>
        private SetCountForm _setCountForm;

        /// <summary>
        /// Holds the task being edited. It is null outside an edit session, because OnEndEdit
        /// clears it. Editable, the Task getter and CreateNewOperation all read it.
        /// </summary>
        private IManufacturingTask _editingTask;

        /// <summary>
        /// True when the current task took the next local number from Program.Context.TaskNumber
        /// (in OnBeginEdit or LoadFromBCUTXml). OnClose then decrements the counter if the user
        /// declines to save. OnBeginEdit also uses it to apply default edge allowances. A local
        /// save or OnEndEdit sets it back to false.
        /// </summary>
        public bool _superNew;

        /// <summary>
        /// Keeps ScrapSelector's CheckedAll from one OnAddScraps call to the next, so the selector
        /// opens with the choice made last time.
        /// </summary>
        private bool _checkedAll;

        /// <summary>
        /// When true, DoImport lets an XML import put details on an existing page with a matching
        /// billet (found by TryFindMaterial) instead of creating a new operation.
        /// </summary>
        private bool tryFindMaterials = true;

        /// <summary>
        /// Owns the menus and tooltip created in InitializeComponent; Dispose disposes it.
        /// </summary>
        private IContainer components;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.UILibrary.Extensions.SplitButton btnImport;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private ContextMenuStrip contextMenuStripImport;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem toolStripMenuImportExcel;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        internal ToolStripMenuItem toolStripMenuImportText;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private ContextMenuStrip tabPageMenuStrip;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem changeMaterialToolStripMenuItem;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private ToolStripMenuItem deleteToolStripMenuItem;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private CommandButton btnClose;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private CommandButton btnConfirm;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private CommandButton btnSave;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        internal Button btnAddTask;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private Button btnCreateSet;

        /// <summary>
        /// Shared edge-scheme view for the whole control. It is exposed as EdgeCoveringManager,
        /// attached in OnBeginEdit and detached in OnEndEdit, and receives the selected page's
        /// aliases when a new task gets its allowances.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private EdgeCoveringShemaControl edgeCoveringShemaControl;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private HeaderLabel headerLabel1;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private CommandButton btnCutAll;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private HeaderLabel headerTask;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private HeaderLabel headerLabel3;

        /// <summary>
        /// Each page is an OperationTabPage wrapping one sawing operation. Code indexes it both
        /// through Controls and through GetControl, and assumes every child is an OperationTabPage.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private TaskTabControl operationsTab;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private ToolTip toolTip1;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        internal Button btnAddScraps;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private TaskInfoCtrl taskInfoCtrl;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        internal Button btnNewTicket;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        internal Button btnPackage;

        /// <summary>
        /// Panel1 holds the task buttons and panels. Panel2 holds operationsTab. The constructor
        /// sets Panel1's minimum width, and F6, F7, F8 and OnToggleTaskPanel collapse or expand
        /// Panel1.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private SplitContainer taskEditSplit;

        [global::System.Reflection.Obfuscation(Exclude = true)]
        private Button btnMergeDetails;

        private CommandButton btnReport;

        /// <summary>
        /// See TestConnect for when this is raised.
        /// </summary>
        public event TestConnect OnTestConnect;

        /// <summary>
        /// Raised at the end of OnEndEdit, after the pages are removed and _editingTask is null.
        /// </summary>
        public event EventHandler EndEdit;

        /// <summary>
        /// Raised near the end of OnBeginEdit, after pages are attached and buttons enabled but
        /// before the selected page is activated.
        /// </summary>
        public event EventHandler BeginEdit;

        /// <summary>
        /// Builds the designer layout, then links operationsTab back to this control and wires the
        /// task-info and add-material events.
        /// </summary>
        public TaskEditingControl()
        {
            InitializeComponent();
            // superseding is true for this form; OnCreateSet later decides per call which of its
            // options are enabled.
            _setCountForm = new SetCountForm(superseding: true);
            operationsTab.BackColor = SystemColors.Control;
            operationsTab.Dock = System.Windows.Forms.DockStyle.Fill;
            // Lets the tab control call back into this control as its IManufacturingTaskManager.
            operationsTab.Manager = this;
            // The buttons panel may not shrink below the confirm button's width plus 19 pixels.
            // For example, a 150-pixel button gives a 169-pixel minimum, which LayoutSplit and
            // OnClose also use.
            taskEditSplit.Panel1MinSize = 19 + btnConfirm.Width;
            int panel1MinSize = taskEditSplit.Panel1MinSize;
            // Size is a struct, so the copy's Width is changed and the whole value is written back
            // to resize the split container.
            System.Drawing.Size size = taskEditSplit.Size;
            size.Width = panel1MinSize;
            taskEditSplit.Size = size;
            // Each OK from the task-info editor updates the main form's title with the task name.
            taskInfoCtrl.OK += OnTaskNameChanged;
            bCUT_Module bCUT_Module2 = new bCUT_Module();
            // A bCUT_Module instance also subscribes to taskInfoCtrl.OK and to btnAddTask.Click.
            // OnAddMaterial was subscribed to btnAddTask.Click in InitializeComponent first, so it
            // runs before AF_Ivk on each click.
            taskInfoCtrl.OK += bCUT_Module2._mod345_TY;
            btnAddTask.Click += bCUT_Module2.AF_Ivk;
            _checkedAll = false;
            _superNew = false;
        }

        /// <summary>
        /// The getter returns the task being edited, or null outside a session. The setter does not
        /// store the given object: it clones it through ICloneable and starts an edit session on
        /// the clone. Assigning null throws NullReferenceException at the Clone call.
        /// </summary>
        public IManufacturingTask Task
        {
            get
            {
                return _editingTask;
            }
            set
            {
                OnBeginEdit(((ICloneable)value).Clone());
            }
        }

        /// <summary>
        /// Starts a session on a blank task. OnBeginEdit first asks for a material, and cancelling
        /// that dialog ends the session at once.
        /// </summary>
        public void CreateNew()
        {
            OnBeginEdit(null);
        }

        /// <summary>
        /// Opens an Excel import in Create mode. If DoImport returns false, no session starts;
        /// otherwise OnBeginEdit builds a new task from the importer's lists.
        /// </summary>
        public void LoadFromExcel()
        {
            Importer importer = new ExcelImporter(Importer.ImportMode.Create);
            if (importer.DoImport())
            {
                OnBeginEdit(importer);
            }
        }

        /// <summary>
        /// Same as LoadFromExcel for a text import. The wait cursor set here is reset to Arrow by
        /// OnBeginEdit when it finishes.
        /// </summary>
        public void LoadFromText()
        {
            Importer importer = new TextImporter(Importer.ImportMode.Create);
            Cursor = Cursors.WaitCursor;
            if (importer.DoImport())
            {
                OnBeginEdit(importer);
            }
        }

        /// <summary>
        /// Imports the given XML file; a session starts only when the importer's DoImport succeeds.
        /// </summary>
        public void LoadFromXml(string file)
        {
            Importer importer = new XmlImporter(file);
            if (importer.DoImport())
            {
                OnBeginEdit(importer);
            }
        }

        /// <summary>
        /// Opens a task file that confirmation copied into SaveTaskDir (the stored document of one
        /// sawing operation) and edits it as a new task, the way a stored task is loaded.
        /// </summary>
        public void LoadFromBCUTXml()
        {
            // The file dialog opens in the configured SaveTaskDir and accepts only existing files.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Strings.XmlOnlyDialogFilter;
            dialog.InitialDirectory = CyteRel.PDM.Properties.Settings.Default.SaveTaskDir;
            dialog.CheckFileExists = true;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The task is named after the file without its extension, so "plan.xml" gives the name
            // "plan".
            ManufacturingTask task = new ManufacturingTask();
            task.Name = Path.GetFileNameWithoutExtension(dialog.FileName);
            using (FileStream stream = File.OpenRead(dialog.FileName))
            {
                // XmlReaderSettings leaves CloseInput false by default, so disposing the reader
                // inside ReadDocumentId keeps the stream open for the Seek that follows.
                Guid documentId = ReadDocumentId(stream);
                stream.Seek(0, SeekOrigin.Begin);
                // A file without maps names no operation; its operation gets a new id.
                Guid operationId = ReadOperationId(stream);
                if (operationId == Guid.Empty)
                {
                    operationId = Guid.NewGuid();
                }
                // The ISawing interface GUID serves both as the operation kind given to
                // WorkflowOperation and as the key under which the operation is added to the task.
                Guid kind = typeof(ISawing).GUID;
                // The workflow operation gets a fresh id of its own, while operationId (read from
                // the file, or new) is passed as its last argument.
                WorkflowOperation operation = new WorkflowOperation(task, Guid.NewGuid(), kind, operationId);
                // The client operation is created with the document id from the root's document-id
                // attribute, or Guid.Empty when the root has none.
                ISawing sawing = (ISawing)operation.CreateClientOperation(documentId);
                task.AddChild(kind, operation);
                // The stream is rewound a third time because the info document loads from the
                // start of the file.
                stream.Seek(0, SeekOrigin.Begin);
                ((IPersistent)sawing.InfoDocument).Load(stream);
                // Runs after loading so that references read from the file are resolved against
                // the asset manager.
                operation.ResolveReferences(Program.Context.AssetManager());
                // The maps of the file are cut from the operation's sheet or from sheets of their own size.
                TestTickets(sawing);
            }
            // The task is numbered as a new one (see OnBeginEdit).
            if (Program.Communicator.Net)
            {
                task.Number = (uint)Program.Communicator.NewTaskNumber();
            }
            else
            {
                task.Number = Program.Context.TaskNumber + 1;
                Program.Context.TaskNumber = task.Number;
                // The local counter has already moved forward, and _superNew lets OnClose move it
                // back if the user closes without saving. It also makes OnBeginEdit apply default
                // allowances, as it does for a brand-new task.
                _superNew = true;
            }
            // The task is an IManufacturingTask, so OnBeginEdit edits it as is, without cloning or
            // renumbering, and attaches its single operation's page.
            OnBeginEdit(task);
        }

        /// <summary>
        /// Gives every ticket in every group a billet. When the ticket's _readDimension equals the
        /// operation billet's Dimension, the ticket shares that billet. Otherwise it gets a
        /// CustomSheetBillet built from the operation billet and its material name, with length and
        /// width taken from the ticket. For example, a 2800x2070 sheet and a ticket read as
        /// 1200x600 give a 1200x600 custom billet.
        /// </summary>
        private void TestTickets(ISawing operation)
        {
            ISawingInfoDoc infoDocument = operation.InfoDocument;
            for (uint groupIndex = 0u; groupIndex < infoDocument.TicketGroupsCount; groupIndex++)
            {
                uint ticketCount = infoDocument.TicketsInGroup(groupIndex);
                for (uint ticketIndex = 0u; ticketIndex < ticketCount; ticketIndex++)
                {
                    CuttingTicket groupTicket = infoDocument.GetGroupTicket(groupIndex, ticketIndex);
                    if (operation.Billet.Dimension == groupTicket._readDimension)
                    {
                        groupTicket.Billet = operation.Billet;
                        continue;
                    }
                    CustomSheetBillet customSheetBillet = new CustomSheetBillet(operation.Billet, ((INamed)operation.Billet.Material).Name, string.Empty);
                    customSheetBillet._length = groupTicket._readDimension.Length;
                    customSheetBillet._width = groupTicket._readDimension.Width;
                    groupTicket.Billet = customSheetBillet;
                }
            }
        }

        /// <summary>
        /// Checks the root element and returns its document id. IsStartElement first skips the
        /// declaration and whitespace to reach the root.
        /// </summary>
        public Guid ReadDocumentId(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                // A root not named document throws XmlException.
                if (!reader.IsStartElement("document"))
                {
                    throw new XmlException("NOLOC:Некорректное определение типа документа в исходном xml.");
                }
                // A root without a document-class attribute also throws XmlException, even though
                // the class value itself is not used.
                if (!reader.MoveToAttribute("document-class"))
                {
                    throw new XmlException("NOLOC:В файле не объявлен тип документа.");
                }
                // A document-id attribute is parsed with the Guid string constructor, which throws
                // FormatException on malformed text. A missing attribute falls through to
                // Guid.Empty.
                if (reader.MoveToAttribute("document-id"))
                {
                    return new Guid(reader.Value);
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the first element named operation anywhere under the root, in document order and
        /// at any depth, parsed as a Guid. It returns Guid.Empty when there is none.
        /// </summary>
        public Guid ReadOperationId(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                reader.MoveToContent();
                int depth = reader.Depth;
                // The scan stops when the reader climbs back to the root's depth, at the root's
                // end tag, or when the input ends.
                while (reader.Read() && reader.Depth > depth)
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "operation")
                    {
                        // ReadElementContentAsString needs text-only content; an element with
                        // child elements throws XmlException, and text that is not a GUID throws
                        // FormatException.
                        return new Guid(reader.ReadElementContentAsString());
                    }
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// True only while a task is loaded and in the Editing state. EnableButtons, OnNotify,
        /// OnConfirmTask and OnClose use it to decide what may still change.
        /// </summary>
        public bool Editable
        {
            get
            {
                if (_editingTask != null && _editingTask.State == TaskState.Editing)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the cutting manager of page index, or null when index is at or past the page
        /// count. For example, with two pages, index 2 gives null. The cast assumes every child
        /// control is an OperationTabPage.
        /// </summary>
        public ICuttingTaskManager GetTaskManager(uint index)
        {
            if ((int)index >= operationsTab.Controls.Count)
            {
                return null;
            }
            return ((OperationTabPage)operationsTab.Controls[(int)index]).CuttingTaskControl;
        }

        /// <summary>
        /// Returns the shared edge-scheme control as the task's edge-covering manager.
        /// </summary>
        public IEdgeCoveringManager EdgeCoveringManager
        {
            get
            {
                return edgeCoveringShemaControl;
            }
        }

        /// <summary>
        /// Creates a new operation whose material dialog starts from the source operation's billet
        /// and machine, attaches it as the active page, and hands the source's unplaced details to
        /// it. If the dialog is cancelled, CreateNewOperation returns null and nothing changes.
        /// </summary>
        public void RefineUnplaced(ICuttingTaskManager operation)
        {
            IWorkflowOperation iWorkflowOperation = CreateNewOperation(operation.Billet, operation.CuttingManager.Machine, queryMaterial: true, string.Empty);
            if (operation != null && iWorkflowOperation != null)
            {
                CuttingTaskControl operationTabPage = AttachPage(iWorkflowOperation, activate: true);
                operationTabPage.DetailsManager.RefineUnplaced(operation.DetailsManager);
            }
        }

        /// <summary>
        /// Removes one operation page after two checks. A task with a single sawing operation
        /// refuses with a warning, and otherwise the user must answer Yes.
        /// </summary>
        public void DeleteOperation(ICuttingTaskManager ctrl)
        {
            if (ctrl.ManufacturingTaskManager.Task.GetOperationCount<ISawing>() == 1)
            {
                MessageBox.Show(Strings.StopDeleteOperation, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show(Strings.ConfirmDeleteOperation, Strings.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // The workflow operation is read before the control is disposed, because it is
                // still needed for Task.DeleteOperation at the end.
                IWorkflowOperation workflowOperation = ctrl.WorkflowOperation;
                CuttingTaskControl cuttingTaskControl = (CuttingTaskControl)ctrl;
                // The order is detach views, remove the tab, dispose the control, then delete the
                // operation from the task. Failures at any step are reported, and the later steps
                // are skipped.
                DetachPage(cuttingTaskControl);
                operationsTab.RemoveTaskPage(cuttingTaskControl);
                cuttingTaskControl.Dispose();
                Task.DeleteOperation(workflowOperation);
            }
            catch (Exception e)
            {
                Report.Exception(e);
            }
        }

        /// <summary>
        /// With exactly one page, a new operation is first created and attached; cancelling its
        /// material dialog cancels the whole call. The details dialog then opens modally for the
        /// given operation, and its exceptions are reported instead of thrown.
        /// </summary>
        public void ManageDetails(ICuttingTaskManager operation)
        {
            if (operationsTab.Controls.Count == 1)
            {
                IWorkflowOperation workflowOperation = CreateNewOperation(null, null, queryMaterial: true, string.Empty);
                if (workflowOperation == null)
                {
                    return;
                }
                AttachPage(workflowOperation, activate: true);
            }
            try
            {
                DetailManagerForm detailManagerForm = new DetailManagerForm(operation);
                detailManagerForm.ShowDialog();
            }
            catch (Exception e)
            {
                Report.Exception(e);
            }
        }

        /// <summary>
        /// True only with at least two pages and the task in Editing, since SeparateTask moves some
        /// pages into a new task and keeps the rest.
        /// </summary>
        public bool SeparateTaskEnable()
        {
            return operationsTab.TabCount > 1 && Task.State == TaskState.Editing;
        }

        /// <summary>
        /// True when the task is in Editing and at least one page has unprocessed details, as
        /// HasUnprocessed judges them. Pages are checked in order, and the first hit returns true.
        /// </summary>
        public bool FixTaskEnable()
        {
            if (Task.State != TaskState.Editing)
            {
                return false;
            }
            int tabCount = operationsTab.TabCount;
            uint pageIndex = 0u;
            while (true)
            {
                if ((long)pageIndex < (long)tabCount)
                {
                    ICuttingTaskManager taskManager = GetTaskManager(pageIndex);
                    if (HasUnprocessed(taskManager))
                    {
                        break;
                    }
                    pageIndex++;
                    continue;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the task is in Editing and any page has a scheduled count above zero, which is
        /// when OnCutAll has work to do.
        /// </summary>
        private bool CutAllEnable()
        {
            if (Task.State != TaskState.Editing)
            {
                return false;
            }
            int i = 0;
            while (i < operationsTab.TabCount)
            {
                if (((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.DetailsManager.ScheduledCount > 0)
                {
                    return true;
                }
                i++;
                continue;
            }
            return false;
        }

        /// <summary>
        /// Subscribed to each details grid's DetailChanged in OnBeginEdit and DoImport, so
        /// btnCutAll follows edits to detail lists.
        /// </summary>
        public void OnCutAllEnable()
        {
            btnCutAll.Enabled = CutAllEnable();
        }

        /// <summary>
        /// Refreshes the task buttons after a page reports a change. CheckConfirmation and
        /// SetComplect codes refresh only their own buttons and return early. Any other code
        /// refreshes every button against the selected page, and StartLayout also prunes the scrap
        /// list.
        /// </summary>
        public void OnNotify(ICuttingTaskManager manager, NotifyCode code)
        {
            if (code == NotifyCode.CheckConfirmation)
            {
                // Confirm and Report share one condition, so both are enabled exactly when
                // CheckConfirmation passes without showing its error list.
                btnReport.Enabled = (btnConfirm.Enabled = CheckConfirmation(displayError: false));
                return;
            }
            if (code == NotifyCode.SetComplect)
            {
                SetTextBtnCreateSet();
                return;
            }
            bool anyScheduled = false;
            int i = 0;
            while (i < operationsTab.TabCount)
            {
                if (((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.DetailsManager.ScheduledCount > 0)
                {
                    anyScheduled = true;
                    break;
                }
                i++;
                continue;
            }
            btnCutAll.Enabled = anyScheduled;
            TicketViewControl ticketViewControl = SelectedOperation.CuttingTaskControl.CuttingManager as TicketViewControl;
            // Packaging is offered only when the selected page's ticket view already holds maps.
            btnPackage.Enabled = ticketViewControl.MapsNotEmpty();
            ISawing operation = SelectedOperation.CuttingTaskControl.Operation;
            // Adding scraps needs an editable task and a billet on the selected operation.
            btnAddScraps.Enabled = Editable && operation.Billet != null;
            btnConfirm.Enabled = CheckConfirmation(displayError: false);
            btnReport.Enabled = btnConfirm.Enabled;
            btnCutAll.Enabled = CutAllEnable();
            // Before a layout starts, scrap entries whose SheetScrapSet no longer exists in
            // Program.Context are dropped, so the layout cannot use stock that has gone.
            if (code == NotifyCode.StartLayout && operation.ListScrapSet != null)
            {
                int j = 0;
                while (j < operation.ListScrapSet.Count)
                {
                    ISheetScrap scrap = operation.ListScrapSet[j].Scrap;
                    if (Program.Context.ObjectExist<SheetScrapSet>(((IUnique)scrap).ID))
                    {
                        // The index advances only when an entry is kept, because Remove shifts the
                        // next entry into slot j. For example, with [A, B, C] where B has gone: A
                        // is kept, B is removed, and C moves into slot 1 and is checked next.
                        j++;
                        continue;
                    }
                    IScrapUndo item = operation.ListScrapSet[j];
                    operation.ListScrapSet.Remove(item);
                }
            }
        }

        /// <summary>
        /// Applies the stored splitter distance after raising it to at least Panel1MinSize. For
        /// example, a stored 100 with a minimum of 169 becomes 169 and is saved back before use.
        /// </summary>
        public void LayoutSplit()
        {
            if (Settings.Default.SplitterDistance < taskEditSplit.Panel1MinSize)
            {
                Settings.Default.SplitterDistance = taskEditSplit.Panel1MinSize;
                Settings.Default.Save();
            }
            taskEditSplit.SplitterDistance = Settings.Default.SplitterDistance;
        }

        /// <summary>
        /// Collapses or expands the buttons panel. Only a ToolStripButton sender has its image
        /// swapped to match; calls from ProcessDialogKey pass this control, so no toolbar image
        /// changes then.
        /// </summary>
        public void OnToggleTaskPanel(object sender, EventArgs e)
        {
            taskEditSplit.Panel1Collapsed = !taskEditSplit.Panel1Collapsed;
            if (sender is ToolStripButton)
            {
                ((ToolStripButton)sender).Image = (taskEditSplit.Panel1Collapsed ? Resources.application_side_expand : Resources.application_side_contract);
            }
        }

        /// <summary>
        /// Switches the selected page to the map view; does nothing when there are no pages. F6
        /// also reaches it.
        /// </summary>
        public void OnShowMap(object sender, EventArgs e)
        {
            if (operationsTab.TabCount > 0)
            {
                SelectedOperation.CuttingTaskControl.ViewMode = DisplayMode.Map;
            }
        }

        /// <summary>
        /// Switches the selected page to the details view, reached by F7 as well. Does nothing when
        /// there are no pages.
        /// </summary>
        public void OnShowDetails(object sender, EventArgs e)
        {
            if (operationsTab.TabCount > 0)
            {
                SelectedOperation.CuttingTaskControl.ViewMode = DisplayMode.Details;
            }
        }

        /// <summary>
        /// Shows both map and details on the selected page, reached by F8 as well. Does nothing
        /// when there are no pages.
        /// </summary>
        public void OnShowBoth(object sender, EventArgs e)
        {
            if (operationsTab.TabCount > 0)
            {
                SelectedOperation.CuttingTaskControl.ViewMode = DisplayMode.Both;
            }
        }

        /// <summary>
        /// Mirrors Panel1Collapsed: true while the buttons panel is expanded.
        /// </summary>
        public bool TaskPanelVisible
        {
            get
            {
                return !taskEditSplit.Panel1Collapsed;
            }
        }

        /// <summary>
        /// Handles keyboard shortcuts, then always passes the key on to the base class. F5 lays out
        /// the selected page, and Ctrl+F5 does so with recalc true. F6, F7 and F8 pick the map,
        /// details or both view, and also set the panel: collapsed with Ctrl, expanded without it.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (operationsTab.Controls.Count > 0 && (keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.F5)
            {
                // The modifier test is an exact match, so Ctrl+Shift+F5 counts as plain F5 and
                // passes false.
                SelectedOperation.CuttingTaskControl.CuttingManager.LayoutDetails((keyData & System.Windows.Forms.Keys.Modifiers) == System.Windows.Forms.Keys.Control);
            }
            if ((keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.F6 || (keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.F7 || (keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.F8)
            {
                if ((keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.F6)
                {
                    OnShowMap(this, EventArgs.Empty);
                }
                else if ((keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.F7)
                {
                    OnShowDetails(this, EventArgs.Empty);
                }
                else
                {
                    OnShowBoth(this, EventArgs.Empty);
                }
                bool ctrlPressed = (keyData & System.Windows.Forms.Keys.Modifiers) == System.Windows.Forms.Keys.Control;
                bool collapsed = taskEditSplit.Panel1Collapsed;
                // The panel is toggled only when its state differs from the wanted one. For
                // example, Ctrl+F6 with the panel open collapses it, and plain F6 with it
                // collapsed opens it. The toggle also happens when there are no pages.
                if ((ctrlPressed && !collapsed) | (!ctrlPressed && collapsed))
                {
                    OnToggleTaskPanel(this, EventArgs.Empty);
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// The selected tab cast to OperationTabPage. It is null when no tab is selected, which
        /// callers such as OnAddScraps check for.
        /// </summary>
        private OperationTabPage SelectedOperation
        {
            get
            {
                return (OperationTabPage)operationsTab.SelectedTab;
            }
        }

        /// <summary>
        /// Schedules a new sawing operation on Task and fills it from a billet and machine,
        /// returning its workflow operation. It needs _editingTask set, since it schedules on Task
        /// and copies that task's date, name, number and comment. The page is not attached here;
        /// callers do that.
        /// </summary>
        private IWorkflowOperation CreateNewOperation(ISheetBillet billet, ISawMachine machine, bool queryMaterial, string cancelButtonText)
        {
            try
            {
                List<IScrapUndo> list = null;
                // The material dialog opens when no billet is given or queryMaterial is true. A
                // non-empty cancelButtonText relabels its cancel button.
                if (billet == null | queryMaterial)
                {
                    MaterialSelectorForm materialSelectorForm = null;
                    if (billet != null)
                    {
                        materialSelectorForm = new MaterialSelectorForm(billet, machine);
                    }
                    else
                    {
                        materialSelectorForm = new MaterialSelectorForm(null, machine);
                    }
                    if (!string.IsNullOrEmpty(cancelButtonText))
                    {
                        materialSelectorForm.CancelButtonText = cancelButtonText;
                    }
                    if (materialSelectorForm.ShowDialog() != DialogResult.OK)
                    {
                        // A cancelled dialog returns null before anything is scheduled, so the
                        // task is unchanged.
                        return null;
                    }
                    billet = materialSelectorForm.GetBillet();
                    machine = materialSelectorForm.SelectedMachine;
                    // The dialog's scrap choice is kept in list and replaces the operation's scrap
                    // list only when the dialog was shown.
                    list = materialSelectorForm.GetListScrapSet();
                    _ = materialSelectorForm.ScrapsEnable;
                }
                IWorkflowOperation iWorkflowOperation = Task.ScheduleOperation<ISawing>();
                ISawing sawing = (ISawing)iWorkflowOperation.Operation;
                sawing.Billet = billet;
                // BilletsCount is set to 65535, the largest ushort value.
                sawing.BilletsCount = ushort.MaxValue;
                if (list != null)
                {
                    sawing.ListScrapSet = list;
                }
                int scrapModeIndex = 0;
                // An empty scrap list always leaves the operation with ScrapUsage.Off.
                if (sawing.ListScrapSet.Count == 0)
                {
                    sawing.UseScrapMode = ScrapUsage.Off;
                }
                else
                {
                    switch (scrapModeIndex)
                    {
                        case 0:
                            sawing.UseScrapMode = ScrapUsage.Off;
                            break;
                        case 1:
                            sawing.UseScrapMode = ScrapUsage.DontUseScrap;
                            break;
                        case 2:
                            sawing.UseScrapMode = ScrapUsage.UseScrap;
                            break;
                    }
                }
                sawing.Machine = machine;
                sawing.TaskDate = _editingTask.ExecutingTime.ToShortDateString();
                sawing.TaskName = _editingTask.Name;
                sawing.TaskNumber = _editingTask.Number;
                sawing.TaskComment = _editingTask.Comment;
                // With pages present, the new operation copies the selected page's edge scheme.
                // With none, it uses the registered template at the stored index. An index outside
                // the list falls back to template 0; for example, index 5 with three templates
                // uses template 0.
                if (operationsTab.TabCount != 0)
                {
                    sawing.EdgeCovering.CreateBySchema(SelectedOperation.CuttingTaskControl.EdgeCoveringOperation.Schema);
                }
                else
                {
                    int templateIndex = Settings.Default.EdgeCoveringShema;
                    if (templateIndex < 0 || templateIndex >= Program.RegisteredTemplates.Count)
                    {
                        templateIndex = 0;
                    }
                    sawing.EdgeCovering.CreateByTemplate(Program.RegisteredTemplates[templateIndex]);
                }
                // Cut direction, optimization method, stripe mode and band mode come from the
                // OptimizationSelector defaults, not from any existing page.
                sawing.Settings.FirstCut = OptimizationSelector.DefaultDirection;
                sawing.Settings.CuttingMethod = OptimizationSelector.DefaultOptimization;
                sawing.Settings.StripeMode = OptimizationSelector.DefaultStipeMode;
                sawing.Settings.BandsMode = OptimizationSelector.DefaultBandMode;
                return iWorkflowOperation;
            }
            catch (Exception e)
            {
                Report.Exception(e);
            }
            return null;
        }

        /// <summary>
        /// Builds the printable report: the print manager's header is set from Task, then each
        /// page's tickets are added in page order. It returns an empty document when there is no
        /// task.
        /// </summary>
        private CuttingReportDocument CreateReportDocument()
        {
            CuttingReportDocument cuttingReportDocument = new CuttingReportDocument(this);
            if (Task != null)
            {
                Program.PrintManager.SetNewHeader(Task);
                TaskTabControl taskTabControl = operationsTab;
                int ticketOffset = 0;
                for (int i = 0; i < taskTabControl.Controls.Count; i++)
                {
                    Control control = taskTabControl.Controls[i];
                    if (control is OperationTabPage)
                    {
                        // Ticket numbers run on across operations. Each page starts at the total
                        // Counter of the pages before it; for example, a first page with 3 tickets
                        // makes the second start at offset 3. Pages that return no document add
                        // nothing.
                        TicketsReportDocument ticketsReportDocument = ((OperationTabPage)control).CuttingTaskControl.CuttingManager.CreatePrintDocument(ticketOffset);
                        if (ticketsReportDocument != null)
                        {
                            ticketOffset += ticketsReportDocument.Counter;
                            cuttingReportDocument.AddTicket(ticketsReportDocument);
                        }
                    }
                }
            }
            return cuttingReportDocument;
        }

        /// <summary>
        /// Builds one label per placed detail and per usable scrap across all sawing operations.
        /// Labels follow two XML templates whose paths are kept in settings. It returns an empty
        /// document when there is no task or a template cannot be found or read.
        /// </summary>
        private LabelReportDocument CreateLabels()
        {
            LabelReportDocument labelReportDocument = new LabelReportDocument();
            if (Task == null)
            {
                return labelReportDocument;
            }
            CyteRel.WinApp.Label.Label detailTemplate = new CyteRel.WinApp.Label.Label();
            string detailTemplateFile = Settings.Default.LabelTemplateDetailFile;
            // A stored detail-template path that no longer exists makes the user pick a file.
            // Cancelling that picker shows a read error and stops.
            if (!File.Exists(detailTemplateFile))
            {
                MessageBox.Show(Strings.SetDetailTemlate, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                detailTemplateFile = detailTemplate.OpenXml(Settings.Default.LabelTemplateDetailFile, select: true);
                if (string.IsNullOrEmpty(detailTemplateFile))
                {
                    MessageBox.Show(Strings.FileReadError, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return labelReportDocument;
                }
            }
            // A template that will not load clears its stored path and saves the settings, so the
            // next run asks for a file again.
            if (!detailTemplate.LoadXml(detailTemplateFile))
            {
                MessageBox.Show(Strings.FileReadError + " " + detailTemplateFile, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Settings.Default.LabelTemplateDetailFile = string.Empty;
                Settings.Default.Save();
                return labelReportDocument;
            }
            // The accepted detail-template path is written to both this module's settings and the
            // WinApp settings; the latter are saved together with the scrap path below.
            Settings.Default.LabelTemplateDetailFile = detailTemplateFile;
            CyteRel.WinApp.Properties.Settings.Default.LabelTemplateDetailFile = detailTemplateFile;
            CyteRel.WinApp.Label.Label scrapTemplate = new CyteRel.WinApp.Label.Label();
            string scrapTemplateFile = Settings.Default.LabelTemplateScrapFile;
            if (!File.Exists(scrapTemplateFile))
            {
                MessageBox.Show(Strings.SetScraplTemlate, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The scrap template follows the same pick-and-load rules, except that cancelling
                // its picker returns silently, without a message.
                scrapTemplateFile = scrapTemplate.OpenXml(Settings.Default.LabelTemplateScrapFile, select: true);
                if (string.IsNullOrEmpty(scrapTemplateFile))
                {
                    return labelReportDocument;
                }
            }
            if (!scrapTemplate.LoadXml(scrapTemplateFile))
            {
                MessageBox.Show(Strings.FileReadError + " " + scrapTemplateFile, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Settings.Default.LabelTemplateScrapFile = string.Empty;
                Settings.Default.Save();
                return labelReportDocument;
            }
            // Both templates are loaded before MaxDimension is called with the detail template by
            // reference, and before any label is built from them.
            scrapTemplate.MaxDimension(ref detailTemplate);
            Settings.Default.LabelTemplateScrapFile = scrapTemplateFile;
            Settings.Default.Save();
            CyteRel.WinApp.Properties.Settings.Default.Save();
            for (uint operationIndex = 0u; operationIndex < Task.GetOperationCount<ISawing>(); operationIndex++)
            {
                ISawing sawing = (ISawing)Task.GetOperation<ISawing>(operationIndex).Operation;
                ISawingInfoDoc infoDocument = sawing.InfoDocument;
                List<CyteRel.WinApp.Label.Label> list = new List<CyteRel.WinApp.Label.Label>();
                // One counter per operation supplies, for each detail number, the count that
                // CreateBlockLabels passes into each label.
                DetailsCounter detailsCounter = new DetailsCounter(infoDocument);
                for (uint groupIndex = 0u; groupIndex < infoDocument.TicketGroupsCount; groupIndex++)
                {
                    for (uint ticketIndex = 0u; ticketIndex < infoDocument.TicketsInGroup(groupIndex); ticketIndex++)
                    {
                        CuttingTicket groupTicket = infoDocument.GetGroupTicket(groupIndex, ticketIndex);
                        if (Settings.Default.PrintLabels)
                        {
                            foreach (DetailBlock block in groupTicket.Blocks)
                            {
                                // The map number passed to labels is groupIndex + 1, so the first
                                // ticket group prints as map 1.
                                CreateBlockLabels(block, list, detailTemplate, sawing, groupIndex + 1, detailsCounter);
                            }
                        }
                        // Scrap labels need both PrintScrapsLabels and AllowScraps, the same pair
                        // OnConfirmTask checks before calling this method.
                        if (Settings.Default.PrintScrapsLabels && Settings.Default.AllowScraps)
                        {
                            CreateScrapLabels(groupTicket.Scraps, list, scrapTemplate, sawing, groupIndex + 1);
                        }
                    }
                }
                List<uint> reportedNumbers = new List<uint>();
                for (int i = 0; i < list.Count; i++)
                {
                    CyteRel.WinApp.Label.Label label = list[i];
                    int barcodeError = label.TestBarcodes();
                    // A barcode error is shown once per detail number within an operation. For
                    // example, three labels of detail 12 with the same bad code raise one message.
                    // The list of reported numbers starts empty for each operation.
                    if (barcodeError != 0 && !reportedNumbers.Contains(label._detail.Number))
                    {
                        reportedNumbers.Add(label._detail.Number);
                        label.ShowBarcodeError(barcodeError, label._detail.Number);
                    }
                    // Every label goes into its own LabelDocument, even those whose barcodes
                    // failed the test.
                    LabelDocument labelDocument = new LabelDocument();
                    labelDocument.AddLabel(new DisplayLabel(label));
                    labelReportDocument.AddLabelDocument(labelDocument);
                }
            }
            return labelReportDocument;
        }

        /// <summary>
        /// Adds one label per placement in the block whose detail has an entry in the operation's
        /// detail schedule. Placements without an entry get no label. The block's Rotated value and
        /// the per-number count from counter are passed to FillLabel.
        /// </summary>
        private void CreateBlockLabels(DetailBlock block, List<CyteRel.WinApp.Label.Label> list, CyteRel.WinApp.Label.Label template, ISawing operation, uint mapNumber, DetailsCounter counter)
        {
            IEnumerator<DetailBlock.DetailPlacement> enumerator = block.Details.GetEnumerator();
            int rotated = block.Rotated;
            while (enumerator.MoveNext())
            {
                CuttingDetail detail = enumerator.Current.Detail;
                if (operation.DetailSchedule.FindSchedule(detail) != null)
                {
                    CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(template);
                    uint detailNumberCount = counter.GetDetailNumberCount(detail.Number);
                    label.FillLabel((ILabel)detail, (IOperationLabel)operation, (int)mapNumber, detailNumberCount, rotated);
                    list.Add(label);
                }
            }
        }

        /// <summary>
        /// Adds one label per usable scrap, with a count of 1 and rotation 0; scraps whose Usable
        /// is false are skipped.
        /// </summary>
        private void CreateScrapLabels(IEnumerable<Scrap> scraps, List<CyteRel.WinApp.Label.Label> list, CyteRel.WinApp.Label.Label template, ISawing operation, uint mapNumber)
        {
            IEnumerator<Scrap> enumerator = scraps.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Scrap current = enumerator.Current;
                if (current.Usable)
                {
                    CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(template);
                    label.FillLabel((ILabel)current, (IOperationLabel)operation, (int)mapNumber, 1u, 0);
                    list.Add(label);
                }
            }
        }

        /// <summary>
        /// Called with this control as the modifier through Program.Context.ModifyEntity. It hands
        /// the item a clone of _editingTask, not the instance still being edited.
        /// </summary>
        void IModifier.Modify(IModifiable item)
        {
            IModifiable replace = (IModifiable)((ICloneable)_editingTask).Clone();
            item.ReplaceContent(replace);
        }

        /// <summary>
        /// Button handler that asks for a material and adds the resulting operation as the active
        /// page. Nothing happens if the dialog is cancelled.
        /// </summary>
        private void OnAddMaterial(object sender, EventArgs e)
        {
            IWorkflowOperation iWorkflowOperation = CreateNewOperation(null, null, queryMaterial: true, string.Empty);
            if (iWorkflowOperation != null)
            {
                AttachPage(iWorkflowOperation, activate: true);
            }
        }

        /// <summary>
        /// Lays out every page in turn with recalc false, the same call that F5 makes for one page.
        /// </summary>
        private void OnCutAll(object sender, EventArgs e)
        {
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                ((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.CuttingManager.LayoutDetails(recalc: false);
            }
        }

        /// <summary>
        /// Shows the set-count dialog and applies the chosen set count to the selected page or to
        /// every page. The count field is disabled when the selected operation already has tickets.
        /// Applying to all is offered only when no page has tickets yet.
        /// </summary>
        private void OnCreateSet(object sender, EventArgs e)
        {
            if (SelectedOperation.CuttingTaskControl.Operation.InfoDocument.AllTicketsCount > 0)
            {
                _setCountForm.Enable(enable: false);
            }
            else
            {
                _setCountForm.Enable(enable: true);
            }
            bool superseding = true;
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                if (((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.Operation.InfoDocument.AllTicketsCount > 0)
                {
                    superseding = false;
                    break;
                }
            }
            _setCountForm.AllOperationEnable(superseding);
            // The current set count is read before the dialog, so the check below can tell whether
            // the user changed it.
            uint complect = SelectedOperation.CuttingTaskControl.Operation.Complect;
            if (_setCountForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // After OK, every page is told UpdateProperties before detail completeness is checked.
            for (int j = 0; j < operationsTab.TabCount; j++)
            {
                ((OperationTabPage)operationsTab.GetControl(j)).CuttingTaskControl.NotifyChanges(NotifyCode.UpdateProperties);
            }
            // The delete prompt appears only if the count changed, the old count was not 1, and
            // some targeted page has details outside a full set. For example, a change from 2 to 3
            // with an incomplete set asks. Yes deletes them, No keeps them, and Cancel aborts
            // before any set is created.
            if (_setCountForm.Value != complect && complect != 1 && NotComplectDetail(_setCountForm.ApplyToAll))
            {
                DialogResult dialogResult = MessageBox.Show(Strings.DeleteNotComplectDetails, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    DeleteNotComplectDetail(_setCountForm.ApplyToAll);
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            if (_setCountForm.ApplyToAll)
            {
                for (int k = 0; k < operationsTab.TabCount; k++)
                {
                    OperationTabPage operationTabPage = (OperationTabPage)operationsTab.GetControl(k);
                    // A page's Complect is stored only when its details manager reports that
                    // CreateSet succeeded; a page that fails keeps its old value.
                    if (operationTabPage.CuttingTaskControl.DetailsManager.CreateSet(_setCountForm.Value))
                    {
                        operationTabPage.CuttingTaskControl.Operation.Complect = _setCountForm.Value;
                    }
                }
            }
            else if (SelectedOperation.CuttingTaskControl.DetailsManager.CreateSet(_setCountForm.Value))
            {
                SelectedOperation.CuttingTaskControl.Operation.Complect = _setCountForm.Value;
            }
            SetTextBtnCreateSet();
        }

        /// <summary>
        /// Removes details that do not fit a full set, from every page when applyToAll is set or
        /// from the selected page otherwise.
        /// </summary>
        private bool DeleteNotComplectDetail(bool applyToAll)
        {
            if (applyToAll)
            {
                for (int i = 0; i < operationsTab.TabCount; i++)
                {
                    ((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.DetailsManager.DeleteNotComplectDetail();
                }
            }
            else
            {
                SelectedOperation.CuttingTaskControl.DetailsManager.DeleteNotComplectDetail();
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first targeted page whose details manager reports details outside a
        /// full set. It checks every page when applyToAll is set, otherwise only the selected page.
        /// </summary>
        private bool NotComplectDetail(bool applyToAll)
        {
            if (applyToAll)
            {
                for (int i = 0; i < operationsTab.TabCount; i++)
                {
                    if (((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.DetailsManager.NotComplectDetail())
                    {
                        return true;
                    }
                }
            }
            else if (SelectedOperation.CuttingTaskControl.DetailsManager.NotComplectDetail())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Labels the set button with the selected operation's set count. For example, a count of 3
        /// shows the Complect text followed by " x 3", while 0 or 1 shows the text alone.
        /// </summary>
        public void SetTextBtnCreateSet()
        {
            uint complect = SelectedOperation.CuttingTaskControl.Operation.Complect;
            btnCreateSet.Text = Strings.Complect;
            if (complect > 1)
            {
                btnCreateSet.Text = btnCreateSet.Text + " x " + complect.ToString();
            }
        }

        /// <summary>
        /// Copies a scrap's wane, dimension, free and reserved quantities and comment into a
        /// modifier, then writes it through Program.Context.ModifyEntity. Scraps with no
        /// SheetScrapSet in the context are skipped. Callers set MemoryOnlyUpdate first, and
        /// OnSaveTask clears it in its finally block.
        /// </summary>
        private void OnSaveScrap(ISheetScrap scrap)
        {
            if (Program.Context.ObjectExist<SheetScrapSet>(((IUnique)scrap).ID))
            {
                SheetScrapModifier sheetScrapModifier = new SheetScrapModifier(Program.Context, ((IUnique)scrap).ID);
                sheetScrapModifier.Wane = ((ISheetBillet)scrap).Wane;
                sheetScrapModifier._dimension = ((ISheetBillet)scrap).Dimension;
                sheetScrapModifier._freeQuantity = scrap.FreeQuantity;
                sheetScrapModifier._reservedQuantity = scrap.ReservedQuantity;
                sheetScrapModifier._comment = scrap.Comment;
                Program.Context.ModifyEntity(((IUnique)scrap).ID, sheetScrapModifier);
            }
        }

        /// <summary>
        /// Adds up the cuts of a stripe and all its descendants. For example, a root with 2 cuts
        /// and children with 3 and 1 gives 6.
        /// </summary>
        private void OnCulcStripeCuts(Stripe stripe, ref int cuts)
        {
            cuts += stripe._cuts.Count;
            for (int i = 0; i < stripe._childs.Count; i++)
            {
                OnCulcStripeCuts(stripe._childs[i], ref cuts);
            }
        }

        /// <summary>
        /// Counts stripes in the tree that have at least one cut; for the tree above with every
        /// stripe cut, the count is 3. Stripes without cuts add nothing but are still searched.
        /// </summary>
        private void OnCulcStripeAllTurns(Stripe stripe, ref int turns)
        {
            if (stripe._cuts.Count > 0)
            {
                turns++;
            }
            for (int i = 0; i < stripe._childs.Count; i++)
            {
                OnCulcStripeAllTurns(stripe._childs[i], ref turns);
            }
        }

        /// <summary>
        /// Appends cuts in pre-order: a stripe's own cuts first, then each child's subtree in child
        /// order.
        /// </summary>
        private void OnAddStripeCuts(CuttingTicket ticket, Stripe stripe)
        {
            for (int i = 0; i < stripe._cuts.Count; i++)
            {
                ticket.CuttingList.Add(stripe._cuts[i]);
            }
            for (int j = 0; j < stripe._childs.Count; j++)
            {
                OnAddStripeCuts(ticket, stripe._childs[j]);
            }
        }

        /// <summary>
        /// For each page, finds the first alias whose material is not an IShapeMaterial; an alias
        /// with no material counts too. That alias's name written twice becomes the fill for empty
        /// edges. For example, alias "A" gives "AA", written into the empty EdgeLen and EdgeHig of
        /// processed details and their set template. Pages with no such alias are left alone.
        /// </summary>
        private void FillEmptyEdges()
        {
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                ISawing operation = ((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.Operation;
                // The page at index i is paired with the cutting manager of the same index, so
                // both reads refer to one operation.
                EdgeCoveringOperation edgeCoveringOperation = GetTaskManager((uint)i).EdgeCoveringOperation;
                EdgeAlias edgeAlias = null;
                for (int j = 0; j < edgeCoveringOperation.Schema.AliasCount; j++)
                {
                    EdgeAlias alias = edgeCoveringOperation.Schema.GetAlias(j);
                    if (alias != null && !(alias.Material is IShapeMaterial))
                    {
                        edgeAlias = alias;
                        break;
                    }
                }
                string edgeFill = "__";
                if (edgeAlias != null)
                {
                    edgeFill = edgeAlias.Name + edgeAlias.Name;
                    IEnumerator<DetailSet<ISawing, CuttingDetail>> enumerator = operation.DetailSchedule.Details;
                    while (enumerator.MoveNext())
                    {
                        DetailSet<ISawing, CuttingDetail> detailSet = enumerator.Current;
                        foreach (CuttingDetail processedDetail in detailSet.ProcessedDetails)
                        {
                            if (string.IsNullOrEmpty(processedDetail.EdgeLen))
                            {
                                processedDetail.EdgeLen = edgeFill;
                                detailSet.Template.EdgeLen = edgeFill;
                            }
                            if (string.IsNullOrEmpty(processedDetail.EdgeHig))
                            {
                                processedDetail.EdgeHig = edgeFill;
                                detailSet.Template.EdgeHig = edgeFill;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For every alias whose material is an IShapeMaterial, stores the total usage and the
        /// GetMaterialUsageClr value that the page's edge-covering operation reports for it.
        /// </summary>
        private void RecalcEdgesUsage()
        {
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                _ = ((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.Operation;
                EdgeCoveringOperation taskManager = GetTaskManager((uint)i).EdgeCoveringOperation;
                for (int j = 0; j < taskManager.Schema.AliasCount; j++)
                {
                    EdgeAlias alias = taskManager.Schema.GetAlias(j);
                    if (alias != null)
                    {
                        IShapeMaterial shapeMaterial = alias.Material as IShapeMaterial;
                        if (shapeMaterial != null)
                        {
                            alias._totalUsage = taskManager.GetMaterialUsage(shapeMaterial);
                            alias._usage = taskManager.GetMaterialUsageClr(shapeMaterial);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes each ticket's cut order, AllTurns and MaxTurns from its stripe tree.
        /// OnSaveTask calls it before saving so that stored tickets carry current values.
        /// </summary>
        public void RecalcTurns()
        {
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                ISawing operation = ((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.Operation;
                ISawingInfoDoc infoDocument = operation.InfoDocument;
                uint ticketGroupsCount = infoDocument.TicketGroupsCount;
                for (uint groupIndex = 0u; groupIndex < ticketGroupsCount; groupIndex++)
                {
                    uint ticketCount = infoDocument.TicketsInGroup(groupIndex);
                    for (uint ticketIndex = 0u; ticketIndex < ticketCount; ticketIndex++)
                    {
                        CuttingTicket groupTicket = infoDocument.GetGroupTicket(groupIndex, ticketIndex);
                        Stripe stripe = new Stripe(groupTicket, usableScrap: true);
                        int cuts = 0;
                        OnCulcStripeCuts(stripe, ref cuts);
                        _ = operation.Machine.LaserCut;
                        // The cutting list is rebuilt in stripe order only when the tree holds
                        // exactly as many cuts as the list. For example, 6 and 6 means the same
                        // cuts in tree order, while a mismatch leaves the list as it was.
                        if (cuts == groupTicket.CuttingList.Count)
                        {
                            groupTicket.CuttingList.Clear();
                            OnAddStripeCuts(groupTicket, stripe);
                        }
                        int turns = 0;
                        OnCulcStripeAllTurns(stripe, ref turns);
                        // A ticket with both cross and direct wane cuts counts one more turn.
                        if (groupTicket.WaneCrossCuts > 0 && groupTicket.WaneDirectCuts > 0)
                        {
                            turns++;
                        }
                        groupTicket.AllTurns = turns;
                        turns = 0;
                        List<CuttingLine> cuttingList = groupTicket.CuttingList;
                        for (int j = 0; j < cuttingList.Count; j++)
                        {
                            if (turns < cuttingList[j].Level)
                            {
                                turns = (int)cuttingList[j].Level;
                            }
                        }
                        // MaxTurns is the highest cut Level plus one. For example, levels 0, 1 and
                        // 2 give 3, and an empty list gives 1.
                        groupTicket.MaxTurns = turns + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the task. In network mode a demo licence blocks this with a message. Each page
        /// first pushes its properties into the model, then turns, empty edges (if enabled) and
        /// edge usage are recalculated. Saving goes through Program.Communicator in network mode
        /// and through SaveTask otherwise.
        /// </summary>
        private void OnSaveTask(object sender, EventArgs e)
        {
            if (Program.Communicator.Net)
            {
                new LibViwer().ReadLicence();
                if (LibViwer.IsDemo())
                {
                    MessageBox.Show(Strings.DemoVersionNetRestriction, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            Cursor cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                for (int i = 0; i < operationsTab.TabCount; i++)
                {
                    ((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.NotifyChanges(NotifyCode.UpdateProperties);
                }
                RecalcTurns();
                if (Settings.Default.FillEmptyEdges)
                {
                    FillEmptyEdges();
                }
                RecalcEdgesUsage();
                // An empty name becomes the header text plus the number; for example, task 17 gets
                // "<detailHeaderNumber> 17".
                if (Task.Name == string.Empty)
                {
                    Task.Name = $"{Strings.detailHeaderNumber} {Task.Number.ToString()}";
                }
                bool extraSave = false;
                if (Program.Communicator.Net)
                {
                    Program.Communicator.SaveTask(Task);
                    if (Program.Communicator.Net && this.OnTestConnect != null)
                    {
                        this.OnTestConnect("SaveTask");
                    }
                }
                else
                {
                    // The extra file copy is made only when the sender is btnConfirm,
                    // SaveTaskAsCheck is set and SaveTaskDir is not empty. OnConfirmTask's early
                    // save passes btnSave and so never makes one; its final save passes the
                    // confirm click's sender and can.
                    extraSave = (object.Equals(sender, btnConfirm) && CyteRel.PDM.Properties.Settings.Default.SaveTaskAsCheck && CyteRel.PDM.Properties.Settings.Default.SaveTaskDir.Length > 0);
                    SaveTask(Task, extraSave);
                    // The saved task keeps its number: closing it unsaved later hands back none.
                    _superNew = false;
                }
            }
            catch (Exception ex)
            {
                Report.Exception(ex);
            }
            finally
            {
                // SaveTask sets MemoryOnlyUpdate while saving scraps, so it is always cleared
                // here, even after an exception.
                if (Program.Context.MemoryOnlyUpdate)
                {
                    Program.Context.MemoryOnlyUpdate = false;
                }
                Cursor = cursor;
            }
        }

        /// <summary>
        /// Stores the task in Program.Context and, when extraSave is set, has the store also write
        /// a copy named by date and task name. Afterwards it writes back each page's sheet scraps.
        /// Scraps chosen for the operation move their pending Action from free to reserved stock.
        /// </summary>
        public void SaveTask(IManufacturingTask task, bool extraSave)
        {
            string saveTaskFilename = string.Empty;
            // The requested extraSave is written to the Manufacturing settings before the folder
            // check, so that setting stays true even if the folder check below turns the local
            // extraSave off.
            CyteRel.Works.Manufacturing.Properties.Settings.Default.ExtraSave = extraSave;
            List<string> taskMaterials = new List<string>();
            if (extraSave)
            {
                string saveTaskDir = CyteRel.PDM.Properties.Settings.Default.SaveTaskDir;
                DirectoryInfo directoryInfo = null;
                if (!string.IsNullOrEmpty(saveTaskDir))
                {
                    directoryInfo = new DirectoryInfo(saveTaskDir);
                }
                // A missing or unset folder shows a message and falls back to a plain save without
                // the copy.
                if (directoryInfo == null || !directoryInfo.Exists)
                {
                    extraSave = false;
                    MessageBox.Show(string.Format(Strings.MissedDirectory, CyteRel.PDM.Properties.Settings.Default.SaveTaskDir), "Error", MessageBoxButtons.OK);
                }
            }
            if (extraSave)
            {
                DateTime executingTime = Task.ExecutingTime;
                int year = executingTime.Year;
                int month = executingTime.Month;
                int day = executingTime.Day;
                // The name starts with the executing date as a 4-digit year and 2-digit month and
                // day separated by hyphens, then a space and the task name. ReplaseChars then
                // swaps characters that file names cannot hold.
                saveTaskFilename = string.Format("{0:D4}-{1:D2}-{2:D2} ", year, month, day) + _editingTask.Name;
                saveTaskFilename = ReplaseChars(saveTaskFilename);
                uint operationCount = _editingTask.GetOperationCount<ISawing>();
                for (uint i = 0u; i < operationCount; i++)
                {
                    IWorkflowOperation operation = _editingTask.GetOperation<ISawing>(i);
                    if (operation == null)
                    {
                        continue;
                    }
                    ISawing sawing = operation.Operation as ISawing;
                    if (sawing != null)
                    {
                        string materialName = ((INamed)sawing.Billet.Material).Name;
                        // With ExportShortMaterialName, only the text after the last backslash is
                        // kept. For example, "Boards\Oak 18" gives "Oak 18", and a name without a
                        // backslash stays whole.
                        if (Settings.Default.ExportShortMaterialName)
                        {
                            char[] separator = new char[1]
                            {
                                '\\'
                            };
                            string[] nameParts = materialName.Split(separator);
                            materialName = nameParts[nameParts.Length - 1];
                        }
                        taskMaterials.Add(ReplaseChars(materialName));
                    }
                }
                // If the task is already stored, the stored copy's sawing operations get the
                // current date, name, number and comment before the modification below.
                if (Program.Context.ObjectExist<IManufacturingTask>(((IUnique)_editingTask).ID))
                {
                    IManufacturingTask storedTask = Program.Context.GetObject<IManufacturingTask>(((IUnique)_editingTask).ID);
                    operationCount = storedTask.GetOperationCount<ISawing>();
                    for (uint j = 0u; j < operationCount; j++)
                    {
                        IWorkflowOperation storedOperation = storedTask.GetOperation<ISawing>(j);
                        if (storedOperation == null)
                        {
                            continue;
                        }
                        ISawing storedSawing = storedOperation.Operation as ISawing;
                        if (storedSawing != null)
                        {
                            storedSawing.TaskDate = Task.ExecutingTime.ToShortDateString();
                            storedSawing.TaskName = Task.Name;
                            storedSawing.TaskNumber = Task.Number;
                            storedSawing.TaskComment = Task.Comment;
                        }
                    }
                }
                operationCount = Task.GetOperationCount<ISawing>();
                for (uint k = 0u; k < operationCount; k++)
                {
                    IWorkflowOperation taskOperation = Task.GetOperation<ISawing>(k);
                    if (taskOperation == null)
                    {
                        continue;
                    }
                    ISawing taskSawing = taskOperation.Operation as ISawing;
                    if (taskSawing != null)
                    {
                        taskSawing.TaskDate = Task.ExecutingTime.ToShortDateString();
                        taskSawing.TaskName = Task.Name;
                        taskSawing.TaskNumber = Task.Number;
                        taskSawing.TaskComment = Task.Comment;
                    }
                }
            }
            // Labels are marked for image output only during this store call; the flag is reset to
            // false right after.
            CyteRel.Works.Manufacturing.Properties.Settings.Default.DoLabelImage = extraSave;
            // An unregistered task is stored as a clone. With the extra copy requested,
            // ModifyEntity also runs so that the file name and material list reach the store.
            if (!Program.Context.IsRegistered(Task))
            {
                IManufacturingTask iManufacturingTask = (IManufacturingTask)((ICloneable)Task).Clone();
                Program.Context.CreateEntity(iManufacturingTask);
                if (extraSave)
                {
                    Program.Context.ModifyEntity(((IUnique)Task).ID, this, saveTaskFilename, taskMaterials);
                }
            }
            else
            {
                Program.Context.ModifyEntity(((IUnique)Task).ID, this, saveTaskFilename, taskMaterials);
            }
            CyteRel.Works.Manufacturing.Properties.Settings.Default.DoLabelImage = false;
            for (int l = 0; l < operationsTab.TabCount; l++)
            {
                ISawing pageOperation = ((OperationTabPage)operationsTab.GetControl(l)).CuttingTaskControl.Operation;
                ISawingInfoDoc infoDocument = pageOperation.InfoDocument;
                uint ticketGroupsCount = infoDocument.TicketGroupsCount;
                for (uint m = 0u; m < ticketGroupsCount; m++)
                {
                    uint ticketCount = infoDocument.TicketsInGroup(m);
                    for (uint n = 0u; n < ticketCount; n++)
                    {
                        CuttingTicket groupTicket = infoDocument.GetGroupTicket(m, n);
                        // Only tickets cut from a scrap that still has a SheetScrapSet in the
                        // context are written back, with MemoryOnlyUpdate set first.
                        if (!(groupTicket.Billet is ISheetScrap))
                        {
                            continue;
                        }
                        ISheetScrap scrap = groupTicket.Billet as ISheetScrap;
                        if (Program.Context.ObjectExist<SheetScrapSet>(((IUnique)scrap).ID))
                        {
                            Program.Context.MemoryOnlyUpdate = true;
                            OnSaveScrap(scrap);
                        }
                    }
                }
                if (pageOperation.ListScrapSet == null)
                {
                    continue;
                }
                for (int scrapIndex = 0; scrapIndex < pageOperation.ListScrapSet.Count; scrapIndex++)
                {
                    ISheetScrap selectedScrap = pageOperation.ListScrapSet[scrapIndex].Scrap;
                    if (Program.Context.ObjectExist<SheetScrapSet>(((IUnique)selectedScrap).ID))
                    {
                        Program.Context.MemoryOnlyUpdate = true;
                        int action = selectedScrap.Action;
                        // The pending Action moves from free to reserved stock and is then zeroed
                        // on both the scrap and its list entry. For example, free 5, reserved 1
                        // and action 2 become free 3, reserved 3 and action 0, so a second save
                        // moves nothing.
                        selectedScrap.FreeQuantity -= action;
                        selectedScrap.ReservedQuantity += action;
                        selectedScrap.Action = 0;
                        pageOperation.ListScrapSet[scrapIndex].Action = 0;
                        OnSaveScrap(selectedScrap);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the report and shows its preview, but only after CheckConfirmation passes; if it
        /// fails, its errors are shown. PrintReport is forced to true only while the document is
        /// built and restored afterwards, with the report page settings applied before preview.
        /// </summary>
        private void OnReport(object sender, EventArgs e)
        {
            if (CheckConfirmation(displayError: true))
            {
                bool printReport = Settings.Default.PrintReport;
                Settings.Default.PrintReport = true;
                CuttingReportDocument document = CreateReportDocument();
                Settings.Default.PrintReport = printReport;
                Program.PrintManager.CopyPageSettings(Program.PrintManager._pageSettingsReport);
                Program.PrintManager.Preview(document);
            }
        }

        /// <summary>
        /// Confirms the task in order. It validates, optionally saves first, and rechecks details.
        /// It writes the summary if set, prints the report and labels, marks the task Ready and
        /// saves. Then it runs each sawing operation's CAM generator when a licence allows.
        /// </summary>
        private void OnConfirmTask(object sender, EventArgs e)
        {
            if (Program.Communicator.Net)
            {
                new LibViwer().ReadLicence();
                if (LibViwer.IsDemo())
                {
                    MessageBox.Show(Strings.DemoVersionNetRestriction, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            if (!CheckConfirmation(displayError: true))
            {
                return;
            }
            if (CyteRel.PDM.Properties.Settings.Default.SaveTaskAsCheck)
            {
                // This early save passes btnSave as sender, so it never makes the extra file copy.
                OnSaveTask(btnSave, e);
            }
            // Any page whose details fail the comparison stops confirmation with an error before
            // anything is printed or marked Ready.
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                if (!((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.DetailsManager.CompareDetails())
                {
                    MessageBox.Show(Strings.Error_NotCompareDetails, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            if (Settings.Default.CommonReport)
            {
                SummaryInfo summaryInfo = new SummaryInfo(this);
                summaryInfo.WriteXml(Task.Name);
            }
            // Each operation's comment comes from the task's Description, not from its Comment.
            for (uint j = 0u; j < Task.GetOperationCount<ISawing>(); j++)
            {
                ISawing sawing = (ISawing)Task.GetOperation<ISawing>(j).Operation;
                sawing.TaskComment = Task.Description;
                sawing.TaskDate = Task.ExecutingTime.ToShortDateString();
                sawing.TaskName = Task.Name;
            }
            if (Settings.Default.PrintReport)
            {
                CuttingReportDocument document = CreateReportDocument();
                Program.PrintManager.CopyPageSettings(Program.PrintManager._pageSettingsReport);
                Program.PrintManager.Preview(document);
            }
            // Labels are built when detail labels are on, or when scrap labels are on and scraps
            // are allowed.
            if (Settings.Default.PrintLabels || (Settings.Default.PrintScrapsLabels && Settings.Default.AllowScraps))
            {
                LabelReportDocument labelReportDocument = CreateLabels();
                Program.PrintManager.CopyPageSettings(Program.PrintManager._pageSettingsLabel);
                Program.PrintManager.Preview(labelReportDocument);
            }
            // Only a task still in Editing becomes Ready and is saved here. The sender is passed
            // through, so a click on btnConfirm can make the extra copy.
            if (Editable)
            {
                Task.State = TaskState.Ready;
                OnSaveTask(sender, e);
            }
            // Walks the task's sawing operations until GetOperation returns null. A Cancel in
            // either warning below leaves the whole walk, so later operations get no program, but
            // buttons are still refreshed.
            uint operationIndex = 0u;
            while (true)
            {
                if (_editingTask == null)
                {
                    break;
                }
                IWorkflowOperation operation = _editingTask.GetOperation<ISawing>(operationIndex);
                if (operation == null)
                {
                    break;
                }
                operation.Comment = _editingTask.Description;
                operation.Name = _editingTask.Name;
                ISawing sawingOperation = (ISawing)operation.Operation;
                IModuleConfiguration cAMModule = sawingOperation.Machine.CAMModule;
                // A module needs both a generator id and a generator object before anything is
                // generated.
                if (cAMModule.GeneratorID != Guid.Empty && sawingOperation.Machine.CAMModule.Generator != null)
                {
                    new LibViwer().ReadLicence();
                    bool generatorEnabled;
                    // The first module flag that is set picks its own LibViwer check, and two of
                    // the flags share NCEnabled. A module with none of the listed flags passes
                    // unless its last flag, isHoldLnc, is set, in which case HoldLncEnabled
                    // decides.
                    if (sawingOperation.Machine.CAMModule.isAltendorf)
                    {
                        generatorEnabled = LibViwer.AltendorfEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isMaestroPattern)
                    {
                        generatorEnabled = LibViwer.MaestroPatternEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isGiben)
                    {
                        generatorEnabled = LibViwer.GibenEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isKappa550)
                    {
                        generatorEnabled = LibViwer.Kappa550Enabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isArtCam)
                    {
                        generatorEnabled = LibViwer.ArtCamEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isTPA)
                    {
                        generatorEnabled = LibViwer.TpaEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isNanxing)
                    {
                        generatorEnabled = LibViwer.NanxingEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isSyntec)
                    {
                        generatorEnabled = LibViwer.SyntecEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isWoodtec)
                    {
                        generatorEnabled = LibViwer.WoodtecEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isNanxingPhiliCAM)
                    {
                        generatorEnabled = LibViwer.NanxingPhiliCAMEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isExcitech)
                    {
                        generatorEnabled = LibViwer.ExcitechEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isKDT_SAW)
                    {
                        generatorEnabled = LibViwer.KdtEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isNC)
                    {
                        generatorEnabled = LibViwer.NCEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isBaoyuan)
                    {
                        generatorEnabled = LibViwer.BaoyuanEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isBeaver)
                    {
                        generatorEnabled = LibViwer.NCEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isHOLD_SAW)
                    {
                        generatorEnabled = LibViwer.HOLD_SAWEnabled();
                    }
                    else if (sawingOperation.Machine.CAMModule.isKDT_LNC)
                    {
                        generatorEnabled = LibViwer.KdtLncEnabled();
                    }
                    else
                    {
                        generatorEnabled = !sawingOperation.Machine.CAMModule.isHoldLnc || LibViwer.HoldLncEnabled();
                    }
                    if (generatorEnabled)
                    {
                        // The generator is given this module configuration before its tests and
                        // program runs.
                        sawingOperation.Machine.CAMModule.Generator.Config = cAMModule;
                        string minSizeWarning = cAMModule.Generator.TestMachineMinDetailSize(sawingOperation);
                        if (!string.IsNullOrEmpty(minSizeWarning) && MessageBox.Show(minSizeWarning, Strings.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            break;
                        }
                        List<DetailCodePair> unacceptableCodes = cAMModule.Generator.TestDetailCodeForUnacceptable(sawingOperation);
                        if (unacceptableCodes.Count > 0)
                        {
                            // At most five offending codes are listed, each as "number - <code>",
                            // followed by "..." when there are more. For example, 7 codes give 5
                            // lines and "...".
                            int shownCount = Math.Min(5, unacceptableCodes.Count);
                            string message = Strings.CodesContainUnacceptable + "\r\n";
                            for (int i = 0; i < shownCount; i++)
                            {
                                DetailCodePair detailCodePair = unacceptableCodes[i];
                                message += $"{detailCodePair._number} - <{detailCodePair._code}>\r\n";
                            }
                            if (shownCount < unacceptableCodes.Count)
                            {
                                message += "...\r\n";
                            }
                            message += Strings.ContinueWithTransliteration;
                            if (MessageBox.Show(message, Strings.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                break;
                            }
                        }
                        // While files are written, the close button is disabled and the wait
                        // cursor shown. Both are restored only on the normal path at the end of
                        // this block.
                        bool enabled = btnClose.Enabled;
                        btnClose.Enabled = false;
                        Cursor cursor = Cursor;
                        Cursor = Cursors.WaitCursor;
                        bool outputPathExists = false;
                        string outputPath = sawingOperation.Machine.CAMModule.Generator.OutputPath();
                        if (!string.IsNullOrEmpty(outputPath))
                        {
                            // An exception while checking the folder is ignored and treated as a
                            // missing folder. Then no program, maps or lists are written for this
                            // operation, and the walk moves on.
                            try
                            {
                                if (new DirectoryInfo(outputPath).Exists)
                                {
                                    outputPathExists = true;
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        if (outputPathExists && !string.IsNullOrEmpty(outputPath))
                        {
                            string mapsFolder = string.Empty;
                            DirectoryInfo directoryInfo;
                            if (sawingOperation.Machine.CAMModule.isKappa550)
                            {
                                // In this branch the task folder is named by the 1-based operation
                                // number padded to 4 digits and the task name. For example,
                                // operation 0 of task "Kitchen" gives "0001-Kitchen", and the path
                                // is kept in ServerSettings.
                                string taskFolderName = string.Format("{0:D4}-{1}", operationIndex + 1, _editingTask.Name);
                                outputPath = outputPath + "//" + taskFolderName;
                                ServerSettings.Default.KappaTaskFolder = outputPath;
                                directoryInfo = new DirectoryInfo(outputPath);
                                if (!directoryInfo.Exists)
                                {
                                    directoryInfo.Create();
                                }
                                outputPath += "//ARDIS";
                                directoryInfo = new DirectoryInfo(outputPath);
                                // The subfolders are created only when the ARDIS folder is newly
                                // made. In that case mapsFolder is set to the Schnittbilder path used
                                // for the maps below.
                                if (!directoryInfo.Exists)
                                {
                                    directoryInfo.Create();
                                    directoryInfo = new DirectoryInfo(outputPath + "\\ARDIS");
                                    if (!directoryInfo.Exists)
                                    {
                                        directoryInfo.Create();
                                    }
                                    directoryInfo = new DirectoryInfo(outputPath + "//Auftrag");
                                    if (!directoryInfo.Exists)
                                    {
                                        directoryInfo.Create();
                                    }
                                    mapsFolder = outputPath + "//Schnittbilder";
                                    directoryInfo = new DirectoryInfo(mapsFolder);
                                    if (!directoryInfo.Exists)
                                    {
                                        directoryInfo.Create();
                                    }
                                    directoryInfo = new DirectoryInfo(outputPath + "//SchnittListen");
                                    if (!directoryInfo.Exists)
                                    {
                                        directoryInfo.Create();
                                    }
                                }
                            }
                            else if (sawingOperation.Machine.CAMModule.isArtCam)
                            {
                                // Here the folder is the 4-digit 1-based operation number,
                                // optionally followed by "-" and the task name. Then come "_" and
                                // the current day and month (2 digits each) and the current year,
                                // each only if its ServerSettings flag is set. For example,
                                // operation 1 with only the name flag gives "0002-Kitchen".
                                string taskFolderName = string.Format("{0:D4}", operationIndex + 1);
                                if (ServerSettings.Default.ArtCamAddTaskName)
                                {
                                    taskFolderName += $"-{_editingTask.Name}";
                                }
                                if (ServerSettings.Default.ArtCamAddTaskDay)
                                {
                                    taskFolderName += $"_{DateTime.Now.Day:D2}";
                                }
                                if (ServerSettings.Default.ArtCamAddTaskMonth)
                                {
                                    taskFolderName += $"_{DateTime.Now.Month:D2}";
                                }
                                if (ServerSettings.Default.ArtCamAddTaskYear)
                                {
                                    taskFolderName += $"_{DateTime.Now.Year}";
                                }
                                outputPath = outputPath + "//" + taskFolderName;
                                ServerSettings.Default.ArtCamTaskFolder = outputPath;
                                directoryInfo = new DirectoryInfo(outputPath);
                                if (!directoryInfo.Exists)
                                {
                                    directoryInfo.Create();
                                }
                            }
                            // The module is prepared with the whole task before the program for
                            // this single operation is written. operationIndex is the zero-based operation
                            // index.
                            sawingOperation.Machine.CAMModule.Generator.PrepareModule(cAMModule, Task);
                            sawingOperation.Machine.CAMModule.Generator.GenerateProgram(cAMModule, sawingOperation, operationIndex);
                            if (sawingOperation.Machine.CAMModule.Generator.GenerateMaps)
                            {
                                double ripFence = sawingOperation.Machine.CAMModule.Generator.RipFence;
                                double leftFenceMin = sawingOperation.Machine.CAMModule.Generator.LeftFenceMin;
                                double leftFenceMax = sawingOperation.Machine.CAMModule.Generator.LeftFenceMax;
                                double lWRatio = sawingOperation.Machine.CAMModule.Generator.LWRatio;
                                double wWRatio = sawingOperation.Machine.CAMModule.Generator.WWRatio;
                                string taskName = Task.Name;
                                if (!string.IsNullOrEmpty(taskName))
                                {
                                    taskName = Coriavitsa.TransLiterate(taskName);
                                }
                                // The generator's fence limits and ratios are read once and used
                                // for every map drawn for this operation.
                                List<List<CuttingTicket>> ticketGroups = sawingOperation.TicketGroups();
                                for (int j = 0; j < ticketGroups.Count; j++)
                                {
                                    List<CuttingTicket> groupTickets = ticketGroups[j];
                                    for (int k = 0; k < groupTickets.Count; k++)
                                    {
                                        CuttingTicket ticket = groupTickets[k];
                                        // In the first folder branch, each ticket gets two map
                                        // images, 784x405 and 478x263, written to mapsFolder with
                                        // the transliterated task name.
                                        if (sawingOperation.Machine.CAMModule.isKappa550)
                                        {
                                            DrawMap map = new DrawMap(784, 405, ticket, ripFence, leftFenceMin, leftFenceMax, lWRatio, wWRatio);
                                            map.MapDraw(taskName, Task.Number, mapsFolder, small: false, laserCut: false);
                                            DrawMap smallMap = new DrawMap(478, 263, ticket, ripFence, leftFenceMin, leftFenceMax, lWRatio, wWRatio);
                                            smallMap.MapDraw(taskName, Task.Number, mapsFolder, small: true, laserCut: false);
                                            continue;
                                        }
                                        // Otherwise previews are drawn only for a module with isNC
                                        // set, when NC_GenerateLabels is on and NC_LabelFolder is
                                        // off.
                                        if (!sawingOperation.Machine.CAMModule.isNC || !ServerSettings.Default.NC_GenerateLabels || ServerSettings.Default.NC_LabelFolder)
                                        {
                                            continue;
                                        }
                                        string nC_Preview = ServerSettings.Default.NC_Preview;
                                        // The preview name is NC_Preview plus the 3-digit 1-based
                                        // group number, "_" and the 2-digit 1-based ticket number.
                                        // For example, group 0 and ticket 1 give suffix "001_02".
                                        // Two images, 1222x612 and 246x124, go to NC_SaveFolder.
                                        string groupNumber = string.Format("{0:D3}", j + 1);
                                        string ticketNumber = string.Format("{0:D2}", k + 1);
                                        nC_Preview = nC_Preview + groupNumber + "_" + ticketNumber;
                                        string nC_SaveFolder = ServerSettings.Default.NC_SaveFolder;
                                        DrawMap previewMap = new DrawMap(1222, 612, ticket, ripFence, leftFenceMin, leftFenceMax, lWRatio, wWRatio);
                                        previewMap.MapDraw(nC_Preview, Task.Number, nC_SaveFolder, small: false, laserCut: true);
                                        DrawMap smallPreviewMap = new DrawMap(246, 124, ticket, ripFence, leftFenceMin, leftFenceMax, lWRatio, wWRatio);
                                        smallPreviewMap.MapDraw(nC_Preview, Task.Number, nC_SaveFolder, small: true, laserCut: true);
                                    }
                                }
                            }
                            // The label file is written into outputPath as it stands after the
                            // folder step, so it goes into the task subfolder built above.
                            if (sawingOperation.Machine.CAMModule.Generator.CreateLabelFile)
                            {
                                LabelImageFile labelImageFile = new LabelImageFile();
                                labelImageFile.CreateLabelFile(outputPath, operationIndex, Task);
                            }
                            sawingOperation.Machine.CAMModule.Generator.GenerateList();
                        }
                        Cursor = cursor;
                        btnClose.Enabled = enabled;
                    }
                }
                operationIndex++;
            }
            EnableButtons();
            OnCutAllEnable();
        }

        /// <summary>
        /// Collects a number-and-code pair for each detail set whose template code
        /// Coriavitsa.Unacceptable rejects, in schedule order.
        /// </summary>
        private List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            List<DetailCodePair> list = new List<DetailCodePair>();
            IEnumerator<DetailSet<ISawing, CuttingDetail>> enumerator = sawing.DetailSchedule.Details;
            while (enumerator.MoveNext())
            {
                DetailSet<ISawing, CuttingDetail> current = enumerator.Current;
                if (Coriavitsa.Unacceptable(current.Template.Code))
                {
                    list.Add(new DetailCodePair(current.Template.Number, current.Template.Code));
                }
            }
            return list;
        }

        /// <summary>
        /// Puts the task name in the main window's title. The cast throws InvalidCastException if
        /// this control's parent is not a MainForm.
        /// </summary>
        private void OnTaskNameChanged(object sender, EventArgs e)
        {
            MainForm mainForm = (MainForm)Parent;
            mainForm.UpdateTitle(Task.Name);
        }

        /// <summary>
        /// Ends the edit session. An editable task is offered for saving first. When the caller is
        /// MainForm the question has no Cancel, so that close cannot be stopped. From anywhere
        /// else, Cancel returns and leaves the session open.
        /// </summary>
        public void OnClose(object sender, EventArgs e)
        {
            // The stored splitter distance is reset to the panel minimum on every close, so
            // LayoutSplit next shows the narrowest buttons panel.
            Settings.Default.SplitterDistance = taskEditSplit.Panel1MinSize;
            Settings.Default.Save();
            Cursor cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                if (Editable)
                {
                    DialogResult dialogResult = ((sender is MainForm) ? MessageBox.Show(Strings.SaveTask, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : MessageBox.Show(Strings.SaveTask, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (dialogResult == DialogResult.Yes)
                    {
                        // This save passes this control as sender, so closing never makes the
                        // extra file copy.
                        OnSaveTask(this, e);
                    }
                    else
                    {
                        // Declining to save hands back the locally taken task number; for example,
                        // a counter that moved from 41 to 42 for this task returns to 41.
                        if (_superNew)
                        {
                            Program.Context.TaskNumber--;
                        }
                        uint operationCount = Task.GetOperationCount<ISawing>();
                        for (uint i = 0u; i < operationCount; i++)
                        {
                            ITechnologicalOperation operation = Task.GetOperation<ISawing>(i).Operation;
                            if (!(operation is ISawing))
                            {
                                continue;
                            }
                            ISawing sawing = (ISawing)operation;
                            if (sawing.Billet == null || sawing.ListScrapSet == null)
                            {
                                continue;
                            }
                            int scrapIndex = 0;
                            while (scrapIndex < sawing.ListScrapSet.Count)
                            {
                                IScrapUndo scrapUndo = sawing.ListScrapSet[scrapIndex];
                                ISheetScrap scrap = scrapUndo.Scrap;
                                // Declining also undoes each chosen scrap that still exists in the
                                // context, so its pending quantities are not kept.
                                if (Program.Context.ObjectExist<SheetScrapSet>(((IUnique)scrap).ID))
                                {
                                    scrapUndo.Undo();
                                }
                                scrapIndex++;
                            }
                        }
                    }
                }
                uint operationCount2 = Task.GetOperationCount<ISawing>();
                Guid userGuid = Program.Communicator.UserGuid;
                bool scrapUsing = false;
                for (uint j = 0u; j < operationCount2; j++)
                {
                    ITechnologicalOperation operation2 = Task.GetOperation<ISawing>(j).Operation;
                    if (operation2 is ISawing)
                    {
                        ISawing sawing2 = (ISawing)operation2;
                        Program.Communicator.LockScrapSets(sawing2);
                        // Scrap use is reported when any operation's UseScrapMode has a numeric
                        // value above zero.
                        if ((int)sawing2.UseScrapMode > 0)
                        {
                            scrapUsing = true;
                        }
                    }
                }
                // The task's lock is released along with a 1 or 0 for scrap use, whether or not it
                // was saved.
                Program.Communicator.TaskLockChange(((IUnique)Task).ID, locked: false, scrapUsing ? 1 : 0);
                if (Program.Communicator.Net && this.OnTestConnect != null)
                {
                    this.OnTestConnect("OnClose");
                }
                OnEndEdit();
            }
            catch (Exception ex)
            {
                // A failure here is reported as a failed save and skips OnEndEdit, so the pages
                // and task stay loaded.
                Report.Error(Strings.FailedToSaveTask, ex);
            }
            finally
            {
                Cursor = cursor;
            }
        }

        /// <summary>
        /// Decides whether the task may be confirmed. There must be at least one page, and every
        /// page must pass CompareDetails, have a non-empty schedule and be completed. A failed
        /// comparison returns false with no list.
        /// </summary>
        private bool CheckConfirmation(bool displayError)
        {
            if (operationsTab.TabCount == 0)
            {
                MessageBox.Show(Strings.Error_EmptyTask, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                if (!((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.DetailsManager.CompareDetails())
                {
                    return false;
                }
            }
            // Errors are gathered for all pages before any is shown, each naming its page in
            // quotes. For example, an empty "Oak" page and an unfinished "Pine" page give two
            // lines in one ErrorList. With displayError false nothing is listed.
            List<string> list = new List<string>();
            for (int j = 0; j < operationsTab.TabCount; j++)
            {
                OperationTabPage operationTabPage = (OperationTabPage)operationsTab.GetControl(j);
                if (operationTabPage.CuttingTaskControl.Operation.DetailSchedule.Count == 0)
                {
                    list.Add(string.Format(Strings.Error_EmptyDetailList, Typography.EnquoteString(operationTabPage.Text)));
                }
                else if (!operationTabPage.CuttingTaskControl.DetailsManager.IsCompleted())
                {
                    list.Add(string.Format(Strings.Error_UnplacedDetails, Typography.EnquoteString(operationTabPage.Text)));
                }
            }
            if (list.Count > 0)
            {
                if (displayError)
                {
                    Report.ErrorList(list);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enables every editing button only while the task is editable, and renames the confirm
        /// button to Report for a task that is no longer editable. btnCutAll and btnReport are set
        /// elsewhere.
        /// </summary>
        private void EnableButtons()
        {
            btnAddTask.Enabled = Editable;
            btnImport.Enabled = Editable;
            btnCreateSet.Enabled = Editable;
            btnAddScraps.Enabled = Editable;
            btnNewTicket.Enabled = Editable;
            btnPackage.Enabled = Editable;
            btnSave.Enabled = Editable;
            btnConfirm.Text = (Editable ? Strings.Confirm : Strings.Report);
            btnMergeDetails.Enabled = Editable;
        }

        /// <summary>
        /// Gives every alias that has a material on the selected page an allowance in millimetres.
        /// The allowance is the fixed ConstantValue when Constant is set, otherwise the material's
        /// thickness. For example, a 2 mm edge gets 2 mm. The page is then told to Update, and the
        /// scheme is returned.
        /// </summary>
        private IEdgeCoveringSchema OnSetAllowance()
        {
            CuttingTaskControl cuttingTaskControl = SelectedOperation.CuttingTaskControl;
            IEdgeCoveringSchema schema = cuttingTaskControl.EdgeCoveringOperation.Schema;
            for (int i = 0; i < schema.AliasCount; i++)
            {
                EdgeAlias alias = schema.GetAlias(i);
                if (alias.HasMaterial)
                {
                    if (Settings.Default.Constant)
                    {
                        double value = Settings.Default.ConstantValue;
                        alias.Allowance = new MeasuredValue(value, MeasureSystem.Millimeter);
                    }
                    else
                    {
                        double thickness = alias.Material.Thickness.ToMillimeter;
                        alias.Allowance = new MeasuredValue(thickness, MeasureSystem.Millimeter);
                    }
                }
            }
            cuttingTaskControl.NotifyChanges(NotifyCode.Update);
            return schema;
        }

        /// <summary>
        /// Starts an edit session from null (a blank task), an Importer (a task built from its
        /// lists) or an IManufacturingTask (edited as given). For the first two, a new task is
        /// created and numbered. Then the task-info panel and edge view are attached, pages are
        /// built, buttons are enabled and BeginEdit is raised.
        /// </summary>
        private void OnBeginEdit(object o)
        {
            if (o == null || o is Importer)
            {
                Cursor = Cursors.WaitCursor;
                // _editingTask must be set before CreateNewOperation, which schedules on Task and
                // copies its fields.
                _editingTask = new ManufacturingTask();
                // For a blank task the material is asked before numbering, so cancelling ends the
                // session without using up a task number.
                if (o == null && CreateNewOperation(null, null, queryMaterial: true, string.Empty) == null)
                {
                    OnEndEdit();
                    return;
                }
                if (Program.Communicator.Net)
                {
                    _editingTask.Number = (uint)Program.Communicator.NewTaskNumber();
                    if (Program.Communicator.Net && this.OnTestConnect != null)
                    {
                        this.OnTestConnect("NewTaskNumber");
                    }
                }
                else
                {
                    // The local counter moves forward at once, and _superNew records that OnClose
                    // may have to move it back.
                    _editingTask.Number = Program.Context.TaskNumber + 1;
                    IUserContext context = Program.Context;
                    context.TaskNumber = context.TaskNumber + 1;
                    _superNew = true;
                }
                if (o is Importer)
                {
                    Importer importer = o as Importer;
                    // Only Create-mode imports with FilenameAsTaskName rename the task. With
                    // FilenameAddNumber the name becomes header, number, " - " and file name, such
                    // as "<header> 42 - order" for order.xlsx; without it, just "order".
                    if (importer.Mode == Importer.ImportMode.Create && importer.FilenameAsTaskName)
                    {
                        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(importer.FileName);
                        if (importer.FilenameAddNumber)
                        {
                            IManufacturingTask iManufacturingTask = _editingTask;
                            string format = "{0} {1}";
                            object headerNumber = Strings.detailHeaderNumber;
                            iManufacturingTask.Name = string.Format(format, headerNumber, _editingTask.Number.ToString());
                            IManufacturingTask iManufacturingTask2 = _editingTask;
                            iManufacturingTask2.Name = iManufacturingTask2.Name + " - " + fileNameWithoutExtension;
                        }
                        else
                        {
                            _editingTask.Name = fileNameWithoutExtension;
                        }
                    }
                }
            }
            else if (o is IManufacturingTask)
            {
                _editingTask = (IManufacturingTask)o;
            }
            taskInfoCtrl.Task = Task;
            EdgeCoveringManager.MvcAttach();
            if (o is Importer)
            {
                // An import builds its pages through DoImport; a loaded task gets one page per
                // sawing operation below.
                DoImport((Importer)o);
            }
            else
            {
                uint operationCount = Task.GetOperationCount<ISawing>();
                Guid userGuid = Program.Communicator.UserGuid;
                for (uint index = 0u; index < operationCount; index++)
                {
                    try
                    {
                        IWorkflowOperation operation = Task.GetOperation<ISawing>(index);
                        ITechnologicalOperation operation2 = operation.Operation;
                        if (operation2 is ISawing)
                        {
                            ISawing sawing = (ISawing)operation2;
                            sawing.TaskName = Task.Name;
                            sawing.TaskComment = Task.Description;
                            sawing.TaskDate = Task.ExecutingTime.ToShortDateString();
                            List<ISheetScrap> list = new List<ISheetScrap>();
                            ISheetBillet billet = sawing.Billet;
                            if (billet != null)
                            {
                                // The billet is locked for this user. If the operation lists no
                                // scraps yet, every stored scrap for that billet is locked, its
                                // Lockeds result recorded, and the scrap added as a ScrapUndo.
                                Program.Communicator.LockBillet(islock: true, ((IUnique)billet).ID);
                                if (sawing.ListScrapSet == null || sawing.ListScrapSet.Count == 0)
                                {
                                    list = Program.Context.ScrapList(((IUnique)billet).ID);
                                    if (list != null)
                                    {
                                        for (int i = 0; i < list.Count; i++)
                                        {
                                            list[i].Lockeds = Program.Communicator.LockScrapSet(islock: true, ((IUnique)list[i]).ID);
                                            sawing.ListScrapSet.Add(new ScrapUndo(list[i], Program.Communicator.UserGuid));
                                        }
                                    }
                                }
                                // Scrap tickets are locked only while the task can still be
                                // edited.
                                if (Task.State == TaskState.Editing)
                                {
                                    sawing.LockSctrapTickets();
                                }
                            }
                            sawing.ClearTickets();
                        }
                        // Pages are added without activation; the selected one is activated once
                        // after BeginEdit.
                        CuttingTaskControl cuttingTaskControl = AttachPage(operation, activate: false);
                        cuttingTaskControl.CuttingManager.OnNotify(NotifyCode.SelectMachine);
                        ((CuttingDetailsGrid)cuttingTaskControl.DetailsManager).DetailChanged += OnCutAllEnable;
                        cuttingTaskControl.NotifyChanges(NotifyCode.ReadProperties);
                        // The map pane shows the maps the operation was saved with.
                        cuttingTaskControl.CuttingManager.OnNotify(NotifyCode.Initial);
                    }
                    catch (System.Exception ex)
                    {
                        // A page that fails to build ends the whole session before the exception
                        // is rethrown, so no half-built task stays on screen.
                        OnEndEdit();
                        throw ex;
                    }
                }
                if (Program.Communicator.Net && OnTestConnect != null)
                {
                    OnTestConnect("OnBeginEdit");
                }
            }
            EnableButtons();
            new LibViwer().ReadLicence();
            Cursor = Cursors.Arrow;
            BeginEdit(this, EventArgs.Empty);
            operationsTab.ActivateSelectedTask();
            // Only a task that took a new local number gets default allowances. Every page's
            // aliases with a material get the allowance rule of OnSetAllowance, and each scheme is
            // rebuilt from its own list so the change takes effect. Then the selected page is
            // processed again and its aliases go to the shared edge view.
            if (_superNew)
            {
                for (int j = 0; j < operationsTab.Controls.Count; j++)
                {
                    OperationTabPage operationTabPage = (OperationTabPage)operationsTab.GetControl(j);
                    if (operationTabPage != null)
                    {
                        IEdgeCoveringSchema schema = operationTabPage.CuttingTaskControl.EdgeCoveringOperation.Schema;
                        List<EdgeAlias> aliases = new List<EdgeAlias>();
                        for (int k = 0; k < schema.AliasCount; k++)
                        {
                            EdgeAlias alias = schema.GetAlias(k);
                            if (alias.HasMaterial)
                            {
                                if (Settings.Default.Constant)
                                {
                                    double value = Settings.Default.ConstantValue;
                                    alias.Allowance = new MeasuredValue(value, MeasureSystem.Millimeter);
                                }
                                else
                                {
                                    double thickness = alias.Material.Thickness.ToMillimeter;
                                    alias.Allowance = new MeasuredValue(thickness, MeasureSystem.Millimeter);
                                }
                            }
                            aliases.Add(alias);
                        }
                        schema.CreateByList(aliases);
                        operationTabPage.CuttingTaskControl.OnAllowanceChanged(null, EventArgs.Empty);
                    }
                }
                IEdgeCoveringSchema selectedSchema = OnSetAllowance();
                List<EdgeAlias> selectedAliases = new List<EdgeAlias>();
                for (int l = 0; l < selectedSchema.AliasCount; l++)
                {
                    selectedAliases.Add(selectedSchema.GetAlias(l));
                }
                edgeCoveringShemaControl.OnSetAllowance(selectedAliases);
            }
        }

        /// <summary>
        /// Tears down every page, always taking the first one, then detaches the edge view, clears
        /// _editingTask and _superNew, and raises EndEdit. An exception on one page is reported and
        /// the loop goes on with what remains.
        /// </summary>
        private void OnEndEdit()
        {
            while (operationsTab.Controls.Count > 0)
            {
                try
                {
                    // The page's views leave the database as when one operation is deleted.
                    CuttingTaskControl page = ((OperationTabPage)operationsTab.Controls[0]).CuttingTaskControl;
                    operationsTab.DeleteTask(0);
                    DetachPage(page);
                    page.Dispose();
                }
                catch (System.Exception ex)
                {
                    Report.Exception(ex);
                }
            }
            EdgeCoveringManager.MvcDetach();
            _editingTask = null;
            _superNew = false;
            EndEdit(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates the page control for an operation, attaches its cutting manager's views before
        /// adding it to the tabs, and selects it when activate is true.
        /// </summary>
        private CuttingTaskControl AttachPage(IWorkflowOperation operation, bool activate)
        {
            CuttingTaskControl cuttingTaskControl = new CuttingTaskControl(this, operation);
            cuttingTaskControl.CuttingManager.MvcAttach();
            operationsTab.AddNewTask(cuttingTaskControl, activate);
            return cuttingTaskControl;
        }

        /// <summary>
        /// Detaches the cutting manager's views and then the control itself. It is the reverse of
        /// AttachPage and must run before the control is disposed.
        /// </summary>
        private void DetachPage(CuttingTaskControl ctrl)
        {
            ctrl.CuttingManager.MvcDetach();
            ctrl.Detach();
        }

        /// <summary>
        /// Makes every page reread its properties in the cutting view and refresh its details list.
        /// </summary>
        public void ReportUpdate()
        {
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                OperationTabPage operationTabPage = (OperationTabPage)operationsTab.GetControl(i);
                if (operationTabPage != null)
                {
                    operationTabPage.CuttingTaskControl.CuttingManager.OnNotify(NotifyCode.ReadProperties);
                    operationTabPage.CuttingTaskControl.DetailsManager.OnNotify(NotifyCode.Update);
                }
            }
        }

        /// <summary>
        /// Places each imported list on a page. A list with a billet goes to a matching page or a
        /// new operation. A list without a billet goes to a new operation when there are no pages,
        /// otherwise to the selected page. Edge aliases are then merged, contour edges linked and
        /// the details added.
        /// </summary>
        private void DoImport(Importer importer)
        {
            CyteRel.Works.Assets.ISawMachine sawMachine = importer.SawMachine;
            foreach (Importer.ImportList item in importer.ImportedList)
            {
                IWorkflowOperation iWorkflowOperation = null;
                CuttingTaskControl cuttingTaskControl = null;
                bool newPage = false;
                if (item._billet != null)
                {
                    // The billet may be replaced by one from the stock bank, and bank scraps for
                    // it are collected into the item.
                    TryFindInBank(item);
                    OperationTabPage operationTabPage = null;
                    if (importer is XmlImporter && tryFindMaterials)
                    {
                        // Only XML imports may reuse an existing page with the same billet,
                        // material or size.
                        operationTabPage = TryFindMaterial(item._billet, importer.CheckSize);
                    }
                    if (operationTabPage != null)
                    {
                        cuttingTaskControl = operationTabPage.CuttingTaskControl;
                    }
                    else
                    {
                        // The new operation takes the imported billet and the importer's machine
                        // with queryMaterial false, so no material dialog opens.
                        iWorkflowOperation = CreateNewOperation(item._billet, sawMachine, queryMaterial: false, Strings.Skip);
                        cuttingTaskControl = AttachPage(iWorkflowOperation, activate: false);
                        newPage = true;
                        // Bank scraps found for the billet become the new operation's scrap list.
                        if (item._scraps.Count > 0)
                        {
                            List<IScrapUndo> list = new List<IScrapUndo>();
                            for (int i = 0; i < item._scraps.Count; i++)
                            {
                                list.Add(new ScrapUndo(item._scraps[i], Program.Communicator.UserGuid));
                            }
                            ((ISawing)iWorkflowOperation.Operation).ListScrapSet = list;
                        }
                    }
                }
                else if (operationsTab.TabCount == 0)
                {
                    iWorkflowOperation = CreateNewOperation(null, sawMachine, queryMaterial: true, Strings.Skip);
                    // Cancelling the material dialog skips this item only; the remaining items are
                    // still imported.
                    if (iWorkflowOperation == null)
                    {
                        continue;
                    }
                    cuttingTaskControl = AttachPage(iWorkflowOperation, activate: false);
                    newPage = true;
                }
                else
                {
                    cuttingTaskControl = SelectedOperation.CuttingTaskControl;
                }
                if (importer is XmlImporter || (importer is ExcelImporter && item._edgesSchema != null && item._edgesSchema.Count > 0))
                {
                    List<EdgeUtils.ChangePair> renamePairs = new List<EdgeUtils.ChangePair>();
                    IEdgeCoveringSchema schema = cuttingTaskControl.EdgeCoveringOperation.Schema;
                    // On a new page the scheme is replaced by the imported aliases in their order.
                    // Each edge material is swapped for the first bank edge with the same name
                    // when one is found.
                    if (newPage)
                    {
                        schema.Clear();
                        for (int j = 0; j < item._edgesSchema.Count; j++)
                        {
                            int index = schema.AddAlias(item._edgesSchema[j].Alias);
                            schema.GetAlias(index).Allowance = item._edgesSchema[j]._allowance;
                            IShapeMaterial shapeMaterial = TryFindEdgeInBank(item._edgesSchema[j]._material);
                            if (shapeMaterial != null)
                            {
                                schema.GetAlias(index).Material = shapeMaterial;
                            }
                            else
                            {
                                schema.GetAlias(index).Material = item._edgesSchema[j]._material;
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < item._edgesSchema.Count; k++)
                        {
                            Importer.ImportList.EdgeCovering edgeCovering = item._edgesSchema[k];
                            bool aliasFound = false;
                            for (int l = 0; l < schema.AliasCount; l++)
                            {
                                EdgeAlias alias = schema.GetAlias(l);
                                // On an existing page an imported edge matches the first alias
                                // with the same material name, or when both have no material. A
                                // different alias name adds a rename pair. For example, imported
                                // "B" matching existing "A" gives (B, A), later applied to the
                                // details' edge codes.
                                if ((edgeCovering._material == null && alias.Material == null) || (edgeCovering._material != null && alias.Material != null && edgeCovering._material.Name == ((INamed)alias.Material).Name))
                                {
                                    aliasFound = true;
                                    if (edgeCovering.Alias.CompareTo(alias.Name) == 0)
                                    {
                                        break;
                                    }
                                    renamePairs.Add(new EdgeUtils.ChangePair(edgeCovering.Alias, alias.Name));
                                    break;
                                }
                            }
                            if (!aliasFound)
                            {
                                // An edge with no match gets the next free standard alias name.
                                // Once the scheme would reach the length of EdgeUtils.EdgeAliases,
                                // the whole import stops here, and this item's details and all
                                // later items are not added.
                                if (schema.AliasCount + 1 >= EdgeUtils.EdgeAliases.Length)
                                {
                                    return;
                                }
                                int newIndex = schema.AliasCount;
                                string from = item._edgesSchema[k].Alias;
                                string newAlias = EdgeUtils.EdgeAliases[newIndex];
                                newIndex = schema.AddAlias(newAlias);
                                string name = schema.GetAlias(newIndex).Name;
                                schema.GetAlias(newIndex).Allowance = item._edgesSchema[k]._allowance;
                                schema.GetAlias(newIndex).Material = item._edgesSchema[k]._material;
                                if (from.CompareTo(name) != 0)
                                {
                                    renamePairs.Add(new EdgeUtils.ChangePair(from, name));
                                }
                            }
                        }
                    }
                    for (int m = 0; m < item._detailsInfo.Count; m++)
                    {
                        object[] row = item._detailsInfo[m];
                        // Only rows long enough to hold a preprocessing cell, with a
                        // DetailPreprocessing in it, are linked.
                        if (row.Length <= CuttingDetailsGridIndex.Preprocessing || row[CuttingDetailsGridIndex.Preprocessing] == null)
                        {
                            continue;
                        }
                        DetailPreprocessing detailPreprocessing = row[CuttingDetailsGridIndex.Preprocessing] as DetailPreprocessing;
                        if (detailPreprocessing == null)
                        {
                            continue;
                        }
                        List<ContourItem> contourList = detailPreprocessing.Contour._listContour;
                        for (int n = 0; n < contourList.Count; n++)
                        {
                            ContourItem contourItem = contourList[n];
                            if (contourItem._edgeXML == null)
                            {
                                continue;
                            }
                            string materialName = contourItem._edgeXML._materialName;
                            double thickness = contourItem._edgeXML._thickness;
                            string value = string.Empty;
                            if (!string.IsNullOrEmpty(materialName))
                            {
                                // A contour edge links to the alias whose material name equals
                                // "<name> <thickness to one decimal> <MillimeterShort>". For
                                // example, name "PVC" and thickness 2 give "PVC 2.0 " plus the
                                // unit. An edge with no material name matches the first alias that
                                // has no material.
                                value = string.Format("{0} {1:F1} {2}", materialName, thickness, Measures.MillimeterShort);
                            }
                            for (int aliasIndex = 0; aliasIndex < schema.AliasCount; aliasIndex++)
                            {
                                EdgeAlias edgeAlias = schema.GetAlias(aliasIndex);
                                IManufacturingMaterial material = edgeAlias.Material;
                                string aliasMaterialName = string.Empty;
                                if (material != null)
                                {
                                    aliasMaterialName = ((INamed)material).Name;
                                }
                                if (aliasMaterialName == value)
                                {
                                    contourItem._edge = edgeAlias;
                                    break;
                                }
                            }
                        }
                    }
                    if (renamePairs.Count > 0)
                    {
                        EdgeUtils.ChangeDetailsEdges(item._detailsInfo, renamePairs);
                    }
                }
                // Details are added with the importer's replace, group and set options and the
                // item's billet, whether the page is new or reused.
                cuttingTaskControl.DetailsManager.AddDetails(item._detailsInfo, importer.ReplaceDetails, importer.GroupDetails, item._billet, importer.Set);
                ((CuttingDetailsGrid)cuttingTaskControl.DetailsManager).DetailChanged += OnCutAllEnable;
            }
        }

        /// <summary>
        /// Looks up stock matching the item's billet when its material name is not blank. Scraps
        /// found are appended to the item's scraps. Each non-scrap found replaces the billet, so
        /// the last one in the list wins; for example, [sheet1, scrap, sheet2] leaves sheet2 and
        /// one scrap.
        /// </summary>
        private void TryFindInBank(Importer.ImportList i)
        {
            ISheetBillet billet = i._billet;
            if (((INamed)billet.Material).Name.Trim().Length <= 0)
            {
                return;
            }
            List<ISheetBillet> list = Program.Context.BilletList(billet);
            if (list.Count <= 0)
            {
                return;
            }
            for (int j = 0; j < list.Count; j++)
            {
                ISheetBillet foundBillet = list[j];
                if (foundBillet.IsScrap)
                {
                    i._scraps.Add((ISheetScrap)foundBillet);
                }
                else
                {
                    i._billet = list[j];
                }
            }
        }

        /// <summary>
        /// Returns the first bank edge matching the given edge material, or null for a null
        /// material, an empty or whitespace-only name, or no match.
        /// </summary>
        private IShapeMaterial TryFindEdgeInBank(IShapeMaterial edgeMaterial)
        {
            if (edgeMaterial == null || string.IsNullOrEmpty(((INamed)edgeMaterial).Name))
            {
                return null;
            }
            if (((INamed)edgeMaterial).Name.Trim().Length > 0)
            {
                List<IShapeMaterial> list = Program.Context.EdgeList(edgeMaterial);
                if (list.Count > 0)
                {
                    return list[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first page, in control order, whose billet matches. A match is the same
        /// stored id (not checked for a CustomSheetBillet input), or else the same material name,
        /// thickness and isotropy. When checkSize is set, the dimension must also be equal.
        /// </summary>
        private OperationTabPage TryFindMaterial(ISheetBillet billet, bool checkSize)
        {
            TaskTabControl taskTabControl = operationsTab;
            for (int i = 0; i < taskTabControl.Controls.Count; i++)
            {
                Control control = taskTabControl.Controls[i];
                if (!(control is OperationTabPage))
                {
                    continue;
                }
                OperationTabPage operationTabPage = (OperationTabPage)control;
                ISheetBillet pageBillet = operationTabPage.CuttingTaskControl.Billet;
                if (!(billet is CustomSheetBillet) && ((IUnique)billet).ID == ((IUnique)pageBillet).ID)
                {
                    return operationTabPage;
                }
                if (!(((INamed)pageBillet.Material).Name != ((INamed)billet.Material).Name) && !(pageBillet.Material.Thickness != billet.Material.Thickness) && !(((IStructuralMaterial)pageBillet.Material).Isotropic != ((IStructuralMaterial)billet.Material).Isotropic) && (!checkSize || (checkSize && pageBillet.Dimension == billet.Dimension)))
                {
                    return operationTabPage;
                }
            }
            return null;
        }

        private void edgeCoveringShemaControl_Load(object sender, EventArgs e)
        {
        }

        private void btnSaveXML_Click(object sender, EventArgs e)
        {
        }

        private void taskEditSplit_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void OnImportFromExcel(object sender, EventArgs e)
        {
            // Imports into a new task layout when there are no pages, otherwise appends to the
            // current ones.
            Importer importer = new ExcelImporter((operationsTab.TabCount == 0) ? Importer.ImportMode.Create : Importer.ImportMode.Append);
            if (importer.DoImport())
            {
                DoImport(importer);
            }
        }

        private void OnImportFromText(object sender, EventArgs e)
        {
            // Same as OnImportFromExcel for a text import.
            Importer importer = new TextImporter((operationsTab.TabCount == 0) ? Importer.ImportMode.Create : Importer.ImportMode.Append);
            if (importer.DoImport())
            {
                DoImport(importer);
            }
        }

        /// <summary>
        /// Runs an XML import with an empty file name and a set count of 1, with the wait cursor
        /// shown. Errors are reported, and the cursor is restored in every case.
        /// </summary>
        private void OnImportFromXml(object sender, EventArgs e)
        {
            uint value = 1u;
            Cursor cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                Importer importer = new XmlImporter(string.Empty);
                importer.Set = value;
                if (importer.DoImport())
                {
                    DoImport(importer);
                }
            }
            catch (System.Exception ex)
            {
                Report.Exception(ex);
            }
            finally
            {
                Cursor = cursor;
            }
        }

        /// <summary>
        /// Lets the user change the selected operation's scraps. After OK, entries with no pending
        /// Action are unlocked and dropped, and the rest are marked unused. Then each selected
        /// scrap is marked used if listed, or locked and added if new. For example, [A (action 0),
        /// B (action 2)] with B and C chosen becomes B used plus C newly locked.
        /// </summary>
        private void OnAddScraps(object sender, EventArgs e)
        {
            if (SelectedOperation == null)
            {
                return;
            }
            ISawing operation = SelectedOperation.CuttingTaskControl.Operation;
            ScrapSelector scrapSelector = new ScrapSelector(operation, _checkedAll);
            if (scrapSelector.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            int i = 0;
            // The index moves only when an entry is kept, because Remove shifts the next entry
            // into the same slot.
            while (i < operation.ListScrapSet.Count)
            {
                IScrapUndo scrapUndo = operation.ListScrapSet[i];
                if (scrapUndo.Action == 0)
                {
                    scrapUndo.Scrap.Lockeds = Program.Communicator.LockScrapSet(islock: false, ((IUnique)scrapUndo.Scrap).ID);
                    operation.ListScrapSet.Remove(scrapUndo);
                    continue;
                }
                operation.ListScrapSet[i].Used = false;
                i++;
            }
            _checkedAll = scrapSelector.CheckedAll;
            List<ISheetScrap> listScrapSet = scrapSelector.GetListScrapSet();
            for (int j = 0; j < listScrapSet.Count; j++)
            {
                ISheetScrap scrap = listScrapSet[j];
                bool alreadyListed = false;
                for (int k = 0; k < operation.ListScrapSet.Count; k++)
                {
                    // Scraps are matched by reference, so a different object for the same stored
                    // scrap is added as a new entry.
                    if (operation.ListScrapSet[k].Scrap == scrap)
                    {
                        operation.ListScrapSet[k].Used = true;
                        alreadyListed = true;
                        break;
                    }
                }
                if (!alreadyListed)
                {
                    scrap.Lockeds = Program.Communicator.LockScrapSet(islock: true, ((IUnique)scrap).ID);
                    operation.ListScrapSet.Add(new ScrapUndo(scrap, Program.Communicator.UserGuid));
                }
            }
            if (Program.Communicator.Net && OnTestConnect != null)
            {
                OnTestConnect("OnAddScraps");
            }
        }

        /// <summary>
        /// Lists each page's material name, checked, in page order.
        /// </summary>
        public void FillMaterialList(CheckedListBox list)
        {
            list.Items.Clear();
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                string name = ((INamed)((OperationTabPage)operationsTab.GetControl(i)).CuttingTaskControl.Billet.Material).Name;
                list.Items.Add(name, isChecked: true);
            }
        }

        /// <summary>
        /// Returns seven strings for a page's billet: length, width, then the bottom, left, top and
        /// right wane, in millimetres with the "C" format, and finally the material name.
        /// </summary>
        private List<string> ExportMaterial(int pageIndex)
        {
            ISheetBillet billet = ((OperationTabPage)operationsTab.GetControl(pageIndex)).CuttingTaskControl.Billet;
            return new List<string>
            {
                billet.Dimension.Length.ToString(MeasureSystem.Millimeter, "C"),
                billet.Dimension.Width.ToString(MeasureSystem.Millimeter, "C"),
                billet.Wane.Bottom.ToString(MeasureSystem.Millimeter, "C"),
                billet.Wane.Left.ToString(MeasureSystem.Millimeter, "C"),
                billet.Wane.Top.ToString(MeasureSystem.Millimeter, "C"),
                billet.Wane.Right.ToString(MeasureSystem.Millimeter, "C"),
                ((INamed)billet.Material).Name
            };
        }

        /// <summary>
        /// Makes a name usable as a file name: '*' becomes 'x' and % ? / \ ' " : &lt; &gt; become
        /// '_'. For example, "18*2800/2070" gives "18x2800_2070".
        /// </summary>
        private string ReplaseChars(string name)
        {
            name = name.Replace('*', 'x');
            name = name.Replace('%', '_');
            name = name.Replace('?', '_');
            name = name.Replace('/', '_');
            name = name.Replace('\\', '_');
            name = name.Replace('\'', '_');
            name = name.Replace('"', '_');
            name = name.Replace(':', '_');
            name = name.Replace('<', '_');
            return name.Replace('>', '_');
        }

        /// <summary>
        /// Returns a unique material name for page pageIndex and adds it to names, so callers pass
        /// the same list across calls. The cleaned name is cut to 30 characters. If it is taken, it
        /// is cut to 28 and the first free number from 0 to 99 is appended; for example, a taken
        /// "Oak" gives "Oak0". If all 100 are taken, the cut name is added as is.
        /// </summary>
        public string MaterialName(int pageIndex, List<string> names)
        {
            ISheetBillet billet = ((OperationTabPage)operationsTab.GetControl(pageIndex)).CuttingTaskControl.Billet;
            string materialName = ReplaseChars(((INamed)billet.Material).Name);
            if (materialName.Length > 30)
            {
                materialName = materialName.Remove(30);
            }
            if (names.Contains(materialName))
            {
                if (materialName.Length > 28)
                {
                    materialName = materialName.Remove(28);
                }
                for (int i = 0; i < 100; i++)
                {
                    string candidate = $"{materialName}{i}";
                    if (!names.Contains(candidate))
                    {
                        materialName = candidate;
                        break;
                    }
                }
            }
            names.Add(materialName);
            return materialName;
        }

        /// <summary>
        /// Builds an export table for one page. An 11-column header comes first, then one row per
        /// detail (skipping the grid's new-row), a blank row, and one row per edge alias. The page
        /// is told UpdateProperties first so grid edits reach the model.
        /// </summary>
        private List<List<string>> ExportDetails(int pageIndex)
        {
            CuttingTaskControl cuttingTaskControl = ((OperationTabPage)operationsTab.GetControl(pageIndex)).CuttingTaskControl;
            IDetailListManager detailsManager = cuttingTaskControl.DetailsManager;
            detailsManager.OnNotify(NotifyCode.UpdateProperties);
            List<List<string>> list = new List<List<string>>();
            List<string> item = new List<string>
            {
                Strings.ExcelLabelNumber,
                Strings.ExcelLabelLenght,
                Strings.ExcelLabelWidth,
                Strings.ExcelLabelCount,
                Strings.ExcelLabelCanRotate,
                Strings.ExcelLabelLenghtCut,
                Strings.ExcelLabelWidthCut,
                Strings.ExcelLabelName,
                Strings.ExcelLabelCode,
                Strings.ExcelLabelComment,
                Strings.ExcelLabelEdge
            };
            list.Add(item);
            DataGridViewRowCollection detailRows = detailsManager.DetailRows;
            for (int i = 0; i < detailRows.Count; i++)
            {
                DataGridViewRow dataGridViewRow = detailRows[i];
                if (dataGridViewRow.IsNewRow)
                {
                    continue;
                }
                List<string> row = new List<string>();
                if (detailRows[i].Tag is DetailSet<ISawing, CuttingDetail>)
                {
                    CuttingDetail template = ((DetailSet<ISawing, CuttingDetail>)detailRows[i].Tag).Template;
                    row.Add(template.DetailNumber.ToString());
                    // For a row backed by a detail set, the first size columns are the template
                    // size minus its allowances, and the later ones the full template size. For
                    // example, length 600 with allowance 2 exports 598 and then 600.
                    row.Add((template.Length - template.LengthAllowance).ToString(MeasureSystem.Millimeter, "C"));
                    row.Add((template.Width - template.WidthAllowance).ToString(MeasureSystem.Millimeter, "C"));
                    row.Add(((DetailSet<ISawing, CuttingDetail>)detailRows[i].Tag).Count.ToString());
                    row.Add(template.CanRotate ? "1" : string.Empty);
                    row.Add(template.Length.ToString(MeasureSystem.Millimeter, "C"));
                    row.Add(template.Width.ToString(MeasureSystem.Millimeter, "C"));
                    row.Add(((NamedUniqueObject)template).Name);
                    row.Add(template.Code);
                    row.Add(template.Comment);
                    row.Add(template.EdgeLen + template.EdgeHig);
                }
                else
                {
                    // A row without a detail set is read from its grid cells. Any non-null Rotate
                    // value exports as "1", and null optional cells become empty strings.
                    row.Add(dataGridViewRow.Cells[CuttingDetailsGridIndex.Number].Value.ToString());
                    row.Add(dataGridViewRow.Cells[CuttingDetailsGridIndex.Length].Value.ToString());
                    row.Add(dataGridViewRow.Cells[CuttingDetailsGridIndex.Width].Value.ToString());
                    row.Add(dataGridViewRow.Cells[CuttingDetailsGridIndex.Quantity].Value.ToString());
                    row.Add((dataGridViewRow.Cells[CuttingDetailsGridIndex.Rotate].Value == null) ? string.Empty : "1");
                    row.Add((dataGridViewRow.Cells[CuttingDetailsGridIndex.LengthAllowance].Value == null) ? string.Empty : dataGridViewRow.Cells[CuttingDetailsGridIndex.LengthAllowance].Value.ToString());
                    row.Add((dataGridViewRow.Cells[CuttingDetailsGridIndex.WidthAllowance].Value == null) ? string.Empty : dataGridViewRow.Cells[CuttingDetailsGridIndex.WidthAllowance].Value.ToString());
                    row.Add((dataGridViewRow.Cells[CuttingDetailsGridIndex.Name].Value == null) ? string.Empty : dataGridViewRow.Cells[CuttingDetailsGridIndex.Name].Value.ToString());
                    row.Add((dataGridViewRow.Cells[CuttingDetailsGridIndex.Code].Value == null) ? string.Empty : dataGridViewRow.Cells[CuttingDetailsGridIndex.Code].Value.ToString());
                    row.Add((dataGridViewRow.Cells[CuttingDetailsGridIndex.Comment].Value == null) ? string.Empty : dataGridViewRow.Cells[CuttingDetailsGridIndex.Comment].Value.ToString());
                    object edgeLen = dataGridViewRow.Cells[CuttingDetailsGridIndex.EdgeLen].Value;
                    object edgeHig = dataGridViewRow.Cells[CuttingDetailsGridIndex.EdgeHig].Value;
                    string edges = ((edgeLen == null) ? string.Empty : edgeLen.ToString());
                    if (edgeHig != null)
                    {
                        edges += edgeHig.ToString();
                    }
                    row.Add(edges);
                }
                list.Add(row);
            }
            list.Add(new List<string>());
            IEdgeCoveringSchema schema = cuttingTaskControl.EdgeCoveringOperation.Schema;
            EdgeMaterials(schema, list);
            return list;
        }

        /// <summary>
        /// Appends one row per alias: its name, then the shape material's name, or the NoMaterial
        /// text when it has none or its material is not a shape material.
        /// </summary>
        private void EdgeMaterials(IEdgeCoveringSchema schema, List<List<string>> strings)
        {
            int aliasCount = schema.AliasCount;
            for (int i = 0; i < aliasCount; i++)
            {
                List<string> list = new List<string>();
                EdgeAlias alias = schema.GetAlias(i);
                list.Add(alias.Name);
                if (alias.HasMaterial && alias.Material is IShapeMaterial)
                {
                    IShapeMaterial shapeMaterial = (IShapeMaterial)alias.Material;
                    list.Add(((INamed)shapeMaterial).Name);
                }
                else
                {
                    list.Add(Strings.NoMaterial);
                }
                strings.Add(list);
            }
        }

        /// <summary>
        /// Returns a page's export rows: the material row and a blank row first when
        /// ExportExcelMaterials is set, then the detail and edge rows.
        /// </summary>
        public List<List<string>> FillOperation(int pageIndex)
        {
            List<List<string>> list = new List<List<string>>();
            if (Settings.Default.ExportExcelMaterials)
            {
                list.Add(ExportMaterial(pageIndex));
                list.Add(new List<string>());
            }
            List<List<string>> collection = ExportDetails(pageIndex);
            if (collection.Count > 0)
            {
                list.AddRange(collection);
            }
            return list;
        }

        /// <summary>
        /// Lists each page's material name in page order, tagging each item with its page;
        /// SeparateTask pairs item i with operation i.
        /// </summary>
        private void FillMaterialList(ListView list)
        {
            list.Items.Clear();
            for (int i = 0; i < operationsTab.TabCount; i++)
            {
                OperationTabPage operationTabPage = (OperationTabPage)operationsTab.GetControl(i);
                string name = ((INamed)operationTabPage.CuttingTaskControl.Billet.Material).Name;
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = name;
                listViewItem.Tag = operationTabPage;
                list.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Removes a page and its operation in the same order as DeleteOperation, but without the
        /// single-operation guard or the confirmation.
        /// </summary>
        private void OnDeleteOperation(ICuttingTaskManager ctrl)
        {
            try
            {
                IWorkflowOperation workflowOperation = ctrl.WorkflowOperation;
                CuttingTaskControl cuttingTaskControl = (CuttingTaskControl)ctrl;
                DetachPage(cuttingTaskControl);
                operationsTab.RemoveTaskPage(cuttingTaskControl);
                cuttingTaskControl.Dispose();
                Task.DeleteOperation(workflowOperation);
            }
            catch (Exception e)
            {
                Report.Exception(e);
            }
        }

        /// <summary>
        /// Marks every detail set in the new task's sawing operations with the name of the task it
        /// was split from.
        /// </summary>
        private void AddImportTaskInfo(IManufacturingTask newTask, string taskName)
        {
            uint operationCount = newTask.GetOperationCount<ISawing>();
            for (uint operationIndex = 0u; operationIndex < operationCount; operationIndex++)
            {
                IWorkflowOperation operation = newTask.GetOperation<ISawing>(operationIndex);
                if (operation == null)
                {
                    continue;
                }
                ISawing sawing = operation.Operation as ISawing;
                if (sawing != null)
                {
                    ProductionSchedule<ISawing, CuttingDetail> detailSchedule = sawing.DetailSchedule;
                    IEnumerator<DetailSet<ISawing, CuttingDetail>> enumerator = detailSchedule.Details;
                    while (enumerator.MoveNext())
                    {
                        DetailSet<ISawing, CuttingDetail> current = enumerator.Current;
                        current.SetImportInfo(taskName);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the operations the user checks into a new task. The copy keeps only the checked
        /// operations, and the checked pages are removed from this task, which is then saved. For
        /// example, pages Oak, Pine and Birch with Pine checked give a new task holding Pine while
        /// this one keeps Oak and Birch.
        /// </summary>
        public void SeparateTask()
        {
            if (operationsTab.TabCount < 2)
            {
                return;
            }
            SeparateTaskForm separateTaskForm = new SeparateTaskForm();
            ListView list = separateTaskForm.List;
            FillMaterialList(list);
            if (separateTaskForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            IManufacturingTask newTask = _editingTask.Copy();
            if (separateTaskForm.AddDescription)
            {
                // With AddDescription, the new task's description is the material of the first
                // checked item.
                OperationTabPage operationTabPage = (OperationTabPage)list.CheckedItems[0].Tag;
                newTask.Description = ((INamed)operationTabPage.CuttingTaskControl.Billet.Material).Name;
            }
            List<IWorkflowOperation> removedOperations = new List<IWorkflowOperation>();
            int operationCount = (int)newTask.GetOperationCount<ISawing>();
            for (int i = 0; i < operationCount; i++)
            {
                // List item i is paired with operation i of the copy, which relies on
                // FillMaterialList listing pages in operation order.
                if (!list.Items[i].Checked)
                {
                    IWorkflowOperation iWorkflowOperation = newTask.GetOperation<ISawing>((uint)i);
                    if (iWorkflowOperation != null)
                    {
                        removedOperations.Add(iWorkflowOperation);
                    }
                }
            }
            // Operations are collected first and deleted afterwards, so deleting does not shift
            // the indexes still being read.
            for (int j = 0; j < removedOperations.Count; j++)
            {
                newTask.DeleteOperation(removedOperations[j]);
            }
            Program.Communicator.CreateNewTask(newTask, Strings.detailHeaderNumber);
            if (Program.Communicator.Net && this.OnTestConnect != null)
            {
                this.OnTestConnect("SeparateTask");
            }
            for (int k = 0; k < list.CheckedItems.Count; k++)
            {
                OperationTabPage ctrl = (OperationTabPage)list.CheckedItems[k].Tag;
                OnDeleteOperation(ctrl.CuttingTaskControl);
            }
            // The import info is written to the new task's detail sets after
            // Program.Communicator.CreateNewTask has already been called with it.
            AddImportTaskInfo(newTask, _editingTask.Name);
            OnSaveTask(this, EventArgs.Empty);
            SeparateTaskEnable();
        }

        /// <summary>
        /// True when any detail-set row reports unprocessed details or a positive UnprocessedCount;
        /// a null manager gives false.
        /// </summary>
        private bool HasUnprocessed(ICuttingTaskManager manager)
        {
            if (manager == null)
            {
                return false;
            }
            DataGridViewRowCollection detailRows = manager.DetailsManager.DetailRows;
            for (int i = 0; i < detailRows.Count; i++)
            {
                if (detailRows[i].IsNewRow || !(detailRows[i].Tag is DetailSet<ISawing, CuttingDetail>))
                {
                    continue;
                }
                DetailSet<ISawing, CuttingDetail> detailSet = (DetailSet<ISawing, CuttingDetail>)detailRows[i].Tag;
                if (detailSet.HasUnprocessed || detailSet.UnprocessedCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any detail-set row reports processed details; a null manager gives false.
        /// </summary>
        private bool HasProcessed(ICuttingTaskManager manager)
        {
            if (manager == null)
            {
                return false;
            }
            DataGridViewRowCollection detailRows = manager.DetailsManager.DetailRows;
            for (int i = 0; i < detailRows.Count; i++)
            {
                if (detailRows[i].IsNewRow || !(detailRows[i].Tag is DetailSet<ISawing, CuttingDetail>))
                {
                    continue;
                }
                DetailSet<ISawing, CuttingDetail> detailSet = (DetailSet<ISawing, CuttingDetail>)detailRows[i].Tag;
                if (detailSet.HasProcessed)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when no detail-set row has a positive ProcessedCount. A null manager gives false,
        /// so it is not treated as empty.
        /// </summary>
        private bool IsEmpty(ICuttingTaskManager manager)
        {
            if (manager == null)
            {
                return false;
            }
            DataGridViewRowCollection detailRows = manager.DetailsManager.DetailRows;
            for (int i = 0; i < detailRows.Count; i++)
            {
                if (detailRows[i].IsNewRow || !(detailRows[i].Tag is DetailSet<ISawing, CuttingDetail>))
                {
                    continue;
                }
                DetailSet<ISawing, CuttingDetail> detailSet = (DetailSet<ISawing, CuttingDetail>)detailRows[i].Tag;
                if (detailSet.ProcessedCount > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the manager equals the tag of a checked list item, as set by OnFillFixers.
        /// </summary>
        private bool ContainsMaterial(ICuttingTaskManager mgr, ListView list)
        {
            for (int i = 0; i < list.CheckedItems.Count; i++)
            {
                if (mgr.Equals(list.CheckedItems[i].Tag))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Cuts a copied operation down to its unplaced remainder. Each template is kept with its
        /// UnprocessedCount, every ticket group is removed, and the schedule is cleared and
        /// refilled. For example, a set reporting 3 unprocessed comes back as an included set with
        /// UnprocessedCount 3 and no tickets.
        /// </summary>
        private void OnlyUnplased(IWorkflowOperation operation)
        {
            if (operation.Operation as ISawing == null)
            {
                return;
            }
            ProductionSchedule<ISawing, CuttingDetail> detailSchedule = ((ISawing)operation.Operation).DetailSchedule;
            List<AddedDetails> list = new List<AddedDetails>();
            IEnumerator<DetailSet<ISawing, CuttingDetail>> enumerator = detailSchedule.Details;
            while (enumerator.MoveNext())
            {
                DetailSet<ISawing, CuttingDetail> current = enumerator.Current;
                uint unprocessedCount = current.UnprocessedCount;
                if (unprocessedCount > 0)
                {
                    list.Add(new AddedDetails(current.Template, unprocessedCount));
                }
            }
            ISawingInfoDoc infoDocument = ((ISawing)operation.Operation).InfoDocument;
            // Group 0 is removed until none are left, since each removal shifts the rest down.
            while (infoDocument.TicketGroupsCount > 0)
            {
                ((ISawing)operation.Operation).RemoveTicketGroup(0u);
            }
            detailSchedule.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                DetailSet<ISawing, CuttingDetail> detailSet = detailSchedule.AddDetail(list[i]._detail);
                detailSet.UnprocessedCount = list[i]._count;
                detailSet.State = SetState.Included;
            }
        }

        /// <summary>
        /// Lists only pages with unprocessed details, each checked and tagged with its cutting
        /// manager.
        /// </summary>
        private void OnFillFixers(ListView list)
        {
            ICuttingTaskManager taskManager;
            int tabCount = operationsTab.TabCount;
            for (uint pageIndex = 0u; (long)pageIndex < (long)tabCount; pageIndex++)
            {
                taskManager = GetTaskManager(pageIndex);
                if (!HasUnprocessed(taskManager))
                {
                    continue;
                }
                string name = ((INamed)((OperationTabPage)operationsTab.GetControl((int)pageIndex)).CuttingTaskControl.Billet.Material).Name;
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = name;
                listViewItem.Tag = taskManager;
                listViewItem.Checked = true;
                list.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Splits unplaced details off into a new task. The dialog is skipped when no page has any.
        /// In the copy, each checked operation keeps only its unplaced details, and all other
        /// operations are removed. In this task the checked pages lose their unplaced details.
        /// Pages left with no processed details are then deleted, but one page always stays.
        /// </summary>
        public void FixTask()
        {
            FixTaskForm fixTaskForm = new FixTaskForm();
            ListView list = fixTaskForm.List;
            list.Items.Clear();
            OnFillFixers(list);
            if (list.Items.Count == 0 || fixTaskForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            IManufacturingTask newTask = _editingTask.Copy();
            List<IWorkflowOperation> removedOperations = new List<IWorkflowOperation>();
            uint operationCount = newTask.GetOperationCount<ISawing>();
            for (uint operationIndex = 0u; operationIndex < operationCount; operationIndex++)
            {
                // Operation index i of the copy is matched against page i's manager, so pages and
                // operations must be in the same order.
                ICuttingTaskManager taskManager = GetTaskManager(operationIndex);
                if (ContainsMaterial(taskManager, list))
                {
                    IWorkflowOperation operation = newTask.GetOperation<ISawing>(operationIndex);
                    OnlyUnplased(operation);
                    continue;
                }
                IWorkflowOperation iWorkflowOperation = newTask.GetOperation<ISawing>(operationIndex);
                if (iWorkflowOperation != null)
                {
                    removedOperations.Add(iWorkflowOperation);
                }
            }
            for (int i = 0; i < removedOperations.Count; i++)
            {
                newTask.DeleteOperation(removedOperations[i]);
            }
            // Unlike SeparateTask, the import info is written before the new task is handed to the
            // communicator.
            AddImportTaskInfo(newTask, _editingTask.Name);
            Program.Communicator.CreateNewTask(newTask, Strings.detailHeaderNumber);
            if (Program.Communicator.Net && this.OnTestConnect != null)
            {
                this.OnTestConnect("FixTask");
            }
            for (int j = 0; j < list.Items.Count; j++)
            {
                if (list.Items[j].Checked)
                {
                    ((ICuttingTaskManager)list.Items[j].Tag).DetailsManager.ClearUnplaced();
                }
            }
            uint pageIndex = 0u;
            // After a deletion the index stays, because the next page shifts into it, and the loop
            // stops when one page remains. A page is kept only if it has processed details and at
            // least one positive ProcessedCount.
            while ((long)pageIndex < (long)operationsTab.TabCount)
            {
                if (operationsTab.TabCount == 1)
                {
                    break;
                }
                ICuttingTaskManager pageManager = GetTaskManager(pageIndex);
                if (HasProcessed(pageManager) && !IsEmpty(pageManager))
                {
                    pageIndex++;
                    continue;
                }
                ICuttingTaskManager ctrl = ((OperationTabPage)operationsTab.GetControl((int)pageIndex)).CuttingTaskControl;
                OnDeleteOperation(ctrl);
            }
        }

        /// <summary>
        /// Adds an empty ticket to the selected page's ticket view; does nothing without a selected
        /// page or cutting manager.
        /// </summary>
        private void OnNewEmptyTicket(object sender, EventArgs e)
        {
            if (SelectedOperation == null || SelectedOperation.CuttingTaskControl == null || SelectedOperation.CuttingTaskControl.CuttingManager == null)
            {
                return;
            }
            TicketViewControl ticketView = SelectedOperation.CuttingTaskControl.CuttingManager as TicketViewControl;
            ticketView.AddEmptyDoc();
        }

        /// <summary>
        /// Merges details in the selected page's ticket view; does nothing without a selected page
        /// or cutting manager.
        /// </summary>
        private void OnMergeDetails(object sender, EventArgs e)
        {
            if (SelectedOperation == null || SelectedOperation.CuttingTaskControl == null || SelectedOperation.CuttingTaskControl.CuttingManager == null)
            {
                return;
            }
            TicketViewControl ticketView = SelectedOperation.CuttingTaskControl.CuttingManager as TicketViewControl;
            ticketView.MergeDetails();
        }

        /// <summary>
        /// Returns FreeScraps of the selected operation's scrap entry with the same stored id as
        /// billet, or 0 when none matches.
        /// </summary>
        private int GetScrapsCount(ISheetBillet billet)
        {
            ISawing operation = SelectedOperation.CuttingTaskControl.Operation;
            for (int i = 0; i < operation.ListScrapSet.Count; i++)
            {
                if (((IUnique)operation.ListScrapSet[i].Scrap).ID == ((IUnique)billet).ID)
                {
                    return operation.ListScrapSet[i].FreeScraps;
                }
            }
            return 0;
        }

        /// <summary>
        /// Repeats the displayed map as a package of several sheets, after checking that there is
        /// enough stock and enough details.
        /// </summary>
        private void OnPackage(object sender, EventArgs e)
        {
            if (SelectedOperation == null || SelectedOperation.CuttingTaskControl == null || SelectedOperation.CuttingTaskControl.CuttingManager == null)
            {
                return;
            }
            TicketViewControl ticketView = SelectedOperation.CuttingTaskControl.CuttingManager as TicketViewControl;
            int stockCount = 0;
            ISheetBillet displayBillet = ticketView.GetDisplayBillet();
            if (displayBillet == null)
            {
                return;
            }
            // Stock for a scrap is its free count in the operation's scrap list, and for a sheet
            // it is the view's sheet quantity. Fewer than one stops with a warning.
            if (displayBillet.IsScrap)
            {
                stockCount = GetScrapsCount(displayBillet);
                if (stockCount < 1)
                {
                    MessageBox.Show(Strings.NotEnoughScraps, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else
            {
                stockCount = ticketView.GetSheetsQuantity();
                if (stockCount < 1)
                {
                    MessageBox.Show(Strings.NotEnoughSheets, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Each entry holds a detail id for CalcDetailQuantity in its first element and the
            // count per map in its second.
            List<uint[]> detailList = ticketView.GetDetailList();
            if (detailList.Count == 0)
            {
                MessageBox.Show(Strings.NoDetails, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            CuttingTaskControl cuttingTaskControl = SelectedOperation.CuttingTaskControl;
            uint packageSize = (uint)stockCount;
            for (int i = 0; i < detailList.Count; i++)
            {
                uint[] detailEntry = detailList[i];
                // This uses integer division. A detail with quantity 12 and 3 per map allows 4
                // repeats. The smallest result over all details, capped by the sheet or scrap
                // count, becomes packageSize. A zero second element would throw DivideByZeroException.
                uint repeats = cuttingTaskControl.CalcDetailQuantity(detailEntry[0]) / detailEntry[1];
                if (repeats < packageSize)
                {
                    packageSize = repeats;
                }
            }
            // The dialog range is shifted up by one, and Package later receives the chosen size
            // minus one. With 5 sheets and a limit of 4, the dialog offers 2 to 5, and choosing 5
            // calls Package(4). A limit of 0 leaves packageSize at 1, which is rejected.
            packageSize++;
            if (packageSize < 2)
            {
                MessageBox.Show(Strings.NotEnoughDetails, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            PackageQuantity packageQuantity = new PackageQuantity(2u, packageSize, packageSize);
            if (packageQuantity.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            packageSize = packageQuantity.GetSize();
            // A chosen size below 2 does nothing. Otherwise the wait cursor is shown, Package runs
            // with size minus one, the details grid is refreshed and the cursor restored.
            if (packageSize >= 2)
            {
                Cursor cursor = Cursor;
                Cursor = Cursors.WaitCursor;
                ticketView.Package(packageSize - 1);
                cuttingTaskControl.UpdateDetailsGrid();
                Cursor = cursor;
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls. It wires btnImport's click to the XML import and
        /// its context menu to the Excel and text imports. btnSave goes to OnSaveTask, btnConfirm
        /// to OnConfirmTask and btnClose to OnClose. The remaining buttons go to their handlers,
        /// with the operation tabs in Panel2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(TaskEditingControl)));
            this.taskEditSplit = (new System.Windows.Forms.SplitContainer());
            this.btnReport = (new CyteRel.WinApp.CommandButton());
            this.btnMergeDetails = (new System.Windows.Forms.Button());
            this.btnPackage = (new System.Windows.Forms.Button());
            this.btnNewTicket = (new System.Windows.Forms.Button());
            this.btnAddScraps = (new System.Windows.Forms.Button());
            this.btnImport = (new CyteRel.UILibrary.Extensions.SplitButton());
            this.contextMenuStripImport = (new System.Windows.Forms.ContextMenuStrip(this.components));
            this.toolStripMenuImportExcel = (new System.Windows.Forms.ToolStripMenuItem());
            this.toolStripMenuImportText = (new System.Windows.Forms.ToolStripMenuItem());
            this.headerTask = (new CyteRel.WinApp.Controls.HeaderLabel());
            this.taskInfoCtrl = (new CyteRel.bCUT.TaskInfoCtrl());
            this.headerLabel3 = (new CyteRel.WinApp.Controls.HeaderLabel());
            this.headerLabel1 = (new CyteRel.WinApp.Controls.HeaderLabel());
            this.edgeCoveringShemaControl = (new CyteRel.bCUT.Controls.EdgeCoveringShemaControl());
            this.btnCutAll = (new CyteRel.WinApp.CommandButton());
            this.btnSave = (new CyteRel.WinApp.CommandButton());
            this.btnConfirm = (new CyteRel.WinApp.CommandButton());
            this.btnClose = (new CyteRel.WinApp.CommandButton());
            this.btnCreateSet = (new System.Windows.Forms.Button());
            this.btnAddTask = (new System.Windows.Forms.Button());
            this.operationsTab = (new CyteRel.bCUT.Controls.TaskTabControl());
            this.tabPageMenuStrip = (new System.Windows.Forms.ContextMenuStrip(this.components));
            this.changeMaterialToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
            this.deleteToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
            this.toolTip1 = (new System.Windows.Forms.ToolTip(this.components));
            ((System.ComponentModel.ISupportInitialize)this.taskEditSplit).BeginInit();
            this.taskEditSplit.Panel1.SuspendLayout();
            this.taskEditSplit.Panel2.SuspendLayout();
            this.taskEditSplit.SuspendLayout();
            this.contextMenuStripImport.SuspendLayout();
            this.tabPageMenuStrip.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.taskEditSplit, "taskEditSplit");
            this.taskEditSplit.Name = "taskEditSplit";
            resources.ApplyResources(this.taskEditSplit.Panel1, "taskEditSplit.Panel1");
            this.taskEditSplit.Panel1.Controls.Add(this.btnReport);
            this.taskEditSplit.Panel1.Controls.Add(this.btnMergeDetails);
            this.taskEditSplit.Panel1.Controls.Add(this.btnPackage);
            this.taskEditSplit.Panel1.Controls.Add(this.btnNewTicket);
            this.taskEditSplit.Panel1.Controls.Add(this.btnAddScraps);
            this.taskEditSplit.Panel1.Controls.Add(this.btnImport);
            this.taskEditSplit.Panel1.Controls.Add(this.headerTask);
            this.taskEditSplit.Panel1.Controls.Add(this.taskInfoCtrl);
            this.taskEditSplit.Panel1.Controls.Add(this.headerLabel3);
            this.taskEditSplit.Panel1.Controls.Add(this.headerLabel1);
            this.taskEditSplit.Panel1.Controls.Add(this.edgeCoveringShemaControl);
            this.taskEditSplit.Panel1.Controls.Add(this.btnCutAll);
            this.taskEditSplit.Panel1.Controls.Add(this.btnSave);
            this.taskEditSplit.Panel1.Controls.Add(this.btnConfirm);
            this.taskEditSplit.Panel1.Controls.Add(this.btnClose);
            this.taskEditSplit.Panel1.Controls.Add(this.btnCreateSet);
            this.taskEditSplit.Panel1.Controls.Add(this.btnAddTask);
            this.toolTip1.SetToolTip(this.taskEditSplit.Panel1, resources.GetString("taskEditSplit.Panel1.ToolTip"));
            this.taskEditSplit.Panel1.Paint += (new System.Windows.Forms.PaintEventHandler(this.taskEditSplit_Panel1_Paint));
            resources.ApplyResources(this.taskEditSplit.Panel2, "taskEditSplit.Panel2");
            this.taskEditSplit.Panel2.Controls.Add(this.operationsTab);
            this.toolTip1.SetToolTip(this.taskEditSplit.Panel2, resources.GetString("taskEditSplit.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.taskEditSplit, resources.GetString("taskEditSplit.ToolTip"));
            resources.ApplyResources(this.btnReport, "btnReport");
            ((System.Windows.Forms.Control)this.btnReport).AccessibleRole = (System.Windows.Forms.AccessibleRole.PushButton);
            ((System.Windows.Forms.ButtonBase)this.btnReport).Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.Document_1_x32);
            this.btnReport.ImageMargin = (new System.Drawing.Size(9, 9));
            this.btnReport.ImagePadding = (new System.Drawing.Size(8, 3));
            ((System.Windows.Forms.Control)this.btnReport).Name = "btnReport";
            this.toolTip1.SetToolTip(this.btnReport, resources.GetString("btnReport.ToolTip"));
            ((System.Windows.Forms.ButtonBase)this.btnReport).UseVisualStyleBackColor = true;
            this.btnReport.Click += (new System.EventHandler(this.OnReport));
            resources.ApplyResources(this.btnMergeDetails, "btnMergeDetails");
            this.btnMergeDetails.Name = "btnMergeDetails";
            this.toolTip1.SetToolTip(this.btnMergeDetails, resources.GetString("btnMergeDetails.ToolTip"));
            this.btnMergeDetails.UseVisualStyleBackColor = true;
            this.btnMergeDetails.Click += (new System.EventHandler(this.OnMergeDetails));
            resources.ApplyResources(this.btnPackage, "btnPackage");
            this.btnPackage.Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.Package_x32);
            this.btnPackage.Name = "btnPackage";
            this.toolTip1.SetToolTip(this.btnPackage, resources.GetString("btnPackage.ToolTip"));
            this.btnPackage.UseVisualStyleBackColor = true;
            this.btnPackage.Click += (new System.EventHandler(this.OnPackage));
            resources.ApplyResources(this.btnNewTicket, "btnNewTicket");
            this.btnNewTicket.Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.manufacturing_new);
            this.btnNewTicket.Name = "btnNewTicket";
            this.toolTip1.SetToolTip(this.btnNewTicket, resources.GetString("btnNewTicket.ToolTip"));
            this.btnNewTicket.UseVisualStyleBackColor = true;
            this.btnNewTicket.Click += (new System.EventHandler(this.OnNewEmptyTicket));
            resources.ApplyResources(this.btnAddScraps, "btnAddScraps");
            this.btnAddScraps.Name = "btnAddScraps";
            this.toolTip1.SetToolTip(this.btnAddScraps, resources.GetString("btnAddScraps.ToolTip"));
            this.btnAddScraps.UseVisualStyleBackColor = true;
            this.btnAddScraps.Click += (new System.EventHandler(this.OnAddScraps));
            resources.ApplyResources(this.btnImport, "btnImport");
            ((System.Windows.Forms.Control)this.btnImport).BackgroundImage = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.xmlNew);
            ((System.Windows.Forms.Control)this.btnImport).ContextMenuStrip = (this.contextMenuStripImport);
            ((System.Windows.Forms.Control)this.btnImport).Name = "btnImport";
            this.toolTip1.SetToolTip(this.btnImport, resources.GetString("btnImport.ToolTip"));
            ((System.Windows.Forms.ButtonBase)this.btnImport).UseVisualStyleBackColor = true;
            this.btnImport.Click += (new System.EventHandler(this.OnImportFromXml));
            resources.ApplyResources(this.contextMenuStripImport, "contextMenuStripImport");
            this.contextMenuStripImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuImportExcel, this.toolStripMenuImportText });
            this.contextMenuStripImport.Name = "contextMenuStripImport";
            this.toolTip1.SetToolTip(this.contextMenuStripImport, resources.GetString("contextMenuStripImport.ToolTip"));
            resources.ApplyResources(this.toolStripMenuImportExcel, "toolStripMenuImportExcel");
            this.toolStripMenuImportExcel.CheckOnClick = true;
            this.toolStripMenuImportExcel.Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.excel_16);
            this.toolStripMenuImportExcel.Name = "toolStripMenuImportExcel";
            this.toolStripMenuImportExcel.Click += (new System.EventHandler(this.OnImportFromExcel));
            resources.ApplyResources(this.toolStripMenuImportText, "toolStripMenuImportText");
            this.toolStripMenuImportText.CheckOnClick = true;
            this.toolStripMenuImportText.Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.notepad);
            this.toolStripMenuImportText.Name = "toolStripMenuImportText";
            this.toolStripMenuImportText.Click += (new System.EventHandler(this.OnImportFromText));
            resources.ApplyResources(this.headerTask, "headerTask");
            ((System.Windows.Forms.Control)this.headerTask).Name = "headerTask";
            ((System.Windows.Forms.Control)this.headerTask).TabStop = false;
            this.toolTip1.SetToolTip(this.headerTask, resources.GetString("headerTask.ToolTip"));
            resources.ApplyResources(this.taskInfoCtrl, "taskInfoCtrl");
            this.taskInfoCtrl.AnchorSize = (new System.Drawing.Size(212, 21));
            ((System.Windows.Forms.Control)this.taskInfoCtrl).BackColor = (System.Drawing.Color.White);
            this.taskInfoCtrl.DisplayText = "test";
            this.taskInfoCtrl.DockingSide = (CyteRel.WinApp.Controls.DropDownControl.DockSide.Left);
            ((System.Windows.Forms.Control)this.taskInfoCtrl).Name = "taskInfoCtrl";
            this.toolTip1.SetToolTip(this.taskInfoCtrl, resources.GetString("taskInfoCtrl.ToolTip"));
            resources.ApplyResources(this.headerLabel3, "headerLabel3");
            ((System.Windows.Forms.Control)this.headerLabel3).Name = "headerLabel3";
            ((System.Windows.Forms.Control)this.headerLabel3).TabStop = false;
            this.toolTip1.SetToolTip(this.headerLabel3, resources.GetString("headerLabel3.ToolTip"));
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            ((System.Windows.Forms.Control)this.headerLabel1).Name = "headerLabel1";
            ((System.Windows.Forms.Control)this.headerLabel1).TabStop = false;
            this.toolTip1.SetToolTip(this.headerLabel1, resources.GetString("headerLabel1.ToolTip"));
            resources.ApplyResources(this.edgeCoveringShemaControl, "edgeCoveringShemaControl");
            this.edgeCoveringShemaControl.BackColor = (System.Drawing.SystemColors.Control);
            this.edgeCoveringShemaControl.Name = "edgeCoveringShemaControl";
            this.toolTip1.SetToolTip(this.edgeCoveringShemaControl, resources.GetString("edgeCoveringShemaControl.ToolTip"));
            this.edgeCoveringShemaControl.Load += (new System.EventHandler(this.edgeCoveringShemaControl_Load));
            resources.ApplyResources(this.btnCutAll, "btnCutAll");
            ((System.Windows.Forms.Control)this.btnCutAll).AccessibleRole = (System.Windows.Forms.AccessibleRole.PushButton);
            ((System.Windows.Forms.ButtonBase)this.btnCutAll).Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.cut);
            this.btnCutAll.ImageMargin = (new System.Drawing.Size(9, 9));
            this.btnCutAll.ImagePadding = (new System.Drawing.Size(8, 3));
            ((System.Windows.Forms.Control)this.btnCutAll).Name = "btnCutAll";
            this.toolTip1.SetToolTip(this.btnCutAll, resources.GetString("btnCutAll.ToolTip"));
            ((System.Windows.Forms.ButtonBase)this.btnCutAll).UseVisualStyleBackColor = true;
            this.btnCutAll.Click += (new System.EventHandler(this.OnCutAll));
            resources.ApplyResources(this.btnSave, "btnSave");
            ((System.Windows.Forms.Control)this.btnSave).AccessibleRole = (System.Windows.Forms.AccessibleRole.PushButton);
            ((System.Windows.Forms.ButtonBase)this.btnSave).Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.disk1);
            this.btnSave.ImageMargin = (new System.Drawing.Size(9, 9));
            this.btnSave.ImagePadding = (new System.Drawing.Size(8, 3));
            ((System.Windows.Forms.Control)this.btnSave).Name = "btnSave";
            this.toolTip1.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            ((System.Windows.Forms.ButtonBase)this.btnSave).UseVisualStyleBackColor = true;
            this.btnSave.Click += (new System.EventHandler(this.OnSaveTask));
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            ((System.Windows.Forms.Control)this.btnConfirm).AccessibleRole = (System.Windows.Forms.AccessibleRole.PushButton);
            ((System.Windows.Forms.ButtonBase)this.btnConfirm).Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.tick1);
            this.btnConfirm.ImageMargin = (new System.Drawing.Size(9, 9));
            this.btnConfirm.ImagePadding = (new System.Drawing.Size(8, 3));
            ((System.Windows.Forms.Control)this.btnConfirm).Name = "btnConfirm";
            this.toolTip1.SetToolTip(this.btnConfirm, resources.GetString("btnConfirm.ToolTip"));
            ((System.Windows.Forms.ButtonBase)this.btnConfirm).UseVisualStyleBackColor = true;
            this.btnConfirm.Click += (new System.EventHandler(this.OnConfirmTask));
            resources.ApplyResources(this.btnClose, "btnClose");
            ((System.Windows.Forms.Control)this.btnClose).AccessibleRole = (System.Windows.Forms.AccessibleRole.PushButton);
            ((System.Windows.Forms.ButtonBase)this.btnClose).Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.back);
            this.btnClose.ImageMargin = (new System.Drawing.Size(9, 9));
            this.btnClose.ImagePadding = (new System.Drawing.Size(8, 3));
            ((System.Windows.Forms.Control)this.btnClose).Name = "btnClose";
            this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            ((System.Windows.Forms.ButtonBase)this.btnClose).UseVisualStyleBackColor = true;
            this.btnClose.Click += (new System.EventHandler(this.OnClose));
            resources.ApplyResources(this.btnCreateSet, "btnCreateSet");
            this.btnCreateSet.Name = "btnCreateSet";
            this.toolTip1.SetToolTip(this.btnCreateSet, resources.GetString("btnCreateSet.ToolTip"));
            this.btnCreateSet.UseVisualStyleBackColor = true;
            this.btnCreateSet.Click += (new System.EventHandler(this.OnCreateSet));
            resources.ApplyResources(this.btnAddTask, "btnAddTask");
            this.btnAddTask.Image = ((System.Drawing.Image)CyteRel.bCUT.Properties.Resources.add_material);
            this.btnAddTask.Name = "btnAddTask";
            this.toolTip1.SetToolTip(this.btnAddTask, resources.GetString("btnAddTask.ToolTip"));
            this.btnAddTask.UseVisualStyleBackColor = true;
            this.btnAddTask.Click += (new System.EventHandler(this.OnAddMaterial));
            resources.ApplyResources(this.operationsTab, "operationsTab");
            this.operationsTab.HotTrack = true;
            this.operationsTab.Name = "operationsTab";
            this.operationsTab.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.operationsTab, resources.GetString("operationsTab.ToolTip"));
            resources.ApplyResources(this.tabPageMenuStrip, "tabPageMenuStrip");
            this.tabPageMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.changeMaterialToolStripMenuItem, this.deleteToolStripMenuItem });
            this.tabPageMenuStrip.Name = "tabPageMenuStrip";
            this.toolTip1.SetToolTip(this.tabPageMenuStrip, resources.GetString("tabPageMenuStrip.ToolTip"));
            resources.ApplyResources(this.changeMaterialToolStripMenuItem, "changeMaterialToolStripMenuItem");
            this.changeMaterialToolStripMenuItem.Name = "changeMaterialToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources((this), "$this");
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode.Font);
            this.BackColor = (System.Drawing.SystemColors.Control);
            this.Controls.Add(this.taskEditSplit);
            this.Name = "TaskEditingControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.taskEditSplit.Panel1.ResumeLayout(false);
            this.taskEditSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.taskEditSplit).EndInit();
            this.taskEditSplit.ResumeLayout(false);
            this.contextMenuStripImport.ResumeLayout(false);
            this.tabPageMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
