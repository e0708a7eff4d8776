/*
 * Holds the Graphics target, the visible rectangle and the page state for one rendering pass, and
 * picks pens and brushes from DisplayPreferences by output mode. A caller builds it with a view
 * rectangle and a Graphics, then sets Printing and Excel before drawing. Each mode-dependent
 * getter reads Printing when it is called, so changing the flag partway through a pass changes the
 * styles used from then on. The page fields are public and are filled in from outside; PageNumber
 * and DisplayedMap only read them back.
 */
using CyteRel.bCUT.Properties;
using CyteRel.WinApp.Tables;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace CyteRel.bCUT.Controls
{
    public class DrawingContext : Reporting.PrintableDocument, IPrintContext
    {
        /// <summary>
        /// Backing field for DrawOffsef, which reads and writes it with no checks.
        /// </summary>
        private Point _labelOffset;

        public uint _fromPage;
        public uint _lastPage;
        public bool _simpleMap;

        private bool _printing;
        private bool _excel;

        public Rectangle _viewRect;
        public Graphics _graphics;

        public System.Drawing.Printing.PageSettings _pageSettings;
        public PointF _pageOffset;
        /// <summary>
        /// Starts at 0; callers set the public field directly, and PageNumber returns it read-only.
        /// </summary>
        public uint _pageNumber = 0;
        public bool _displayedMap;

        public DrawingContext(Rectangle viewRect, Graphics graphics)
        {
            _viewRect = viewRect;
            _graphics = graphics;
            // This changes the caller's Graphics object itself, so anti-aliasing stays on for
            // everything later drawn with it, including drawing done outside this context.
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Printing is not set here and keeps its default of false, so a new context returns
            // the screen styles until Printing is set to true.
            Excel = false;
        }

        public Point DrawOffsef
        {
            get { return _labelOffset; }
            set { _labelOffset = value; }
        }

        public Rectangle ViewRect
        {
            get { return _viewRect; }
        }

        public Pen CutLinePen
        {
            get
            {
                // Like the other mode-dependent getters, this chooses between a screen style and a
                // print style only by the current Printing flag.
                if (!_printing)
                    return DisplayPreferences.CuttingLineScreen;
                else
                    return DisplayPreferences.CuttingLinePrint;
            }
        }

        public Pen CutCrossPen
        {
            get
            {
                // Cross cuts have their own screen and print pens, separate from CutLinePen.
                return _printing ? DisplayPreferences.CrossCutLinePrint : DisplayPreferences.CrossCutLineScreen;
            }
        }

        public Pen ContourPen
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.ContourScreen;
                else
                    return DisplayPreferences.ContourPrint;
            }
        }

        public Pen SawcutPen
        {
            // This returns the screen sawcut pen whatever the value of Printing.
            get { return DisplayPreferences.SawcutScreen; }
        }

        public Pen BackPen
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.BackScreen;
                else
                    return DisplayPreferences.BackPrint;
            }
        }

        public Brush WaneBrush
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.WaneBrushScreen;
                else
                    return DisplayPreferences.WaneBrushPrint;
            }
        }

        public Brush WasteBrush
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.WasteBrushScreen;
                else
                    return DisplayPreferences.WasteBrushPrint;
            }
        }

        public Brush BlockBrush
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.DetailBrushScreen;
                else
                    return DisplayPreferences.DetailBrushPrint;
            }
        }

        public Brush CrossBlockBrush
        {
            get
            {
                // On screen, cross blocks get their own brush. When printing, this returns
                // DetailBrushPrint, the same brush BlockBrush returns, so cross blocks and
                // ordinary blocks print alike.
                return _printing ? DisplayPreferences.DetailBrushPrint : DisplayPreferences.CrossDetailBrush;
            }
        }

        public Brush ScrapBrush
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.ScrapBrushScreen;
                else
                    return DisplayPreferences.ScrapBrushPrint;
            }
        }

        public Brush DefectBrush
        {
            get
            {
                if (!_printing)
                    return DisplayPreferences.DefectBrashScreen;
                else
                    return DisplayPreferences.DefectBrashPrint;
            }
        }

        public Brush BilletBrush
        {
            // This and the getters below read from the DisplayPreferences instance rather than
            // from static members, and ignore Printing.
            get { return DisplayPreferences.Instance.BilletBrush; }
        }
        public Brush BackBrush
        {
            get { return DisplayPreferences.Instance.BackBrush; }
        }
        public Brush SawcutBrush
        {
            get { return DisplayPreferences.Instance.SawcutBrush; }
        }
        public DashStyle BackDashStyle
        {
            get { return DisplayPreferences.Instance.BackDashStyle; }
        }
        public Graphics Graphics
        {
            get { return _graphics; }
        }
        public Font DefaultTextFont
        {
            get { return CyteRel.bCUT.Properties.DisplayPreferences.Instance.TextFont; }
        }

        public bool Printing
        {
            get { return _printing; }
            // Setting this switches every mode-dependent getter between screen and print styles on
            // their next call.
            set { _printing = value; }
        }

        public bool Excel
        {
            get { return _excel; }
            set { _excel = value; }
        }

        public uint PageNumber
        {
            get { return _pageNumber; }
        }

        public bool DisplayedMap
        {
            get { return _displayedMap; }
        }
    }
}
