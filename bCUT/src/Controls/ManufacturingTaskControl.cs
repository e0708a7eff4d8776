/*
 * Hosts the cutting-task tree and its command buttons, working against a local catalogue model or,
 * when Program.Communicator.Net is set, against nodes fetched from the communicator and refreshed
 * by XML messages. Selecting a node enables buttons from that task's state and lock. Each command
 * hands the change to Program.Communicator or Program.Context and then calls OnConnect to refresh
 * the connection indicator. Search marks matching task nodes; filtering detaches unmarked task
 * nodes and emptied folders into hideNodes and hideFolders, and restoring re-adds them by saved
 * path, parents before children. OnAddTask and OnAddOperation copy sawing operations and details
 * between tasks, renaming edge aliases so each detail keeps its edge material.
 */
using CyteRel.bCUT.Properties;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.Works.Workflow;
using CyteRel.WinApp;
using CyteRel.WinApp.Controls;
using CyteRel.WinApp.MvcControls;
using CatalogueObserver = CyteRel.WinApp.MvcControls.CatalogueTree.CatalogueObserver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace CyteRel.bCUT.Controls {


    [Obfuscation(Exclude=true,ApplyToMembers=false)]
    public class ManufacturingTaskControl
        : UserControl, IModifier, IMvcViewContainer {
        /// <summary>
        /// Signature of the EditTask event, which receives the fully loaded task rather than the
        /// tree's lightweight node record.
        /// </summary>
        public delegate void EditTaskDelegate(IManufacturingTask task);

        /// <summary>
        /// Raised with a task loaded through Program.Communicator.LoadRealTask, or with the task
        /// the tree passes through EditTaskEnter; it is raised only when at least one handler is
        /// attached.
        /// </summary>
        public event EditTaskDelegate EditTask;
        /// <summary>
        /// Snapshot of a detached node taken while it was still in the tree: the node itself, its
        /// depth, whether it was expanded, and its full path. RestoreTaskTree uses the level to
        /// order re-insertion and the path to find the parent again.
        /// </summary>
        private class SaveNode {
            public TreeNode _node;
            public int _level;
            public bool _expanded;
            public string _path;

            public SaveNode(TreeNode node, int level, bool expanded, String path) {
                _node = node;
                _level = level;
                _expanded = expanded;
                _path = path;
            }
        }
        /// <summary>
        /// Splits a saved FullPath in GetParent; it matches the backslash that TreeView uses as its
        /// default path separator.
        /// </summary>
        char[] separator = { '\\' };

        /// <summary>
        /// Task nodes detached by FilterTaskTree, in the order they were removed. Its count also
        /// drives btnAllTasks, so the restore button stays enabled while anything is hidden.
        /// </summary>
        private List<SaveNode> hideNodes;
        /// <summary>
        /// Parent folders of hidden nodes, kept without duplicates by FullPath in SaveParentNode,
        /// so a folder that loses several tasks is stored once.
        /// </summary>
        private List<SaveNode> hideFolders;

        /// <summary>
        /// Set by CheckCuttingMachines on load; btnEditTask stays disabled while no saw machine is
        /// registered, whatever is selected.
        /// </summary>
        bool _haveCuttingMachine;
        /// <summary>
        /// State that IModifier.Modify writes into a task. Handlers set it before passing this
        /// control to the communicator as the modifier: 3 for close-up, 0 for revert.
        /// </summary>
        int _newState;


        /// <summary>
        /// Mirrors the saved sort direction onto the two check boxes, which act as a radio pair,
        /// then forwards the tree's EditTaskEnter to the EditTask event.
        /// </summary>
        public ManufacturingTaskControl() {
            InitializeComponent();

            chkSortNormal.Checked = Properties.Settings.Default.TaskSortNormal;
            chkSortRevers.Checked = !Properties.Settings.Default.TaskSortNormal;

            hideNodes = new List<SaveNode>();
            hideFolders = new List<SaveNode>();


            manufacturingTaskTree.EditTaskEnter +=
                new ManufacturingTaskTree.EditTaskEnterDelegate(OnEditTask);

            // The log and connection button are shown only in net mode. OnConnect returns at once
            // while btnConnect is hidden, so this visibility must be set before the call below.
            logBox.Visible = Program.Communicator.Net;
            btnConnect.Visible = Program.Communicator.Net;

            OnConnect("ManufacturingTaskControl()");
        }

        /// <summary>
        /// Scans the named items under "Machines" and stops at the first ISawMachine. If there is
        /// none, or the list is null, the new, Excel and text buttons are disabled and an error box
        /// is shown.
        /// </summary>
        private void CheckCuttingMachines() {
            _haveCuttingMachine = false;

            IEnumerable<INamed> machines = Program.Context.GetNamedItems("Machines");
            if (machines != null) {
                foreach (INamed item in machines) {
                    if ((IMachine)item is ISawMachine) {
                        _haveCuttingMachine = true;
                        return;
                    }
                }
            }

            btnNewTask.Enabled = false;
            btnExcel.Enabled = false;
            btnText.Enabled = false;

            MessageBox.Show(
                Strings.Error_NoPanelSaw,
                Strings.Error,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Forwards a task chosen inside the tree to this control's subscribers without loading it
        /// again.
        /// </summary>
        private void OnEditTask(IManufacturingTask task) {
            if (EditTask != null)
                this.EditTask(task);
        }

        /// <summary>
        /// Depth-first walk that sets each node's tooltip from its task comment, children before
        /// the node itself. Folder nodes, for which GetNodeTask returns null, keep their tooltip.
        /// </summary>
        private void UpdateToolTip(ref TreeNode node) {
            if (node == null) return;
            TreeNode nextNode = null;
            for (nextNode = node.FirstNode; 
                    nextNode != null; 
                    nextNode = nextNode.NextNode) {
                UpdateToolTip(ref nextNode);
            }

            INodeTask task = GetNodeTask(node);
            if (task != null)
                node.ToolTipText = task.Comment;
        }

        /// <summary>
        /// Starts UpdateToolTip from each top-level node so every node in the tree is visited once.
        /// </summary>
        private void FindToolTips() {
            TreeNodeCollection tnc = manufacturingTaskTree.Nodes;
            int c = tnc.Count;
            for (int i = 0; i < c; i++) {
                TreeNode node = tnc[i];
                UpdateToolTip(ref node);
            }
        }

        /// <summary>
        /// Runs once the control loads: the machine check has to run before any selection so
        /// _haveCuttingMachine is known when OnTaskSelected computes btnEditTask.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            CheckCuttingMachines();
            manufacturingTaskTree.NodeMouseDoubleClick 
                += manufacturingTaskTree_NodeMouseDoubleClick;

            FindToolTips();
        }

        /// <summary>
        /// A double-click edits only when btnEditTask is already enabled, so it follows the same
        /// single-selection, task-node and saw-machine rules as the button.
        /// </summary>
        private void manufacturingTaskTree_NodeMouseDoubleClick(
            object sender, 
            TreeNodeMouseClickEventArgs e) {
                
            if (btnEditTask.Enabled && GetNodeTask(e.Node) != null) {
                OnEditTask(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// On hover, a full ManufacturingTask shows its Description; any other task record shows
        /// its Comment, the same text FindToolTips set.
        /// </summary>
        private void OnTaskDeskription(object sender, TreeNodeMouseHoverEventArgs e) {
            INodeTask task = GetNodeTask(e.Node);
            if (task != null) {
                ManufacturingTask mtask = task as ManufacturingTask;
                if (mtask != null)
                    e.Node.ToolTipText = mtask.Description;
                else
                    e.Node.ToolTipText = task.Comment;
            }
        }

        /// <summary>
        /// The clear and filter buttons need at least one marked node; the restore button needs at
        /// least one hidden task node.
        /// </summary>
        private void MarkButtonsEnable() {
            btnClearTaskSelection.Enabled = 
                manufacturingTaskTree.MarkedNodesCount > 0;
            btnFilterTasks.Enabled = 
                manufacturingTaskTree.MarkedNodesCount > 0;
            btnAllTasks.Enabled = hideNodes.Count > 0;
        }

        /// <summary>
        /// Recomputes every command button on each selection change. singleSelection is true only
        /// in multi-select mode with exactly one node selected, which the designer enables.
        /// </summary>
        private void OnTaskSelected(object sender, TreeViewEventArgs e) {
            bool singleSelection = manufacturingTaskTree.MultiSelect && 
               manufacturingTaskTree.SelectedNodesCount == 1;

            INodeTask nodeTask = GetNodeTask(e.Node);

            btnDeleteTask.Enabled = SelectionContainTask(e.Node);

            // Revert and close-up share one rule: the task is unlocked and its state is neither 0,
            // which revert writes, nor 3, which close-up writes.
            btnRevertTask.Enabled = singleSelection && 
                nodeTask != null &&
                !nodeTask.Locked &&
                nodeTask.State != 0 && 
                nodeTask.State != 3;

            btnCloseUpTask.Enabled = singleSelection && 
                nodeTask != null &&
                !nodeTask.Locked &&
                nodeTask.State != 3 && 
                nodeTask.State != 0;

            btnEditTask.Enabled = singleSelection && 
                nodeTask != null && 
                _haveCuttingMachine;

            btnCopyTask.Enabled = singleSelection && 
                nodeTask != null && 
                !nodeTask.Locked;

            // Only a task in state 0 can be the merge target, and FillTaskList likewise offers
            // only state-0 tasks as sources.
            btnMergeTask.Enabled = singleSelection && 
                nodeTask != null && 
                !nodeTask.Locked &&
                nodeTask.State == 0;

            btnFindTask.Enabled = true;

            MarkButtonsEnable();
        }

        #region Implementation of IModifier
        /// <summary>
        /// Applies _newState to the task given, so the value must be set before this control is
        /// handed to the communicator as the modifier.
        /// </summary>
        void IModifier.Modify(IModifiable item) {
            ((IManufacturingTask)item).State = _newState;
        }
        #endregion

        /// <summary>
        /// Loads the selected node's full task, warns and stops if the load returns null, and
        /// otherwise raises EditTask. Any exception during load or editing is passed to
        /// Report.Exception and not rethrown.
        /// </summary>
        private void OnEditTask(object sender, EventArgs e) {
            if (EditTask != null) {
                try {
                    INodeTask nodeTask = GetNodeTask(manufacturingTaskTree.SelectedNode);
                    IManufacturingTask task 
                        = Program.Communicator.LoadRealTask(nodeTask, true);
                    if (task == null) {
                        MessageBox.Show(
                            Strings.WrongTask,
                            Strings.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    
                    OnConnect("LoadRealTask");

                    EditTask(task);
                }
                catch (Exception ex) {
                    Report.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Tasks whose state is not 3 first give back their reserved scraps, which
        /// Program.Context.UpdateScraps then stores, before the entity is deleted. The deletion
        /// message is discarded.
        /// </summary>
        private void DeleteTask(IManufacturingTask task) {
            if (task != null && task.State != 3) {
                List<ISheetScrap> scraps = new List<ISheetScrap>();

                task.DelReservedScraps(scraps, true);

                Program.Context.UpdateScraps(scraps);
            }

            String message = String.Empty;
            Program.Context.DeleteEntity(task, out message);
        }

        /// <summary>
        /// Scrolls the selected node into view and gives the tree focus; it does nothing when no
        /// node is selected.
        /// </summary>
        private void ViewSelected() {
            if (manufacturingTaskTree.SelectedNode != null) {
                manufacturingTaskTree.SelectedNode.EnsureVisible();
                manufacturingTaskTree.Select();
            }
        }
        /// <summary>
        /// Appends a line and selects it, which scrolls the list box to the newest entry.
        /// </summary>
        public void OnWriteLog(string message) {
            logBox.Items.Add(message);
            logBox.SelectedIndex = logBox.Items.Count - 1;
        }

        /// <summary>
        /// Tries to connect and shows green or red on btnConnect. On failure it logs a fixed error
        /// line followed by msg, which names the calling operation.
        /// </summary>
        public void OnConnect(string msg) {
            if (!btnConnect.Visible) return;
            if (Program.Communicator.Connect()) {
                btnConnect.Image = Resources.green;
            } else {
                btnConnect.Image = Resources.red;
                OnWriteLog("Error! Not connect!");
                OnWriteLog(msg);
            }
        }

        /// <summary>
        /// Deletes the selected nodes after confirmation. In multi-select mode level and node are
        /// set only for a single selection, so a multi-node delete always takes the plural prompt.
        /// </summary>
        private void OnDeleteTask(object sender, EventArgs e) {
            List<TreeNode> tasks = new List<TreeNode>();
            
            int level = -1;
            TreeNode node = null;
            
            if (manufacturingTaskTree.MultiSelect) {
                tasks.AddRange(manufacturingTaskTree.SelectedNodes);
                if (tasks.Count == 1) {
                    node = tasks[0];
                    level = node.Level;
                }
            } else {
                node = manufacturingTaskTree.SelectedNode;
                tasks.Add(node);
                level = node.Level;
            }

            String text;
            // Prompt choice: more than one node gives the plural text; one node at level 2, a
            // folder under a top-level group, names the folder; anything else names the task.
            if (tasks.Count > 1)
                text = Strings.DeleteSelectedTasks;
            else if (level == 2)
                text = String.Format(
                    Strings.DeleteTasksFormat, 
                    Strings.DeleteTasksFolder, 
                    node.Name);
            else {
                INodeTask task = GetNodeTask(node);
                text = String.Format(
                    Strings.DeleteTasksFormat, 
                    Strings.DeleteTask, 
                    task.Name);
            }

            if (MessageBox.Show(
                text,
                Strings.Warning,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation) == DialogResult.OK) {
                    // The cursor is saved and restored around the delete so the wait cursor is
                    // shown only during the communicator call.
                    Cursor tempCursor = Cursor;
                    Cursor = Cursors.WaitCursor;

                    Program.Communicator.DeleteTasks(tasks);

                    // In net mode the removed nodes are also taken out of the local tree here, one
                    // by one.
                    if (Program.Communicator.Net) {
                        for (int i=0; i<tasks.Count; i++) {
                            manufacturingTaskTree.RemoveTaskNode(tasks[i]);
                        }

                        OnConnect("DeleteTasks");
                    }

                    Cursor = tempCursor;
            }
            ViewSelected();
        }

        /// <summary>
        /// Closes the selected task by setting _newState to 3 and passing this control to the
        /// communicator as the modifier.
        /// </summary>
        private void OnCloseUpTask(object sender, EventArgs e) {
            INodeTask taskForClose = GetNodeTask(manufacturingTaskTree.SelectedNode);

            _newState = 3;
            Program.Communicator.CloseUpTask(taskForClose, this);

            OnConnect("CloseUpTask");

            ViewSelected();
        }

        /// <summary>
        /// Searches only the first folder under the root, two levels down: root, first folder,
        /// date, task. It returns the first node whose task Id matches, or null.
        /// </summary>
        private TreeNode FindTask(INodeTask task) {
            TreeNode dates = manufacturingTaskTree.Nodes[0].Nodes[0];

            for (int i = 0; i < dates.Nodes.Count; i++) {
                TreeNode day = dates.Nodes[i];
                for (int j = 0; j < day.Nodes.Count; j++) {
                    TreeNode node = day.Nodes[j];
                    INodeTask nodeTask = GetNodeTask(node);

                    if (nodeTask != null && task.Id == nodeTask.Id)
                        return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Reopens the selected task by writing state 0, then re-sorts and reselects it so it stays
        /// in view after moving in the tree.
        /// </summary>
        private void OnRevertTask(object sender, EventArgs e) {
            INodeTask taskForOpen = GetNodeTask(manufacturingTaskTree.SelectedNode);

            _newState = 0;
            Program.Communicator.ModifyTaskState(taskForOpen.Id, _newState, this);

            OnConnect("OnRevertTask");

            // Re-sorting goes through OnSortNormal, which also switches the stored sort direction
            // to normal and checks chkSortNormal.
            OnSortNormal(null, EventArgs.Empty);
            TreeNode node = FindTask(taskForOpen);

            manufacturingTaskTree.SelectedNode = node;

            ViewSelected();
        }

        /// <summary>
        /// Decides whether a node can be deleted. Nodes above level 2 never qualify. A task node
        /// qualifies when unlocked. A folder qualifies only if it has at least one child and every
        /// child qualifies recursively: a date folder with two unlocked tasks passes, one with a
        /// locked task or with no children fails.
        /// </summary>
        private bool SelectedNodeContainTask(TreeNode node) {
            if (node == null || node.Level < 2) return false;
            
            INodeTask nodeTask = GetNodeTask(node);
            if (nodeTask != null && !nodeTask.Locked) return true;

            if (nodeTask != null && nodeTask.Locked) return false;

            CatalogNode cn = node.Tag as CatalogNode;
            if (cn != null && cn._id != Guid.Empty) return true;

            TreeNode item = node.FirstNode;
            bool haveNodes = false;
            while (item != null) {
                if (!SelectedNodeContainTask(item)) return false;
                haveNodes = true;
                item = item.NextNode;
            }
            return haveNodes;
        }

        /// <summary>
        /// The delete button is enabled if the clicked node or any node in the selection qualifies.
        /// </summary>
        private bool SelectionContainTask(TreeNode node) {
            if (SelectedNodeContainTask(node)) return true;

            var nodes = manufacturingTaskTree.SelectedNodes;
            for (int i = 0; i < nodes.Count; i++)
                if (SelectedNodeContainTask(nodes[i])) return true;

            return false;
        }

        /// <summary>
        /// Returns the task record behind a node, or null for folders. In net mode the Tag is a
        /// CatalogNode with a non-empty _id; otherwise it is a catalogue observer wrapping an
        /// INodeTask. The node must not be null, since its Tag is read directly.
        /// </summary>
        private INodeTask GetNodeTask(TreeNode node) {
            if (Program.Communicator.Net) {
                CatalogNode cn = node.Tag as CatalogNode;
                if (cn != null && cn._id != Guid.Empty)
                    return cn;
            } else {
                CatalogueObserver observer = node.Tag as CatalogueObserver;
                if (observer != null && observer.IsItem && 
                    observer.Item.Object is INodeTask) {
                    return (INodeTask)observer.Item.Object;
                }
            }

            return null;
        }

        #region Implementation of IMvcViewContainer
        /// <summary>
        /// Binds the tree to its data. Locally the view attaches to the task catalogue model; in
        /// net mode the tree is built from the communicator's folder and task lists.
        /// </summary>
        public void MvcAttach() {
            if (!Program.Communicator.Net) {
                Program.Context.AttachView(
                    Program.TaskCatalogue.Model, manufacturingTaskTree);

                manufacturingTaskTree.TreeViewNodeSorter
                    = new ManufacturingTaskTree.TaskSorter();
            } else {
                List<CatalogNode> packs =
                        Program.Communicator.ListNode();
                // If either list comes back null the method returns before adding any node and
                // skips the final expand step.
                if (packs == null) return;

                List<FolderNode> folders =
                        Program.Communicator.ListFolderNode();
                if (folders == null) return;

                // Image index 1 is folder.png in imageList. Names are set equal to the text so
                // Nodes.ContainsKey and GetParent can match folders by name.
                TreeNode catalogRoot =
                        new TreeNode(Strings.CuttingTasksString, 1, 1);
                catalogRoot.Name = catalogRoot.Text;
                manufacturingTaskTree.Nodes.Add(catalogRoot);

                for (int i = 0; i < folders.Count; i++) {
                    TreeNode folder =
                        new TreeNode(folders[i]._name, 1, 1);
                    folder.Name = folder.Text;
                    folder.Tag = folders[i];

                    manufacturingTaskTree.Nodes[0].Nodes.Add(folder);
                }
                // Each task goes to the folder matching its _state; a task whose state has no
                // folder is skipped.
                for (int i = 0; i < packs.Count; i++) {
                    TreeNode folder =
                        manufacturingTaskTree.FindFolder(packs[i]._state);
                    if (folder != null) {
                        manufacturingTaskTree.AddTaskNodeToCatalogTree(
                            packs[i], folder, false);
                    }
                }

                manufacturingTaskTree.MvUpdateView(UpdateCode.NamedItems);
                manufacturingTaskTree.TreeViewNodeSorter
                    = new ManufacturingTaskTree.TaskSorterNet();
            }

            // Collapses the root, then brings the last child of each top-level folder into view
            // and expands it. EnsureVisible also expands the ancestors on the way.
            TreeNode tn = manufacturingTaskTree.Nodes[0];
            tn.Collapse();
            for (int i = 0; i < tn.Nodes.Count; i++) {
                TreeNode node = tn.Nodes[i].LastNode;
                if (node != null) {
                    node.EnsureVisible();
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// Detaches the tree from Program.Context; this applies to the view attached in MvcAttach's
        /// local branch.
        /// </summary>
        public void MvcDetach() {
            Program.Context.DetachView(manufacturingTaskTree);
        }
        #endregion

        /// <summary>
        /// Copies the selected task through the communicator. A true result means materials must be
        /// recut, which is reported with a warning after the connection check.
        /// </summary>
        private void OnCopyTask(object sender, EventArgs e) {
            INodeTask nodeTask = GetNodeTask(manufacturingTaskTree.SelectedNode);
            if (nodeTask == null) return;

            bool reCutMaterials = Program.Communicator.CopyTask(
                nodeTask.Id, 
                Strings.detailHeaderNumber);

            OnConnect("CopyTask");
            if (reCutMaterials) {
                MessageBox.Show(
                    Strings.ReCutMaterials,
                    Strings.Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            ViewSelected();
        }

        /// <summary>
        /// Searches three levels below the root, root then folder then date then task, and one
        /// level deeper when SortTasksByDay is set. It returns the first node whose task Id equals
        /// taskGuid, or null.
        /// </summary>
        public TreeNode FindTaskNode(Guid taskGuid) {
            TreeNode dates = manufacturingTaskTree.Nodes[0];

            for (int i = 0; i < dates.Nodes.Count; i++) {
                TreeNode day = dates.Nodes[i];
                for (int j = 0; j < day.Nodes.Count; j++) {
                    TreeNode node = day.Nodes[j];
                    for (int k = 0; k < node.Nodes.Count; k++) {
                        TreeNode task = node.Nodes[k];
                        INodeTask nodeTask = GetNodeTask(task);
                        if (nodeTask != null && taskGuid == nodeTask.Id) {
                            return task;
                        }

                        if (Properties.Settings.Default.SortTasksByDay) {
                            for (int l = 0; l < task.Nodes.Count; l++) {
                                TreeNode item = task.Nodes[l];
                                INodeTask day_nodetask = GetNodeTask(item);
                                if (day_nodetask != null && 
                                    taskGuid == day_nodetask.Id) {
                                    return item;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects merge candidates: every task in state 0 other than mainTask, found in the date
        /// folders of the first folder under the root. The root and that folder are expanded as a
        /// side effect.
        /// </summary>
        private void FillTaskList(Guid mainTask, List<INodeTask> addedTasks) {
            TreeNode tasks = manufacturingTaskTree.Nodes[0];
            tasks.Expand();

            TreeNode dates = tasks.Nodes[0];
            dates.Expand();

            for (int i = 0; i < dates.Nodes.Count; i++) {
                TreeNode day = dates.Nodes[i];
                for (int j = 0; j < day.Nodes.Count; j++) {
                    TreeNode node = day.Nodes[j];

                    INodeTask nodeTask = GetNodeTask(node);
                    if (nodeTask != null && 
                        mainTask != nodeTask.Id && 
                        nodeTask.State == 0) {
                        addedTasks.Add(nodeTask);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the sawing operation in mainTask that cuts the same sheet as op. When the main
        /// billet has an Id, only an equal Id matches; otherwise material Id and name and both
        /// dimensions must all be equal. The first match wins; null means none.
        /// </summary>
        private ISawing GetOperation(IManufacturingTask mainTask, ISawing op) {
            uint count = mainTask.GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++) {
                IWorkflowOperation factor = mainTask.GetOperation<ISawing>(i);
                if (factor != null && factor.Operation is ISawing) {
                    ISawing mainOp = (ISawing)factor.Operation;

                    ISheetBillet billetMain = mainOp.Billet;
                    ISheetBillet billetAdd = op.Billet;

                    if (billetMain != null && 
                        billetMain.ID != Guid.Empty) {
                        if (billetMain.ID == billetAdd.ID) {
                            return mainOp;
                        }
                    } else if (
                        billetAdd.Material != null &&
                        billetMain.Material.ID == billetAdd.Material.ID &&
                        billetMain.Dimension == billetAdd.Dimension &&
                        billetMain.EffectiveDimension ==
                        billetAdd.EffectiveDimension &&
                        billetMain.Material.Name == billetAdd.Material.Name) {
                        return mainOp;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies one sawing operation and its details into mainTask, either into an operation on
        /// the same billet or into a new one. importName is recorded on every copied detail set.
        /// </summary>
        private void OnAddOperation(
            IManufacturingTask mainTask,
            ISawing op,
            string importName,
            bool joinDetails) {
                
            bool needConvert = false;

            ISawing mainOp = GetOperation(mainTask, op);
            // No operation for this billet exists yet, so a new one is scheduled and takes op's
            // billet, count, machine and task fields, while cutting settings come from the user's
            // saved defaults.
            if (mainOp == null) {
                needConvert = true;

                mainOp = (ISawing)mainTask.ScheduleOperation<ISawing>().Operation;

                mainOp.Billet = op.Billet;
                mainOp.BilletsCount = op.BilletsCount;
                mainOp.UseScrapMode = ScrapUsage.Ignore;
                mainOp.Machine = op.Machine;
                mainOp.TaskDate = op.TaskDate;
                mainOp.TaskNumber = op.TaskNumber;
                mainOp.TaskName = op.TaskName;
                mainOp.TaskComment = op.TaskComment;

                // A saved template index outside the registered range falls back to 0: with 3
                // templates, a saved 5 uses template 0.
                int index = Properties.Settings.Default.EdgeCoveringShema;
                if (index < 0 || index >= Program.RegisteredTemplates.Count) {
                    index = 0;
                }
                mainOp.EdgeCovering.CreateByTemplate(Program.RegisteredTemplates[index]);

                mainOp.Settings.FirstCut =
                            (SawingSettings.Direction)Properties.Settings.Default.FirstCutIndex;
                mainOp.Settings.CuttingMethod =
                            (SawingSettings.Optimization)
                            Properties.Settings.Default.OptimisationIndex;
                mainOp.Settings.StripeMode =
                            Properties.Settings.Default.StipeMode;
                mainOp.Settings.BandsMode =
                            OptimizationSelector.DefaultBandMode;
                mainOp.Settings.FixDepth =
                            Properties.Settings.Default.FixDepth;
            }

            IEnumerator<DetailSet<ISawing, CuttingDetail>> detailEnumerator =
                            op.DetailSchedule.Details;
            ProductionSchedule<ISawing, CuttingDetail> productSchedule =
                                            mainOp.DetailSchedule;

            // Pairs of old and new edge alias names, used to rename the edges on every detail
            // copied from op.
            List<EdgeUtils.ChangePair> pairs =
                            new List<EdgeUtils.ChangePair>();

            IEdgeCoveringSchema edges = mainOp.EdgeCovering;
            // A new operation simply receives op's aliases with their allowance and material, so
            // details need no renaming.
            if (needConvert) {
                edges.Clear();
                for (int j = 0; j < op.EdgeCovering.AliasCount; j++) {
                    EdgeAlias edgeElement = op.EdgeCovering.GetAlias(j);
                    int aliasIndex = edges.AddAlias(edgeElement.Name);

                    edges.GetAlias(aliasIndex).Allowance = edgeElement.Allowance;
                    edges.GetAlias(aliasIndex).Material = edgeElement.Material;
                }
            } else {
                // For an existing operation each alias of op is matched by material name, or by
                // both having no material. Equal names need nothing; otherwise a pair is recorded.
                // Example: op's alias X with material M and main's alias Y with M record the pair
                // X to Y.
                for (int j = 0; j < op.EdgeCovering.AliasCount; j++) {
                    EdgeAlias edgeElementOp = op.EdgeCovering.GetAlias(j);
                    bool match = false;

                    for (int ii = 0; ii < edges.AliasCount; ii++) {
                        EdgeAlias edgeElement = edges.GetAlias(ii);

                        if ((edgeElementOp.Material == null &&
                            edgeElement.Material == null) ||
                            (edgeElementOp.Material != null &&
                            edgeElement.Material != null &&
                            edgeElementOp.Material.Name == edgeElement.Material.Name)) {
                            match = true;

                            if (edgeElementOp.Name.CompareTo(edgeElement.Name) == 0)
                                break;

                            pairs.Add(new EdgeUtils.ChangePair(
                                edgeElementOp.Name,
                                edgeElement.Name));
                            break;
                        }
                    }

                    if (!match) {
                        // No free alias name is left, so the method returns before any detail is
                        // copied. With 5 names in EdgeAliases, a new alias is added only while
                        // fewer than 5 exist.
                        if (edges.AliasCount >= EdgeUtils.EdgeAliases.Length)
                            return;

                        // The new alias takes the name at the current alias count from
                        // EdgeAliases. If AddAlias returns a different name than op's, a pair is
                        // recorded for the details.
                        int index = edges.AliasCount;

                        string oldName = edgeElementOp.Name;
                        string newName = EdgeUtils.EdgeAliases[index];

                        EdgeAlias edgeAlias = new EdgeAlias(edgeElementOp);
                        edgeAlias.Name = newName;

                        index = edges.AddAlias(edgeAlias);

                        string addName = edges.GetAlias(index).Name;

                        edges.GetAlias(index).Allowance = edgeElementOp.Allowance;
                        edges.GetAlias(index).Material = edgeElementOp.Material;

                        if (oldName.CompareTo(addName) != 0) {
                            pairs.Add(new EdgeUtils.ChangePair(oldName, addName));
                        }
                    }
                }
            }

            // Each detail is rebuilt from its template, edges renamed, then added with op's count.
            // joinDetails is passed to AddDetail, and rotation permission is copied from the
            // source template.
            while (detailEnumerator.MoveNext()) {
                CuttingDetail newDetail =
                    new CuttingDetail(detailEnumerator.Current.Template);
                if (pairs.Count > 0) {
                    EdgeUtils.ChangeDetailsEdges(newDetail, pairs);
                }

                DetailSet<ISawing, CuttingDetail> production =
                    productSchedule.AddDetail(
                        newDetail,
                        detailEnumerator.Current.Count,
                        joinDetails
                        );
                production.State = 1;

                production.Template.CanRotate =
                    detailEnumerator.Current.Template.CanRotate;
                production.SetImportInfo(importName);
            }
        }

        /// <summary>
        /// Merges every sawing operation of addTask into mainTask. When originalTaskName is false
        /// the import name is empty.
        /// </summary>
        private void OnAddTask(
            IManufacturingTask mainTask, 
            IManufacturingTask addTask,
            bool joinDetails,
            bool originalTaskName) {

            string importName = originalTaskName ? addTask.Name : String.Empty;

            uint count = addTask.GetOperationCount<ISawing>();
            for (uint i = 0; i < count; i++) {
                IWorkflowOperation factor = addTask.GetOperation<ISawing>(i);
                if (factor != null && factor.Operation is ISawing) {
                    ISawing op = (ISawing)factor.Operation;

                    OnAddOperation(mainTask, op, importName, joinDetails);
                }
            }
        }

        /// <summary>
        /// Offers the other state-0 tasks for merging into the selected one and returns without a
        /// dialog if there are none. The checked task Ids and the form's join, delete and name
        /// options go to the communicator in one call.
        /// </summary>
        private void OnMergeTasks(object sender, EventArgs e) {
            INodeTask nodeTask = GetNodeTask(manufacturingTaskTree.SelectedNode);
            if (nodeTask == null) return;

            List<INodeTask> tasks = new List<INodeTask>();
            FillTaskList(nodeTask.Id, tasks);

            if (tasks.Count == 0) return;

            MergeTasksForm form = new MergeTasksForm();
            form.FillMergeList(nodeTask.DateTask, tasks);
            form.FillListView();

            if (form.ShowDialog() != DialogResult.OK)
                return;

            List<Guid> arMerged = new List<Guid>();

            for (int i = 0; i < form.List.Items.Count; i++) {
                ListViewItem item = form.List.Items[i];
                if (item.Checked && item.Tag != null) {
                    INodeTask task = (INodeTask)item.Tag;
                    arMerged.Add(task.Id);
                }
            }

            bool del = form.chkDeleteMergedTasks.Checked;
            bool join = form.chkJoinDetails.Checked;
            
            Program.Communicator.MergeTasks(
                nodeTask.Id, 
                arMerged, 
                join, 
                del,
                form.chkOriginalTaskName.Checked);
            
            OnConnect("MergeTasks");

            // When the delete option is set, each checked task not in state 3 is also deleted here
            // through DeleteTask.
            if (form.chkDeleteMergedTasks.Checked) {
                for (int i = 0; i < form.List.Items.Count; i++) {
                    ListViewItem item = form.List.Items[i];
                    if (item.Checked && item.Tag != null) {
                        IManufacturingTask task = (IManufacturingTask)item.Tag;
                        if (task != null && task.State != 3) {
                            DeleteTask(task);
                        }
                    }
                }
            }

            ViewSelected();
        }

        /// <summary>
        /// Collapses everything and re-expands the top-level nodes so the root's children stay
        /// visible.
        /// </summary>
        private void OnCollapseTaskTree(object sender, EventArgs e) {
            manufacturingTaskTree.CollapseAll();

            TreeNodeCollection tnc = manufacturingTaskTree.Nodes;
            for (int i = 0; i < tnc.Count; i++)
                tnc[i].Expand();
        }

        private void OnExpandTaskTree(object sender, EventArgs e) {
            manufacturingTaskTree.ExpandAll();
        }

        /// <summary>
        /// Stores the direction in the settings, keeps the two check boxes opposite, and re-sorts
        /// with the tree's current node sorter.
        /// </summary>
        private void OnChangeSorting(bool val) {
            Properties.Settings.Default.TaskSortNormal = val;
            chkSortNormal.Checked = val;
            chkSortRevers.Checked = !val;
            manufacturingTaskTree.Sort();
        }

        private void OnSortNormal(object sender, EventArgs e) {
            OnChangeSorting(true);
        }

        private void OnSortRevers(object sender, EventArgs e) {
            OnChangeSorting(false);
        }

        /// <summary>
        /// Copies the search form's state into a FindParam. Object Ids are set only when the form
        /// holds a selection. The turns and scraps combos become booleans: index 0 is false, any
        /// later index true.
        /// </summary>
        private FindParam initFindParam(FindTaskForm findForm) {
            FindParam param = new FindParam();

            param.chkTaskName = findForm.chkTaskName.Checked;
            param.taskName = findForm.txtTaskName.Text;

            param.chkTaskDeskription = findForm.chkTaskDeskription.Checked;
            param.taskDeskription = findForm.txtTaskDeskription.Text;

            param.chkSheetMaterial = findForm.chkSheetMaterial.Checked;
            if (findForm._sheetBillet != null) {
                param.billet = findForm._sheetBillet.ID;
            }

            param.chkShapeMaterial = findForm.chkShapeMaterial.Checked;
            if (findForm._shapeMaterial != null) {
                param.shapeMaterial = findForm._shapeMaterial.ID;
            }

            param.chkSawMachine = findForm.chkSawMachine.Checked;
            if (findForm._sawMachine != null) {
                param.sawMachine = findForm._sawMachine.ID;
            }

            param.chkEdgeMachine = findForm.chkEdgeMachine.Checked;
            if (findForm._edgeMachine != null) {
                param.edgeMachine = findForm._edgeMachine.ID;
            }

            param.chkCuttingMethod = findForm.chkCuttingMethod.Checked;
            param.cuttingMethod = findForm.cmbCuttingMethod.SelectedIndex;

            param.chkFirstCut = findForm.chkFirstCut.Checked;
            param.firstCut = findForm.cmbFirstCut.SelectedIndex;

            param.chkTurns = findForm.chkTurns.Checked;
            param.turns = findForm.cmbTurns.SelectedIndex > 0;

            param.chkStripes = findForm.chkStripes.Checked;
            param.stripes = findForm.cmbStripes.SelectedIndex;

            param.chkScraps = findForm.chkScraps.Checked;
            param.scraps = findForm.cmbScraps.SelectedIndex > 0;

            param.period = findForm.rBtPeriod.Checked;
            param.dateFrom = findForm.dateFrom;
            param.dateTo = findForm.dateTo;

            return param;
        }

        /// <summary>
        /// Walks root, folders, date folders and tasks, expanding each folder on the way. With a
        /// period set, dates compare without time and both ends are inclusive: from the 1st to the
        /// 3rd keeps a task dated the 3rd at 18:00. Each remaining task costs one TaskTesting call.
        /// </summary>
        private void TryFindTasks(FindParam param) {
            List<TreeNode> taskNodes = new List<TreeNode>();

            TreeNode tasks = manufacturingTaskTree.Nodes[0];
            tasks.Expand();

            for (int i = 0; i < tasks.Nodes.Count; i++) {
                TreeNode dates = tasks.Nodes[i];
                dates.Expand();

                for (int j = 0; j < dates.Nodes.Count; j++) {
                    TreeNode dateNode = dates.Nodes[j];
                    dateNode.Expand();

                    for (int k = 0; k < dateNode.Nodes.Count; k++) {
                        TreeNode taskNode = dateNode.Nodes[k];

                        INodeTask nodeTask = GetNodeTask(taskNode);
                        if (nodeTask != null) {
                            if (param.period &&
                                (nodeTask.DateTask.Date < param.dateFrom.Date ||
                                nodeTask.DateTask.Date > param.dateTo.Date))
                                continue;

                            if (Program.Communicator.TaskTesting(
                                nodeTask.Id,
                                param)) {
                                taskNodes.Add(taskNode);
                            }
                        }
                    }
                }
            }

            // With no hits the existing marks stay as they were; otherwise they are cleared before
            // the results are marked.
            if (taskNodes.Count == 0) {
                MessageBox.Show(
                            Strings.TaskFindNone,
                            Strings.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                return;
            }

            manufacturingTaskTree.unmarkAll();
            MarkTasks(taskNodes);
        }

        /// <summary>
        /// The form is disposed only after initFindParam has read its controls, so that order must
        /// be kept.
        /// </summary>
        private void OnFindTasks(object sender, EventArgs e) {
            FindTaskForm findForm = new FindTaskForm();

            if (findForm.ShowDialog() != DialogResult.OK) {
                return;
            }

            FindParam param = initFindParam(findForm);
            findForm.Dispose();

            TryFindTasks(param);

            OnConnect("OnFindTasks");

            MarkButtonsEnable();
        }

        private void MarkTasks(List<TreeNode> list) {
            for (int i = 0; i < list.Count; i++) {
                manufacturingTaskTree.markNode(list[i], true);
            }
        }

        /// <summary>
        /// Clears all marks inside BeginUpdate and EndUpdate so the tree redraws once.
        /// </summary>
        private void OnClearResults(object sender, EventArgs e) {
            manufacturingTaskTree.BeginUpdate();
            manufacturingTaskTree.unmarkAll();
            manufacturingTaskTree.EndUpdate();

            MarkButtonsEnable();
        }

        /// <summary>
        /// Records a folder once by FullPath; the root at level 0 is never saved. It must run while
        /// the node is still in the tree, because FullPath needs the node bound to a TreeView.
        /// </summary>
        public void SaveParentNode(TreeNode parent) {            
            if (parent != null && parent.Level > 0) {
                String path = parent.FullPath;
                for (int i = 0; i < hideFolders.Count; i++) {
                    if (hideFolders[i]._path == path)
                        return;
                }
                hideFolders.Add(new SaveNode(
                            parent,
                            parent.Level,
                            parent.IsExpanded,
                            parent.FullPath));
            }
        }

        /// <summary>
        /// Marks the node's catalogue observer hidden before detaching the node. In net mode the Tag
        /// is a FolderNode or CatalogNode record, which has no hidden flag.
        /// </summary>
        public void removeParentNode(TreeNode node) {
            SaveParentNode(node);

            CatalogueObserver obs = 
                node.Tag as CatalogueObserver;
            if (obs != null)
                obs._hidden = true;
            node.Remove();
        }

        /// <summary>
        /// Saves the node and its parent before detaching it, since both paths have to be read
        /// while the node is still attached.
        /// </summary>
        private void HideNode(TreeNode node) {
            hideNodes.Add(new SaveNode(
                node,
                node.Level,
                node.IsExpanded,
                node.FullPath));

            SaveParentNode(node.Parent);

            node.Remove();
        }

        /// <summary>
        /// Detaches every task node that is not marked. The inner index advances only when a node
        /// is kept, because removing one shifts the next into its place. Every folder is expanded
        /// before it is saved, so restored folders come back expanded.
        /// </summary>
        private void FilterTaskTree() {
            if (manufacturingTaskTree.MarkedNodesCount == 0) return;
            
            List<TreeNode> selNodes =  manufacturingTaskTree.MarkedNodes;

            TreeNode tasks = manufacturingTaskTree.Nodes[0];
            tasks.Expand();

            int i = 0;
            while (i < tasks.Nodes.Count) {
                TreeNode dates = tasks.Nodes[i];
                dates.Expand();

                int j = 0;
                while (j < dates.Nodes.Count) {
                    TreeNode dateNode = dates.Nodes[j];
                    dateNode.Expand();

                    TreeNode hidden = null;
                    int k = 0;
                    while (k < dateNode.Nodes.Count) {
                        TreeNode taskNode = dateNode.Nodes[k];

                        if (!selNodes.Contains(taskNode)) {
                            HideNode(taskNode);
                            hidden = taskNode;
                        } else k++;
                    }
                    // A date folder is removed only if this pass emptied it; one that was already
                    // empty stays. A top-level folder is removed whenever it ends up empty.
                    SaveParentNode(dateNode);
                    if (dateNode.Nodes.Count == 0 && hidden != null)
                        removeParentNode(dateNode);
                    else j++;
                }
                SaveParentNode(dates);
                if (dates.Nodes.Count == 0)
                    removeParentNode(dates);
                else i++;
            }
        }

        /// <summary>
        /// Resolves a saved path to the node that should be its parent. Two parts give the root,
        /// three give the folder, four or more give the date folder. Example: root, folder, date,
        /// task resolves to the date folder. Null means the parent is not in the tree.
        /// </summary>
        TreeNode GetParent(String path) {
            TreeNode root = manufacturingTaskTree.Nodes[0];
            root.Expand();

            String[] nodes = path.Split(separator);

            if (nodes.Length == 2 && nodes[0] == root.Name)
                return root;

            String folderName = nodes[1];

            for (int i = 0; i < root.Nodes.Count; i++) {
                TreeNode anode = root.Nodes[i];
                if (folderName == anode.Name) {
                    if (nodes.Length == 3)
                        return anode;
                    else {
                        anode.Expand();
                        String date = nodes[2];

                        for (int j = 0; j < anode.Nodes.Count; j++) {
                            TreeNode node = anode.Nodes[j];
                            if (node.Name == date) {
                                return node;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Re-adds a saved node under its resolved parent unless the parent already holds a child
        /// whose key equals the node's text. The hidden flag of a catalogue observer is cleared
        /// before the node goes back; net mode's FolderNode and CatalogNode tags have none.
        /// </summary>
        private void TryAddNode(SaveNode added) {
            TreeNode parent = GetParent(added._path);
            if (parent != null && !parent.Nodes.ContainsKey(added._node.Text)) {
                CatalogueObserver obs = 
                    added._node.Tag as CatalogueObserver;
                if (obs != null)
                    obs._hidden = false;
                parent.Nodes.Add(added._node);
            }
        }

        /// <summary>
        /// Re-inserts hidden nodes by depth: top-level folders, then date folders, then tasks. Each
        /// GetParent lookup can therefore find its parent. Saved expansion is reapplied at the end
        /// and both lists are emptied. Nothing happens when no task node is hidden.
        /// </summary>
        internal void RestoreTaskTree() {
            if (hideNodes.Count == 0) return;

            for (int i = 0; i < hideFolders.Count; i++) {
                SaveNode node = hideFolders[i];
                if (node._level == 1) {
                    TryAddNode(node);                    
                }
            }

            for (int i = 0; i < hideFolders.Count; i++) {
                SaveNode node = hideFolders[i];
                if (node._level == 2) {
                    TryAddNode(node);
                }
            }

            for (int i = 0; i < hideNodes.Count; i++) {
                SaveNode node = hideNodes[i];
                if (node._level == 3) {
                    TryAddNode(node);
                }
            }

            for (int i = 0; i < hideFolders.Count; i++) {
                SaveNode node = hideFolders[i];
                if (node._expanded == true) {
                    node._node.Expand();
                }
            }

            hideFolders.Clear();
            hideNodes.Clear();
        }

        /// <summary>
        /// Restores and re-sorts inside one update block, then refreshes the filter buttons.
        /// </summary>
        private void OnRestoreTasks(object sender, EventArgs e) {
            manufacturingTaskTree.BeginUpdate();

            RestoreTaskTree();

            manufacturingTaskTree.Sort();

            manufacturingTaskTree.EndUpdate();

            hideNodes.Clear();
            hideFolders.Clear();

            MarkButtonsEnable();
        }

        /// <summary>
        /// Hides unmarked tasks inside one update block, then refreshes the buttons, which enables
        /// restore.
        /// </summary>
        private void OnFilterTasks(object sender, EventArgs e) {
            manufacturingTaskTree.BeginUpdate();

            FilterTaskTree();

            manufacturingTaskTree.EndUpdate();

            MarkButtonsEnable();
        }

        private void OnAddProducts(object sender, EventArgs e) {
        }

        /// <summary>
        /// Handles a node update message: the first character is dropped and the rest is read as
        /// the XML of a CatalogNode. An existing node with the same Id is removed and the new one
        /// inserted, keeping its selected state. An unknown Id just inserts.
        /// </summary>
        public void UpdateTreeNode(string msg) {
            String xml = msg.Substring(1, msg.Length - 1);
            CatalogNode node = new CatalogNode();

            using (System.IO.TextReader tr = new System.IO.StringReader(xml)) {
                using (XmlReader reader = XmlReader.Create(tr)) {
                    reader.MoveToContent();

                    node.ReadXml(reader);
                }
            }

            TreeNode N = FindTaskNode(node._id);
            bool selectNode = false;

            if (N != null) {
                selectNode = N.IsSelected;
                manufacturingTaskTree.RemoveTaskNode(N);

                String m_state = String.Format(
                    "Обновление задачи \"{0}\" <{1}> {2}",
                    node._name,
                    node._state.ToString(),
                    node._id.ToString());
            } else {
                String m_new = String.Format(
                    "Новая задача \"{0}\" <{1}> {2}",
                    node._name,
                    node._state.ToString(),
                    node._id.ToString());
            }

            manufacturingTaskTree.InsertTaskNode(node, selectNode);
        }

        /// <summary>
        /// Removes the node for a task Id; an Id not in the tree is ignored.
        /// </summary>
        public void RemoveTaskNode(Guid id) {
            TreeNode N = FindTaskNode(id);

            if (N == null) return;

            manufacturingTaskTree.RemoveTaskNode(N);
        }

        /// <summary>
        /// Clears marks, asks Program.Context for tasks with lost files, and marks those found in
        /// the tree. The cursor is restored before the message boxes. The message depends on the Id
        /// count, so two Ids with one missing from the tree mark one node and still warn.
        /// </summary>
        private void OnTestOperationFiles(object sender, EventArgs e) {
            Cursor savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            OnClearResults(sender, e);
            List<Guid> lostTasks = Program.Context.TestForLostFiles();
            
            List<TreeNode> arNodes = new List<TreeNode>();

            for (int i = 0; i < lostTasks.Count; i++) {
                TreeNode node = FindTaskNode(lostTasks[i]);
                if (node != null) {
                    arNodes.Add(node);    
                }
            }

            Cursor = savedCursor;
            MarkTasks(arNodes);
            MarkButtonsEnable();
            if (lostTasks.Count > 0)
                MessageBox.Show(
                    Strings.ProblemTasks,
                    Strings.DatabaseChecking,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            else
                MessageBox.Show(
                    Strings.NoProblemsFind,
                    Strings.DatabaseChecking,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1 and imageList, before the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Owns the components created with it, toolTip1 and imageList, so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        [Obfuscation(Exclude=true)]
        private ManufacturingTaskTree manufacturingTaskTree;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnNewTask;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnExcel;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnText;
        [Obfuscation(Exclude=true)]
        private System.Windows.Forms.ToolTip toolTip1;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnEditTask;
        [Obfuscation(Exclude=true)]
        private HeaderLabel headerLabel1;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnDeleteTask;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnExit;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnCloseUpTask;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnRevertTask;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnXml;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnCopyTask;
        [Obfuscation(Exclude=true)]
        internal System.Windows.Forms.Button btnMergeTask;
        [Obfuscation(Exclude=true)]
        private System.Windows.Forms.Button btnCollapseNodes;
        [Obfuscation(Exclude=true)]
        private System.Windows.Forms.Button btnExpandNodes;
        [Obfuscation(Exclude=true)]
        private System.Windows.Forms.CheckBox chkSortNormal;
        [Obfuscation(Exclude=true)]
        private System.Windows.Forms.CheckBox chkSortRevers;
        [Obfuscation(Exclude=true)]
        private System.Windows.Forms.ImageList imageList;
        private HeaderLabel headerLabel2;
        internal System.Windows.Forms.Button btnFindTask;
        internal System.Windows.Forms.Button btnClearTaskSelection;
        internal System.Windows.Forms.Button btnFilterTasks;
        internal System.Windows.Forms.Button btnAllTasks;
        internal System.Windows.Forms.Button btnProducts;
        private ListBox logBox;
        internal Button btnBCUTxml;
        private Button btnConnect;
        internal Button btnTestOperationFiles;

        /// <summary>
        /// Builds the controls and wires the Click handlers. The tree is set to MultiSelect, which
        /// OnTaskSelected's singleSelection relies on, and to ShowNodeToolTips, which the hover and
        /// comment tooltips need. imageList index 1, folder.png, is the image MvcAttach gives
        /// folder nodes.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManufacturingTaskControl));
            this.btnNewTask = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnText = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnEditTask = new System.Windows.Forms.Button();
            this.btnDeleteTask = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnCloseUpTask = new System.Windows.Forms.Button();
            this.btnRevertTask = new System.Windows.Forms.Button();
            this.btnXml = new System.Windows.Forms.Button();
            this.btnCopyTask = new System.Windows.Forms.Button();
            this.btnMergeTask = new System.Windows.Forms.Button();
            this.btnCollapseNodes = new System.Windows.Forms.Button();
            this.btnExpandNodes = new System.Windows.Forms.Button();
            this.chkSortNormal = new System.Windows.Forms.CheckBox();
            this.chkSortRevers = new System.Windows.Forms.CheckBox();
            this.btnFindTask = new System.Windows.Forms.Button();
            this.btnClearTaskSelection = new System.Windows.Forms.Button();
            this.btnFilterTasks = new System.Windows.Forms.Button();
            this.btnAllTasks = new System.Windows.Forms.Button();
            this.btnProducts = new System.Windows.Forms.Button();
            this.btnBCUTxml = new System.Windows.Forms.Button();
            this.btnTestOperationFiles = new System.Windows.Forms.Button();
            this.logBox = new System.Windows.Forms.ListBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.headerLabel2 = new CyteRel.WinApp.Controls.HeaderLabel();
            this.headerLabel1 = new CyteRel.WinApp.Controls.HeaderLabel();
            this.manufacturingTaskTree = new ManufacturingTaskTree();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // btnNewTask
            // 
            this.btnNewTask.AccessibleDescription = null;
            this.btnNewTask.AccessibleName = null;
            resources.ApplyResources(this.btnNewTask, "btnNewTask");
            this.btnNewTask.BackgroundImage = null;
            this.btnNewTask.Font = null;
            this.btnNewTask.Image = global::CyteRel.bCUT.Properties.Resources.manufacturing_new;
            this.btnNewTask.Name = "btnNewTask";
            this.toolTip1.SetToolTip(this.btnNewTask, resources.GetString("btnNewTask.ToolTip"));
            this.btnNewTask.UseVisualStyleBackColor = true;
            // 
            // btnExcel
            // 
            this.btnExcel.AccessibleDescription = null;
            this.btnExcel.AccessibleName = null;
            resources.ApplyResources(this.btnExcel, "btnExcel");
            this.btnExcel.BackgroundImage = null;
            this.btnExcel.Font = null;
            this.btnExcel.Image = global::CyteRel.bCUT.Properties.Resources.excel_32;
            this.btnExcel.Name = "btnExcel";
            this.toolTip1.SetToolTip(this.btnExcel, resources.GetString("btnExcel.ToolTip"));
            this.btnExcel.UseVisualStyleBackColor = true;
            // 
            // btnText
            // 
            this.btnText.AccessibleDescription = null;
            this.btnText.AccessibleName = null;
            resources.ApplyResources(this.btnText, "btnText");
            this.btnText.BackgroundImage = null;
            this.btnText.Font = null;
            this.btnText.Image = global::CyteRel.bCUT.Properties.Resources.notepad;
            this.btnText.Name = "btnText";
            this.toolTip1.SetToolTip(this.btnText, resources.GetString("btnText.ToolTip"));
            this.btnText.UseVisualStyleBackColor = true;
            // 
            // btnEditTask
            // 
            this.btnEditTask.AccessibleDescription = null;
            this.btnEditTask.AccessibleName = null;
            resources.ApplyResources(this.btnEditTask, "btnEditTask");
            this.btnEditTask.BackgroundImage = null;
            this.btnEditTask.Font = null;
            this.btnEditTask.Image = global::CyteRel.bCUT.Properties.Resources.manufacturing_edit;
            this.btnEditTask.Name = "btnEditTask";
            this.toolTip1.SetToolTip(this.btnEditTask, resources.GetString("btnEditTask.ToolTip"));
            this.btnEditTask.UseVisualStyleBackColor = true;
            this.btnEditTask.Click += new System.EventHandler(this.OnEditTask);
            // 
            // btnDeleteTask
            // 
            this.btnDeleteTask.AccessibleDescription = null;
            this.btnDeleteTask.AccessibleName = null;
            resources.ApplyResources(this.btnDeleteTask, "btnDeleteTask");
            this.btnDeleteTask.BackgroundImage = null;
            this.btnDeleteTask.Font = null;
            this.btnDeleteTask.Image = global::CyteRel.bCUT.Properties.Resources.delete_32;
            this.btnDeleteTask.Name = "btnDeleteTask";
            this.toolTip1.SetToolTip(this.btnDeleteTask, resources.GetString("btnDeleteTask.ToolTip"));
            this.btnDeleteTask.UseVisualStyleBackColor = true;
            this.btnDeleteTask.Click += new System.EventHandler(this.OnDeleteTask);
            // 
            // btnExit
            // 
            this.btnExit.AccessibleDescription = null;
            this.btnExit.AccessibleName = null;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.BackgroundImage = null;
            this.btnExit.Font = null;
            this.btnExit.Name = "btnExit";
            this.toolTip1.SetToolTip(this.btnExit, resources.GetString("btnExit.ToolTip"));
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // btnCloseUpTask
            // 
            this.btnCloseUpTask.AccessibleDescription = null;
            this.btnCloseUpTask.AccessibleName = null;
            resources.ApplyResources(this.btnCloseUpTask, "btnCloseUpTask");
            this.btnCloseUpTask.BackgroundImage = null;
            this.btnCloseUpTask.Font = null;
            this.btnCloseUpTask.Image = global::CyteRel.bCUT.Properties.Resources.manufacturing_confirm;
            this.btnCloseUpTask.Name = "btnCloseUpTask";
            this.toolTip1.SetToolTip(this.btnCloseUpTask, resources.GetString("btnCloseUpTask.ToolTip"));
            this.btnCloseUpTask.UseVisualStyleBackColor = true;
            this.btnCloseUpTask.Click += new System.EventHandler(this.OnCloseUpTask);
            // 
            // btnRevertTask
            // 
            this.btnRevertTask.AccessibleDescription = null;
            this.btnRevertTask.AccessibleName = null;
            resources.ApplyResources(this.btnRevertTask, "btnRevertTask");
            this.btnRevertTask.BackgroundImage = null;
            this.btnRevertTask.Font = null;
            this.btnRevertTask.Image = global::CyteRel.bCUT.Properties.Resources.manufacturing_revert;
            this.btnRevertTask.Name = "btnRevertTask";
            this.toolTip1.SetToolTip(this.btnRevertTask, resources.GetString("btnRevertTask.ToolTip"));
            this.btnRevertTask.UseVisualStyleBackColor = true;
            this.btnRevertTask.Click += new System.EventHandler(this.OnRevertTask);
            // 
            // btnXml
            // 
            this.btnXml.AccessibleDescription = null;
            this.btnXml.AccessibleName = null;
            resources.ApplyResources(this.btnXml, "btnXml");
            this.btnXml.BackgroundImage = null;
            this.btnXml.Font = null;
            this.btnXml.Image = global::CyteRel.bCUT.Properties.Resources.xml;
            this.btnXml.Name = "btnXml";
            this.toolTip1.SetToolTip(this.btnXml, resources.GetString("btnXml.ToolTip"));
            this.btnXml.UseVisualStyleBackColor = true;
            // 
            // btnCopyTask
            // 
            this.btnCopyTask.AccessibleDescription = null;
            this.btnCopyTask.AccessibleName = null;
            resources.ApplyResources(this.btnCopyTask, "btnCopyTask");
            this.btnCopyTask.BackgroundImage = null;
            this.btnCopyTask.Font = null;
            this.btnCopyTask.Image = global::CyteRel.bCUT.Properties.Resources.CopyTask_х32;
            this.btnCopyTask.Name = "btnCopyTask";
            this.toolTip1.SetToolTip(this.btnCopyTask, resources.GetString("btnCopyTask.ToolTip"));
            this.btnCopyTask.UseVisualStyleBackColor = true;
            this.btnCopyTask.Click += new System.EventHandler(this.OnCopyTask);
            // 
            // btnMergeTask
            // 
            this.btnMergeTask.AccessibleDescription = null;
            this.btnMergeTask.AccessibleName = null;
            resources.ApplyResources(this.btnMergeTask, "btnMergeTask");
            this.btnMergeTask.BackgroundImage = null;
            this.btnMergeTask.Font = null;
            this.btnMergeTask.Image = global::CyteRel.bCUT.Properties.Resources.Merge_x32;
            this.btnMergeTask.Name = "btnMergeTask";
            this.toolTip1.SetToolTip(this.btnMergeTask, resources.GetString("btnMergeTask.ToolTip"));
            this.btnMergeTask.UseVisualStyleBackColor = true;
            this.btnMergeTask.Click += new System.EventHandler(this.OnMergeTasks);
            // 
            // btnCollapseNodes
            // 
            this.btnCollapseNodes.AccessibleDescription = null;
            this.btnCollapseNodes.AccessibleName = null;
            resources.ApplyResources(this.btnCollapseNodes, "btnCollapseNodes");
            this.btnCollapseNodes.BackgroundImage = null;
            this.btnCollapseNodes.Font = null;
            this.btnCollapseNodes.Image = global::CyteRel.bCUT.Properties.Resources.collapsed;
            this.btnCollapseNodes.Name = "btnCollapseNodes";
            this.toolTip1.SetToolTip(this.btnCollapseNodes, resources.GetString("btnCollapseNodes.ToolTip"));
            this.btnCollapseNodes.UseVisualStyleBackColor = true;
            this.btnCollapseNodes.Click += new System.EventHandler(this.OnCollapseTaskTree);
            // 
            // btnExpandNodes
            // 
            this.btnExpandNodes.AccessibleDescription = null;
            this.btnExpandNodes.AccessibleName = null;
            resources.ApplyResources(this.btnExpandNodes, "btnExpandNodes");
            this.btnExpandNodes.BackgroundImage = null;
            this.btnExpandNodes.Font = null;
            this.btnExpandNodes.Image = global::CyteRel.bCUT.Properties.Resources.expanded;
            this.btnExpandNodes.Name = "btnExpandNodes";
            this.toolTip1.SetToolTip(this.btnExpandNodes, resources.GetString("btnExpandNodes.ToolTip"));
            this.btnExpandNodes.UseVisualStyleBackColor = true;
            this.btnExpandNodes.Click += new System.EventHandler(this.OnExpandTaskTree);
            // 
            // chkSortNormal
            // 
            this.chkSortNormal.AccessibleDescription = null;
            this.chkSortNormal.AccessibleName = null;
            resources.ApplyResources(this.chkSortNormal, "chkSortNormal");
            this.chkSortNormal.BackgroundImage = null;
            this.chkSortNormal.Font = null;
            this.chkSortNormal.Image = global::CyteRel.bCUT.Properties.Resources.SortNormal;
            this.chkSortNormal.Name = "chkSortNormal";
            this.toolTip1.SetToolTip(this.chkSortNormal, resources.GetString("chkSortNormal.ToolTip"));
            this.chkSortNormal.UseVisualStyleBackColor = true;
            this.chkSortNormal.Click += new System.EventHandler(this.OnSortNormal);
            // 
            // chkSortRevers
            // 
            this.chkSortRevers.AccessibleDescription = null;
            this.chkSortRevers.AccessibleName = null;
            resources.ApplyResources(this.chkSortRevers, "chkSortRevers");
            this.chkSortRevers.BackgroundImage = null;
            this.chkSortRevers.Font = null;
            this.chkSortRevers.Image = global::CyteRel.bCUT.Properties.Resources.SortRevers;
            this.chkSortRevers.Name = "chkSortRevers";
            this.toolTip1.SetToolTip(this.chkSortRevers, resources.GetString("chkSortRevers.ToolTip"));
            this.chkSortRevers.UseVisualStyleBackColor = true;
            this.chkSortRevers.Click += new System.EventHandler(this.OnSortRevers);
            // 
            // btnFindTask
            // 
            this.btnFindTask.AccessibleDescription = null;
            this.btnFindTask.AccessibleName = null;
            resources.ApplyResources(this.btnFindTask, "btnFindTask");
            this.btnFindTask.BackgroundImage = null;
            this.btnFindTask.Font = null;
            this.btnFindTask.Image = global::CyteRel.bCUT.Properties.Resources.Preview_32x32;
            this.btnFindTask.Name = "btnFindTask";
            this.toolTip1.SetToolTip(this.btnFindTask, resources.GetString("btnFindTask.ToolTip"));
            this.btnFindTask.UseVisualStyleBackColor = true;
            this.btnFindTask.Click += new System.EventHandler(this.OnFindTasks);
            // 
            // btnClearTaskSelection
            // 
            this.btnClearTaskSelection.AccessibleDescription = null;
            this.btnClearTaskSelection.AccessibleName = null;
            resources.ApplyResources(this.btnClearTaskSelection, "btnClearTaskSelection");
            this.btnClearTaskSelection.BackgroundImage = null;
            this.btnClearTaskSelection.Font = null;
            this.btnClearTaskSelection.Image = global::CyteRel.bCUT.Properties.Resources.ClearFindResults_x32;
            this.btnClearTaskSelection.Name = "btnClearTaskSelection";
            this.toolTip1.SetToolTip(this.btnClearTaskSelection, resources.GetString("btnClearTaskSelection.ToolTip"));
            this.btnClearTaskSelection.UseVisualStyleBackColor = true;
            this.btnClearTaskSelection.Click += new System.EventHandler(this.OnClearResults);
            // 
            // btnFilterTasks
            // 
            this.btnFilterTasks.AccessibleDescription = null;
            this.btnFilterTasks.AccessibleName = null;
            resources.ApplyResources(this.btnFilterTasks, "btnFilterTasks");
            this.btnFilterTasks.BackgroundImage = null;
            this.btnFilterTasks.Font = null;
            this.btnFilterTasks.Image = global::CyteRel.bCUT.Properties.Resources.Filter_x32;
            this.btnFilterTasks.Name = "btnFilterTasks";
            this.toolTip1.SetToolTip(this.btnFilterTasks, resources.GetString("btnFilterTasks.ToolTip"));
            this.btnFilterTasks.UseVisualStyleBackColor = true;
            this.btnFilterTasks.Click += new System.EventHandler(this.OnFilterTasks);
            // 
            // btnAllTasks
            // 
            this.btnAllTasks.AccessibleDescription = null;
            this.btnAllTasks.AccessibleName = null;
            resources.ApplyResources(this.btnAllTasks, "btnAllTasks");
            this.btnAllTasks.BackgroundImage = null;
            this.btnAllTasks.Font = null;
            this.btnAllTasks.Image = global::CyteRel.bCUT.Properties.Resources.NoFilter_x32;
            this.btnAllTasks.Name = "btnAllTasks";
            this.toolTip1.SetToolTip(this.btnAllTasks, resources.GetString("btnAllTasks.ToolTip"));
            this.btnAllTasks.UseVisualStyleBackColor = true;
            this.btnAllTasks.Click += new System.EventHandler(this.OnRestoreTasks);
            // 
            // btnProducts
            // 
            this.btnProducts.AccessibleDescription = null;
            this.btnProducts.AccessibleName = null;
            resources.ApplyResources(this.btnProducts, "btnProducts");
            this.btnProducts.BackgroundImage = null;
            this.btnProducts.Font = null;
            this.btnProducts.Image = global::CyteRel.bCUT.Properties.Resources.Products;
            this.btnProducts.Name = "btnProducts";
            this.toolTip1.SetToolTip(this.btnProducts, resources.GetString("btnProducts.ToolTip"));
            this.btnProducts.UseVisualStyleBackColor = true;
            this.btnProducts.Click += new System.EventHandler(this.OnAddProducts);
            // 
            // btnBCUTxml
            // 
            this.btnBCUTxml.AccessibleDescription = null;
            this.btnBCUTxml.AccessibleName = null;
            resources.ApplyResources(this.btnBCUTxml, "btnBCUTxml");
            this.btnBCUTxml.BackgroundImage = null;
            this.btnBCUTxml.Font = null;
            this.btnBCUTxml.Image = global::CyteRel.bCUT.Properties.Resources.LoadConfirmed_32;
            this.btnBCUTxml.Name = "btnBCUTxml";
            this.toolTip1.SetToolTip(this.btnBCUTxml, resources.GetString("btnBCUTxml.ToolTip"));
            this.btnBCUTxml.UseVisualStyleBackColor = true;
            // 
            // btnTestOperationFiles
            // 
            this.btnTestOperationFiles.AccessibleDescription = null;
            this.btnTestOperationFiles.AccessibleName = null;
            resources.ApplyResources(this.btnTestOperationFiles, "btnTestOperationFiles");
            this.btnTestOperationFiles.BackgroundImage = null;
            this.btnTestOperationFiles.Font = null;
            this.btnTestOperationFiles.Image = global::CyteRel.bCUT.Properties.Resources.TestTasks;
            this.btnTestOperationFiles.Name = "btnTestOperationFiles";
            this.toolTip1.SetToolTip(this.btnTestOperationFiles, resources.GetString("btnTestOperationFiles.ToolTip"));
            this.btnTestOperationFiles.UseVisualStyleBackColor = true;
            this.btnTestOperationFiles.Click += new System.EventHandler(this.OnTestOperationFiles);
            // 
            // logBox
            // 
            this.logBox.AccessibleDescription = null;
            this.logBox.AccessibleName = null;
            resources.ApplyResources(this.logBox, "logBox");
            this.logBox.BackgroundImage = null;
            this.logBox.Font = null;
            this.logBox.FormattingEnabled = true;
            this.logBox.Name = "logBox";
            this.toolTip1.SetToolTip(this.logBox, resources.GetString("logBox.ToolTip"));
            // 
            // btnConnect
            // 
            this.btnConnect.AccessibleDescription = null;
            this.btnConnect.AccessibleName = null;
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.BackgroundImage = null;
            this.btnConnect.Font = null;
            this.btnConnect.Image = global::CyteRel.bCUT.Properties.Resources.red;
            this.btnConnect.Name = "btnConnect";
            this.toolTip1.SetToolTip(this.btnConnect, resources.GetString("btnConnect.ToolTip"));
            this.btnConnect.UseVisualStyleBackColor = true;
            // 
            // headerLabel2
            // 
            this.headerLabel2.AccessibleDescription = null;
            this.headerLabel2.AccessibleName = null;
            resources.ApplyResources(this.headerLabel2, "headerLabel2");
            this.headerLabel2.BackgroundImage = null;
            this.headerLabel2.Font = null;
            this.headerLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.headerLabel2.Name = "headerLabel2";
            this.headerLabel2.TabStop = false;
            this.toolTip1.SetToolTip(this.headerLabel2, resources.GetString("headerLabel2.ToolTip"));
            // 
            // headerLabel1
            // 
            this.headerLabel1.AccessibleDescription = null;
            this.headerLabel1.AccessibleName = null;
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            this.headerLabel1.BackgroundImage = null;
            this.headerLabel1.Font = null;
            this.headerLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.TabStop = false;
            this.toolTip1.SetToolTip(this.headerLabel1, resources.GetString("headerLabel1.ToolTip"));
            // 
            // manufacturingTaskTree
            // 
            this.manufacturingTaskTree.AccessibleDescription = null;
            this.manufacturingTaskTree.AccessibleName = null;
            resources.ApplyResources(this.manufacturingTaskTree, "manufacturingTaskTree");
            this.manufacturingTaskTree.BackgroundImage = null;
            this.manufacturingTaskTree.Font = null;
            this.manufacturingTaskTree.ImageList = this.imageList;
            this.manufacturingTaskTree.MultiSelect = true;
            this.manufacturingTaskTree.Name = "manufacturingTaskTree";
            this.manufacturingTaskTree.ShowNodeToolTips = true;
            this.manufacturingTaskTree.Sorted = true;
            this.toolTip1.SetToolTip(this.manufacturingTaskTree, resources.GetString("manufacturingTaskTree.ToolTip"));
            this.manufacturingTaskTree.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.OnTaskDeskription);
            this.manufacturingTaskTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTaskSelected);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "empty_x16.png");
            this.imageList.Images.SetKeyName(1, "folder.png");
            this.imageList.Images.SetKeyName(2, "checked-out.png");
            this.imageList.Images.SetKeyName(3, "locked.png");
            // 
            // ManufacturingTaskControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnTestOperationFiles);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnBCUTxml);
            this.Controls.Add(this.logBox);
            this.Controls.Add(this.btnProducts);
            this.Controls.Add(this.btnAllTasks);
            this.Controls.Add(this.btnFilterTasks);
            this.Controls.Add(this.btnClearTaskSelection);
            this.Controls.Add(this.btnFindTask);
            this.Controls.Add(this.headerLabel2);
            this.Controls.Add(this.chkSortRevers);
            this.Controls.Add(this.chkSortNormal);
            this.Controls.Add(this.btnExpandNodes);
            this.Controls.Add(this.btnCollapseNodes);
            this.Controls.Add(this.btnMergeTask);
            this.Controls.Add(this.btnCopyTask);
            this.Controls.Add(this.headerLabel1);
            this.Controls.Add(this.manufacturingTaskTree);
            this.Controls.Add(this.btnXml);
            this.Controls.Add(this.btnText);
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRevertTask);
            this.Controls.Add(this.btnDeleteTask);
            this.Controls.Add(this.btnCloseUpTask);
            this.Controls.Add(this.btnEditTask);
            this.Controls.Add(this.btnNewTask);
            this.Name = "ManufacturingTaskControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
