/*
 * Evaluates an expression of numbers, '+', '-', '*', '/' and brackets by recursive descent.
 * ParseExpression adds and subtracts terms from GetOperand, which multiplies and divides factors
 * from GetDigit, and a '(' in GetDigit recurses back into ParseExpression. All of them share the
 * _pos cursor into _source, so each step resumes where the last one stopped. Errors are raised as
 * ArithmeticException and end as NaN plus the Error text.
 */
using System;
using System.Globalization;

namespace drarebex.ui {
    public class ArithmeticParser {

        /// <summary>
        /// Fixes '.' as the decimal separator so numbers parse the same under any current culture;
        /// Parse has already turned ',' into '.'.
        /// </summary>
        private static readonly NumberFormatInfo _nfo;
        private int _pos;
        private int _bracket;
        private string _source;

        private string _error;
        public string Error { get { return _error; } }

        static ArithmeticParser() {
            _nfo = new NumberFormatInfo();
            _nfo.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Null, empty or blank input gives NaN with Error empty. For "2+3*4", GetOperand takes 2
        /// and stops before '+', ParseExpression consumes the '+', and the next GetOperand returns
        /// 3*4=12, so the result is 14.
        /// </summary>
        public double Parse(string value) {
            double result = Double.NaN;
            _error = string.Empty;
            if (!string.IsNullOrEmpty(value)) {
                _source = value.Trim().Replace(',', '.');
                if (!string.IsNullOrEmpty(_source)) {
                    _pos = 0;
                    _bracket = 0;
                    _error = string.Empty;
                    try {
                        result = ParseExpression();
                        // Input left over after the top-level expression, such as the stray ')' in
                        // "2)", is reported at that position.
                        if (_pos < _source.Length) {
                            throw new ArithmeticException(string.Format(CyteRel.WinApp.Properties.Strings.InvalidExpressionError, _pos));
                        }
                    } catch (ArithmeticException ex) {
                        result = Double.NaN;
                        _error = ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Convert.ChangeType rounds to nearest for an integer T, so "7/2" gives 4 as an int. A
        /// failed parse throws with the Error text, which is empty for blank input.
        /// </summary>
        public T Parse<T>(string expression)
            where T : struct, IComparable<T>, IConvertible {
            var v = Parse(expression);
            if (!double.IsNaN(v)) {
                return (T)Convert.ChangeType(v, typeof(T));
            } else {
                throw new ArithmeticException(_error);
            }
        }

        private double ParseExpression() {

            double result = GetOperand();

            while (!IsEndOfExpression()) {
                int code = GetOperator(Code.ExprMask);
                switch (code) {
                // GetOperator skips whitespace first, so whitespace just before ')' or the end of
                // the input ends the loop here.
                case Code.Stop:
                    return result;
                case Code.Plus:
                    result += GetOperand();
                    break;
                case Code.Minus:
                    result -= GetOperand();
                    break;
                // Reached for a '(' right after an operand, or for an unknown character such as
                // the 'a' in "2a".
                default:
                    throw new ArithmeticException(string.Format(CyteRel.WinApp.Properties.Strings.MissedOperator, _pos));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns at the first operator other than '*' or '/' without consuming it, which leaves
        /// '+' and '-' for ParseExpression.
        /// </summary>
        private double GetOperand() {

            double result = GetDigit();

            while (!IsEndOfExpression()) {
                int code = GetOperator(Code.MultMask);
                switch (code) {
                case Code.Mult:
                    result *= GetDigit();
                    break;
                case Code.Div:
                    result /= GetDigit(true);
                    break;
                default:
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// ParentMask does not consume '+' or '-', but IsDigit accepts a sign only as the first
        /// character of the whole source, so "-3" parses and "2*-3" fails.
        /// </summary>
        private double GetDigit(bool checkZero = false) {
            double result = double.NaN;
            int code = GetOperator(Code.ParentMask);
            if (code == Code.OpenBracket) {
                _bracket++;
                result = ParseExpression();
                // ParseExpression returns only at the end of the input or at ')', so running out
                // of input here means the bracket was never closed.
                if (_pos >= _source.Length) {
                    throw new ArithmeticException(string.Format(CyteRel.WinApp.Properties.Strings.MissedClosingBracked, _pos));
                }
                if (_source[_pos] == ')') {
                    _bracket--;
                    _pos++;
                }
            } else {
                ReadWhitespace();
                int start = _pos;
                while (!IsEndOfExpression() && IsDigit()) {
                    _pos++;
                }

                bool res = double.TryParse(_source.Substring(start, _pos - start), NumberStyles.Float, _nfo, out result);

                if (!res) {
                    throw new ArithmeticException(string.Format(CyteRel.WinApp.Properties.Strings.InvalidExpressionError, start));
                }
            }
            if (checkZero && result == 0d) {
                throw new ArithmeticException(string.Format(CyteRel.WinApp.Properties.Strings.DivisionByZeroError, _pos));
            }
            return result;
        }

        /// <summary>
        /// A code is consumed only when all its bits are in the mask. ExprMask (0x3) takes codes 0
        /// to 3, MultMask (0x1) takes 0 and 1, and ParentMask (0x5) takes 0, 1, 4 and 5. Any other
        /// character gives None, and the end of the input or a ')' gives Stop.
        /// </summary>
        private int GetOperator(int mask) {
            ReadWhitespace();
            if (IsEndOfExpression()) {
                return Code.Stop;
            }
            // *|/|+|-|(|)
            int code = Code.Operators.IndexOf(_source[_pos]);
            if (code != Code.None) {
                if ((mask & code) == code) {
                    _pos++;
                }
            }
            return code;
        }

        private void ReadWhitespace() {
            while (!IsEndOfExpression() && Char.IsWhiteSpace(_source, _pos)) {
                _pos++;
            }
        }
        private bool IsEndOfExpression() {
            return _pos == _source.Length || _source[_pos] == ')';
        }
        private bool IsDigit() {
            return Char.IsDigit(_source, _pos) || _source[_pos] == '.' || (_pos == 0 && (_source[_pos] == '-' || _source[_pos] == '+'));
        }

        private static class Code {
            public const int Stop = -2;
            public const int None = -1;

            public const int Mult = 0; // *
            public const int Div = 1; // /			
            public const int Plus = 2; // +
            public const int Minus = 3; // -
            public const int OpenBracket = 4; // (
            public const int CloseBracket = 5; // )

            public const string Operators = "*/+-()";

            public const int MultMask = 0x1;
            public const int ExprMask = 0x3;
            public const int ParentMask = 0x5;
        }

        public static void SelfCheck() {
            new ArithmeticParser();
        }

    }
}
