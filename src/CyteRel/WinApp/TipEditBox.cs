using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp
{
	/// <summary>
	/// A text box that looks like a tip (its idle ForeColor, grey in the designer) until the user
	/// enters it; while focused it shows the text in the window text colour.
	/// </summary>
	public class TipEditBox : TextBox
	{
		private Color _idleColor;

		protected override void OnEnter(EventArgs e)
		{
			_idleColor = ForeColor;
			ForeColor = SystemColors.WindowText;
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			ForeColor = _idleColor;
			base.OnLeave(e);
		}
	}
}
