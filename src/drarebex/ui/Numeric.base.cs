/*
 * Generic numeric input model. TDV<T> keeps a saved value, the current accepted value and the last
 * attempted value, together with a check mode and two bounds. Text is parsed through an
 * INumeric<T>, and SetValue tests the result against the mode, records the attempt, and commits it
 * only when the test passes. It reports OutOfRange, ValidValue, or IsModified when current differs
 * from saved. Value setters call the base class's ResetValue, while mode and bound setters call
 * Update.
 */
using System;
using System.Drawing;

namespace drarebex.ui
{
    //
    //
    //                  *        TDV         - Typical Data Validator
    //
    //
    //

    public enum EV_MODE
    {
        /// <summary>
        /// EVI modes accept x inside lower..upper and EVO modes accept x outside it; L1/R1 make
        /// that end inclusive, L0/R0 exclusive. EVINF modes compare x with the lower bound only,
        /// and EVINF_NR accepts everything.
        /// </summary>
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
        EVINF_NR,
        /// <summary>
        /// Names the forms give to the lower-bound check (value not below the bound), to "above
        /// the bound" (EM_9991, ChangeByFocus) and to a closed interval (EV_POS_FLOAT).
        /// </summary>
        ABCDEN = EVINF_GE, EM_KEY_UP = EVINF_GE, EM_9999 = EVINF_GE, EM_ON_FOCUS_LOST = EVINF_GE,
        EV_MINIMUM = EVINF_GE, ERV_CLAMPED = EVINF_GE, EVM_WARNING_ABOVEMAX = EVINF_GE,
        MT_POSITIVE = EVINF_GE, MT_DIMENTINABLE = EVINF_GE, HUM = EVINF_GE, LINEAR = EVINF_GE, Double = EVINF_GE,
        EM_9991 = EVINF_GT, ChangeByFocus = EVINF_GT,
        EV_POS_FLOAT = EVI_L1R1
    }

    /// <summary>
    /// Implemented by CtrlEdit to pick text and background colours for a validation state.
    /// </summary>
    public interface ICtrlEditFormat
    {
        Color GetForegroundColor(TDVR result);
        Color GetBackgroundColor(TDVR result);
    }

    /// <summary>
    /// Implemented by UnNamedValueEditor to word the message for a mode, given the formatted bounds
    /// L and R.
    /// </summary>
    public interface IFormatMessage
    {
        string MsgText(EV_MODE ev, string L, string R, int precision);
    }

    /// <summary>
    /// TDV asks ReadyToParse first. If String2Value throws FormatException, TDV reports ParseError;
    /// if it throws OverflowException, TDV reports OutOfRange.
    /// </summary>
    public interface INumeric<T> where T : struct
    {
        bool ReadyToParse(string text, int precision);
        T String2Value(string text);
        string ValueToString(T value, int precision);
    }

    // модельний клас вводу даних типу Numeric

    public enum TDVR { ParseError, OutOfRange, ValidValue, IsModified, CompareBilletScrapError, EmptyValue,
        // Names the forms use: the state a designer stores, a rejected value, a parse error, an empty text.
        TDVR_VALID = ValidValue, DVR_VALID = ValidValue, DVR_OK = ValidValue, TDVR_View = ValidValue, TDVR_ENABLED = ValidValue,
        /// <summary>
        /// Declaration order matters: NumericTextBoxt tests State &lt; ValidValue to find
        /// ParseError and OutOfRange, so a member inserted ahead of ValidValue would change that
        /// test.
        /// </summary>
        TDVR_TRY = ValidValue, DATA_FORM = ValidValue, Default = ValidValue, Normal = ValidValue, normal = ValidValue, Editing = ValidValue,
        TDVR_INVALID = OutOfRange, Invalid = OutOfRange, failed = OutOfRange, VAL_RANGE = OutOfRange,
        VAL_WRONG = ParseError, TDVR_EMPTY = EmptyValue }
    public class TDV<T> : CNumberTDV where T : struct, IComparable<T>
    {
        private struct data
        {
            public INumeric<T> _impl;
            public T _vv;  // значення, введене користувачем
            public T _sv;  // збережене значення
            public T _ev;  // останні спроби введення (незалежно за умовами обмежень або без цих умов)
            public EV_MODE _mode;       // умова на введене значення

            public T _boundLower;
            public T _boundUpper;
        };
        private data _data;

        public TDV()
            : this(null)
        {
        }

        public TDV(INumeric<T> impl)
        {
            // With no implementation given, the one stored for typeof(T) in the base class's
            // _impls table is used.
            if (impl is null)
                impl = (INumeric<T>)_impls[typeof(T)];

            _data._impl = impl;

            // EVINF_NR accepts any value until Initialize or CheckMode sets a rule; saved, current
            // and both bounds start at default(T), which is 0 for double.
            _data._mode = EV_MODE.EVINF_NR;
            _data._vv                         =
            _data._sv                         =
            _data._boundLower                 =
            _data._boundUpper                 = Activator.CreateInstance<T>();
        }



        // ініціалізувати
        public void Initialize(T value, EV_MODE ev, T lf, T rg)
        {
            _data._sv = value;
            _data._vv = value;
            _data._mode = ev;

            _data._boundLower = lf;
            _data._boundUpper = rg;
            ResetValue();

        }

        /// <summary>
        /// Keeps the previous upper bound. UnNamedValueEditor calls Initialize(2, EVINF_GE, 0),
        /// which makes 2 both saved and current; a later attempt of -1 then gives OutOfRange, while
        /// 0 passes.
        /// </summary>
        public void Initialize(T value, EV_MODE ev, T lf)
        {
            _data._sv = value;
            _data._vv = value;
            _data._mode = ev;

            _data._boundLower = lf;
            ResetValue();
        }

        public void Initialize(T value)
        {
            _data._sv = value;
            _data._vv = value;
            // Resets the mode to EVINF_NR, so the bounds are kept but no longer checked.
            _data._mode = EV_MODE.EVINF_NR;

            ResetValue();
        }

        // властивості

        public T Initial
        {
            get
            {
                return _data._sv;
            }
            set
            {
                // Moves the saved value that IsModified compares against; Current is not touched.
                _data._sv = value;
                ResetValue();
            }
        }

        public T Current
        {
            get
            {
                return _data._vv;
            }
            set
            {
                _data._vv = value;
                ResetValue();
            }
        }

        public T Edit
        {
            get
            {
                // Last value passed to SetValue, even one that was rejected.
                return _data._ev;
            }
        }

        public EV_MODE CheckMode
        {
            get
            {
                return _data._mode;
            }
            set
            {
                // Mode and bound setters call Update, whereas Initialize and the value setters
                // call ResetValue.
                _data._mode = value;
                Update();
            }
        }

        public T LowerBound
        {
            get
            {
                return _data._boundLower;
            }
            set
            {
                _data._boundLower = value;
                Update();
            }
        }

        public T UpperBound
        {
            get
            {
                return _data._boundUpper;
            }
            set
            {
                _data._boundUpper = value;
                Update();
            }
        }

        // внутрішні методи

        // Скинути значення
        public void Reset(T uValue)
        {
            // Saved and current both take the new value, so IsModified is false afterwards.
            _data._vv = uValue;
            _data._sv = _data._vv;
            ResetValue();
        }

        // повернути збережене значення
        public void ClearChanges()
        {
            _data._vv = _data._sv;
            ResetValue();
        }

        // перевірити внесені зміни
        public override bool IsModified()
        {
            // For example, saved 2 and current 3 make this true.
            return _data._sv.CompareTo(_data._vv) != 0;
        }

        // отримати коментар
        public override string TooltipText()
        {
            return TooltipTextLR(_data._mode);
        }

        // що відносити до помилкового вводу - вирішує [INumeric<T>]
        protected override TDVR String2Value(string text)
        {
            // Text the implementation does not accept returns ParseError without touching the
            // current or attempted value.
            if (!_data._impl.ReadyToParse(text, _precision))
                return TDVR.ParseError;

            T x;
            try
            {
                x = _data._impl.String2Value(text);
            }
            catch (FormatException)
            {
                return TDVR.ParseError;
            }
            catch (OverflowException)
            {
                return TDVR.OutOfRange;
            }

            return SetValue(ref x);
        }

        public TDVR SetValue(ref T x)
        {
            bool cond;
            // Worked example with bounds 0 and 100: EVI_L1R1 accepts 100 (0 <= 100 and 100 <= 100)
            // and EVI_L0R0 rejects it. EVO_L0R0 accepts -5 and rejects 50.
            switch (_data._mode)
            {
                case EV_MODE.EVI_L0R0: cond = _data._boundLower.CompareTo(x) < 0 && x.CompareTo(_data._boundUpper) < 0;
                    break;
                case EV_MODE.EVI_L1R0: cond = _data._boundLower.CompareTo(x) <= 0 && x.CompareTo(_data._boundUpper) < 0;
                    break;
                case EV_MODE.EVI_L0R1: cond = _data._boundLower.CompareTo(x) < 0 && x.CompareTo(_data._boundUpper) <= 0;
                    break;
                case EV_MODE.EVI_L1R1: cond = _data._boundLower.CompareTo(x) <= 0 && x.CompareTo(_data._boundUpper) <= 0;
                    break;

                case EV_MODE.EVO_L0R0: cond = x.CompareTo(_data._boundLower) < 0 || _data._boundUpper.CompareTo(x) < 0;
                    break;
                case EV_MODE.EVO_L1R0: cond = x.CompareTo(_data._boundLower) <= 0 || _data._boundUpper.CompareTo(x) < 0;
                    break;
                case EV_MODE.EVO_L0R1: cond = x.CompareTo(_data._boundLower) < 0 || _data._boundUpper.CompareTo(x) <= 0;
                    break;
                case EV_MODE.EVO_L1R1: cond = x.CompareTo(_data._boundLower) <= 0 || _data._boundUpper.CompareTo(x) <= 0;
                    break;

                case EV_MODE.EVINF_NE: cond = x.CompareTo(_data._boundLower) != 0;
                    break;
                case EV_MODE.EVINF_LT: cond = x.CompareTo(_data._boundLower) < 0;
                    break;
                case EV_MODE.EVINF_LE: cond = x.CompareTo(_data._boundLower) <= 0;
                    break;
                case EV_MODE.EVINF_GT: cond = x.CompareTo(_data._boundLower) > 0;
                    break;
                case EV_MODE.EVINF_GE: cond = x.CompareTo(_data._boundLower) >= 0;
                    break;
                // EVINF_NR and any other value accept x unchecked.
                default: cond = true;
                    break;
            }
            // The attempt is recorded before the test, so Edit shows rejected input while Current
            // keeps the last accepted value.
            _data._ev = x;
            if (!cond)
            {
                return TDVR.OutOfRange;
            }

            // The committed value is then compared with the saved one: with saved 2, x = 2 gives
            // ValidValue and x = 3 gives IsModified.
            _data._vv = x;
            if (!IsModified())
            {
                return TDVR.ValidValue;
            }
            return TDVR.IsModified;
        }
        // перетворити значення в рядок
        // повертає рядок, що є перетворенням поточного контрольного значення
        public override string Value2String()
        {
            // Formats the current value with the base class's _precision; L2String and R2String
            // format the bounds the same way.
            return _data._impl.ValueToString(_data._vv, _precision);
        }

        protected override string L2String()
        {
            return _data._impl.ValueToString(_data._boundLower, _precision);
        }

        protected override string R2String()
        {
            return _data._impl.ValueToString(_data._boundUpper, _precision);
        }
    }
}
