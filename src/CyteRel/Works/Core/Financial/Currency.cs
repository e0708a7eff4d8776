using System;
using System.ComponentModel;

namespace CyteRel.Works.Core.Financial
{
	/// <summary>
	/// Валюта.
	/// </summary>
	public class Currency : NamedUniqueObject, IEquatable<Currency>, IEditableObject
	{
		private string _shortName;

		private string _ISOLetterCode;

		private string _ISONumberCode;

		private string _sign;

		private uint _digits;

		private string _percentName;

		private string _percentShortName;

		private string _percentSign;

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public Currency() { }

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="id">Уникальный идентификатор валюты.</param>
		/// <param name="name">Наименование валюты.</param>
		/// <param name="shortName">Сокращённое наименование валюты.</param>
		/// <param name="sign">Условное обозначение валюты.</param>
		/// <param name="ISOLetterCode">Буквенный код валюты.</param>
		/// <param name="ISONumberCode">Цифровой код валюты.</param>
		/// <param name="digits">Количество остаточных разрядов дробного значения.</param>
		/// <param name="percentName">Наименование процентов валюты.</param>
		/// <param name="percentShortName">укороченное наименование процентов валюты.</param>
		/// <param name="percentSign">Знак процентов валюты.</param>
		public Currency(Guid id, string name, string shortName, string sign, string ISOLetterCode, string ISONumberCode, uint digits, string percentName, string percentShortName, string percentSign) : base(name, id)
		{
			_shortName = shortName;
			_sign = sign;
			_ISOLetterCode = ISOLetterCode;
			_ISONumberCode = ISONumberCode;
			_digits = digits;
			_percentName = percentName;
			_percentShortName = percentShortName;
			_percentSign = percentSign;
		}

		/// <summary>
		/// Наименование валюты.
		/// </summary>
		public string FullName
		{
			get { return this.Name; }
			// The full name is the inherited Name, so changing it goes through SetName.
			set { SetName(value); }
		}

		/// <summary>
		/// Сокращённое наименование валюты.
		/// </summary>
		public string ShortName
		{
			get { return _shortName; }
			set { _shortName = value; }
		}

		/// <summary>
		/// Буквенный код валюты.
		/// </summary>
		public string ISOLetterCode
		{
			get { return _ISOLetterCode; }
			set { _ISOLetterCode = value; }
		}

		/// <summary>
		/// Цифровой код валюты.
		/// </summary>
		public string ISONumberCode
		{
			get { return _ISONumberCode; }
			set { _ISONumberCode = value; }
		}

		/// <summary>
		/// Условное обозначение валюты.
		/// </summary>
		public string Sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		/// <summary>
		/// Количество остаточных разрядов дробного значения.
		/// </summary>
		public uint Digits
		{
			get { return _digits; }
			set { _digits = value; }
		}

		/// <summary>
		/// Словесное обозначение процентов валюты (прописью).
		/// </summary>
		public string PercentName
		{
			get { return _percentName; }
			set { _percentName = value; }
		}

		/// <summary>
		/// Укороченное словесное обозначение процентов валюты (прописью).
		/// </summary>
		public string PercentShortName
		{
			get { return _percentShortName; }
			set { _percentShortName = value; }
		}

		/// <summary>
		/// Цифровое обозначение процентов валюты.
		/// </summary>
		public string PercentSign
		{
			get { return _percentSign; }
			set { _percentSign = value; }
		}

		public bool Equals(Currency other)
		{
			// The base comparison on the INamed part runs first, so differing names or ids end the
			// check before any field is compared.
			if (!base.Equals((INamed)other))
			{
				return false;
			}
			// Every descriptive field must match, including both percent names and the sign, for
			// two currencies to be equal.
			return _shortName == other._shortName && _sign == other._sign && _ISOLetterCode == other._ISOLetterCode && _ISONumberCode == other._ISONumberCode && _digits == other._digits && _percentName == other._percentName && _percentSign == other._percentSign && _shortName == other._shortName && _percentShortName == other._percentShortName;
		}

		/// <summary>
		/// The IEditableObject members are empty, so CancelEdit does not roll back changes made
		/// through the setters.
		/// </summary>
		public void BeginEdit() { }

		public void CancelEdit() { }

		public void EndEdit() { }
	}
}
