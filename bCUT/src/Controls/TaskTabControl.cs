/*
 * A tab control in which each page wraps one CuttingTaskControl, and selecting a page makes that
 * task current. Adding a page, changing the selection and the right-click menu all go through
 * Manager: ActivateSelectedTask sets EdgeCoveringManager.CurrentOperation and sends
 * NotifyCode.SetComplect, and deleting the selected page clears CurrentOperation. Manager must be
 * set before pages are activated, since these paths dereference it. Both the maximize command and
 * a double click cast the manager to TaskEditingControl to show details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    class TaskTabControl : TabControl
    {
        /// <summary>
        /// Built once by CreateMenu and shown only on a right-click over the selected tab.
        /// </summary>
        private ContextMenuStrip _menu;
        private ToolStripMenuItem _cmdDeleteTask;
        private ToolStripMenuItem _cmdChangeMaterial;
        private ToolStripMenuItem _cmdMaximizeTab;
        private IManufacturingTaskManager _taskManager;
        private StringFormat _stringFormat;
        private Color _backgroundColor;

        public TaskTabControl()
        {
            // ResizeRedraw repaints the whole control on resize, so the full background fill in
            // OnPaint stays current, and DoubleBuffer draws it off-screen first.
            SetStyle(
                ControlStyles.DoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor,
                true);
            _menu = new ContextMenuStrip();
            _stringFormat = new StringFormat();
            _backgroundColor = SystemColors.Control;
            _stringFormat.Alignment = StringAlignment.Center;
            _stringFormat.LineAlignment = StringAlignment.Center;
            Appearance = TabAppearance.FlatButtons;
            CreateMenu();
        }

        public void AddNewTask(CuttingTaskControl ctrl, bool activate)
        {
            OperationTabPage page = new OperationTabPage(ctrl);
            // The first page added is always activated, even with activate false, so a task
            // becomes current as soon as a page exists.
            activate |= Controls.Count == 0;
            Controls.Add(page);
            if (activate)
            {
                // If assigning SelectedTab does not change the selection, OnSelected does not run,
                // so activation is also called directly.
                SelectedTab = page;
                ActivateSelectedTask();
            }
        }

        /// <summary>
        /// Compares by reference and removes only the first matching page; if no page matches,
        /// nothing happens.
        /// </summary>
        public void RemoveTaskPage(CuttingTaskControl ctrl)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                if (((OperationTabPage)Controls[i]).CuttingTaskControl == ctrl)
                {
                    DeleteTask(i);
                    break;
                }
            }
        }

        public void DeleteTask(int pageNum)
        {
            OperationTabPage page = (OperationTabPage)Controls[pageNum];
            // CurrentOperation is cleared only when the removed page is the selected one.
            if (SelectedIndex == pageNum)
                //current task was removed
                Manager.EdgeCoveringManager.CurrentOperation = null;

            // Mono paints the tabs while a page is taken out, before it moves the selection off
            // a removed last page, and fails: hidden meanwhile.
            bool visible = Visible;
            Visible = false;
            Controls.Remove(page);
            Visible = visible;
            page.CuttingTaskControl = null; // to prevent it from disposing
            page.Dispose();
        }

        public void ActivateSelectedTask()
        {
            // With no pages there is nothing to activate.
            if (TabCount > 0)
            {
                CuttingTaskControl task = ((OperationTabPage)SelectedTab).CuttingTaskControl;
                task.ActivateGrid();
                Manager.EdgeCoveringManager.CurrentOperation = task;
                // The notification is sent after CurrentOperation is set, so the manager already
                // sees the new task as current.
                _taskManager.OnNotify(((OperationTabPage)SelectedTab).CuttingTaskControl, NotifyCode.SetComplect);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IManufacturingTaskManager Manager
        {
            get { return _taskManager; }
            set { _taskManager = value; }
        }

        #region EVENT HANDLING

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (TabCount == 0)
                return;

            if (e.Button == MouseButtons.Right)
            {
                // When Manager is null, Delete keeps whatever enabled state it had before.
                if (_taskManager != null)
                    _cmdDeleteTask.Enabled = Manager.Editable;
                // A right-click does not select a tab, so the menu appears only when the click
                // falls inside the already selected tab's rectangle.
                if (GetTabRect(SelectedIndex).Contains(e.Location))
                    _menu.Show(PointToScreen(e.Location));
            }
        }

        private void CreateMenu()
        {
            _cmdMaximizeTab = new ToolStripMenuItem(Strings.Maximize);
            _cmdMaximizeTab.Image = Resources.expand_window;
            _cmdChangeMaterial = new ToolStripMenuItem(Strings.Material);
            _cmdChangeMaterial.Image = Resources.change_material;
            _cmdDeleteTask = new ToolStripMenuItem(Strings.DeleteOperation);
            _cmdDeleteTask.Image = Resources.delete;
            EventHandler changeMaterialHandler = new EventHandler(OnChangeMaterial);
            EventHandler deleteOperationHandler = new EventHandler(OnDeleteOperation);

            _cmdMaximizeTab.Click += OnMaximizeTask;
            _cmdChangeMaterial.Click += changeMaterialHandler;
            _cmdDeleteTask.Click += deleteOperationHandler;
            _menu.Items.Add(_cmdMaximizeTab);
            _menu.Items.Add(_cmdChangeMaterial);
            // The separator keeps Delete apart from the other two commands.
            _menu.Items.Add(new ToolStripSeparator());
            _menu.Items.Add(_cmdDeleteTask);
        }
        private void OnChangeMaterial(object sender, EventArgs e)
        {
            ((OperationTabPage)SelectedTab).CuttingTaskControl.ChangeMaterial(sender, e);
        }

        private void OnDeleteOperation(object sender, EventArgs e)
        {
            // The page is not removed here; deletion is left to Manager.
            Manager.DeleteOperation(((OperationTabPage)SelectedTab).CuttingTaskControl);
        }

        /// <summary>
        /// Throws if Manager is not a TaskEditingControl.
        /// </summary>
        private void OnMaximizeTask(object sender, EventArgs e)
        {
            ((TaskEditingControl)_taskManager).OnShowDetails(this, EventArgs.Empty);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A double click anywhere on the control maximizes, the same as the menu command.
            OnMaximizeTask(this, EventArgs.Empty);
        }

        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            ActivateSelectedTask();
            // SelectedTab is null when no page is selected, so the Update notice is sent only when
            // a task is selected.
            if (SelectedTab != null)
                _taskManager.OnNotify(((OperationTabPage)SelectedTab).CuttingTaskControl, NotifyCode.Update);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush background = new SolidBrush(_backgroundColor))
            {
                e.Graphics.FillRectangle(background, ClientRectangle);
                using (Pen focusPen = new Pen(SystemColors.ControlDark))
                {
                    Rectangle focusRect = DisplayRectangle;
                    // Grows the border by the 3D border width on each side; a width of 2 widens
                    // the rectangle by 4 in total.
                    focusRect.Inflate(SystemInformation.Border3DSize.Width, SystemInformation.Border3DSize.Width);
                    e.Graphics.DrawRectangle(focusPen, focusRect);
                }

                // reduce clip on the width of an edge
                Rectangle newClip = new Rectangle(
                    DisplayRectangle.Left,
                    ClientRectangle.Top,
                    DisplayRectangle.Width - 3,
                    ClientRectangle.Height);

                Region old = e.Graphics.Clip;
                e.Graphics.SetClip(newClip);
                e.Graphics.Clip = old;
            }
        }
        #endregion
    }
}
