/*
 * Extends Matrix.Tform, which carries a forward matrix dir and its inverse inv as 16-element
 * arrays, with operations that keep the two in step. Each composition multiplies dir and inv in
 * opposite orders, because the inverse of a product reverses its factors. It also builds frames
 * from base points, applies rotations about the coordinate axes and shifts, and recognizes the six
 * axis-aligned standard views. The static AngleStep is shared by every instance and used by the
 * parameterless rotations.
 */
using System;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Transformation parameters.
	/// </summary>
	public class TformExt: Matrix.Tform
	{
		/// <summary>
		/// The default step is π/4 (45°); changing it through AngleStep affects every instance.
		/// </summary>
		internal static double m_AngleStep = Math.PI/4;

		protected static double AngleStep
		{
			get { return TformExt.m_AngleStep; }
			set { TformExt.m_AngleStep = value; }
		}

		public TformExt() { } 

		public TformExt(Matrix.Tform tf, bool invers): this() 
		{ ApplyTform(tf, invers); }
		
		public virtual void Identity() {
			base.identity();
		}

		/// <summary>
		/// Copies from the argument into this transform's own arrays.
		/// </summary>
		public virtual void CopyFrom(Matrix.Tform dest) {
			dest.dir.CopyTo(dir, 0);
			dest.inv.CopyTo(inv, 0);
		}
		
		public virtual void CopyTo(Matrix.Tform dest) {
			dir.CopyTo(dest.dir, 0);
			inv.CopyTo(dest.inv, 0);
		}

		public virtual void ApplyTform(Matrix.Tform tf, bool invers)
		{
			// With invers set, tf's inverse is appended: tf.inv joins the forward product and
			// tf.dir joins the inverse product.
			if (invers) {
				matrMatrix(dir, dir, tf.inv);
				matrMatrix(inv, tf.dir, inv);
			} else {
				matrMatrix(dir, dir, tf.dir);
				matrMatrix(inv, tf.inv, inv);
			}
		}

		public void tformTform(Matrix.Tform res, Matrix.Tform T, bool invers) {
			if (invers) {
				matrMatrix(res.dir, T.dir, inv);
				matrMatrix(res.inv, dir, T.inv);
			} else {
				matrMatrix(res.dir, T.dir, dir);
				matrMatrix(res.inv, inv, T.inv);
			}
		}
		
		public static Matrix.Tform TformDouble(Matrix.Tform source, bool invers)
		{
			Matrix.Tform result = new Matrix.Tform();
			if (invers) {
				source.dir.CopyTo(result.inv, 0);
				source.inv.CopyTo(result.dir, 0);
			} else {
				source.dir.CopyTo(result.dir, 0);
				source.inv.CopyTo(result.inv, 0);
			}
			return result;
		}

		/// <summary>
		/// Swaps the two array references in place without copying, so afterwards the same arrays
		/// are reached through the other field.
		/// </summary>
		public static void TformInvers(Matrix.Tform source)
		{
			double[] tmp = source.dir;
			source.dir = source.inv;
			source.inv = tmp;
		}

		public virtual void MoveTo(Point NewOrigin) {
			base.shift(NewOrigin.X, NewOrigin.Y,NewOrigin.Z);
		}
		
		internal static void RotateTform(Matrix.Tform res, Point start, Point end, double angle) {
			Matrix.Tform rotateTform = new Matrix.Tform();
			rotateTform.rotate(start.ToTriplet(), end.ToTriplet(), angle);
			res.tformTform(res, rotateTform);
		}
		
		public virtual void RotateOX(double angle) {
			RotateTform(this, Const.PointZero, Const.PointXdir, angle);
		}
		public virtual void RotateOX() {
			RotateOX(AngleStep);
		}
		public virtual void RotateOY(double angle) {
			RotateTform(this, Const.PointZero, Const.PointYdir, angle);
		}
		public virtual void RotateOY() {
			RotateOY(AngleStep);
		}
		
		public virtual void RotateOZ(double angle) {
			RotateTform(this, Const.PointZero, Const.PointZdir, angle);
		}

		public virtual void RotateOZ() {
			RotateOZ(AngleStep);
		}
	
		public static void ShiftTform(Matrix.Tform res, Point start, Point end)
		{
			Matrix.Tform shiftTform = new Matrix.Tform();
			shiftTform.shift(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
			res.tformTform(res, shiftTform);
		}
		
		private static double[] getNormVector(double[] begin, double[] end)
		{
			double[] tmp = Triplets3D.sub(end,begin);
			Triplets3D.setLength(tmp, 1);
			return tmp;
		}
	
		public static bool CountTform(Matrix.Tform tf, double[] basePoints)
		{
			// basePoints holds 12 values: the origin, then one point on each of the X, Y and Z
			// axes, three coordinates each.
			double[] OO = new double[]{basePoints[0],basePoints[1],basePoints[2]};
			double[] OX = new double[]{basePoints[3],basePoints[4],basePoints[5]};
			double[] OY = new double[]{basePoints[6],basePoints[7],basePoints[8]};
			double[] OZ = new double[]{basePoints[9],basePoints[10],basePoints[11]};

			return TformExt.CountTform(tf, OO, OX, OY, OZ);
		}

		public static bool CountTform(Matrix.Tform tf, Point OO, Point OX, Point OY, Point OZ)
		{
			return CountTform(tf, OO.ToTriplet(), OX.ToTriplet(), OY.ToTriplet(), OZ.ToTriplet());
		}

		public static bool CountTform(Matrix.Tform tf, double[] OO, double[] OX, double[] OY, double[] OZ)
		{
			tf.identity();

			double[] start = OO;
			// The axis directions are only normalized, not made perpendicular, so inv inverts dir
			// only when the three points give mutually orthogonal axes.
			double[] xdir = getNormVector(start, OX);
			double[] ydir = getNormVector(start, OY);
			double[] zdir = getNormVector(start, OZ);

			// defining inv matrix
			tf.inv[0] = xdir[0];
			tf.inv[1] = ydir[0];
			tf.inv[2] = zdir[0];
			tf.inv[3] = 0;
			tf.inv[4] = xdir[1];
			tf.inv[5] = ydir[1];
			tf.inv[6] = zdir[1];
			tf.inv[7] = 0;
			tf.inv[8] = xdir[2];
			tf.inv[9] = ydir[2];
			tf.inv[10] = zdir[2];
			tf.inv[11] = 0;
			// The translation of inv is minus the origin projected on each axis. With axes equal
			// to the world axes and origin (1,2,3), it is (−1,−2,−3).
			tf.inv[12] = -Matrix.Vectmatr.Vdot(start, xdir);
			tf.inv[13] = -Matrix.Vectmatr.Vdot(start, ydir);
			tf.inv[14] = -Matrix.Vectmatr.Vdot(start, zdir);
			tf.inv[15] = 1;

			// defining dir matrix
			tf.dir[0] = xdir[0];
			tf.dir[1] = xdir[1];
			tf.dir[2] = xdir[2];
			tf.dir[3] = 0;

			tf.dir[4] = ydir[0];
			tf.dir[5] = ydir[1];
			tf.dir[6] = ydir[2];
			tf.dir[7] = 0;

			tf.dir[8] = zdir[0];
			tf.dir[9] = zdir[1];
			tf.dir[10] = zdir[2];
			tf.dir[11] = 0;

			// dir stores the three unit axes in elements 0–11 and the origin as its translation in
			// elements 12–14.
			tf.dir[12] = start[0];
			tf.dir[13] = start[1];
			tf.dir[14] = start[2];
			tf.dir[15] = 1;

			return true;
		}

		public static bool CountTform(Matrix.Tform tf, double[] OO, double[] OX, double[] OY)
		{
			bool retValue = true;

			double lastAngle = 0;

			tf.identity();

			double[] O = OO;
			double[] X = OX;
			double[] Y = OY;

			double[] Z = new double[3];
			Matrix.Vectmatr.vectCalcNormal(Z, O, X, Y);
			// A near-zero normal means the three points are almost collinear; tf is then left as
			// identity and false is returned.
			if (Matrix.Vectmatr.vectLength(Z) < 0.0001)
			{
				return retValue = false;
			}

			tf.shift(-O[0], -O[1], -O[2]);

			// it needs to obtain current coordinates after tform transformation
			double[] origo = new double[3];
			double[] vectX = new double[3];
			tf.tformVector(origo, O, false);
			tf.tformVector(vectX, X, false);

			double[] tmpm = new double[16];
			// The step built from the plane normal goes after the shift in dir. Built with the
			// opposite flag, it goes before the existing inv.
			matrNmatr(tmpm, origo, Z[0], Z[1], Z[2], true);
			matrMatrix(tf.dir, tf.dir, tmpm);
			matrNmatr(tmpm, origo, Z[0], Z[1], Z[2], false);
			matrMatrix(tf.inv, tmpm, tf.inv);
			
			// it needs to obtain current coordinates after previous transformations
			tf.tformVector(origo, O, false);
			tf.tformVector(vectX, X, false);

			// This is the angle in [0, 2π) of the transformed X point seen from the transformed
			// origin. dir then gets the rotation by −lastAngle about (0,0,1) through origo, and
			// inv gets the rotation by +lastAngle.
			lastAngle = Triplets3D.getAbsoluteAngle(vectX[0], vectX[1], origo[0], origo[1]);

			matrRotate(tmpm, origo, 0.0, 0.0, 1.0, -lastAngle);
			matrMatrix(tf.dir, tf.dir, tmpm);
			matrRotate(tmpm, origo, 0.0, 0.0, 1.0, lastAngle);
			matrMatrix(tf.inv, tmpm, tf.inv);

			return retValue;
		}
		
		/// <summary>
		/// Defines existing viewpoint.
		/// </summary>
		public static TformStandardViewEnum defineTformViewIndex() {
			return defineTformViewIndex(new Matrix.Tform());
		}
		public static TformStandardViewEnum defineTformViewIndex(Matrix.Tform tf) {
			// The images of the origin and the unit axes are taken, then differenced so only the
			// linear part of tf remains. start is then reset to zero, so the checks below compare
			// components with zero.
			double[] start   = new double[]{0.0f, 0.0f, 0.0f};
			double[] xdir    = new double[]{1.0f, 0.0f, 0.0f};
			double[] ydir    = new double[]{0.0f, 1.0f, 0.0f};
			double[] zdir    = new double[]{0.0f, 0.0f, 1.0f};
			tf.tformVector(start, start, false);
			tf.tformVector(xdir, xdir, false);
			tf.tformVector(ydir, ydir, false);
			tf.tformVector(zdir, zdir, false);
			xdir = Triplets3D.sub(xdir, start);
			ydir = Triplets3D.sub(ydir, start);
			zdir = Triplets3D.sub(zdir, start);
			start = new double[]{0.0, 0.0, 0.0};
			
			// Each branch picks the axis whose image has no x or y part, then the signs of the
			// other images choose the view. For an identity transform, zdir is (0,0,1) and
			// xdir[0]=ydir[1]=1, which gives FRONT_VIEW.
			if (Math.Abs(start[1]-zdir[1])<1e-07 && Math.Abs(start[0]-zdir[0])<1e-07) {
				if (xdir[0]>0 && Math.Abs(xdir[0]-ydir[1])<1e-07) 
					return TformStandardViewEnum.FRONT_VIEW;
				if (xdir[0]<0 && Math.Abs(xdir[0]+ydir[1])<1e-07) 
					return TformStandardViewEnum.BACK_VIEW;
			} else if (Math.Abs(start[1]-ydir[1])<1e-07 && Math.Abs(start[0]-ydir[0])<1e-07) {
				if (zdir[1]>0 && Math.Abs(zdir[1]-xdir[0])<1e-07) 
					return TformStandardViewEnum.BOTTOM_VIEW;
				if (zdir[1]<0 && Math.Abs(zdir[1]+xdir[0])<1e-07) 
					return TformStandardViewEnum.TOP_VIEW;
			} else if (Math.Abs(start[1]-xdir[1])<1e-07 && Math.Abs(start[0]-xdir[0])<1e-07) {
				if (zdir[0]>0 && Math.Abs(ydir[1]-zdir[0])<1e-07) 
					return TformStandardViewEnum.LEFT_VIEW;
				if (zdir[0]<0 && Math.Abs(ydir[1]+zdir[0])<1e-07) 
					return TformStandardViewEnum.RIGHT_VIEW;
			}
			// Any orientation that matches none of the branches gives UNKNOWN.
			return TformStandardViewEnum.UNKNOWN;
		}
	}
}
