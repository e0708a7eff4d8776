/*
 * A group box whose caption is a check box: toggling it sets Enabled on every other child to the
 * checked state, and children added later take the current state when they arrive. The group box
 * then re-raises the check box's CheckedChanged as its own event, after the children are updated.
 */
using System;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls
{
    /// <summary>
    /// A group box whose caption is a check box: unchecking it disables the controls inside.
    /// </summary>
    public class CheckGroupBox : GroupBox
    {
        private readonly CheckBox _check;

        public CheckGroupBox()
        {
            _check = new CheckBox();
            _check.AutoSize = true;
            // The check box sits over the top frame line, where a group box caption would be
            // drawn.
            _check.Location = new System.Drawing.Point(8, 0);
            _check.Checked = true;
            _check.CheckedChanged += OnCheckedChanged;
            Controls.Add(_check);
        }

        public bool Checked
        {
            get { return _check.Checked; }
            set { _check.Checked = value; }
        }

        public override string Text
        {
            // The null checks cover any call made before the constructor has created _check. After
            // that, the caption is kept only in the check box, so the group box draws no text of
            // its own under it.
            get { return _check == null ? base.Text : _check.Text; }
            set
            {
                if (_check != null)
                    _check.Text = value;
            }
        }

        public event EventHandler CheckedChanged;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The constructor's Controls.Add(_check) also comes through here. Skipping the check
            // box keeps it enabled, so it can always turn the other controls back on.
            if (e.Control != _check)
                e.Control.Enabled = _check.Checked;
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in Controls)
            {
                if (control != _check)
                    control.Enabled = _check.Checked;
            }
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }
    }
}
