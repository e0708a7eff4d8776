/*
 * Fills a sheet billet one field at a time from loosely typed input values, such as cells of an
 * imported row. InitMaterial supplies a billet with default dimensions, and InitField then
 * overwrites one field per call, chosen by an Index constant. The four wane sides live in static
 * fields shared by every call. Each InitField call rebuilds the billet's wane from them, so
 * InitWane must run before importing each new billet or the previous billet's wane values carry
 * over.
 */
using System;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;
using CyteRel.Works.Core;

namespace CyteRel.bCUT
{
    class CommonMaterialImport
    {
        /// <summary>
        /// Wane sides collected across InitField calls, since each call receives only one side.
        /// They are static, so they are shared by all billets and every caller.
        /// </summary>
        static MeasuredValue rightWane = new MeasuredValue(0, MeasureSystem.Millimeter);
        static MeasuredValue topWane = new MeasuredValue(0, MeasureSystem.Millimeter);
        static MeasuredValue leftWane = new MeasuredValue(0, MeasureSystem.Millimeter);
        static MeasuredValue bottomWane = new MeasuredValue(0, MeasureSystem.Millimeter);

        /// <summary>
        /// Turns any value into a length through Settings.UILengthValue. For example " 2500 " is
        /// trimmed to "2500" and then parsed. Null, empty or blank input gives 0 without calling
        /// the parser.
        /// </summary>
        public static MeasuredValue GetUILengthValue(object o)
        {
            string str = string.Empty;
            if (o != null) str = o.ToString().Trim();
            double dlength = 0;
            if (!string.IsNullOrEmpty(str)) dlength = Parser.ParseDouble(str);

            return Settings.UILengthValue(dlength);
        }

        /// <summary>
        /// Default billet: 2700 by 2070, 16 thick, 15 wane on each side, and 50 by 50 scrap, all
        /// passed through Settings.UILengthValue. The first InitField call replaces this wane with
        /// the static sides.
        /// </summary>
        public static ISheetBillet InitMaterial()
        {
            return new CustomSheetBillet
            {
		_length                     = Settings.UILengthValue(2700),
		_width                      = Settings.UILengthValue(2070),
		Wane			    = new SheetWane(Settings.UILengthValue(15),Settings.UILengthValue(15),Settings.UILengthValue(15),Settings.UILengthValue(15)),
		_material = {
			_thickness             = Settings.UILengthValue(16),
			_isotropic              = false,
			_name                  = Strings.CustomMaterialString,
			_scrapLength           = Settings.UILengthValue(50),
			_scrapWidth            = Settings.UILengthValue(50),
			},
	    };
        }

        /// <summary>
        /// Resets the shared wane sides to 0 mm; call this before the fields of each billet.
        /// </summary>
        public static void InitWane()
        {
            rightWane = new MeasuredValue(0, MeasureSystem.Millimeter);
            topWane = new MeasuredValue(0, MeasureSystem.Millimeter);
            leftWane = new MeasuredValue(0, MeasureSystem.Millimeter);
            bottomWane = new MeasuredValue(0, MeasureSystem.Millimeter);
        }

        /// <summary>
        /// The i argument must be an Index constant from 0 to 10. Apart from Isotropic, a null val
        /// leaves the field unchanged.
        /// </summary>
        public static void InitField(ISheetBillet _billet, int i, object val)
        {
            CustomSheetBillet b = _billet as CustomSheetBillet;
            switch (i)
            {
                case Index.Isotropic:
                    b._material._isotropic = true;
                    // A null or blank value makes the material isotropic; any other text makes it
                    // non-isotropic.
                    if (val != null) b._material._isotropic = string.IsNullOrEmpty(val.ToString().Trim());
                    break;
                case Index.Name:
                    // A blank name keeps the existing name, such as the default from InitMaterial.
                    string material = val != null ? val.ToString().Trim() : string.Empty;
                    if (!string.IsNullOrEmpty(material)) b._material._name = material;
                    break;
                case Index.Length:
                    if (val != null) b._length = GetUILengthValue(val);
                    break;
                case Index.Width:
                    if (val != null) b._width = GetUILengthValue(val);
                    break;
                case Index.Thickness:
                    if (val != null) b._material._thickness = GetUILengthValue(val);
                    break;
                case Index.ScrapLength:
                    if (val != null) b._material._scrapLength = GetUILengthValue(val);
                    break;
                case Index.ScrapWidth:
                    if (val != null) b._material._scrapWidth = GetUILengthValue(val);
                    break;
                case Index.WaneBottom:
                    if (val != null) bottomWane = GetUILengthValue(val);
                    break;
                case Index.WaneTop:
                    if (val != null) topWane = GetUILengthValue(val);
                    break;
                case Index.WaneLeft:
                    if (val != null) leftWane = GetUILengthValue(val);
                    break;
                case Index.WaneRight:
                    if (val != null) rightWane = GetUILengthValue(val);
                    break;
                default:
                    // Any i outside the Index constants is rejected here, before the wane is
                    // rebuilt.
                    throw new ArithmeticException("Invalid argument in Read Material!");
            }

            // Runs after every field, not only wane fields, so the wane always mirrors the static
            // sides. The argument order is top, left, bottom, right.
            b.Wane = new SheetWane(topWane, leftWane, bottomWane, rightWane);
        }

        /// <summary>
        /// Column positions of the fields that InitField accepts.
        /// </summary>
        public static class Index
        {
            public const int Length = 0;
            public const int Width = 1;
            public const int Thickness = 2;
            public const int Isotropic = 3;
            public const int Name = 4;
            public const int ScrapLength = 5;
            public const int ScrapWidth = 6;
            public const int WaneLeft = 7;
            public const int WaneRight = 8;
            public const int WaneTop = 9;
            public const int WaneBottom = 10;
            /// <summary>
            /// Highest valid index, equal to WaneBottom.
            /// </summary>
            public const int IndexLast = 10;

        }
    }
}
