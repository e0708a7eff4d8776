using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CyteRel.bCUT.Properties;
using CyteRel.WinApp.Controls;
using CyteRel.WinApp.Tables;
using CyteRel.WinApp.Properties;


namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// Drawing context for one map render, on screen or to a printed page. It holds the target
	/// surface, the view area and page state, and it forwards pen, brush and font requests to
	/// DisplayPreferences.
	/// </summary>
	public class DrawingMapContext : IPrintContext
	{
		private Point _drawOffsef = new Point();
		public uint _fromPage;
		public uint _lastPage;
		public Rectangle _viewRect;
		public Graphics _graphics;
		/// <summary>
		/// Page print layout (landscape, portrait, etc.).
		/// </summary>
		public PageSettings _pageSettings; // оформление страницы печати (альбомный, портретный и т.д.)
		public PointF _pageOffset;
		public bool _printing;
		public uint _pageNumber;
		/// <summary>
		/// Whether to display the map.
		/// </summary>
		public bool _displayedMap; // отображать Карту
		
		public DrawingMapContext(Rectangle viewRect, Graphics graphics)
		{
			this._viewRect = viewRect;
			this._graphics = graphics;
			// Anti-aliasing is set on the supplied Graphics itself, so it stays in effect for any
			// later drawing on that surface made by the caller.
			this._graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
		}

		#region IPrintContext Members

		public Point DrawOffsef
		{
			get { return _drawOffsef; }
			set { _drawOffsef = value; }
		}
		public Rectangle ViewRect
		{
			get { return _viewRect; }
		}
		/// <summary>
		/// Pen object for drawing Cutting Line
		/// </summary>
		public Pen CutLinePen
		{
			// The screen pen is returned even while printing; no separate print pen is picked
			// here.
			get { return DisplayPreferences.CuttingLineScreen; }
		}
		/// <summary>
		/// Pen object for drawing Cross Cutting Line
		/// </summary>
		public Pen CutCrossPen
		{
			get { return DisplayPreferences.CrossCutLineScreen; }
		}
		/// <summary>
		/// Pen object for drawing Contour
		/// </summary>
		public Pen ContourPen
		{
			get { return DisplayPreferences.ContourScreen; }
		}
		/// <summary>
		/// Brush object for filling wane
		/// </summary>
		public Brush WaneBrush
		{
			get { return DisplayPreferences.WaneBrushScreen;}
		}
		/// <summary>
		/// Brush object for filling waste
		/// </summary>
		public Brush WasteBrush
		{
			get { return DisplayPreferences.WasteBrushScreen;}
		}
		/// <summary>
		/// Brush object for filling cutted Detail
		/// </summary>
		public Brush BlockBrush
		{
			get { return DisplayPreferences.DetailBrushScreen; }
		}

        /// <summary>
        /// Brush object for filling Scrap
		/// </summary>
        public Brush ScrapBrush
        {
			get { return DisplayPreferences.ScrapBrushScreen; }
        }
        /// <summary>
        /// Brush object for filling Defect
		/// </summary>
        public Brush DefectBrush
        {
			get { return DisplayPreferences.DefectBrashScreen; }
        }


		/// <summary>
		/// Brush object for filling Billet outline
		/// </summary>
		public Brush BilletBrush
		{
			// From here down, values come from DisplayPreferences.Instance, while the pens and
			// brushes above come from static members of DisplayPreferences.
			get { return DisplayPreferences.Instance.BilletBrush; }
		}
		/// <summary>
		/// Brush object for filling outside Billet field inside Frame
		/// </summary>
		public Brush BackBrush
		{
			get { return DisplayPreferences.Instance.BackBrush; }
		}

		/// <summary>
		/// Brush object for sawcut marker
		/// </summary>
		public Brush SawcutBrush
		{
			get { return DisplayPreferences.Instance.SawcutBrush; }
		}

		/// <summary>
		/// Graphics Object of grid
		/// </summary>
		public Graphics Graphics
		{
			get { return _graphics; }
		}
		/// <summary>
		/// Default text font
		/// </summary>
		public Font DefaultTextFont
		{
			get	{ return DisplayPreferences.Instance.TextFont;}
		}
		/// <summary>
		/// Is grid drowing crntly for printing?
		/// </summary>
		public bool Printing
		{
			// Nothing in this class sets the flag; the code that creates the context must set the
			// public field.
			get { return _printing; }
		}
		/// <summary>
		/// Current number of printed map page.
		/// It is in range [1..maxPageNumber] where
		/// maxPageNumber was calculated before start of printing
		/// </summary>
		public uint PageNumber
		{
			// The value is only meaningful while printing. It stays 0 until the field is set from
			// outside.
			get { return _pageNumber; }
		}

		public bool DisplayedMap
		{
			get { return _displayedMap; }	
		}

		#endregion
	}
}
