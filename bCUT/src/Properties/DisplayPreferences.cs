/*
 * Builds and holds the brushes, pens, dash style and fonts used to draw cutting layouts, and reads
 * every colour, hatch and style from the application settings. The static constructor creates the
 * billet, back and sawcut fill brushes once, then calls UpdateColors, which builds the screen set,
 * the print set and the task-result palette. Calling UpdateColors again after settings change
 * rebuilds those objects, but the three fill brushes keep the values they got when the type was
 * initialized. Static properties expose the screen and print objects. Instance properties, reached
 * through the single Instance object, expose the fill brushes, the dash style, the fonts and a
 * padding value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using CyteRel.Barcodes;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Properties
{
	public class DisplayPreferences
	{
		/// <summary>
		/// Single shared object, created last in the static constructor; the private constructor
		/// keeps other code from making more.
		/// </summary>
		private static DisplayPreferences _instance;

		/// <summary>
		/// Created once at type initialization at 16 points, and BarcodeFont returns this same
		/// object on every call.
		/// </summary>
		private static readonly Font _barcodeFont128 = Code128.CreateFont(16, GraphicsUnit.Point);

		#region palette fields

		/// <summary>
		/// Assigned only in the static constructor; UpdateColors does not rebuild these three
		/// brushes, so later settings changes do not reach them.
		/// </summary>
		private static Brush _billetBrush;
		private static Brush _backBrush;
		private static Brush _sawcutBrush;

		#endregion palette fields

		#region screen fields
		private static Brush _detailBrushScreen;
		private static Brush _crossDetailBrush;
		private static Brush _scrapBrushScreen;
		private static Pen _cuttingLinePenScreen;
		private static Pen _crossСuttingLinePenScreen;
		private static Brush _waneBrushScreen;
		private static Brush _wasteBrushScreen;
		private static Brush _defectBrushScreen;
		private static Pen _coutourPenScreen;
		private static Pen _backPenScreen;
		private static DashStyle _backDashStyle;
		private static Pen _sawcutPenScreen;
		#endregion screen fields

		#region preview fields
		/// <summary>
		/// Print-side objects; when the PrintAsScreen setting is on, UpdateColors builds them from
		/// the screen settings instead of the print ones.
		/// </summary>
		private static Brush _detailBrushPrint;
		private static Brush _crossDetailBrushPrint;
		private static Brush _scrapBrushPrint;
		private static Pen _cuttingLinePenPrint;
		private static Pen _crossСuttingLinePenPrint;
		private static Brush _waneBrushPrint;
		private static Brush _wasteBrushPrint;
		private static Brush _defectBrushPrint;
		private static Pen _contourPenPrint;
		private static Pen _backPenPrint;
		#endregion preview fields

		//task results palette
		public static Brush InsertCorrectBrush = null;
		/// <summary>
		/// The null initializers on these public fields run before the static constructor body,
		/// which then assigns them through UpdateColors, so code reading them through the class
		/// already sees created objects.
		/// </summary>
		public static Brush InsertWrongBrush = null;
		public static Brush InsertDefectBrush = null;
		public static Brush NonIsotropicBrush = null;
		public static Pen InsertCorrectPen = null;
		public static Pen InsertWrongPen = null;
		public static Pen InsertDefectPen = null;
		public static Pen InsertNonIsotropicPen = null;

		/// <summary>
		/// Runs once, before the first use of any member. The order matters: the fill brushes and
		/// dash style are set first, UpdateColors then fills every other static object, and
		/// _instance is created last.
		/// </summary>
		static DisplayPreferences()
		{
			_billetBrush = new SolidBrush(Properties.Settings.Default.BilletColor);
			_backBrush = new SolidBrush(Properties.Settings.Default.BackScreen);
			_backDashStyle = BackStyle();
			_sawcutBrush = new SolidBrush(Properties.Settings.Default.SawcutScreen);

			UpdateColors();
			_instance = new DisplayPreferences();
		}

		private DisplayPreferences()
		{
		}

		public static Pen CuttingLineScreen
		{
			get { return _cuttingLinePenScreen; }
		}

		public static Pen CuttingLinePrint
		{
			get { return _cuttingLinePenPrint; }
		}

		public static Pen CrossCutLineScreen
		{
			get { return _crossСuttingLinePenScreen; }
		}

		public static Pen CrossCutLinePrint
		{
			get { return _crossСuttingLinePenPrint; }
		}

		public static Pen ContourScreen
		{
			get { return _coutourPenScreen; }
		}

		public static Pen ContourPrint
		{
			get { return _contourPenPrint; }
		}

		public static Pen SawcutScreen
		{
			get { return _sawcutPenScreen; }
		}

		public static Pen BackScreen
		{
			get { return _backPenScreen; }
		}

		public static Pen BackPrint
		{
			get { return _backPenPrint; }
		}

		public static Brush DetailBrushScreen
		{
			get { return _detailBrushScreen; }
		}

		public static Brush CrossDetailBrush
		{
			get { return _crossDetailBrush; }
		}

		public static Brush DetailBrushPrint
		{
			get { return _detailBrushPrint; }
		}

		public static Brush ScrapBrushScreen
		{
			get { return _scrapBrushScreen; }
		}

		public static Brush ScrapBrushPrint
		{
			get { return _scrapBrushPrint; }
		}

		public static Brush WasteBrushScreen
		{
			get { return _wasteBrushScreen; }
		}

		public static Brush WasteBrushPrint
		{
			get { return _wasteBrushPrint; }
		}

		public static Brush WaneBrushScreen
		{
			get { return _waneBrushScreen; }
		}

		public static Brush WaneBrushPrint
		{
			get { return _waneBrushPrint; }
		}

		public static Brush DefectBrashScreen
		{
			get { return _defectBrushScreen; }
		}

		public static Brush DefectBrashPrint
		{
			get { return _defectBrushPrint; }
		}

		public Brush BilletBrush
		{
			get { return _billetBrush; }
		}

		public Brush BackBrush
		{
			get { return _backBrush; }
		}

		public Brush SawcutBrush
		{
			get { return _sawcutBrush; }
		}

		public DashStyle BackDashStyle
		{
			get { return _backDashStyle; }
		}

		public static DisplayPreferences Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Each font getter reads the setting on every access, so a changed font setting shows at
		/// the next read without calling UpdateColors.
		/// </summary>
		public Font WaneSizeFont
		{
			get { return Properties.Settings.Default.WaneSizeFont; }
		}

		public Font BilletSizeFont
		{
			get { return Properties.Settings.Default.BilletSizeFont; }
		}

		public Font TextFont
		{
			get { return Properties.Settings.Default.TicketFont; }
		}

		public Font BoldFont
		{
			get { return Properties.Settings.Default.BoldFont; }
		}

		public Font TableHeaderFont
		{
			get { return Properties.Settings.Default.TableHeaderFont; }
		}

		public Font MaterialNameFont
		{
			get { return Properties.Settings.Default.MaterialNameFont; }
		}

		public Font MaterialSizeFont
		{
			get { return Properties.Settings.Default.MaterialSizeFont; }
		}

		public Font TableContentFont
		{
			get { return Properties.Settings.Default.TableContentFont; }
		}

		public Font DetailSizeFont
		{
			get { return Properties.Settings.Default.DetailSizeFont; }
		}

		public Font DetailNumberFont
		{
			get { return Properties.Settings.Default.DetailNumberFont; }
		}

		public Font ScrapNumberFont
		{
			get { return Properties.Settings.Default.ScrapNumberFont; }
		}

		public Font ScrapSizeFont
		{
			get { return Properties.Settings.Default.ScrapSizeFont; }
		}

		/// <summary>
		/// Fixed value; unlike the fonts it is not read from settings.
		/// </summary>
		public int Padding
		{
			get { return 3; }
		}

		public Font BarcodeFont
		{
			get
			{
				return _barcodeFont128;
			}
		}

		/// <summary>
		/// Maps BackPatternScreen: 0 gives Solid, 1 gives Dash, 2 gives DashDot, and any other
		/// value, such as 5 or -1, falls through to Dot.
		/// </summary>
		private static DashStyle	BackStyle()
		{
			switch (Settings.Default.BackPatternScreen)
			{
				case 0:
					return DashStyle.Solid;
				case 1:
					return DashStyle.Dash;
				case 2:
					return DashStyle.DashDot;
			}
			return DashStyle.Dot;
		}

		#region color and style accessors

		/// <summary>
		/// Each call creates new brush and pen objects and replaces the stored references. Callers
		/// that cached an earlier object keep the old one, so they must read the properties again
		/// after this runs.
		/// </summary>
		public static	void
		UpdateColors()
		{
			Settings settings = Settings.Default;

			// For each hatched brush, Styles.FindSuitable picks a style from the hatch setting,
			// and CreateBrush then applies the colour setting.
			_waneBrushScreen = Styles.FindSuitable(settings.WaneHatchScreen).CreateBrush(settings.WaneColorScreen);
			_detailBrushScreen = Styles.FindSuitable(settings.DetailHatchScreen).CreateBrush(settings.DetailColorScreen);
      // The cross-detail screen brush takes its colour from NonIsotropicScreen rather than from a
      // detail colour setting.
      _crossDetailBrush = Styles.FindSuitable(settings.CrossDetailHatchScreen).CreateBrush(settings.NonIsotropicScreen);
			_scrapBrushScreen = Styles.FindSuitable(settings.ScrapHatchScreen).CreateBrush(settings.ScrapColorScreen);
			_wasteBrushScreen = Styles.FindSuitable(settings.WasteHatchScreen).CreateBrush(settings.WasteColorScreen);

			_cuttingLinePenScreen = new Pen(settings.CutLineColorScreen);
			// The cross-cut pen comes from DrawDashStyle.FindSuitable with the dash setting; the
			// flag is true here and false for the print pen below.
			_crossСuttingLinePenScreen = DrawDashStyle.FindSuitable(settings.CrossCutDashScreen, true);

			
      _defectBrushScreen = Styles.FindSuitable(settings.DefectHatchScreen).CreateBrush(settings.DefectColorScreen);

			_coutourPenScreen = new Pen(settings.DetailContourScreen);
			_sawcutPenScreen = new Pen(settings.SawcutScreen);

			// All four task-result brushes pass the same fixed argument 1 to Styles.FindSuitable
			// and differ only in colour; they and the pens below have no print variant.
			InsertCorrectBrush = Styles.FindSuitable(1).CreateBrush(settings.InsertCorrectBrush);
			InsertWrongBrush = Styles.FindSuitable(1).CreateBrush(settings.InsertWrongBrush);
			InsertDefectBrush = Styles.FindSuitable(1).CreateBrush(settings.InsertDefectBrush);
			NonIsotropicBrush = Styles.FindSuitable(1).CreateBrush(settings.NonIsotropicScreen);

      InsertCorrectPen = new Pen(settings.InsertCorrectPen);
      InsertWrongPen = new Pen(settings.InsertWrongPen);
      InsertDefectPen = new Pen(settings.InsertDefectPen);
      InsertNonIsotropicPen = new Pen(settings.InsertNonIsotropicPen);

			// This one flag controls every print object below: true copies the screen hatch and
			// colour choices, false reads the matching Print settings.
			bool printAsScreen = Settings.Default.PrintAsScreen;
			_waneBrushPrint = Styles.FindSuitable(printAsScreen ? settings.WaneHatchScreen : settings.WaneHatchPrint).CreateBrush(printAsScreen ? settings.WaneColorScreen : settings.WaneColorPrint);
			_detailBrushPrint = Styles.FindSuitable(printAsScreen ? settings.DetailHatchScreen : settings.DetailHatchPrint).CreateBrush(printAsScreen ? settings.DetailColorScreen : settings.DetailColorPrint);
      // With PrintAsScreen off, this brush uses DetailHatchPrint and DetailColorPrint, the same
      // two settings as the print detail brush above.
      _crossDetailBrushPrint = Styles.FindSuitable(printAsScreen ? settings.CrossDetailHatchScreen : settings.DetailHatchPrint).CreateBrush(printAsScreen ? settings.NonIsotropicScreen : settings.DetailColorPrint);
			_scrapBrushPrint = Styles.FindSuitable(printAsScreen ? settings.ScrapHatchScreen : settings.ScrapHatchPrint).CreateBrush(printAsScreen ? settings.ScrapColorScreen : settings.ScrapColorPrint);
			_wasteBrushPrint = Styles.FindSuitable(printAsScreen ? settings.WasteHatchScreen : settings.WasteHatchPrint).CreateBrush(printAsScreen ? settings.WasteColorScreen : settings.WasteColorPrint);

			_cuttingLinePenPrint = new Pen(printAsScreen ? settings.CutLineColorScreen : settings.CutLineColorPrint);

			_defectBrushPrint = Styles.FindSuitable(printAsScreen ? settings.DefectHatchScreen : settings.DefectHatchPrint).CreateBrush(printAsScreen ? settings.DefectColorScreen : settings.DefectColorPrint);

			// The screen back pen is rebuilt here rather than with the other screen objects, so
			// both back pens depend on this block.
			_backPenScreen = new Pen(settings.BackScreen);
			_backPenPrint = new Pen(printAsScreen ? settings.BackScreen : settings.BackPrint);
			// Read again so a changed BackPatternScreen takes effect. There is only this one dash
			// style, taken from the screen setting, and no print counterpart.
			_backDashStyle = BackStyle();

      _crossСuttingLinePenPrint = DrawDashStyle.FindSuitable(printAsScreen ? settings.CrossCutDashScreen : settings.CrossCutDashPrint, false);
      _contourPenPrint = new Pen(printAsScreen ? settings.DetailContourScreen : settings.DetailContourPrint);
    }

		#endregion color and style accessors
	}
}
