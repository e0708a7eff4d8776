/*
 * Text helpers: one wraps a name in the Symbols.laquo and Symbols.raquo marks, the other formats a
 * number with a fixed count of decimals, optionally trimming trailing zeros.
 */
using System;

namespace CyteRel.Works.Core.Typography
{
	public static class Typography
	{
		public static string EnquoteString(string name)
        {
            return string.Format("{0}{1}{2}", Symbols.laquo, name, Symbols.raquo);
        }

        public static string FormatValue(double value, int tolerance, bool suppressZeroes)
        {
            // Lowers the decimal count while rounding to one fewer digit leaves the value
            // unchanged. For example, 2.50 with tolerance 3 survives rounding to 2 and to 1 digits
            // but becomes 2 at 0 digits, so it prints as 2.5.
            if (suppressZeroes)
            {
                value = Math.Round(value, tolerance);
                for (; tolerance > 0; tolerance--)
                    if (Math.Round(value, tolerance - 1) != value)
                        break;
            }

            switch (tolerance)
            {
                case 0:
                    return string.Format("{0:F0}", value);
                case 1:
                    return string.Format("{0:F1}", value);
                case 2:
                    return string.Format("{0:F2}", value);
                case 3:
                    return string.Format("{0:F3}", value);
                case 4:
                    return string.Format("{0:F4}", value);
                // Counts above 4 fall back to one decimal.
                default:
                    return string.Format("{0:F1}", value);
            }
        }
	}
}
