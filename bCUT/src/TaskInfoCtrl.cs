/*
 * Shows a manufacturing task's name, description, number and execution date in a drop-down panel
 * and writes edits back to the task. Assigning Task fills the editors through ReadProperties, the
 * OK button runs WriteProperties, and the cancel button reloads the editors from the task. The
 * description is handled differently: every change in its box goes to the task at once through the
 * TextChanged handler. Task must be assigned before the panel drops down or any handler runs,
 * because every method reads _task without a null check.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

using CyteRel.WinApp;
using CyteRel.WinApp.Controls;
using CyteRel.Works.Communication;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class TaskInfoCtrl : DropDownControl
    {
        private IManufacturingTask _task;

        #region Construction and Destruction
        public TaskInfoCtrl()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Properties and Methods

        /// <summary>
        /// Write-only; setting it immediately loads the editors and the title from the new task.
        /// </summary>
        [Browsable(false)]
        public IManufacturingTask Task
        {
            set
            {
                _task = value;
                ReadProperties();
           }
        }

        public override void OnOK(object sender, EventArgs e)
        {
            WriteProperties();
            base.OnOK(sender, e);
        }

        public override void OnCancel(object sender, EventArgs e)
        {
            base.OnOK(sender, e);
            ReadProperties();
        }

        /// <summary>
        /// Only a task in the Editing state can be changed. For any other state the name and
        /// description become read-only and the date picker and OK button are disabled, so the
        /// panel is view-only.
        /// </summary>
        protected override Control GetDropDownControl()
        {
            bool enabled = _task.State == TaskState.Editing;
            edtName.ReadOnly = !enabled;
            edtDescription.ReadOnly = !enabled;
            executingDatePicker.Enabled = enabled;
            btnOK.Enabled = enabled;

            return panelTaskInfo;
        }

        private void ReadProperties()
        {
            // A task without a name shows the number header text with the number appended
            // directly, with no space between them.
            if (string.IsNullOrEmpty(_task.Name))
            {
                edtName.Text = Properties.Strings.detailHeaderNumber + _task.Number.ToString();
            }
            else
            {
                edtName.Text = _task.Name;
            }
            string desription = string.IsNullOrEmpty(_task.Description)
                ? string.Empty
                : string.Copy(_task.Description);
            edtDescription.Text = desription;
            // Stores the normalized value back, so a null description on the task becomes an empty
            // string.
            _task.Description = desription;
            txtTaskNumber.Text = _task.Number.ToString();
            // The picker only accepts dates inside the MinDate/MaxDate range set in
            // InitializeComponent, and WinForms throws here for a task time outside that range.
            executingDatePicker.Value = _task.ExecutingTime;
            UpdateTitle();
        }

        private void WriteProperties()
        {
            _task.Name = edtName.Text;
            _task.Description = edtDescription.Text;
            _task.ExecutingTime = executingDatePicker.Value;

            // A name the user cleared is replaced by the formatted default name, built from the
            // task number and the picker's short date.
            if ( _task.Name == string.Empty )
                _task.Name = GetDefaultTaskName();
            UpdateTitle();
        }

        /// <summary>
        /// The title is the header and number, an em dash, then the short date taken from the
        /// picker rather than from the task.
        /// </summary>
        private void UpdateTitle()
        {
            string doc = string.Format( "{0} {1}", Properties.Strings.detailHeaderNumber,
                _task.Number.ToString() );
            DisplayText = string.Format( "{0} — {1}", doc, executingDatePicker.Value.ToShortDateString() );
        }

        private string GetDefaultTaskName()
        {
            return string.Format( Properties.Strings.SawingTaskDefaultName, _task.Number,
                executingDatePicker.Value.ToShortDateString() );
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs on every text change, including when ReadProperties fills the box, so the task's
        /// description follows the box without waiting for OK.
        /// </summary>
        private void edtDescription_TextChanged(object sender, EventArgs e)
        {
            _task.Description = edtDescription.Text;
        }

        #endregion

        #region Component Designer generated code
        private IContainer components;
        [Obfuscation(Exclude = true)]
        private Panel panelTaskInfo;
        [Obfuscation(Exclude = true)]
        private Button btnOK;
        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private Label txtTaskNumber;
        [Obfuscation(Exclude = true)]
        private CyteRel.WinApp.TipEditBox edtName;
        [Obfuscation(Exclude = true)]
        private Label txtTask;
        [Obfuscation(Exclude = true)]
        private DateTimePicker executingDatePicker;
        [Obfuscation(Exclude = true)]
        private TipEditBox edtDescription;

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskInfoCtrl));
            this.panelTaskInfo = new System.Windows.Forms.Panel();
            this.txtTaskNumber = new System.Windows.Forms.Label();
            this.edtName = new CyteRel.WinApp.TipEditBox();
            this.txtTask = new System.Windows.Forms.Label();
            this.executingDatePicker = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.edtDescription = new CyteRel.WinApp.TipEditBox();
            this.panelTaskInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTaskInfo
            // 
            resources.ApplyResources(this.panelTaskInfo, "panelTaskInfo");
            this.panelTaskInfo.Controls.Add(this.txtTaskNumber);
            this.panelTaskInfo.Controls.Add(this.edtName);
            this.panelTaskInfo.Controls.Add(this.txtTask);
            this.panelTaskInfo.Controls.Add(this.executingDatePicker);
            this.panelTaskInfo.Controls.Add(this.btnOK);
            this.panelTaskInfo.Controls.Add(this.btnCancel);
            this.panelTaskInfo.Controls.Add(this.edtDescription);
            this.panelTaskInfo.Name = "panelTaskInfo";
            // 
            // txtTaskNumber
            // 
            resources.ApplyResources(this.txtTaskNumber, "txtTaskNumber");
            this.txtTaskNumber.Name = "txtTaskNumber";
            // 
            // edtName
            // 
            resources.ApplyResources(this.edtName, "edtName");
            this.edtName.ForeColor = System.Drawing.SystemColors.GrayText;
            this.edtName.Name = "edtName";
            // 
            // txtTask
            // 
            resources.ApplyResources(this.txtTask, "txtTask");
            this.txtTask.Name = "txtTask";
            // 
            // executingDatePicker
            // 
            resources.ApplyResources(this.executingDatePicker, "executingDatePicker");
            this.executingDatePicker.Format = DateTimePickerFormat.Short;
            this.executingDatePicker.MaxDate = new DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.executingDatePicker.MinDate = new DateTime(2008, 9, 1, 0, 0, 0, 0);
            this.executingDatePicker.Name = "executingDatePicker";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.TextChanged += new System.EventHandler(this.edtDescription_TextChanged);
            // 
            // TaskInfoCtrl
            // 
            this.AnchorSize = new System.Drawing.Size(244, 21);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTaskInfo);
            this.Name = "TaskInfoCtrl";
            this.panelTaskInfo.ResumeLayout(false);
            this.panelTaskInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
