#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using CyteRel.bCUT.Properties;

#endregion

namespace CyteRel.bCUT {
    internal static class DrawDashStyle {
        public class DashPattern {
            private readonly float[] _dashPattern;

            public DashPattern(float[] pattern) {
                _dashPattern = pattern;
            }

            public Pen CreatePen(bool screen) {
                Pen pen;

                // When PrintAsScreen is set, print pens also use the screen colour.
                pen = new Pen(screen || Settings.Default.PrintAsScreen ? 
                                Settings.Default.CutLineColorScreen : Settings.Default.CutLineColorPrint, 1);
                pen.DashPattern = _dashPattern;
                return pen;
            }
        }

        private static readonly List<DashPattern> _dashStyles;
        private static Pen[] _screenPens;
        private static Pen[] _printPens;

        static DrawDashStyle() {
            _dashStyles = new List<DashPattern>();
            // Dash and gap lengths are multiples of the pen width, so at width 1 this gives 5
            // units drawn and 2.5 units blank.
            _dashStyles.Add(new DashPattern(new float[] { 5.0f, 2.5f }));
            _dashStyles.Add(new DashPattern(new float[] { 5.0f, 2.5f, 1f, 2.5f }));
            _dashStyles.Add(new DashPattern(new float[] { 2f, 3f }));

            _screenPens = new Pen[_dashStyles.Count];
            _printPens = new Pen[_dashStyles.Count];
        }

        public static Pen FindSuitable(int number, bool screen) {
            int len = 0;

            // A number at or past the pattern count falls back to the first pattern.
            if (number < _dashStyles.Count)
                len = number;

            // Pens are created once and then shared. Later colour setting changes do not reach
            // them, and callers must not dispose them.
            if (_screenPens[len] == null) {
                _screenPens[len] = _dashStyles[len].CreatePen(true);
            }

            if (_printPens[len] == null) {
                _printPens[len] = _dashStyles[len].CreatePen(false);
            }

            return screen ? _screenPens[len] : _printPens[len];
        }
    }
}
