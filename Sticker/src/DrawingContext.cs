using System.Drawing;
using CyteRel.WinApp.Label;
using CyteRel.WinApp.Tables;

namespace Sticker
{
	/// <summary>
	/// The editor's screen context: the library's label context, with the font the label's size
	/// titles are written in (the library's own context leaves it to the items).
	/// </summary>
	internal class DrawingContext : LabelDrawingContext, IPrintContext
	{
		public DrawingContext(Rectangle viewRect, Graphics graphics)
			: base(viewRect, graphics)
		{
		}

		public new Font DefaultTextFont
		{
			get { return CyteRel.WinApp.Properties.Settings.Default.BilletSizeFont; }
		}
	}
}
