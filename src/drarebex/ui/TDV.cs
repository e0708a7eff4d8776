/*
 * Tracks the validation state of a number typed into a text control. TDV records emptiness and a
 * TDVR state, leaves text-to-number conversion to subclasses through String2Value and
 * Value2String, and pushes results back through the attached INumericControl. CNumberTDV adds a
 * per-type table of check, parse and format helpers, a formatting precision, and one static
 * message formatter that all instances share for range tooltips.
 */
using CyteRel.WinApp.Properties;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace drarebex.ui {
    public abstract class TDV {

        bool _emptyIsValid;
        bool _empty;
        internal INumericControl _control;
        TDVR _state;

        /// <summary>
        /// A new value starts empty and in ParseError, and empty input is not allowed.
        /// </summary>
        public TDV() {
            _control = null;
            _state= TDVR.ParseError;
            _empty = true;
            _emptyIsValid = false;
        }

        public bool EmptyIsValid {
            get { return _emptyIsValid; }
        }

        /// <summary>
        /// Revalidates only when a control is attached and its Handle is non-zero; otherwise only
        /// the flag changes.
        /// </summary>
        public TDVR SetEmptyIsValid(bool valid) {
            if (_emptyIsValid != valid) {
                _emptyIsValid = valid;
                if (_control != null && _control.Handle!=IntPtr.Zero) {
                    _control.validate();
                }
            }
            return State;
        }

        public bool Empty {
            get { return _empty; }
        }

        #region state

        public TDVR State {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// EmptyValue and IsModified count as valid; only ParseError and OutOfRange do not.
        /// </summary>
        public bool Valid {
            get { return _state != TDVR.ParseError && _state!= TDVR.OutOfRange; }
        }
        #endregion

        public abstract String TooltipText();

        public abstract bool IsModified();

        #region TEXT <-> VALUE
        /// <summary>
        /// Null or "" becomes EmptyValue or ParseError depending on EmptyIsValid. Whitespace is not
        /// treated as empty and goes to String2Value.
        /// </summary>
        public TDVR ParseString(String text) {
            _state = TDVR.ParseError;
            _empty = String.IsNullOrEmpty(text);
            if (_empty) {
                _state = _emptyIsValid ? TDVR.EmptyValue : TDVR.ParseError;
            } else {
                _state = String2Value(text);
            }
            return _state;
        }

        protected abstract TDVR String2Value(String text);
        public abstract String Value2String();
        #endregion

        public string PrintValue() {
            return Value2String();
        }

        public void Update() {
            if (_control != null) {
                _control.validate();
            }
        }

        /// <summary>
        /// Rewrites the control's text from the stored value, then validates it; without a control
        /// nothing happens.
        /// </summary>
        public void ResetValue() {
            if (_control != null) {
                _control.Text = Value2String();
                _control.validate();
            }
        }

    }

    public abstract class CNumberTDV : TDV {

        #region int Format

        /// <summary>
        /// Static, so one formatter serves every instance of every numeric type; NamedValueEditor's
        /// default constructor assigns it.
        /// </summary>
        private static IFormatMessage _format;
        public static IFormatMessage Format {
            get { return _format; }
            set { _format = value; }
        }

        #endregion

        #region Loose string validate rx

        /// <summary>
        /// Shape checks that run before the real parse: an optionally signed integer, digits only,
        /// and a number with an optional '.' fraction that may be empty, as in "5.".
        /// </summary>
        private static readonly Regex _regexsi = new Regex(@"^[+-]?\d+$");
        private static readonly Regex _regexui = new Regex(@"^\d+$");
        private static readonly Regex _regexfp = new Regex(@"^[+-]?\d+(\.\d{0,})?$");
        #endregion

        #region Parser/Printer

        /// <summary>
        /// Keyed by numeric type; each value is a helper implementing INumeric&lt;T&gt; for that
        /// type and must be cast back to it.
        /// </summary>
        internal static readonly Dictionary<Type, object> _impls;

        static CNumberTDV() {
            _impls = new Dictionary<Type, object>();
            _impls.Add(typeof(sbyte), new helpersi<sbyte>(sbyte.Parse));
            _impls.Add(typeof(short), new helpersi<Int16>(Int16.Parse));
            _impls.Add(typeof(int), new helpersi<Int32>(Int32.Parse));
            _impls.Add(typeof(long), new helpersi<Int64>(Int64.Parse));
            _impls.Add(typeof(byte), new helpersi<byte>(byte.Parse));
            _impls.Add(typeof(UInt16), new helperui<UInt16>(UInt16.Parse));
            _impls.Add(typeof(UInt32), new helperui<UInt32>(UInt32.Parse));
            _impls.Add(typeof(UInt64), new helperui<UInt64>(UInt64.Parse));
            _impls.Add(typeof(Single), new helperfp<float>(s2flt));
            _impls.Add(typeof(Double), new helperfp<double>(s2dbl));
        }

        private delegate T parse<T>(string text) where T : struct;

        private class helpersi<T> : INumeric<T> where T : struct {
            private parse<T> _parse;
            public helpersi(parse<T> parse) {
                _parse = parse;
            }

            bool INumeric<T>.ReadyToParse(String text, int precision) {
                return _regexsi.IsMatch(text); ;
            }

            /// <summary>
            /// The integer helpers ignore precision.
            /// </summary>
            string INumeric<T>.ValueToString(T value, int precision) {
                return value.ToString();
            }
            T INumeric<T>.String2Value(String text) {
                return _parse(text);
            }
        }
        private class helperui<T> : INumeric<T> where T : struct {
            private parse<T> _parse;
            public helperui(parse<T> parse) {
                _parse = parse;
            }

            bool INumeric<T>.ReadyToParse(String text, int precision) {
                return _regexui.IsMatch(text); ;
            }

            string INumeric<T>.ValueToString(T value, int precision) {
                return value.ToString();
            }
            T INumeric<T>.String2Value(String text) {
                return _parse(text);
            }
        }

        private class helperfp<T> : INumeric<T> where T : struct, IFormattable {
            private parse<T> _parse;
            public helperfp(parse<T> parse) {
                _parse = parse;
            }

            /// <summary>
            /// Group 1 is the fraction including its '.', so with precision 2, "1.23" passes
            /// (length 3) and "1.234" fails (length 4).
            /// </summary>
            bool INumeric<T>.ReadyToParse(String text, int precision) {
                Match m = _regexfp.Match(text);
                // min 1 digit group, avoid to big fractional part
                return m.Groups.Count >= 1 && !(m.Groups[1].Length > precision + 1);
            }

            /// <summary>
            /// Fixed-point formatting with precision decimals, so 3.14159 at precision 2 gives
            /// "3.14"; the null provider means current-culture formatting.
            /// </summary>
            string INumeric<T>.ValueToString(T value, int precision) {
                return value.ToString("F" + precision.ToString(), null);
            }
            T INumeric<T>.String2Value(String text) {
                return _parse(text);
            }
        }

        internal static float s2flt(string s) {
            return (float)CyteRel.Works.Core.Parser.ParseDouble(s);
        }

        public static double s2dbl(string s) {
            return CyteRel.Works.Core.Parser.ParseDouble(s);
        }


        #endregion

        protected int _precision;
        public int precision {
            get { return _precision; }
            set {
                // Only 0 to 99 are accepted; any other value throws and the old precision stays.
                if (0 > value || value > 99) {
                    throw new ArgumentOutOfRangeException("GetValue must be in [0..99] range.");
                }
                _precision = value;
            }
        }

        protected abstract String L2String();
        protected abstract String R2String();

        /// <summary>
        /// Returns an empty string until a Format has been assigned.
        /// </summary>
        protected String TooltipTextLR(EV_MODE ev) {
            if (_format != null) {
                return _format.MsgText(ev, L2String(), R2String(), _precision);
            }
            return string.Empty;
        }
    }
}
