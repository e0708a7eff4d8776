/*
 * A combo-box look-alike that paints DisplayText and a drop button, and on a left click shows the
 * control from GetDropDownControl in a ToolStripDropDown attached to itself. The content is laid
 * out inside this control, hidden in OnCreateControl, and moved into a ToolStripControlHost on the
 * first open. The same drop-down is reused on every later open. OnOK and OnCancel both close it,
 * and only OnOK raises OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls
{
    /// <summary>
    /// A combo-like anchor showing DisplayText; a click drops down the control that the derived
    /// class gives through GetDropDownControl (its OK and Cancel buttons call OnOK and OnCancel).
    /// </summary>
    public class DropDownControl : UserControl
    {
        /// <summary>
        /// Only Right changes the placement; Left and Down both open at the left edge, below the
        /// anchor.
        /// </summary>
        public enum DockSide
        {
            Left,
            Right,
            Down
        }

        /// <summary>
        /// OnCreateControl applies this size, so the control shows only the anchor even when the
        /// designer sized it to hold the drop-down content.
        /// </summary>
        private Size _anchorSize = new Size(121, 21);
        private string _displayText = string.Empty;
        private DockSide _dockSide = DockSide.Left;
        private ToolStripDropDown _dropDown;

        /// <summary>
        /// Raised when the user accepts the drop-down with OK.
        /// </summary>
        public event EventHandler OK;

        public Size AnchorSize
        {
            get { return _anchorSize; }
            set
            {
                _anchorSize = value;
                Size = value;
            }
        }

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                // Null is stored as empty, so painting always has a string to draw.
                _displayText = value ?? string.Empty;
                Invalidate();
            }
        }

        public DockSide DockingSide
        {
            get { return _dockSide; }
            set { _dockSide = value; }
        }

        protected virtual Control GetDropDownControl()
        {
            return null;
        }

        public virtual void OnOK(object sender, EventArgs e)
        {
            CloseDropDown();
            // OK is raised after the drop-down has closed.
            if (OK != null)
                OK(this, e);
        }

        public virtual void OnCancel(object sender, EventArgs e)
        {
            CloseDropDown();
        }

        public void CloseDropDown()
        {
            // Before the first open there is no drop-down, and the call does nothing.
            if (_dropDown != null)
                _dropDown.Close();
        }

        private void OpenDropDown()
        {
            Control content = GetDropDownControl();
            // The base GetDropDownControl returns null, so the base class itself never opens
            // anything.
            if (content == null)
                return;
            if (_dropDown == null)
            {
                // The content leaves this control's children and is made visible again, because
                // OnCreateControl hid it.
                Controls.Remove(content);
                content.Visible = true;
                ToolStripControlHost host = new ToolStripControlHost(content);
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                // With AutoSize off and an explicit Size, the host, and so the drop-down, keeps
                // the size the content was designed at.
                host.AutoSize = false;
                host.Size = content.Size;
                _dropDown = new ToolStripDropDown();
                _dropDown.Padding = Padding.Empty;
                _dropDown.Items.Add(host);
            }
            Point location;
            switch (_dockSide)
            {
            case DockSide.Right:
                // This aligns the drop-down's right edge with this control's right edge. For
                // example, a width of 121 and a drop-down 200 wide give x = -79, so it extends to
                // the left.
                location = new Point(Width - _dropDown.Width, Height);
                break;
            default:
                location = new Point(0, Height);
                break;
            }
            _dropDown.Show(this, location);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The drop-down part is laid out inside this control by the designer; it is shown
            // only in the drop-down.
            Control content = GetDropDownControl();
            // The content is hidden only while it still sits in this control; once the drop-down
            // exists, it lives there.
            if (content != null && _dropDown == null)
                content.Visible = false;
            Size = _anchorSize;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && Enabled)
                OpenDropDown();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle anchor = new Rectangle(0, 0, Width - 1, Height - 1);
            // The button takes the system scroll bar width, as a standard combo box does. For
            // example, with a width of 121 and a button of 17, the text gets x 2 and width 100,
            // and the button starts at x 103.
            int buttonWidth = SystemInformation.VerticalScrollBarWidth;
            e.Graphics.FillRectangle(Enabled ? SystemBrushes.Window : SystemBrushes.Control, anchor);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, anchor);
            Rectangle text = new Rectangle(2, 0, Width - buttonWidth - 4, Height);
            TextRenderer.DrawText(e.Graphics, _displayText, Font, text, Enabled ? SystemColors.WindowText : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            ControlPaint.DrawComboButton(e.Graphics, new Rectangle(Width - buttonWidth - 1, 1, buttonWidth, Height - 2),
                Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }
    }
}
