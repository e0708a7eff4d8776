using System;

namespace Matrix
{
	/// <summary>
	/// Transformation: dir and its inverse inv, 4x4 matrices stored by rows (16 values). A point
	/// is a row vector, p' = p * M, with the translation in M[12..14]; in a product a * b the
	/// matrix a acts first.
	/// </summary>
	public class Tform
	{
		public double[] dir = new double[16];
		public double[] inv = new double[16];

		public Tform()
		{
			identity();
		}

		public void identity()
		{
			setIdentity(dir);
			setIdentity(inv);
		}

		/// <summary>
		/// Makes this transformation a translation by (dx, dy, dz).
		/// </summary>
		public void shift(double dx, double dy, double dz)
		{
			identity();
			dir[12] = dx;
			dir[13] = dy;
			dir[14] = dz;
			inv[12] = -dx;
			inv[13] = -dy;
			inv[14] = -dz;
		}

		/// <summary>
		/// Makes this transformation a rotation by angle (radians, counter-clockwise seen from
		/// the end of the axis) about the axis from point start to point end.
		/// </summary>
		public void rotate(double[] start, double[] end, double angle)
		{
			double[] axis = Vectmatr.Vsub(end, start);
			matrRotate(dir, start, axis[0], axis[1], axis[2], angle);
			matrRotate(inv, start, axis[0], axis[1], axis[2], -angle);
		}

		/// <summary>
		/// res = T followed by this transformation; res may be this or T.
		/// </summary>
		public void tformTform(Tform res, Tform T)
		{
			matrMatrix(res.dir, T.dir, dir);
			matrMatrix(res.inv, inv, T.inv);
		}

		public void tformVector(double[] res, double[] v)
		{
			tformVector(res, v, false);
		}

		/// <summary>
		/// res = v transformed by dir, or by inv when invers is set; res may be v.
		/// </summary>
		public void tformVector(double[] res, double[] v, bool invers)
		{
			double[] m = invers ? inv : dir;
			double x = v[0] * m[0] + v[1] * m[4] + v[2] * m[8] + m[12];
			double y = v[0] * m[1] + v[1] * m[5] + v[2] * m[9] + m[13];
			double z = v[0] * m[2] + v[1] * m[6] + v[2] * m[10] + m[14];
			res[0] = x;
			res[1] = y;
			res[2] = z;
		}

		/// <summary>
		/// res = a * b; res may be a or b.
		/// </summary>
		public static void matrMatrix(double[] res, double[] a, double[] b)
		{
			double[] tmp = new double[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						tmp[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
			Array.Copy(tmp, res, 16);
		}

		/// <summary>
		/// Unit normal (p1 - p0) x (p2 - p0) of the plane through three points; zero for points
		/// on one line.
		/// </summary>
		public static void calcNormal(double[] res, double[] p0, double[] p1, double[] p2)
		{
			Vectmatr.vectCalcNormal(res, p0, p1, p2);
			Vectmatr.vectNormal(res);
		}

		/// <summary>
		/// Rotation about the point p that turns the normal (nx, ny, nz) onto +Z (direct), or +Z
		/// back onto the normal (not direct). The axis X of the result lies in the plane spanned
		/// by the normal and X, so a normal along +Z gives the identity.
		/// </summary>
		public static void matrNmatr(double[] m, double[] p, double nx, double ny, double nz, bool direct)
		{
			double[] n = new double[] { nx, ny, nz };
			Vectmatr.vectNormal(n);
			double d = Math.Sqrt(n[1] * n[1] + n[2] * n[2]);
			double[] u, v;
			if (d < 1e-12)
			{
				u = new double[] { 0.0, 0.0, -n[0] };
				v = new double[] { 0.0, 1.0, 0.0 };
			}
			else
			{
				u = new double[] { d, -n[0] * n[1] / d, -n[0] * n[2] / d };
				v = new double[] { 0.0, n[2] / d, -n[1] / d };
			}
			double[][] rows = new double[][] { u, v, n };
			setIdentity(m);
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					m[i * 4 + j] = direct ? rows[j][i] : rows[i][j];
			setFixedPoint(m, p);
		}

		/// <summary>
		/// Rotation by angle (radians, counter-clockwise seen from the end of the axis) about the
		/// axis through the point p with the direction (ax, ay, az).
		/// </summary>
		public static void matrRotate(double[] m, double[] p, double ax, double ay, double az, double angle)
		{
			double[] a = new double[] { ax, ay, az };
			Vectmatr.vectNormal(a);
			double c = Math.Cos(angle), s = Math.Sin(angle), t = 1.0 - c;
			setIdentity(m);
			// Row i is the image of the unit vector i (Rodrigues' formula, transposed).
			m[0] = t * a[0] * a[0] + c;
			m[1] = t * a[0] * a[1] + s * a[2];
			m[2] = t * a[0] * a[2] - s * a[1];
			m[4] = t * a[0] * a[1] - s * a[2];
			m[5] = t * a[1] * a[1] + c;
			m[6] = t * a[1] * a[2] + s * a[0];
			m[8] = t * a[0] * a[2] + s * a[1];
			m[9] = t * a[1] * a[2] - s * a[0];
			m[10] = t * a[2] * a[2] + c;
			setFixedPoint(m, p);
		}

		private static void setIdentity(double[] m)
		{
			Array.Clear(m, 0, 16);
			m[0] = m[5] = m[10] = m[15] = 1.0;
		}

		/// <summary>
		/// Sets the translation of the linear part in m so that the point p stays in place.
		/// </summary>
		private static void setFixedPoint(double[] m, double[] p)
		{
			for (int j = 0; j < 3; j++)
				m[12 + j] = p[j] - (p[0] * m[j] + p[1] * m[4 + j] + p[2] * m[8 + j]);
		}
	}
}
