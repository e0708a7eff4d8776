using System;
using System.Diagnostics;

namespace CyteRel.Works.Core.Financial
{
	/// <summary>
	/// Стоимость.
	/// </summary>
	[DebuggerDisplay("Cost = {_value} {_currency.Name}")]
	public struct Cost
	{
		/// <summary>
		/// Единица измерения.
		/// </summary>
		private readonly Measures.IMeasureUnit _unit;

		/// <summary>
		/// Валюта.
		/// </summary>
		private readonly Currency _currency;

		/// <summary>
		/// Значение стоимости.
		/// </summary>
		private double _value;

		/// <summary>
		/// Описание.
		/// </summary>
		private string _description;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public Cost(double value, Currency currency, Measures.IMeasureUnit unit) : this(value, currency, unit, String.Empty) { }

		/// <summary>
		/// Конструктор.
		/// </summary>
		public Cost(double value, Currency currency, Measures.IMeasureUnit unit, string description)
		{
			// The value is stored as given; only the Value setter rejects negatives, so a negative
			// cost can still be built here.
			_value = value;
			_unit = unit;
			_currency = currency;
			_description = description;
		}

		/// <summary>
		/// Конструктор (копия значений другого экземпляра с заменой единицы измерения).
		/// </summary>
		/// <param name="cost">Исходный объект.</param>
		/// <param name="unit">Единица измерения для нового объекта.</param>
		public Cost(Cost cost, Measures.IMeasureUnit unit)
		{
			// Both casts throw InvalidCastException if either unit does not implement
			// IMeasureUnitImpl.
			var newUnit = (Measures.IMeasureUnitImpl)unit;
			var oldUnit = (Measures.IMeasureUnitImpl)cost._unit;
			// Scales by the ratio of dividers: with a new divider of 1000 and an old one of 1, a
			// value of 2.5 becomes 2500.
			_value = cost._value * (newUnit.Divider / oldUnit.Divider);
			// The unit kept is the unit passed in.
			_unit = unit;
			_currency = cost._currency;
			_description = cost._description;
		}

		/// <summary>
		/// Единица измерения.
		/// </summary>
		public Measures.IMeasureUnit Unit
		{
			get { return _unit; }
		}

		/// <summary>
		/// Валюта.
		/// </summary>
		public Currency Currency
		{
			get { return _currency; }
		}

		/// <summary>
		/// Стоимость.
		/// </summary>
		public double Value
		{
			get { return _value; }
			set
			{
				// Zero is accepted; only strictly negative values throw.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Cost value can not be less than zero.");
				}
				_value = value;
			}
		}

		/// <summary>
		/// Описание.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
	}
}
