/*
 * Parses cell text as an arithmetic expression of numeric type T and keeps the last accepted
 * value. UpdateValue stores NullValue for empty text when empty input is allowed; otherwise
 * ParseExpression parses the text and lets ValidateRange handlers reject it by writing messages.
 * The Value setter goes through the owning cell so that parsing and display stay in step.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CyteRel.bCUT
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal abstract class NumericValidator<T> : CellValidator
						where T : struct, IComparable<T>, IConvertible
	{
		public delegate void ValidateRangesHandler(NumericValidator<T> validator, T value, StringBuilder error, int row, int column);

		[Obfuscation(Exclude = true)]
		protected bool _allowEmptyStrings;
		[Obfuscation(Exclude = true)]
		protected bool _hideZero;

		private T _currentValue;
		private drarebex.ui.ArithmeticParser _expressionParser;

		public event ValidateRangesHandler ValidateRange;

		public NumericValidator()
		{
			_currentValue = default(T);
			_allowEmptyStrings = false;
			_hideZero = false;
			_expressionParser = new drarebex.ui.ArithmeticParser();
		}

		public bool AllowEmpty
		{
			set
			{
				_allowEmptyStrings = value;
			}
		}

		public bool HideZero
		{
			set
			{
				_hideZero = value;
			}
		}

		/// <summary>
		/// Only main-row or keypad digits, the decimal key and comma start editing, and any of
		/// these pressed with Shift is rejected.
		/// </summary>
		public override bool IsSuitableKey(KeyEventArgs keyEvent)
		{
			Keys keyCode = keyEvent.KeyCode;

			if ((keyCode >= Keys.D0 && keyCode <= Keys.D9) ||
				 (keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9) ||
				 (keyCode == Keys.Decimal) || (keyCode == Keys.Oemcomma))
			{
				if (keyEvent.Shift) return false;
				return true;
			}
			return false;
		}
		
		public override void UpdateValue(string valueText, ref string error, ref string warning, int row, int column)
		{
			if (string.IsNullOrEmpty(valueText) && _allowEmptyStrings)
			{
				_currentValue = NullValue;
				return;
			}
			ParseExpression(valueText, ref error, ref warning, row, column);
			return;
		}

		public override object DisplayValue
		{
			get
			{
				// With HideZero set, a value equal to NullValue is shown as an empty cell.
				if (_hideZero)
				{
					if (Value.CompareTo(NullValue) == 0)
					{
						return null;
					}
				}
				return FormattedValue(Value);
			}
		}

		protected virtual object FormattedValue(T value)
		{
			return value;
		}

		public virtual T Value
		{
			get { return _currentValue; }
			// Cell must be set: the cell validates the value and updates its display, and only
			// then does the stored value change.
			set { Cell.TrySetValue(value); }
		}

		protected T ParsedValue
		{
			get { return _currentValue; }
		}

		protected abstract T NullValue { get; }

		public void SetInitialValue(T value)
		{
			_currentValue = value;
		}

		private void ParseExpression(string valueText, ref string error, ref string warning, int row, int column)
		{
			try
			{
				T value = _expressionParser.Parse<T>(valueText);

				if (ValidateRange != null)
				{
					StringBuilder strError = new StringBuilder();

					ValidateRange(this, value, strError, row, column);
					// Any text written by a handler rejects the value and leaves the previous one
					// stored.
					if (strError.Length > 0)
					{
						error = strError.ToString().Trim();
						return;
					}
				}
				_currentValue = value;
			}
			catch (OverflowException)
			{
				// OverflowException derives from ArithmeticException, so it has to be caught first
				// to get its own message.
				error = Properties.Strings.Error_NumberOverflow;
			}
			catch (ArithmeticException argEx)
			{
				error = argEx.Message;
			}
			catch (Exception)
			{
				error = Properties.Strings.Error_NotANumber;
			}
		}
	}
}
