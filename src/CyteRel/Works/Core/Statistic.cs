/*
 * Collects dated values of type T under a name and a measure type, one record per AddNewRecord
 * call, kept in call order.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Core
{
	public class Statistic<T>
	{
		private readonly string _name;
		private readonly MeasureType _measure;

		private List<StatisticRecord> _records;

		public Statistic(string name, MeasureType measure)
		{
			_name = name;
			_measure = measure;
			_records = new List<StatisticRecord>();
		}

		public void AddNewRecord(DateTime date, T value)
		{
			_records.Add(new StatisticRecord(this, date, value));
		}

		#region StatisticRecord

		/// <summary>
		/// One collected value with its date and the statistic that created it. The constructor is
		/// internal, so records are made inside this assembly, here through AddNewRecord.
		/// </summary>
		public class StatisticRecord
		{
			#region Fields

			private T _value;
			private Statistic<T> _holder;
			private DateTime _collectionDate;
			private IUnique _tag;

			#endregion

			#region Constructors

			internal StatisticRecord(Statistic<T> holder, DateTime date, T value)
			{
				_holder = holder;
				_value = value;
				_collectionDate = date;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Optional tag object, null until it is set.
			/// </summary>
			public IUnique Tag
			{
				get { return _tag; }
				set { _tag = value; }
			}

			#endregion
		}

		#endregion
	}


}
