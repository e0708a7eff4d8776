/*
 * Shows manufacturing tasks in a tree, sets each node's icon, and picks a node sorter by mode. In
 * net mode the tree is built by hand. The root's children are state folders tagged with
 * FolderNode. Under them sit month groups, optional day groups and task nodes, all tagged with
 * CatalogNode. InsertTaskNode and AddTaskNodeToCatalogTree grow this layout and RemoveTaskNode
 * prunes it. The SortTasksByDay setting decides whether day groups exist, and TaskSortNormal
 * decides whether task order is reversed. Pressing Enter on a single selected catalogue task
 * raises EditTaskEnter.
 */
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Communication;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Workflow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CyteRel.bCUT.Controls
{
    class ManufacturingTaskTree : CatalogueTree
    {
        /// <summary>
        /// These constants are image-list indices that CustomizeNode and AddTaskNodeToCatalogTree
        /// assign to ImageIndex and SelectedImageIndex, so they must match the order of the tree's
        /// image list.
        /// </summary>
        private const int NodeClear   = 0;
        public  const int NodeFolder  = 1;
        private const int NodeChecked = 2;
        public const int NodeLocked = 3;

        /// <summary>
        /// Raised from OnKeyDown when Enter is pressed with exactly one node selected and that node
        /// holds a task; the task is the argument.
        /// </summary>
        public delegate void EditTaskEnterDelegate(IManufacturingTask task);
        public event EditTaskEnterDelegate EditTaskEnter;

        public ManufacturingTaskTree()
        {
            CreateCommands();
            ShowNodeToolTips = true;
            MultiSelect = true;
        }

        private void CreateCommands()
        {
        }

        protected override IComparer GetNodeComparer()
        {
            // Net mode tags the nodes with FolderNode and CatalogNode, which only TaskSorterNet orders.
            return Program.Communicator.Net ? (IComparer)new TaskSorterNet() : new TaskSorter();
        }

        public override string GetLocaleName(string refName)
        {
            return Program.NameResolver.GetLocaleName(refName);
        }

        [System.ComponentModel.Browsable(false)]
        public override string CurrentLocale
        {
            get { return Program.NameResolver.CurrentLocale; }
        }

        [System.ComponentModel.Browsable(false)]
        public IManufacturingTask CurrentTask
        {
            get 
            {
                CatalogueObserver observer = SelectedNode != null ? SelectedNode.Tag as CatalogueObserver : null;
                if (observer != null && observer.IsItem)
                    return (IManufacturingTask)observer.Item.Object;

                return null;
            }
        }

        /// <summary>
        /// An item shows the clear icon and switches to the checked icon when selected; a depot
        /// shows the folder icon in both states.
        /// </summary>
        protected override void CustomizeNode(CatalogueObserver observer)
        {
            int nodeIcon = NodeClear, nodeSelectIcon = NodeChecked;

            if (observer.IsDepot)
                nodeIcon = nodeSelectIcon = NodeFolder;
                
            observer.Node.ImageIndex = nodeIcon;
            observer.Node.SelectedImageIndex = nodeSelectIcon;
        }

        /// <summary>
        /// Gives null when the Tag is not a CatalogueObserver, such as net-mode nodes tagged with
        /// CatalogNode or FolderNode. It also gives null for depots and for items holding something
        /// other than an IManufacturingTask.
        /// </summary>
        private IManufacturingTask GetNodeTask(TreeNode node)
        {
            CatalogueObserver observer = node.Tag as CatalogueObserver;
            if (observer == null) return null;

            if (observer.IsItem && observer.Item.Object is IManufacturingTask)
                return (IManufacturingTask)observer.Item.Object;

            return null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base handling runs first so the control keeps its own key behaviour. The event needs
            // a single selection because only SelectedNode is read to find the task.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Enter && SelectedNodesCount == 1)
            {
                IManufacturingTask task = GetNodeTask(SelectedNode);
                if (task != null)
                    this.EditTaskEnter(task);
            }
        }

        /// <summary>
        /// Searches by reference through the net-mode layout: root Nodes[0], then state folders,
        /// then month groups, then tasks or, with SortTasksByDay, day groups holding tasks.
        /// Nodes[0] must exist. It returns false for null or when nothing matches. On the first
        /// match it returns true at once, so the loop indices are never used after a Remove.
        /// </summary>
        public bool RemoveTaskNode(TreeNode task)
        {
            if (task == null)
                return false;

            TreeNode topNode = Nodes[0];
            
            // The root is expanded and its icons are reset before the search, so this also happens
            // when the task is not found.
            topNode.Expand();
            topNode.ImageIndex = topNode.SelectedImageIndex = NodeClear;

            for(int i = 0; i < topNode.Nodes.Count; i++)
            {
                TreeNode folder = topNode.Nodes[i];
                for (int j = 0; j < folder.Nodes.Count; j++)
                {
                    TreeNode month = folder.Nodes[j];
                    for (int k = 0; k < month.Nodes.Count; k++)
                    {
                        TreeNode dayOrTask = month.Nodes[k];
                        if (task == dayOrTask)
                        {
                            dayOrTask.Remove();
                            // Empty groups are pruned bottom-up: removing the last task of the
                            // last day removes the day group first, which then leaves the month
                            // empty so it goes too.
                            if(month.Nodes.Count == 0)
                                month.Remove();
                            return true;
                        }

                        if (Properties.Settings.Default.SortTasksByDay)//dayOrTask - task day folder
                        {
                            for (int k1 = 0; k1 < dayOrTask.Nodes.Count; k1++)
                            {
                                // Same node as dayOrTask.Nodes[k1]; dayOrTask is a day folder when sorting by day.
                                TreeNode node = month.Nodes[k].Nodes[k1];
                                if (task == node)
                                {
                                    node.Remove();
                                    if (dayOrTask.Nodes.Count == 0)
                                        dayOrTask.Remove();
                                    if (month.Nodes.Count == 0)
                                        month.Remove();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        
        public void InsertTaskNode(CatalogNode insertNode, bool selected)
        {
            // The folder is the one whose FolderNode._number equals the task's _state.
            TreeNode folderNode = FindFolder(insertNode._state);
            AddTaskNodeToCatalogTree(insertNode, folderNode, selected);
        }

        /// <summary>
        /// Every child of the root must carry a FolderNode tag, or the cast throws
        /// InvalidCastException. Returns the first matching folder, or null.
        /// </summary>
        public TreeNode FindFolder(int state)
        {
            for (int i = 0; i < Nodes[0].Nodes.Count; i++)
                if (((FolderNode)Nodes[0].Nodes[i].Tag)._number == state)
                    return Nodes[0].Nodes[i];

            return null;
        }

        /// <summary>
        /// Matches on Name rather than Text. AddTaskNodeToCatalogTree sets Name equal to Text on
        /// each node it creates, so labels act as keys. Returns the first index, or -1.
        /// </summary>
        private int FindNode(string name, TreeNodeCollection nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Name == name)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Works in passes. A missing month group is added and the method re-enters, then a missing
        /// day group (only with SortTasksByDay) is added and it re-enters again. At most three
        /// passes run, and only the last adds the task node. New groups get a CatalogNode tag with
        /// the task's date and _state NodeClear, which lets TaskSorterNet order groups by date.
        /// </summary>
        public void AddTaskNodeToCatalogTree(CatalogNode cat, TreeNode folderNode, bool selected)
        {
            // Labels come from the date's own formats: entry 0 of the format list is the day label
            // and the year-month pattern gives the month label. Node Name is set to the label so
            // FindNode can find the group again.
            string[] formats = cat.date.GetDateTimeFormats();
            string month = cat.date.ToString("Y");
            // Both labels follow the current culture, so groups created under one culture are not
            // found by FindNode once labels format differently.
            string day = formats[0];

            int monthIndex = FindNode(month, folderNode.Nodes);
            if (monthIndex == -1)
            {
                TreeNode newMonth = new TreeNode(month, NodeFolder, NodeFolder);
                newMonth.Name = newMonth.Text;
                CatalogNode node = new CatalogNode();
                node._state = NodeClear;
                node.date = cat.date;
                newMonth.Tag = node;
                folderNode.Nodes.Add(newMonth);
                AddTaskNodeToCatalogTree(cat, folderNode, false);
                return;
            }

            // dayIndex is looked up in every mode but read only when SortTasksByDay is set, after
            // the branch below has made sure the day group exists.
            int dayIndex = FindNode(day, folderNode.Nodes[monthIndex].Nodes);
            if (Properties.Settings.Default.SortTasksByDay && dayIndex == -1)
            {
                TreeNode newDay = new TreeNode(day, NodeFolder, NodeFolder);
                newDay.Name = newDay.Text;
                CatalogNode node = new CatalogNode();
                node._state = NodeClear;
                node.date = cat.date;
                newDay.Tag = node;
                folderNode.Nodes[monthIndex].Nodes.Add(newDay);
                AddTaskNodeToCatalogTree(cat, folderNode, false);
                return;
            }


            // A locked task shows the lock icon whether selected or not; other tasks switch from
            // clear to checked on selection.
            int imageIndex = cat._locked ? NodeLocked : NodeClear;
            int selectIndex = cat._locked ? NodeLocked : NodeChecked;

            TreeNode taskNode = new TreeNode(cat._name, imageIndex, selectIndex);
            taskNode.Name = taskNode.Text;
            taskNode.Tag = cat;
            if (Properties.Settings.Default.SortTasksByDay)
            {
                // Expanding the month and day groups keeps the new task visible.
                folderNode.Nodes[monthIndex].Expand();
                folderNode.Nodes[monthIndex].Nodes[dayIndex].Nodes.Add(taskNode);
                folderNode.Nodes[monthIndex].Nodes[dayIndex].Expand();
            }
            else
            {
                folderNode.Nodes[monthIndex].Nodes.Add(taskNode);
                folderNode.Nodes[monthIndex].Expand();
            }
            
            if (selected)
                SelectedNode = taskNode;

        }

        /// <summary>
        /// Orders nodes tagged with CatalogueObserver outside net mode. Two depots compare by
        /// grouping rule when both rules implement IComparable&lt;IGroupingRule&gt;. Otherwise,
        /// when both rules are ordered, they compare by ordering property, and a null property
        /// yields -1. Two items compare by ExecutingTime. Any other pair, including depots whose
        /// rules allow neither, falls back to culture-sensitive String.Compare of the node text.
        /// </summary>
        public class TaskSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                TreeNode xNode = x as TreeNode;
                TreeNode yNode = y as TreeNode;

                // detailNode is true when either node sits below the second level. Only then does
                // a false TaskSortNormal reverse the result: for two tasks at Level 2, a result of
                // 1 becomes -1.
                bool detailNode = xNode.Level > 1 || yNode.Level > 1;

                CatalogueObserver xMvc = xNode.Tag as CatalogueObserver;
                CatalogueObserver yMvc = yNode.Tag as CatalogueObserver;

                if (xMvc.IsDepot && yMvc.IsDepot)
                {
                    ICatalogueGroup xGroup = xMvc.Depot as ICatalogueGroup;
                    ICatalogueGroup yGroup = yMvc.Depot as ICatalogueGroup;

                    if (xGroup != null && yGroup != null)
                    {
                        IComparable<IGroupingRule> xComparable = xGroup.GroupingRule as IComparable<IGroupingRule>;
                        IComparable<IGroupingRule> yComparable = yGroup.GroupingRule as IComparable<IGroupingRule>;

                        if (xComparable != null && yComparable != null)
                        {
                            int result = xComparable.CompareTo(yGroup.GroupingRule);

                            //folders always in normal order, tasks can be inverted
                            if (!Properties.Settings.Default.TaskSortNormal && detailNode)
                                if (result != 0) result = -result;
                            return result;
                        }
                        else if (xGroup.GroupingRule != null && xGroup.GroupingRule.IsOrdered &&
                          yGroup.GroupingRule != null && yGroup.GroupingRule.IsOrdered)
                        {
                            IComparable xProperty = xGroup.GroupingRule.GetOrderingProperty(xGroup);
                            IComparable yProperty = yGroup.GroupingRule.GetOrderingProperty(yGroup);

                            if (xProperty == null || yProperty == null)
                                return -1;

                            int result = xProperty.CompareTo(yProperty);

                            //folders always in normal order, tasks can be inverted
                            if (!Properties.Settings.Default.TaskSortNormal && detailNode)
                                if (result != 0) result = -result;
                            return result;
                        }
                    }
                }
                else if (xMvc.IsItem && yMvc.IsItem)
                {
                    IManufacturingTask xTask = (IManufacturingTask)xMvc.Item.Object;
                    IManufacturingTask yTask = (IManufacturingTask)yMvc.Item.Object;

                    int result = xTask.ExecutingTime.CompareTo(yTask.ExecutingTime);
                    if (!Properties.Settings.Default.TaskSortNormal && detailNode)
                        if (result != 0) result = -result;
                    return result;
                }

                return String.Compare(xNode.Text, yNode.Text);
            }
        }

        /// <summary>
        /// Orders the net-mode tree. Pairs tagged with CatalogNode (groups and tasks) compare by
        /// date, and FolderNode pairs compare by _number. Mixed or untagged pairs compare by node
        /// text, and non-TreeNode arguments give -1. A later date gives 1 and every other date
        /// pair, equal dates included, gives -1. Only that date result reaches the inversion step;
        /// folder and text results return before it.
        /// </summary>
        public class TaskSorterNet : IComparer
        {
            public int Compare(object x, object y)
            {
                TreeNode xNode = x as TreeNode;
                TreeNode yNode = y as TreeNode;
                if (xNode == null || yNode == null)
                    return -1;

                bool detailNode = xNode.Level > 1 || yNode.Level > 1;

                int result = 0;
                CatalogNode xNodeTag = xNode.Tag as CatalogNode;
                CatalogNode yNodeTag = yNode.Tag as CatalogNode;
                if (xNodeTag != null && yNodeTag != null)
                {
                    result = xNodeTag.date > yNodeTag.date ? 1 : -1;
                }
                else
                {
                    FolderNode xFolder = xNode.Tag as FolderNode;
                    FolderNode yFolder = yNode.Tag as FolderNode;
                    if (xFolder != null && yFolder != null)//patterns
                    {
                        return xFolder._number <= yFolder._number ? -1 : 1;
                    }
                    else
                        return String.Compare(xNode.Text, yNode.Text);
                }

                //folders always in normal order, tasks can be inverted
                if (!Properties.Settings.Default.TaskSortNormal && detailNode)
                    result = -result;
                return result;
            }
        }
    }
}
