/*
 * A changeable two-field value type; Clone returns a boxed copy of the pair.
 */
using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Пара значений
	/// </summary>
	/// <typeparam name="T0">Первый параметр</typeparam>
	/// <typeparam name="T1">Второй параметр</typeparam>
	public struct Pair<T0, T1> : ICloneable
	{
		public T0 _first;
		public T1 _second;

		public Pair(T0 first, T1 second)
		{
			_first  = first;
			_second = second;
		}

		/// <summary>
		/// Fields are copied as they are, so members of reference type are shared with the source.
		/// </summary>
		public Pair(Pair<T0, T1> copy)
		{
			_first  = copy._first;
			_second = copy._second;
		}

		#region Реализация интерфейса ICloneable

		public object Clone()
		{
			return new Pair<T0, T1>(this);
		}

		#endregion
	}
}
