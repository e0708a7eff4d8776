using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls
{
    /// <summary>
    /// A section heading: its text followed by an etched line to the right edge.
    /// </summary>
    public class HeaderLabel : System.Windows.Forms.Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int textWidth = TextRenderer.MeasureText(e.Graphics, Text, Font).Width;
            int y = ClientSize.Height / 2;
            if (textWidth + 4 < ClientSize.Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, textWidth + 4, y, ClientSize.Width, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, textWidth + 4, y + 1, ClientSize.Width, y + 1);
            }
        }
    }
}
