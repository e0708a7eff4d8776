/*
 * Hands out one cached gray 1-unit solid pen for table lines; the print flag is static, so the
 * latest constructor call decides for every caller whether DefaultPrintPen returns that pen or
 * null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CyteRel.WinApp.Tables
{
	public class TablePen
	{
		static bool _printLines;
		static Pen _defaultPen;

		public TablePen(bool printLines)
		{
			_printLines = printLines;
		}
	
		public static Pen DefaultPen()
		{
			if (_defaultPen == null) {
				_defaultPen = new Pen(Brushes.Gray, 1.0F);
				_defaultPen.DashStyle = DashStyle.Solid;
			}
			return _defaultPen;
		}

		public static Pen DefaultPrintPen()
		{
			if (_printLines == false)
				return (null);
			return (DefaultPen());
		}
	}
}
