/*
 * TDV<T> keeps an externally supplied initial value, the current accepted value, the last edited
 * candidate, a check mode and two bounds. Text from the control passes through String2Value: the
 * helper's ReadyToParse filter, then parsing, then SetValue. SetValue tests the candidate against
 * the bounds for the mode and keeps it only if it passes. IsModified compares current with
 * initial, and ClearChanges copies initial back into current. Every setter then calls the base
 * class's ResetValue or Update.
 */
using System;

using CyteRel.Works.Core;

namespace CyteRel.WinApp
{
	public interface INumeric<T> where T : struct
	{
		//Test if text ready to converting.
		bool ReadyToParse(string text, int precision);
		//Convert string into value.
		T String2Value(string text);
		//Convert value into string, using current precision.
		string ValueToString(T value, int precision);
	}
    /// <summary>
    /// EVI modes require the value inside the bounds and EVO modes outside them; L1/R1 make the
    /// lower or upper bound inclusive and L0/R0 exclusive. EVINF modes compare only against the
    /// lower bound, and EVINF_NR accepts any value.
    /// </summary>
    public enum EV_MODE
    {
        EVI_L0R0,
        EVI_L1R0,
        EVI_L0R1,
        EVI_L1R1,
        EVO_L0R0,
        EVO_L1R0,
        EVO_L0R1,
        EVO_L1R1,
        EVINF_NE,
        EVINF_LT,
        EVINF_LE,
        EVINF_GT,
        EVINF_GE,
        EVINF_NR
    };
	public class TDV<T> : CNumberTDV where T : struct, IComparable<T>
	{
		/// <summary>
		/// _vv is the current accepted value, _sv the initial one, and _ev the last candidate given
		/// to SetValue, kept even when it was rejected.
		/// </summary>
		private struct data
		{
			public INumeric<T> _impl;
			public T _vv, _sv, _ev;
			public EV_MODE _mode;
			public T _boundLower, _boundUpper;
		};
		private data _data;

		public TDV() : this(null) { }
		public TDV(INumeric<T> impl)
		{
			if (impl == null)
				impl = (INumeric<T>)_impls[typeof(T)];

			_data._impl = impl;
			// A new instance starts with no range check and every value at default(T).
			_data._mode = EV_MODE.EVINF_NR;
			_data._vv = _data._sv = _data._boundLower = _data._boundUpper = default(T);
		}
		public void Initialize(T value, EV_MODE ev, T lf, T rg) { _data._sv = _data._vv = value; _data._mode = ev; _data._boundLower = lf; _data._boundUpper = rg; ResetValue(); }
		/// <summary>
		/// This overload leaves the upper bound as it was.
		/// </summary>
		public void Initialize(T value, EV_MODE ev, T lf) { _data._sv = _data._vv = value; _data._mode = ev; _data._boundLower = lf; ResetValue(); }
		/// <summary>
		/// The bounds stay as they were but go unused, because EVINF_NR accepts everything.
		/// </summary>
		public void Initialize(T value) { _data._sv = _data._vv = value; _data._mode = EV_MODE.EVINF_NR; ResetValue(); }

		/*
		   Специфика ведения редактируемого в ClientDC объекта:
			- получаемое извне значение зафиксировано и не может меняться до поступления нового внешнего значения;
			  поэтому доверяем компилятору по части оптимизации: отдельно реализованное свойство Initial в C# и ссылку вместо копии;
			- может задаваться (напрямую или в процессе конвертирования строки).
		  Установка текущего значения при конвертировании строки:
			- строка не содержит неприемлемых символов;				// ==> invase ==> reset значения в обоих слагаемых
			- текущее значение в границах;
			- текущее значение сменило свое значение.
		  Для свойства Current специфическая проверка не нужна.
		*/

		public T Initial { get => _data._sv; set { _data._sv = value; ResetValue(); } }
		public T Current { get => _data._vv; set { _data._vv = value; ResetValue(); } }
		public T Edit { get => _data._ev; }
		public EV_MODE CheckMode { get => _data._mode; set { _data._mode = value; Update(); } }
		public T LowerBound { get => _data._boundLower; set { _data._boundLower = value; Update(); } }
		public T UpperBound { get => _data._boundUpper; set { _data._boundUpper = value; Update(); } }

		/// <summary>
		/// Current and initial are set to the same value, so IsModified is false afterwards.
		/// </summary>
		public void Reset(T uValue) { _data._vv = uValue; _data._sv = _data._vv; ResetValue(); }
		public void ClearChanges() { _data._vv = _data._sv; ResetValue(); }
		public override bool IsModified() { return _data._sv.CompareTo(_data._vv) != 0; }
		public override string TooltipText() { return TooltipTextLR(_data._mode); }

		protected override TDVR String2Value(string text)
		{
			// The pattern rejects text before parsing, so "1e5" becomes ParseError and never
			// reaches the parser.
			if (!_data._impl.ReadyToParse(text, _precision))
				return TDVR.ParseError;

			T v;
			try
			{
				v = _data._impl.String2Value(text);
			}
			catch (FormatException)
			{
				return TDVR.ParseError;
			}
			catch (OverflowException)
			{
				// Text that is well formed but too large for T, such as "300" for sbyte, counts as
				// out of range, not as a parse error.
				return TDVR.OutOfRange;
			}
			return SetValue(ref v);
		}
		public TDVR SetValue(ref T x)
		{
			bool ret;
			switch (_data._mode)
			{
				// With lower 0 and upper 10, EVI_L1R0 accepts 0 and 9 but rejects 10.
				case EV_MODE.EVI_L0R0: ret = _data._boundLower.CompareTo(x) < 0 && x.CompareTo(_data._boundUpper) < 0; break;
				case EV_MODE.EVI_L1R0: ret = _data._boundLower.CompareTo(x) <= 0 && x.CompareTo(_data._boundUpper) < 0; break;
				case EV_MODE.EVI_L0R1: ret = _data._boundLower.CompareTo(x) < 0 && x.CompareTo(_data._boundUpper) <= 0; break;
				case EV_MODE.EVI_L1R1: ret = _data._boundLower.CompareTo(x) <= 0 && x.CompareTo(_data._boundUpper) <= 0; break;
				case EV_MODE.EVO_L0R0: ret = x.CompareTo(_data._boundLower) < 0 || _data._boundUpper.CompareTo(x) < 0; break;
				case EV_MODE.EVO_L1R0: ret = x.CompareTo(_data._boundLower) <= 0 || _data._boundUpper.CompareTo(x) < 0; break;
				case EV_MODE.EVO_L0R1: ret = x.CompareTo(_data._boundLower) < 0 || _data._boundUpper.CompareTo(x) <= 0; break;
				case EV_MODE.EVO_L1R1: ret = x.CompareTo(_data._boundLower) <= 0 || _data._boundUpper.CompareTo(x) <= 0; break;
				case EV_MODE.EVINF_NE: ret = x.CompareTo(_data._boundLower) != 0; break;
				case EV_MODE.EVINF_LT: ret = x.CompareTo(_data._boundLower) < 0; break;
				case EV_MODE.EVINF_LE: ret = x.CompareTo(_data._boundLower) <= 0; break;
				case EV_MODE.EVINF_GT: ret = x.CompareTo(_data._boundLower) > 0; break;
				case EV_MODE.EVINF_GE: ret = x.CompareTo(_data._boundLower) >= 0; break;
				default: ret = true; break;
			}

			// The candidate is stored before the check, so Edit also shows input that was
			// rejected.
			_data._ev = x;
			if (!ret)
				return TDVR.OutOfRange;

			// After acceptance the result is ValidValue if the value equals the initial one,
			// otherwise IsModified.
			_data._vv = x;
			if (!IsModified())
				return TDVR.ValidValue;

			return TDVR.IsModified;
		}

		public override string Value2String() { return _data._impl.ValueToString(_data._vv, _precision); }
		protected override string L2String() { return _data._impl.ValueToString(_data._boundLower, _precision); }
		protected override string R2String() { return _data._impl.ValueToString(_data._boundUpper, _precision); }

	}

}
