using System.Collections.Generic;
namespace ContBase
{
	/// <summary> Список маркеров.
	/// </summary>
	public class MarkerList : List<Marker>
	{
		/// <summary> Добавить в список новый маркер, если такого маркера в списке не было.<BR>
		/// </summary>
		public virtual Marker AddNewOnly(Marker marker)
		{
			// Returns the matching marker already stored, so callers should use the returned
			// instance.
			Marker m = findItem(marker);
			if (m != null)
			{
				return m;
			}
			Add(marker);
			return marker;
		}
		
		/// <summary>
		/// поиск маркера
		/// </summary>
		/// <param name="test"> проверяемый маркер</param>
		/// <returns> найденный маркер или null </returns>
		private Marker findItem(Marker test)
		{
			// A null marker is never found, so AddNewOnly appends it.
			if (test == null)
				return null;
			foreach (Marker m in this)
				{
					if (test.Equals(m))
					{
						return m;
					}
				}
			return null;
		}

	}
}
