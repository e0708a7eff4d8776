using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.UILibrary.Extensions
{
    /// <summary>
    /// A button with an arrow part on its right: a click there opens the ContextMenuStrip under
    /// the button, a click elsewhere is an ordinary Click.
    /// </summary>
    public class SplitButton : Button
    {
        private const int SplitWidth = 16;
        private bool _onArrow;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _onArrow = ContextMenuStrip != null && e.X >= Width - SplitWidth;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (_onArrow)
            {
                _onArrow = false;
                ContextMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (ContextMenuStrip == null)
                return;
            int x = Width - SplitWidth;
            int y = Height / 2;
            pevent.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
            Point[] arrow = { new Point(x + 4, y - 1), new Point(x + 11, y - 1), new Point(x + 7, y + 3) };
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, arrow);
        }
    }
}
