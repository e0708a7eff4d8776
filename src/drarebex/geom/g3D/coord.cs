/*
 * Provides constant unit points and coordinate systems stored as four points: the origin and the
 * ends of the X, Y and Z axes. CoordinateSystem keeps these points both as fields and in a
 * PointsSet, so transforming the set moves the axes, and it derives its inherited transform from
 * the points. CoordinateSystemRotateAxis also keeps three angles and rebuilds the transform from
 * successive rotations about its own axes whenever an angle changes.
 */
using Matrix;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// These shared points are mutable, so the code below copies from them instead of storing them.
	/// </summary>
	public static class Const
	{
		public static Point PointZero = new Point(0.0, 0.0, 0.0);
		public static Point PointXdir = new Point(1.0, 0.0, 0.0);
		public static Point PointYdir = new Point(0.0, 1.0, 0.0);
		public static Point PointZdir = new Point(0.0, 0.0, 1.0);
		public static Point PointXinv = new Point(-1.0, 0.0, 0.0);
		public static Point PointYinv = new Point(0.0, -1.0, 0.0);
		public static Point PointZinv = new Point(0.0, 0.0, -1.0);
	}

	public class CoordinateSystem : TformExt
	{
		/// <summary>
		/// m_points holds these same four objects, which is why their values are always copied in
		/// place and the objects are never replaced.
		/// </summary>
		internal Point m_Origin;
		private Point m_OX;
		private Point m_OY;
		private Point m_OZ;
		internal PointsSet m_points;
        #region Properties

		public Point Origin
		{
			get { return m_Origin; }
			// Copies the value into the existing origin object, which m_points also holds, so later
			// ApplyTform calls move the current origin.
			set { value.CopyTo(m_Origin); RefreshTform(); }
		}
		public Point OX 
		{
			get { return m_OX; }
		}
		/// <summary>
		/// Axes are stored as end points, so the direction is the end point minus the origin:
		/// origin (1, 2, 3) with OX (2, 2, 3) gives (1, 0, 0).
		/// </summary>
		public Point DirOX 
		{
			get 
			{
				Point pt = new Point(m_OX);
				pt.Sub(m_Origin);
				return pt;
			}
		}
		public Point OY 
		{
			get { return m_OY; }
		}
		public Point DirOY 
		{
			get 
			{
				Point pt = new Point(m_OY);
				pt.Sub(m_Origin);
				return pt;
			}
		}
		public Point OZ 
		{
			get { return m_OZ; }
		}
		public Point DirOZ
		{
			get 
			{
				Point pt = new Point(m_OZ);
				pt.Sub(m_Origin);
				return pt;
			}
		}
        #endregion //Properties

		public CoordinateSystem()
		{
			m_Origin = new Point(Const.PointZero);
			m_OX = new Point(Const.PointXdir);
			m_OY = new Point(Const.PointYdir);
			m_OZ = new Point(Const.PointZdir);
			m_points = new PointsSet();
			m_points.Add(m_Origin);
			m_points.Add(m_OX);
			m_points.Add(m_OY);
			m_points.Add(m_OZ);
		}
		/// <summary>
		/// The transform is applied both to the inherited transform state and to the four points.
		/// </summary>
		public CoordinateSystem(Tform tf, bool inverse)
			:this()
		{
			ApplyTform(tf, inverse);
		}
		public CoordinateSystem(CoordinateSystem source)
			:this()
		{
			source.CopyTo(this);
		}
		/// <summary>
		/// Resets the four points to the unit frame and the inherited transform through identity().
		/// </summary>
		public override void Identity()
		{
			Const.PointZero.CopyTo(m_Origin);
			Const.PointXdir.CopyTo(m_OX);
			Const.PointYdir.CopyTo(m_OY);
			Const.PointZdir.CopyTo(m_OZ);
			identity();
		}

		/// <summary>
		/// Copies values into dest's existing point objects so that dest's own m_points stays
		/// linked to them.
		/// </summary>
		public void CopyTo(CoordinateSystem dest)
		{
			base.CopyTo(dest);
			m_Origin.CopyTo(dest.m_Origin);
			m_OX.CopyTo(dest.m_OX);
			m_OY.CopyTo(dest.m_OY);
			m_OZ.CopyTo(dest.m_OZ);
		}
		/// <summary>
		/// Rebuilds the transform from the current origin and axis end points.
		/// </summary>
		internal virtual void RefreshTform()
		{
			TformExt.CountTform(this, m_Origin, m_OX, m_OY, m_OZ);
		}
		public override void ApplyTform(Tform tf, bool invers)
		{
			base.ApplyTform(tf, invers);
			m_points.ApplyTform(tf, invers);
		}

		//Moves the system origin to the given point, shifting the axes with it
		public override void MoveTo(Point NewOrigin)
		{
			// The shift is the new origin minus the old one; moving from (0, 0, 0) to (5, 0, 0)
			// takes OX from (1, 0, 0) to (6, 0, 0). NewOrigin is copied, not kept.
			Point pt = new Point(NewOrigin);
			pt.Sub(m_Origin);
			NewOrigin.CopyTo(m_Origin);
			m_OX.Shift(pt);
			m_OY.Shift(pt);
			m_OZ.Shift(pt);
			RefreshTform();
		}

        /// <summary>
        /// Rotation system in tform around line, made of two points
        /// </summary>
        public static void RotateTform(CoordinateSystem res, Point start, Point end, double angle)
		{
			// After rotating res's transform, the same transform is applied to res's own points so
			// the axes follow it.
			TformExt.RotateTform(res, start, end, angle);
			res.m_points.ApplyTform(res, false);
		}

		/// <summary>
		/// Each rotation is about the line from the origin to that axis's end point; the
		/// parameterless overloads use m_AngleStep.
		/// </summary>
		public override void RotateOX(double angle)
		{
			RotateTform(this, m_Origin, m_OX, angle);
		}
		public override void RotateOX()
		{
			RotateOX(m_AngleStep);
		}

		public override void RotateOY(double angle)
		{
			RotateTform(this, m_Origin, m_OY, angle);
		}
		public override void RotateOY()
		{
			RotateOY(m_AngleStep);
		}

		public override void RotateOZ(double angle)
		{
			RotateTform(this, m_Origin, m_OZ, angle);
		}
		public override void RotateOZ()
		{
			RotateOZ(m_AngleStep);
		}

		public int[] Draw()
		{
			return null;
		}
	}

	public class CoordinateSystemRotateAxis:CoordinateSystem
	{
		private double m_AngleRotateOX;
		private double m_AngleRotateOY;
		private double m_AngleRotateOZ;
        #region Properties
		/// <summary>
		/// Each setter normalizes the angle through Tolerances.NormalizeAngle and rebuilds the
		/// transform at once.
		/// </summary>
		public double AngleRotateOX
		{
			get { return m_AngleRotateOX; }
			set
			{
				m_AngleRotateOX = Tolerances.NormalizeAngle(value);
				RefreshTform();
			}
		}
		public double AngleRotateOY
		{
			get { return m_AngleRotateOY; }
			set
			{
				m_AngleRotateOY = Tolerances.NormalizeAngle(value);
				RefreshTform();
			}
		}
		public double AngleRotateOZ
		{
			get { return m_AngleRotateOZ; }
			set
			{
				m_AngleRotateOZ = Tolerances.NormalizeAngle(value); 
				RefreshTform();
			}
		}
        #endregion //Properties
        public CoordinateSystemRotateAxis()
			:base()
		{
			m_AngleRotateOX = 0.0;
			m_AngleRotateOY = 0.0;
			m_AngleRotateOZ = 0.0;
		}
		/// <summary>
		/// Unlike the base constructor, this one transforms only the points and does not apply tf
		/// to the transform.
		/// </summary>
		public CoordinateSystemRotateAxis(Tform tf, bool inverse)
			:this()
		{
			m_points.ApplyTform(tf, inverse);
		}
		/// <summary>
		/// Through this overload only the base state is copied, so the angles stay at 0.
		/// </summary>
		public CoordinateSystemRotateAxis(CoordinateSystem source)
			:this()
		{
			source.CopyTo(this);
		}
		public CoordinateSystemRotateAxis(CoordinateSystemRotateAxis source)
			:this()
		{
			source.CopyTo(this);
		}

		/// <summary>
		/// The angles are copied as fields without a transform rebuild; the transform comes from
		/// the base copy.
		/// </summary>
		public virtual void CopyTo(CoordinateSystemRotateAxis dest)
		{
			base.CopyTo(dest);
			dest.m_AngleRotateOX = m_AngleRotateOX;
			dest.m_AngleRotateOY = m_AngleRotateOY;
			dest.m_AngleRotateOZ = m_AngleRotateOZ;
		}

		/// <summary>
		/// Sets absolute angles, replacing the stored ones, and rebuilds the transform once; the
		/// RotateOX-style overrides add to the stored angles instead.
		/// </summary>
		public void RotateByAngle(double angleX, double angleY, double angleZ)
		{
			double ax = Tolerances.NormalizeAngle(angleX);
			double ay = Tolerances.NormalizeAngle(angleY);
			double az = Tolerances.NormalizeAngle(angleZ);
			rotateByAngles(ax, ay, az);
		}

		private void rotateByAngles(double angleX, double angleY, double angleZ)
		{
			m_AngleRotateOX = angleX;
			m_AngleRotateOY = angleY;
			m_AngleRotateOZ = angleZ;

			RefreshTform();
		}

		/// <summary>
		/// The X rotation is copied into this, then the Y and Z rotations are composed onto it in
		/// that order, each about the line from the origin to the current axis end point.
		/// </summary>
		internal override void RefreshTform()
		{
			TformExt TformRotate = new TformExt();
			double[] axisOrigin	= this.Origin.ToTriplet();
			double[] axisExtOX	= this.OX.ToTriplet();
			double[] axisExtOY	= this.OY.ToTriplet();
			double[] axisExtOZ	= this.OZ.ToTriplet();

			TformRotate.rotate(axisOrigin, axisExtOX, m_AngleRotateOX);
			TformRotate.CopyTo(this);
			TformRotate.rotate(axisOrigin, axisExtOY, m_AngleRotateOY);
			tformTform(this, TformRotate);
			TformRotate.rotate(axisOrigin, axisExtOZ, m_AngleRotateOZ);
			tformTform(this, TformRotate);
		}

		/// <summary>
		/// Goes through the property, so the sum is normalized and the transform rebuilt.
		/// </summary>
		public override void RotateOX(double angle)
		{
			this.AngleRotateOX += angle;
		}
		public override void RotateOX()
		{
			RotateOX(m_AngleStep);
		}

		public override void RotateOY(double angle)
		{
			this.AngleRotateOY += angle;
		}
		public override void RotateOY()
		{
			RotateOY(m_AngleStep);
		}

		public override void RotateOZ(double angle)
		{
			this.AngleRotateOZ += angle;
		}
		public override void RotateOZ()
		{
			RotateOZ(m_AngleStep);
		}
	}
}
