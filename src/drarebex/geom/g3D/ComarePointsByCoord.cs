using System.Collections;
using System.Collections.Generic;
using Matrix;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Compares points by one coordinate.
	/// </summary>
	public class ComarePointsByCoord : IComparer<Point>
	{
        #region Parameters

        int m_idx = 0;
		Matrix.Tform m_CompareTform = null;
		bool m_inverseTform = false;

		public int CoordIndex
		{
			get { return m_idx; }
			set { m_idx = value; }
		}

		public Matrix.Tform CompareTform
		{
			get { return m_CompareTform; }
			set { m_CompareTform = value; }
		}
		public bool InverseTform
		{
			get { return m_inverseTform; }
			set { m_inverseTform = value; }
		}
		#endregion // Parameters
  
		#region IComparer Members

		/// <summary>
		/// Two points whose coordinate, taken after the optional transform, differs by at most
		/// 0.001 compare equal. This tolerance makes the ordering non-transitive: 0, 0.0008 and
		/// 0.0016 compare equal pairwise, but not end to end.
		/// </summary>
		public int Compare(Point pt1, Point pt2)
		{
			int ret = 0;

			double[] p1c = pt1.ToTriplet();
			double[] p2c = pt2.ToTriplet();

            if ((object)m_CompareTform != null)
            {
                // Transforms the triplet copies, so the points themselves are not changed.
                m_CompareTform.tformVector(p1c, p1c, m_inverseTform);
                m_CompareTform.tformVector(p2c, p2c, m_inverseTform);
            }

            if (!(System.Math.Abs(p1c[m_idx] - p2c[m_idx]) <= 0.001))
            {
                if (p1c[m_idx] > p2c[m_idx])
                    ret = 1;
                else
                    ret = -1;
            }
			return ret;
		}

		#endregion
	}
}
