/*
 * A button that opens a colour dialog when clicked and paints its current colour as a framed
 * swatch inset five pixels from each edge. Setting Color repaints the swatch at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp
{
	/// <summary>
	/// A button that shows its Color as a swatch and lets the user pick another one.
	/// </summary>
	public class ColorButton : Button
	{
		private Color _color = Color.Black;

		public Color Color
		{
			get { return _color; }
			set
			{
				_color = value;
				Invalidate();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = _color;
				// Cancelling the dialog keeps the old colour.
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Color = dialog.Color;
			}
			// Click handlers run after the dialog has closed, whether the user accepted or
			// cancelled.
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle swatch = Rectangle.Inflate(ClientRectangle, -5, -5);
			// Inflating by -5 takes 10 pixels off each dimension, so a button 10 pixels wide or
			// high gets an empty swatch and only the plain button is drawn.
			if (swatch.Width <= 0 || swatch.Height <= 0)
				return;
			using (Brush brush = new SolidBrush(Enabled ? _color : SystemColors.Control))
				e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
		}
	}
}
