using System;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Asks how many sets of the details are to be cut, and whether the count goes to every
    /// operation of the task or only to the selected one.
    /// </summary>
    internal class SetCountForm : Form
    {
        private NumericUpDown udCount;
        private CheckBox chkApplyToAll;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="superseding">The count goes to every operation unless the user unchecks it.</param>
        public SetCountForm(bool superseding)
        {
            InitializeComponent();
            chkApplyToAll.Checked = superseding;
        }

        public uint Value
        {
            get { return (uint)udCount.Value; }
        }

        public bool ApplyToAll
        {
            get { return chkApplyToAll.Enabled && chkApplyToAll.Checked; }
        }

        /// <summary>
        /// The count can change only while the operation has no maps.
        /// </summary>
        public void Enable(bool enable)
        {
            udCount.Enabled = enable;
            btnOK.Enabled = enable;
        }

        /// <summary>
        /// All operations can take the count only while none of them has maps.
        /// </summary>
        public void AllOperationEnable(bool enable)
        {
            chkApplyToAll.Enabled = enable;
        }

        private void InitializeComponent()
        {
            udCount = new NumericUpDown();
            chkApplyToAll = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)udCount).BeginInit();
            SuspendLayout();
            // 
            // udCount
            // 
            udCount.Location = new Point(12, 12);
            udCount.Minimum = 1;
            udCount.Maximum = 10000;
            udCount.Size = new Size(100, 20);
            udCount.Value = 1;
            // 
            // chkApplyToAll
            // 
            chkApplyToAll.AutoSize = true;
            chkApplyToAll.Location = new Point(12, 42);
            chkApplyToAll.Text = Strings.ApplyToAllOperations;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(12, 72);
            btnOK.Size = new Size(80, 24);
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(102, 72);
            btnCancel.Size = new Size(80, 24);
            btnCancel.Text = "Cancel";
            // 
            // SetCountForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(250, 108);
            Controls.Add(udCount);
            Controls.Add(chkApplyToAll);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Strings.Complect;
            ((System.ComponentModel.ISupportInitialize)udCount).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
