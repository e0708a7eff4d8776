#region Using directives

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace CyteRel.bCUT {
    /// <summary>
    /// Fill styles of the cutting maps; the hatch settings (DetailHatchScreen and the like) and
    /// the hatch lists of the settings dialog hold a position in this list.
    /// </summary>
    internal static class Styles {
        public class FillStyle {
            private readonly HatchStyle _hatch;
            private readonly bool _solid;

            public FillStyle() {
                _solid = true;
            }

            public FillStyle(HatchStyle hatch) {
                _hatch = hatch;
            }

            public Brush CreateBrush(Color color) {
                if (_solid)
                    return new SolidBrush(color);
                return new HatchBrush(_hatch, color, Color.Transparent);
            }
        }

        private static readonly List<FillStyle> _styles;

        static Styles() {
            _styles = new List<FillStyle>();
            _styles.Add(new FillStyle());
            _styles.Add(new FillStyle(HatchStyle.Percent50));
            _styles.Add(new FillStyle(HatchStyle.ForwardDiagonal));
            _styles.Add(new FillStyle(HatchStyle.BackwardDiagonal));
            _styles.Add(new FillStyle(HatchStyle.Cross));
            _styles.Add(new FillStyle(HatchStyle.DiagonalCross));
            _styles.Add(new FillStyle(HatchStyle.Horizontal));
            _styles.Add(new FillStyle(HatchStyle.Vertical));
            _styles.Add(new FillStyle(HatchStyle.SmallGrid));
            _styles.Add(new FillStyle(HatchStyle.DottedDiamond));
        }

        /// <summary>
        /// A number outside the list falls back to the first (solid) style.
        /// </summary>
        public static FillStyle FindSuitable(int number) {
            if (number < 0 || number >= _styles.Count)
                number = 0;
            return _styles[number];
        }
    }
}
