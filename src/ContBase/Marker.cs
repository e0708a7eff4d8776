using System;
namespace ContBase
{
	/// <summary> Маркер для контуров, обеспечивает маркировку контуров
	/// </summary>
	public class Marker:IEquatable<Marker>
	{
		/// <summary> точка задающая начало перехода к контуру присоединения.<BR>
		/// </summary>
		private double[] _point;
		/// <summary> маркер текущего контура.<BR>
		/// </summary>
		protected internal ContItemsList _contItems;
		
		/// <summary> Конструктор.<BR>
		/// </summary>
		public Marker(double[] point)
		{
			// Copies the first three coordinates so later changes to the caller's array do not
			// move the marker.
			_point = new double[]{point[0], point[1], point[2]};
			_contItems = new ContItemsList();
		}

		public virtual double[] getPoint()
		{
			return _point;
		}

        /// <summary>
        /// Matches points within 0.001; a null argument throws because obj._point is read.
        /// </summary>
        public bool Equals(Marker obj)
        {
            return ContUtil.compareVert(obj._point, _point, 0.001);
        }

    }
}
