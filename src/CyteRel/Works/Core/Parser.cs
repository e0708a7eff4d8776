/*
 * Parses numbers written with either a comma or a dot as the decimal separator by trying a Russian
 * culture first and a US culture second. Empty input gives 0 for doubles and -1 for ints.
 */
using System;
using System.Globalization;

namespace CyteRel.Works.Core
{
	public static class Parser
	{
		private static CultureInfo _ruLocale;
		private static CultureInfo _enLocale;

		static Parser()
		{
			_ruLocale = new CultureInfo("ru-RU");
			_enLocale = new CultureInfo("en-US");
			_ruLocale.NumberFormat.NumberDecimalSeparator = ",";
			_enLocale.NumberFormat.NumberDecimalSeparator = ".";
		}

		public static double ParseDouble(string s)
		{
			if (string.IsNullOrEmpty(s))
			    return 0;

			double result = 0.0;
			// Trying Russian first decides ambiguous input: "1,5" parses there as 1.5, while "2.5"
			// fails there and is then parsed as 2.5 by the US culture.
			if (double.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, _ruLocale, out result))
			    return result;

			if (double.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, _enLocale, out result))
			    return result;

			throw new FormatException("Некорректная запись числа.");
		}

		public static int ParseInt(string s)
		{
			double result = 0.0;

			// The cast truncates toward zero, so "3,7" gives 3.
			if (string.IsNullOrEmpty(s))
			    return -1;

			if (double.TryParse(s, NumberStyles.Number, _ruLocale, out result) ||
				double.TryParse(s, NumberStyles.Number, _enLocale, out result))
				return (int) result;

			throw new FormatException("Некорректная запись числа.");
		}
	}
}
