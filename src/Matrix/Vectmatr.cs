using System;
using drarebex.geom.g3D;

namespace Matrix
{
	/// <summary>
	/// Helpers on vectors of three coordinates stored in double arrays.
	/// </summary>
	public class Vectmatr
	{
		public static readonly double[] vect_Ydir = Triplets3D.vect_Ydir;
		public static readonly double[] vect_Zdir = Triplets3D.vect_Zdir;

		/// <summary>
		/// Copies one triple.
		/// </summary>
		public static void vectCopy(double[] dst, double[] src)
		{
			Array.Copy(src, 0, dst, 0, 3);
		}

		/// <summary>
		/// Copies the triple at srcIdx of src to dstIdx of dst.
		/// </summary>
		public static void vectCopy(double[] dst, double[] src, int dstIdx, int srcIdx)
		{
			Array.Copy(src, srcIdx, dst, dstIdx, 3);
		}

		public static void vectCopy(double[] dst, double[] src, int dstIdx, int srcIdx, int len)
		{
			Array.Copy(src, srcIdx, dst, dstIdx, len);
		}

		/// <summary>
		/// Copies the whole of src.
		/// </summary>
		public static void vectCopyAll(double[] dst, double[] src)
		{
			Array.Copy(src, dst, src.Length);
		}

		public static double[] vect3Copy(double[] v)
		{
			return new double[] { v[0], v[1], v[2] };
		}

		public static double[] Vsub(double[] a, double[] b)
		{
			return Triplets3D.sub(a, b);
		}

		public static void Vsub(double[] res, double[] a, double[] b)
		{
			Triplets3D.sub(res, a, b);
		}

		public static double[] Vsum(double[] a, double[] b)
		{
			return Triplets3D.sum(a, b);
		}

		public static void Vsum(double[] res, double[] a, double[] b)
		{
			Triplets3D.sum(res, a, b);
		}

		public static double Vdot(double[] a, double[] b)
		{
			return Triplets3D.scalarMul(a, b);
		}

		/// <summary>
		/// Cross product a x b.
		/// </summary>
		public static double[] vect_mul(double[] a, double[] b)
		{
			return Triplets3D.vectMul(a, b);
		}

		public static double vectLength(double[] v)
		{
			return Triplets3D.getLength(v);
		}

		public static double vectDist3(double[] a, double[] b)
		{
			return Triplets3D.pointToPoint(a, b);
		}

		public static void vectMulconst(double[] v, double k)
		{
			v[0] *= k;
			v[1] *= k;
			v[2] *= k;
		}

		/// <summary>
		/// Scales v to unit length; a zero vector stays zero.
		/// </summary>
		public static void vectNormal(double[] v)
		{
			vectNormal(v, v);
		}

		public static void vectNormal(double[] res, double[] v)
		{
			double len = vectLength(v);
			vectCopy(res, v);
			if (len > 0.0)
				vectMulconst(res, 1.0 / len);
		}

		public static void vecInvert(double[] v)
		{
			vectMulconst(v, -1.0);
		}

		/// <summary>
		/// Cosine of the angle between a and b; NaN when one of them is zero.
		/// </summary>
		public static double getCos(double[] a, double[] b)
		{
			return Vdot(a, b) / (vectLength(a) * vectLength(b));
		}

		public static void vectHalfsum(double[] res, double[] a, double[] b)
		{
			for (int i = 0; i < 3; i++)
				res[i] = (a[i] + b[i]) / 2.0;
		}

		/// <summary>
		/// res = (b - a) x (c - a), the normal of the plane through three points, not normalised.
		/// </summary>
		public static void vectCalcNormal(double[] res, double[] a, double[] b, double[] c)
		{
			vectCopy(res, vect_mul(Vsub(b, a), Vsub(c, a)));
		}

		/// <summary>
		/// Writes into v the unit normal of the transformed XY plane, the image of the Z axis
		/// under tf.
		/// </summary>
		public static void vect_get_normal(Tform tf, double[] v)
		{
			vectCopy(v, tf.dir, 0, 8);
			vectNormal(v);
		}
	}
}
