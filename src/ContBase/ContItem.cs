using Matrix;

namespace ContBase
{
	/// <summary>
	/// Base of all contour elements; points are stored as flat arrays of x, y, z triples.
	/// </summary>
	public abstract class ContItem
	{
		protected internal double[] m_first = null;
		protected internal double[] m_last = null;
		// vertex of item
		protected internal double[] m_body = null;
		/// <summary>
		/// contour line width
		/// </summary>
		protected internal double _lineWidth;
		protected internal MarkerList m_markerList;
		internal bool m_ZeroZ = true;
		protected internal double m_angleDelta3D;
		protected internal int m_type;
		protected internal double[] m_low_bound = null;
		protected internal double[] m_high_bound = null;
		private object m_attachedObj = null;
		private int m_objID = -1;

		// object ID for extracting functions
		public int ObjID
		{
			get { return m_objID; }
			set { m_objID = value; }
		}

		/// <summary>
		/// return contour vertex table
		/// </summary>
		/// <returns> array of vertex </returns>
		public abstract double[] getShape();
		public abstract double[] getVisibleShape();
		public abstract bool readItem(drarebex.util.IDataStream ms);
		public abstract void writeItem(drarebex.util.IDataStream ms);

		public double[] FirstPoint
		{
			get { return m_first; }
		}

		public double[] LastPoint
		{
			get { return m_last; }
		}

		/// <summary>
		/// move vertex
		/// </summary>
		/// <param name="shift"> array 3x1 of shift value </param>
		public abstract void shift(double[] shift);

		/// <summary>
		/// return cope of this object
		/// </summary>
		/// <returns> new object </returns>
		public abstract ContItem copy();

		/// <summary>
		/// return vector of tangent direction
		/// </summary>
		/// <param name="begin"> true if tangent at starting point, false for end </param>
		/// <returns> array 3x1 </returns>
		public abstract double[] tangent(bool begin);

		/// <summary>
		/// get contour length
		/// </summary>
		/// <returns> contour length </returns>
		public abstract double getPerimeter();

		/// <summary>
		/// get array of halt item's reference points
		/// </summary>
		/// <returns></returns>
		public abstract double[] getReferencesPoints();

		/// <summary>
		/// create new item on bases of reference points
		/// array will be changed after that
		/// </summary>
		/// <param name="refP"> reference point array </param>
		/// <returns> new item </returns>
		public abstract ContItem createItem(double[] refP);

		// transformation
		public abstract void transform(Tform tf);
		public abstract void scale(double[] basePoint, double scale);
		public abstract void mirrorX(double[] basePoint);

		protected internal virtual void mirrorPointX(double[] point, double[] basePoint)
		{
			point[0] = (2 * basePoint[0] - point[0]);
		}

		protected internal virtual void mirrorBodyX(double[] basePoint)
		{
			if (m_body == null)
				return;

			// Any trailing values that do not make a whole triple are left as they are.
			int qty = m_body.Length / 3;
			double[] vert = new double[3];
			for (int j = 0; j < qty; j++)
			{
				Vectmatr.vectCopy(vert, m_body, 0, j * 3);
				mirrorPointX(vert, basePoint);
				Vectmatr.vectCopy(m_body, vert, j * 3, 0);
			}

			// First and last points are separate arrays from the body, so they are mirrored on
			// their own.
			if (m_first != null)
				mirrorPointX(m_first, basePoint);
			if (m_last != null)
				mirrorPointX(m_last, basePoint);
		}

		/// <summary>
		/// scale object relative to the given point
		/// </summary>
		protected internal virtual void scalePoint(double[] point, double[] basePoint, double scale)
		{
			// Moves the point along its line from base: base + (point - base) * scale. With base
			// (1,0,0), point (3,0,0) and scale 2, the result is (5,0,0).
			double[] vect = Vectmatr.Vsub(point, basePoint);
			Vectmatr.vectMulconst(vect, scale);
			vect = Vectmatr.Vsum(vect, basePoint);
			Vectmatr.vectCopy(point, vect);
		}

		protected internal virtual void scaleBody(double[] basePoint, double scale)
		{
			if (m_body == null)
				return;

			int qty = m_body.Length / 3;
			double[] vert = new double[3];
			for (int j = 0; j < qty; j++)
			{
				Vectmatr.vectCopy(vert, m_body, 0, j * 3);
				scalePoint(vert, basePoint, scale);
				Vectmatr.vectCopy(m_body, vert, j * 3, 0);
			}

			if (m_first != null)
				scalePoint(m_first, basePoint, scale);
			if (m_last != null)
				scalePoint(m_last, basePoint, scale);
		}

		//
		// utility methotds
		//

		protected internal virtual double getLen(double[] begin, double[] end)
		{
			double dx = end[0] - begin[0], dy = end[1] - begin[1], dz = end[2] - begin[2];
			return System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		protected internal virtual double getAbsoluteAngle(double x_b, double y_b, double x_e, double y_e)
		{
			// The angle is taken from the end point toward the begin point, in the range 0 to
			// 2*PI. If both points are equal the radius is zero and Acos returns NaN.
			double[] delt = new double[]{x_b - x_e, y_b - y_e};
			double radius = System.Math.Sqrt(delt[0] * delt[0] + delt[1] * delt[1]);
			double ang = System.Math.Acos(delt[0] / radius);

			if (delt[1] < 0)
				ang = 2 * System.Math.PI - ang;
			return ang;
		}

		/// <summary>
		/// lineParam[0] * x + lineParam[1] * y + lineParam[2] = 0
		/// </summary>
		/// <returns> double[] { line param } </returns>
		protected internal double[] getLineParam(double[] point, double[] dir)
		{
			// The line through point with direction dir is written as a*x + b*y + c = 0, with
			// (a,b) the normal (dir.y, -dir.x).
			return new double[]{dir[1], -dir[0], dir[0] * point[1] - dir[1] * point[0]};
		}

		protected internal double[] getCrossPoint(double[] l1, double[] l2)
		{
			double det = l1[0] * l2[1] - l2[0] * l1[1];
			// This limit is absolute, not relative, so with short direction vectors a real
			// crossing can also give null.
			if (System.Math.Abs(det) < 0.01)
				return null; // lines are nearly parallel

			double x = (l1[1] * l2[2] - l2[1] * l1[2]) / det;
			double y = (l1[2] * l2[0] - l2[2] * l1[0]) / det;
			return new double[] {x, y, 0};
		}

		/// <returns> new vector double[] { x, y, 0 }</returns>
		protected internal virtual double[] rotateVector(double[] v, double angle)
		{
			double[] rv = new double[]{v[0], v[1], v[2]};
			double cs = System.Math.Cos(angle);
			double sn = System.Math.Sin(angle);
			rv[0] = v[0] * cs - v[1] * sn;
			rv[1] = v[0] * sn + v[1] * cs;
			rv[2] = 0;
			return rv;
		}

		/// <returns> line parameters of the bisector </returns>
		protected internal virtual double[] getBisectorLine(double[] vertex, double[] dir1, double[] dir2)
		{
			// signedAngle gives degrees, so it is converted to radians here; rotating dir1 by half
			// of that angle gives the bisector direction.
			double angle = ContUtil.signedAngle(ContUtil.BASE, dir1, dir2) * (System.Math.PI / 180);
			double[] dir = rotateVector(dir1, angle / 2);
			return getLineParam(vertex, dir);
		}

		/// <returns> line parameters of the parallel line </returns>
		protected internal virtual double[] getParallelLine(double[] start, double[] end, double offset, bool clockWise)
		{
			double[] dir = Vectmatr.Vsub(end, start);
			Vectmatr.vectNormal(dir);

			double[] norm;
			// The normal is turned -90 degrees for clockwise and +90 degrees otherwise, so the
			// parallel line lies on the side given by the direction of travel.
			if (clockWise)
				norm = rotateVector(dir, -System.Math.PI / 2);
			else
				norm = rotateVector(dir, System.Math.PI / 2);
			Vectmatr.vectMulconst(norm, offset);
			double[] newStart = new double[]{start[0] + norm[0], start[1] + norm[1], 0};
			return getLineParam(newStart, dir);
		}

		public virtual int ContItemType
		{
			get { return m_type; }
		}

		public virtual int getPointsNumber()
		{
			if (m_body != null)
				return m_body.Length / 3;
			return 0;
		}

		public virtual double[] getPoint(int index)
		{
			if (m_body == null)
				return null;

			if (index >= m_body.Length / 3)
				return null;

			double[] p = new double[3];
			Vectmatr.vectCopy(p, m_body, 0, index * 3);
			return p;
		}

		public static void changeDirection(double[] vert)
		{
			double[] v = new double[3];
			// Swaps triples from both ends toward the middle; with an odd count of points the
			// middle one stays put. Four points (12 values) take two swaps.
			for (int i = 0, l = vert.Length / 6 * 3; i < l; i += 3)
			{
				int n = vert.Length - i - 3;
				Vectmatr.vectCopy(v, vert, 0, n);
				Vectmatr.vectCopy(vert, vert, n, i);
				Vectmatr.vectCopy(vert, v, i, 0);
			}
		}

		public virtual int getObjectID()
		{
			return m_objID;
		}

		public virtual void getObjectBound(double[] low, double[] high)
		{
			// The bound arrays are made once and reused, so the caller gets copies and not the
			// cached arrays.
			if (m_low_bound == null || m_high_bound == null)
			{
				m_low_bound = new double[3];
				m_high_bound = new double[3];
			}

			// When the body is missing, the full shape is cached into it as a side effect.
			if (m_body == null)
				m_body = getShape();
			ContUtil.getVertexBound(m_body, m_low_bound, m_high_bound);
			Vectmatr.vectCopy(low, m_low_bound);
			Vectmatr.vectCopy(high, m_high_bound);
		}

		public abstract double[] getBasePoints();
		public abstract ContItem offset(double val, double[] sTangent, double[] eTangent, bool clockWise, ref bool ok);
		public abstract void getPoint(double fromBeg, bool clockWise, double[] res, double[] dir);

		/// <summary>
		/// set tangent angle delta for 3D interpolation
		/// </summary>
		/// <param name="angleDelta3D"> tangent angle delta for interpolation, in radians </param>
		public virtual void setpAngleDelta3D(double angleDelta3D)
		{
			// NaN, infinite, zero and negative values are ignored and the old delta is kept.
			if (double.IsNaN(angleDelta3D) || double.IsInfinity(angleDelta3D) || angleDelta3D <= 0)
				return;

			m_angleDelta3D = angleDelta3D;
		}

		public virtual double getAngleDelta3D()
		{
			return m_angleDelta3D;
		}

		protected internal ContItem()
		{
			m_type = 2;
			m_markerList = new MarkerList();
		}

		public virtual object AttachedObject
		{
			get { return m_attachedObj; }
			set { m_attachedObj = value; }
		}
		protected internal abstract ContItem getNearestSegment(double[] p, ref double dist);
	}
}
