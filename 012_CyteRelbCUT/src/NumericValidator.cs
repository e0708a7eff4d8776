using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CyteRel.bCUT
{
	/// <summary>
	/// Validator of a numeric grid cell: the typed text is an arithmetic expression, and range
	/// handlers may refuse the value it gives for the cell's row and column.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal abstract class NumericValidator<T> : CellValidator
		where T : struct, IComparable<T>, IConvertible
	{
		/// <summary>
		/// Handlers append any range message to error; non-empty text rejects the value.
		/// </summary>
		public delegate void ValidateRangesHandler(NumericValidator<T> validator, T value, StringBuilder error, int row, int column);

		protected bool _allowEmptyStrings;
		protected bool _hideZero;

		private T _currentValue;
		private readonly drarebex.ui.ArithmeticParser _expressionParser;

		public event ValidateRangesHandler ValidateRange;

		public NumericValidator()
		{
			_currentValue = default(T);
			_expressionParser = new drarebex.ui.ArithmeticParser();
		}

		public bool AllowEmpty
		{
			set { _allowEmptyStrings = value; }
		}

		public bool HideZero
		{
			set { _hideZero = value; }
		}

		/// <summary>
		/// Digits and the decimal separator start editing; shifted digits give symbols and do not.
		/// </summary>
		public override bool IsSuitableKey(KeyEventArgs keyEvent)
		{
			Keys keyCode = keyEvent.KeyCode;
			if ((keyCode >= Keys.D0 && keyCode <= Keys.D9) ||
				(keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9) ||
				keyCode == Keys.Decimal || keyCode == Keys.Oemcomma || keyCode == Keys.OemPeriod)
			{
				return !keyEvent.Shift;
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
			try
			{
				T value = _expressionParser.Parse<T>(valueText);
				if (ValidateRange != null)
				{
					StringBuilder strError = new StringBuilder();
					ValidateRange(this, value, strError, row, column);
					if (strError.Length > 0)
					{
						error = strError.ToString().Trim();
						return;
					}
				}
				// The value is kept only when every range check passes.
				_currentValue = value;
			}
			catch (OverflowException)
			{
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

		public override object DisplayValue
		{
			get
			{
				if (_hideZero && Value.CompareTo(NullValue) == 0)
					return null;
				return FormattedValue(Value);
			}
		}

		protected virtual object FormattedValue(T value)
		{
			return value;
		}

		/// <summary>
		/// Setting goes through the cell, so its text and error mark follow.
		/// </summary>
		public virtual T Value
		{
			get { return _currentValue; }
			set { Cell.TrySetValue(value); }
		}

		protected T ParsedValue
		{
			get { return _currentValue; }
		}

		protected abstract T NullValue { get; }
	}
}
