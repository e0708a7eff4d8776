/*
 * A modal dialog for choosing which tasks to merge. FillMergeList turns the given tasks into
 * cached rows in allTasks, and FillListView copies either every cached row or only those whose
 * task date falls in the chosen period into the visible list. The two radio buttons switch between
 * these modes, and clicking the period button opens a date picker that redefines the range. The
 * three option check boxes are loaded from the saved settings on construction and written back
 * when OK is clicked. Join details and original task name cannot both be on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using CyteRel.Works.Workflow;
using System.Drawing;
using System.Reflection;

namespace CyteRel.bCUT.Controls
{
    /// <summary>
    ///  Форма объединения заданий
    /// </summary>
    public class MergeTasksForm : Form
    {
        [Obfuscation(Exclude = true)]
        private ColumnHeader ColumnTaskNumber;
        [Obfuscation(Exclude = true)]
        private Button btnOK;
        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private ListView tasksView;
        [Obfuscation(Exclude = true)]
        private ColumnHeader columnTaskDescription;
        [Obfuscation(Exclude = true)]
        private ColumnHeader columnTaskName;
        [Obfuscation(Exclude = true)]
        public CheckBox chkDeleteMergedTasks;
        [Obfuscation(Exclude = true)]
        public CheckBox chkJoinDetails;
        [Obfuscation(Exclude = true)]
        public CheckBox chkOriginalTaskName;
        [Obfuscation(Exclude = true)]
        public RadioButton rBtPeriod;
        [Obfuscation(Exclude = true)]
        public RadioButton rBtnAll;

        /// <summary>
        /// The inclusive day range used by the period filter. After a date selection dateFrom is
        /// never later than dateTo.
        /// </summary>
        public DateTime dateFrom;
        public DateTime dateTo;

        /// <summary>
        /// Holds every row built by FillMergeList, whichever filter is active. FillListView re-adds
        /// these same item objects instead of creating new ones.
        /// </summary>
        public List<ListViewItem> allTasks = new List<ListViewItem>();

        private IContainer components;

        public MergeTasksForm()
        {
            InitializeComponent();
            // Restores the choices saved by the last OK, so the options carry over between
            // openings of the dialog.
            chkDeleteMergedTasks.Checked = CyteRel.bCUT.Properties.Settings.Default.DeleteMergedTasks;
            chkJoinDetails.Checked = CyteRel.bCUT.Properties.Settings.Default.JoinDetails;
            chkOriginalTaskName.Checked = CyteRel.bCUT.Properties.Settings.Default.OriginalTaskName;
            rBtnAll.Checked = true;
            rBtPeriod.Checked = false;

            // Both bounds start at today, so the initial period covers a single day.
            dateFrom = DateTime.Now;
            dateTo = DateTime.Now;
            rBtPeriod.Text = period();
        }

        private string period()
        {
            // Uses the current culture's short date pattern, giving text such as "<from> - <to>"
            // for the period button's label.
            return dateFrom.Date.ToShortDateString() + " - " + dateTo.Date.ToShortDateString();

        }
        /// <summary>
        /// Список заданий
        /// </summary>
        public ListView List
        {
            get { return tasksView; }
        }

        public void FillMergeList(DateTime date, List<INodeTask> addedTasks)
        {
            // Rebuilds the cache from scratch. The visible list is not touched, so the new rows
            // appear only after FillListView runs.
            allTasks.Clear();
            for (int i = 0; i < addedTasks.Count; i++)
            {
                INodeTask nodeTask = addedTasks[i];
                string num = nodeTask.NumberTask.ToString();
                string name = nodeTask.Name;
                string dscr = nodeTask.Comment;
                var item = new ListViewItem(new string[] { num, name, dscr });
                // Already processed tasks stay selectable but are shown unchecked on a light gray
                // background.
                if (nodeTask.HasProcessed)
                {
                    item.Checked = false;
                    item.BackColor = Color.LightGray;
                }
                // The task reference is what FillListView filters by date and what OnItemChecked
                // tests, so every cached row carries one.
                item.Tag = nodeTask;
                allTasks.Add(item);
            }

        }

        // Список заданий
        public void FillListView()
        {
            tasksView.Items.Clear();
            for (int i = 0; i < allTasks.Count; i++)
            {
                if (rBtnAll.Checked)
                {
                    tasksView.Items.Add(allTasks[i]);
                }
                else
                {
                    INodeTask nodeTask = (INodeTask)allTasks[i].Tag;
                    // Both bounds are inclusive and are compared by calendar day only.
                    if (nodeTask.DateTask.Date >= dateFrom.Date && nodeTask.DateTask.Date <= dateTo.Date)
                    {
                        tasksView.Items.Add(allTasks[i]);
                    }
                }
            }

        }

        /// <summary>
        /// Обработка события возникающего при проставлении или снятии флажков.
        /// </summary>
        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ListViewItem lvi = e.Item;
            // A row without a task in its Tag cannot stay checked. Unchecking it raises
            // ItemChecked again, which then finds it unchecked and only updates the button.
            if (lvi.Tag == null)
            {
                lvi.Checked = false;
            }
            // OK is enabled only while at least one visible row is checked.
            btnOK.Enabled = (tasksView.CheckedItems.Count > 0);
        }

        private void JoinDetailsChanged(object sender, EventArgs e)
        {
            if (chkJoinDetails.Checked)
            {
                // Turning this option on clears the other one. The other handler acts only when
                // its box becomes checked, so the two never trigger each other in a loop.
                chkOriginalTaskName.Checked = false;
            }
        }
        private void OriginalTaskNameCheckedChanged(object sender, EventArgs e)
        {
            if (chkOriginalTaskName.Checked)
            {
                chkJoinDetails.Checked = false;
            }
        }

        private void OnCurrentMonthOnly(object sender, EventArgs e)
        {
            FillListView();
        }

        private void OnOk(object sender, EventArgs e)
        {
            // Runs on the OK click before the dialog closes, so the options are persisted only on
            // acceptance, never on Cancel.
            CyteRel.bCUT.Properties.Settings.Default.DeleteMergedTasks = chkDeleteMergedTasks.Checked;
            CyteRel.bCUT.Properties.Settings.Default.JoinDetails = chkJoinDetails.Checked;
            CyteRel.bCUT.Properties.Settings.Default.OriginalTaskName = chkOriginalTaskName.Checked;
            CyteRel.bCUT.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Wired to the period button's Click, so every click reopens the picker, seeded with the
        /// current range.
        /// </summary>
        private void OnSelectDates(object sender, EventArgs e)
        {
            var dateForm = new DateSelectorForm();
            dateForm.dateTimePickerFrom.Value = this.dateFrom;
            dateForm.dateTimePickerTo.Value = this.dateTo;
            if (dateForm.ShowDialog() == DialogResult.OK)
            {
                dateFrom = dateForm.dateTimePickerFrom.Value;
                dateTo = dateForm.dateTimePickerTo.Value;
                // Swaps reversed bounds. For example, a range from the 10th to the 3rd becomes the
                // 3rd to the 10th, so the inclusive filter still matches days in between.
                if (dateFrom > dateTo)
                {
                    DateTime dt = dateFrom;
                    dateFrom = dateTo;
                    dateTo = dt;
                }
                // Relabels the period button and refilters the list only when the picker is
                // confirmed.
                rBtPeriod.Text = period();
                FillListView();
            }

        }

        private void OnAll(object sender, EventArgs e)
        {
            // Repopulates the list with every cached row, since the all option is now checked.
            FillListView();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal; on the finalizer path it is
            // skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Инициализация компонент.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MergeTasksForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tasksView = new System.Windows.Forms.ListView();
            this.ColumnTaskNumber = new System.Windows.Forms.ColumnHeader();
            this.columnTaskName = new System.Windows.Forms.ColumnHeader();
            this.columnTaskDescription = new System.Windows.Forms.ColumnHeader();
            this.chkDeleteMergedTasks = new System.Windows.Forms.CheckBox();
            this.chkJoinDetails = new System.Windows.Forms.CheckBox();
            this.chkOriginalTaskName = new System.Windows.Forms.CheckBox();
            this.rBtPeriod = new System.Windows.Forms.RadioButton();
            this.rBtnAll = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            //
            // btnOK
            //
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOk);
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // tasksView
            //
            this.tasksView.AllowColumnReorder = true;
            resources.ApplyResources(this.tasksView, "tasksView");
            this.tasksView.CheckBoxes = true;
            this.tasksView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnTaskNumber,
            this.columnTaskName,
            this.columnTaskDescription});
            this.tasksView.FullRowSelect = true;
            this.tasksView.GridLines = true;
            this.tasksView.MultiSelect = false;
            this.tasksView.Name = "tasksView";
            this.tasksView.UseCompatibleStateImageBehavior = false;
            this.tasksView.View = System.Windows.Forms.View.Details;
            this.tasksView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnItemChecked);
            //
            // ColumnTaskNumber
            //
            resources.ApplyResources(this.ColumnTaskNumber, "ColumnTaskNumber");
            //
            // columnTaskName
            //
            resources.ApplyResources(this.columnTaskName, "columnTaskName");
            //
            // columnTaskDescription
            //
            resources.ApplyResources(this.columnTaskDescription, "columnTaskDescription");
            //
            // chkDeleteMergedTasks
            //
            resources.ApplyResources(this.chkDeleteMergedTasks, "chkDeleteMergedTasks");
            this.chkDeleteMergedTasks.Name = "chkDeleteMergedTasks";
            this.chkDeleteMergedTasks.UseVisualStyleBackColor = true;
            //
            // chkJoinDetails
            //
            resources.ApplyResources(this.chkJoinDetails, "chkJoinDetails");
            this.chkJoinDetails.Name = "chkJoinDetails";
            this.chkJoinDetails.UseVisualStyleBackColor = true;
            this.chkJoinDetails.CheckedChanged += new System.EventHandler(this.JoinDetailsChanged);
            //
            // chkOriginalTaskName
            //
            resources.ApplyResources(this.chkOriginalTaskName, "chkOriginalTaskName");
            this.chkOriginalTaskName.Name = "chkOriginalTaskName";
            this.chkOriginalTaskName.UseVisualStyleBackColor = true;
            this.chkOriginalTaskName.CheckedChanged += new System.EventHandler(this.OriginalTaskNameCheckedChanged);
            //
            // rBtPeriod
            //
            resources.ApplyResources(this.rBtPeriod, "rBtPeriod");
            this.rBtPeriod.Name = "rBtPeriod";
            this.rBtPeriod.TabStop = true;
            this.rBtPeriod.UseVisualStyleBackColor = true;
            this.rBtPeriod.Click += new System.EventHandler(this.OnSelectDates);
            //
            // rBtnAll
            //
            resources.ApplyResources(this.rBtnAll, "rBtnAll");
            this.rBtnAll.Name = "rBtnAll";
            this.rBtnAll.TabStop = true;
            this.rBtnAll.UseVisualStyleBackColor = true;
            this.rBtnAll.Click += new System.EventHandler(this.OnAll);
            //
            // MergeTasksForm
            //
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.rBtPeriod);
            this.Controls.Add(this.rBtnAll);
            this.Controls.Add(this.chkOriginalTaskName);
            this.Controls.Add(this.chkJoinDetails);
            this.Controls.Add(this.chkDeleteMergedTasks);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tasksView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeTasksForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
