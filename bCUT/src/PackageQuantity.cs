/*
 * Modal dialog with one number field and OK and Cancel buttons; the constructor sets the bounds
 * and the start value, and GetSize reads the chosen number once the dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Asks how many sheets go into a package of the displayed map, between the given bounds.
    /// </summary>
    internal class PackageQuantity : Form
    {
        private NumericUpDown udSize;
        private Button btnOK;
        private Button btnCancel;

        public PackageQuantity(uint minimum, uint maximum, uint size)
        {
            InitializeComponent();
            udSize.Minimum = minimum;
            // The maximum is raised to the minimum so the range is never inverted, then the start
            // value is clamped into it: minimum 5, maximum 3, size 10 gives a maximum of 5 and a
            // value of 5.
            udSize.Maximum = Math.Max(minimum, maximum);
            udSize.Value = Math.Min(udSize.Maximum, Math.Max(udSize.Minimum, size));
        }

        public uint GetSize()
        {
            return (uint)udSize.Value;
        }

        private void InitializeComponent()
        {
            udSize = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)udSize).BeginInit();
            SuspendLayout();
            // 
            // udSize
            // 
            udSize.Location = new Point(12, 12);
            udSize.Size = new Size(100, 20);
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(12, 44);
            btnOK.Size = new Size(80, 24);
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(102, 44);
            btnCancel.Size = new Size(80, 24);
            btnCancel.Text = "Cancel";
            // 
            // PackageQuantity
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(196, 80);
            Controls.Add(udSize);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Strings.PackageSize;
            ((System.ComponentModel.ISupportInitialize)udSize).EndInit();
            ResumeLayout(false);
        }
    }
}
