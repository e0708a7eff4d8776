/*
 * Holds a currency's display data (short name, sign, ISO letter and number codes, digit count, and
 * the names and sign of its percent unit) on top of a named unique object whose name and id live
 * in the base class. The full name is the base name, and equality is left entirely to the base
 * class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Базовый класс для финансовых расчетов.
	/// </summary>
	[NamedStorage ( "Currency" )]
	[Guid ( "639D7EFA-470F-431b-8537-D3E0D6A7046B" )]
	public class Currency : NamedUniqueObject, IEquatable< Currency >
		, IEditableObject
	{
		#region Конструктор
		/// <summary>
		/// Создать валюту.
		/// </summary>
		public Currency ( )
		{
		}

		/// <summary>
		/// The name and id go to the base constructor in that order; the other values are stored
		/// unchanged, with no checks for null or empty strings.
		/// </summary>
		public Currency ( Guid id, string name, string shortName, string sign,
			string ISOLetterCode, string ISONumberCode, uint digits,
			string percentName, string percentShortName, string percentSign ) :
			base ( name, id )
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

		#endregion
		#region Свойства

		/// <summary>
		/// Has no field of its own: reading returns the base Name, and writing goes through
		/// SetName.
		/// </summary>
		public string FullName
		{
			get { return Name; }
			set { SetName ( value ); }
		}

		public string ShortName
		{
			get { return _shortName; }
			set { _shortName = value; }
		}

		public string ISOLetterCode
		{
			get { return _ISOLetterCode; }
			set { _ISOLetterCode = value; }
		}

		public string ISONumberCode
		{
			get { return _ISONumberCode; }
			set { _ISONumberCode = value; }
		}

		public string Sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		public UInt32 Digits
		{
			get { return _digits; }
			set { _digits = value; }
		}

		public string PercentName
		{
			get { return _percentName; }
			set { _percentName = value; }
		}

		public string PercentShortName
		{
			get { return _percentShortName; }
			set { _percentShortName = value; }
		}

		public string PercentSign
		{
			get { return _percentSign; }
			set { _percentSign = value; }
		}

		#endregion
		#region Переменные

		private String _shortName;
		private String _ISOLetterCode;
		private String _ISONumberCode;
		private String _sign;
		private UInt32 _digits;
		private String _percentName;
		private String _percentShortName;
		private String _percentSign;

		#endregion
		#region IEquatable< Currency > Members

		/// <summary>
		/// The INamed cast selects the base overload, so none of the fields declared here take part
		/// in the comparison. Two currencies with equal base identity but different ISO codes still
		/// compare equal.
		/// </summary>
		public bool Equals ( Currency other )
		{
			if ( base.Equals ( ( INamed ) other ) )
			{ return true; }
			return false;
		}

		#endregion

		/// <summary>
		/// Реализация интерфейса IEditableObject
		/// </summary>
		public void BeginEdit ( )
		{
		}

		/// <summary>
		/// Реализация интерфейса IEditableObject
		/// </summary>
		public void CancelEdit ( )
		{
		}

		/// <summary>
		/// Реализация интерфейса IEditableObject
		/// </summary>
		public void EndEdit ( )
		{
		}
	}
}
