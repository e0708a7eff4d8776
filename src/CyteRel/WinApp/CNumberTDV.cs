/*
 * CNumberTDV is the non-generic base for edited numbers. Its static constructor fills _impls with
 * one parse/format helper for each supported primitive type, and TDV<T> uses that helper when it
 * is given none. Signed and unsigned helpers check the text against a digits-only pattern and
 * format with ToString(). The float and double helpers also cap the number of fraction digits at
 * the precision and format in fixed-point notation. A single static IFormatMessage, shared by
 * every instance, builds the tooltip from the check mode and the bounds that derived classes
 * render as text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using CyteRel.Works.Core;
using System.Windows.Forms;

namespace CyteRel.WinApp
{
	public abstract class CNumberTDV : TDV
	{
		protected abstract string L2String();
		protected abstract string R2String();

		/// <summary>
		/// The formatter is static, so assigning it changes the tooltip text for every instance at
		/// once.
		/// </summary>
		public static IFormatMessage Format { get => _format; set => _format = value; }
		protected string TooltipTextLR(EV_MODE ev)
		{
			if (_format != null)
				return _format.MsgText(ev, L2String(), R2String(), _precision);

			return string.Empty;
		}

		private static IFormatMessage _format = null;		//static shared

		private static Regex _regexsi = new Regex(@"^[+-]?\d+$");
		private static Regex _regexui = new Regex(@"^\d+$");
		/// <summary>
		/// An optional sign, then digits, then an optional dot with any number of digits; "-3." and
		/// "2.50" match, ".5" does not.
		/// </summary>
		private static Regex _regexfp = new Regex(@"^[+-]?\d+(\.\d{0,})?$");
		/// <summary>
		/// Each key is paired with an INumeric&lt;T&gt; of the same T, and the cast in the
		/// TDV&lt;T&gt; constructor depends on that pairing.
		/// </summary>
		internal static Dictionary<Type, object> _impls = new Dictionary<Type, object>();
        protected int _precision;

        delegate T parse<T>(string text) where T : struct;

		class helpersi<T> : INumeric<T> where T : struct
		{
			private parse<T> _parse;
			public helpersi(parse<T> parse) => _parse = parse;
			bool INumeric<T>.ReadyToParse(string text, int precision) => _regexsi.IsMatch(text);
			string INumeric<T>.ValueToString(T value, int precision) => value.ToString();
			T INumeric<T>.String2Value(string text) => _parse(text);
		}
		class helperui<T> : INumeric<T> where T : struct
		{
			private parse<T> _parse;
			public helperui(parse<T> parse) => _parse = parse;
			bool INumeric<T>.ReadyToParse(string text, int precision) => _regexui.IsMatch(text);
			string INumeric<T>.ValueToString(T value, int precision) => value.ToString();
			T INumeric<T>.String2Value(string text) => _parse(text);
		}
		class helperfp<T> : INumeric<T> where T : struct, IFormattable
		{
			private parse<T> _parse;
			public helperfp(parse<T> parse) => _parse = parse;
			bool INumeric<T>.ReadyToParse(string text, int precision)
			{
				Match m = _regexfp.Match(text);
				// Groups[1] is the dot plus its fraction digits, so with precision 2 "1.25"
				// (length 3) passes and "1.250" (length 4) does not.
				return m.Groups.Count >= 1 && m.Groups[1].Length <= precision + 1;
			}
			/// <summary>
			/// Precision 2 gives the format "F2", so 3.14159 becomes "3.14"; a null provider uses
			/// the current culture.
			/// </summary>
			string INumeric<T>.ValueToString(T value, int precision) => value.ToString("F" + precision, null);
			T INumeric<T>.String2Value(string text) => _parse(text);
		}
		/// <summary>
		/// Types missing from this table, such as decimal, have no default helper, so a
		/// TDV&lt;T&gt; for them must be given one explicitly.
		/// </summary>
		static CNumberTDV()
		{
			_impls.Add(typeof(sbyte), new helpersi<sbyte>(sbyte.Parse));
			_impls.Add(typeof(short), new helpersi<short>(short.Parse));
			_impls.Add(typeof(int), new helpersi<int>(int.Parse));
			_impls.Add(typeof(long), new helpersi<long>(long.Parse));
			_impls.Add(typeof(byte), new helpersi<byte>(byte.Parse));
			_impls.Add(typeof(ushort), new helperui<ushort>(ushort.Parse));
			_impls.Add(typeof(uint), new helperui<uint>(uint.Parse));
			_impls.Add(typeof(ulong), new helperui<ulong>(ulong.Parse));
			_impls.Add(typeof(float), new helperfp<float>(s2flt));
			_impls.Add(typeof(double), new helperfp<double>(s2dbl));
		}

		public int precision
		{
			get => _precision;
			set
			{
				// Only 0 to 99 inclusive is accepted, and on a throw the old precision is kept.
				if (0 > value || value > 99)
					throw new ArgumentOutOfRangeException("GetValue must be in [0..99] range.");

				_precision = value;
			}
		}
		/// <summary>
		/// A float is parsed as a double and then narrowed.
		/// </summary>
		internal static float s2flt(string s) => (float)Parser.ParseDouble(s);
		public static double s2dbl(string s) => Parser.ParseDouble(s);
    }

}
