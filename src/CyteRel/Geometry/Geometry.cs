/*
 * Static helpers shared by the curve classes. They reduce and compare angles against the
 * tolerances _epsilon and _angEpsilon and compute a signed viewing angle. They also provide
 * row-major 4×4 matrix routines: transpose, identity, determinant by cofactors, and point
 * transform.
 */
using System;

namespace CyteRel.Geometry
{
	public class Geometry
	{
	  public static double _epsilon = 0.0001;
    public static double _angEpsilon = 0.0001;

    public static double AngleDistance (double a1, double a2)
    {
      // Takes the shorter way round, so 0.1 and 6.2 give about 0.183 rather than 6.1.
      return Math.Min(RangeAngle (a2 - a1),
        RangeAngle(a1 - a2));
    }

    public static double RangeAngle (double a)
    {
      double two_pi = 2 * Math.PI;
      // C# % keeps the sign of the dividend, so negative results are shifted up by one turn; for
      // example, −π/2 becomes 3π/2.
      a = a % two_pi;
      if (a < 0)
        a = a + two_pi;
      return a;
    }

    public static bool IsZeroAngle (double angle)
    {
      double ang = RangeAngle(angle);
      // Counts an angle as zero when it is near 0 from either side; for example, 2π − 0.00005
      // counts as zero.
      return ang < _angEpsilon || 2 * Math.PI - ang < _angEpsilon;
    }

    public static bool IsSequenciallyAngles (double ang1, double ang2, double ang3)
    {
      // True when, turning counterclockwise from ang1, ang2 comes no later than ang3. So (0, 1, 2)
      // is true and (0, 3, 2) is false, and ang2 equal to ang1 is always true.
      double ang31 = RangeAngle(ang3 - ang1);
      double ang21 = RangeAngle(ang2 - ang1);
      return (ang21 <= ang31);
    }

    public static double SignedAngle (Vector2 v, Vector2 v1, Vector2 v2)
    {
      double x1 = v1._x - v._x;
      double y1 = v1._y - v._y;
      double x2 = v2._x - v._x;
      double y2 = v2._y - v._y;
      // Returns NaN when v lies within _epsilon of either point, since no direction can be taken.
      if (Math.Sqrt(x1 * x1 + y1 * y1) < Geometry._epsilon ||
        Math.Sqrt(x2 * x2 + y2 * y2) < Geometry._epsilon)
        return double.NaN;
      double ang1 = Math.Atan2(y1, x1);
      double ang2 = Math.Atan2(y2, x2);
      // The difference is folded into [−π, π]. A result within _angEpsilon of ±π means v lies
      // between the points on their line, and gives NaN.
      double ang3 = ang2 - ang1;
      if (ang3 < -Math.PI)
        ang3 += Math.PI * 2;
      if (ang3 > Math.PI)
        ang3 -=Math.PI * 2;
      if (Math.Abs(Math.PI - Math.Abs(ang3)) < Geometry._angEpsilon)
        return double.NaN;
      return ang3;
    }

    // Ниже - MATRIX API

    public static void TranspositionMatrix_4x4 (double[] src, double[] dst)
    {
      // Транспонирует унарную матрицу из массива src в массив dst.
      for (int i = 0; i < 4; i++)
        for (int j = 0; j < 4; j++)
        {
          // dst must be a different array from src; done in place, entries would be overwritten
          // before they are read.
          dst[i * 4 + j] = src[j * 4 + i];
        }
    }

    public static double[] IdentityMatrix_4x4 ()
    {
      double[] id = new double[16];
      id[0] = id[5] = id[10] = id[15] = 1;
      id[1] = id[2] = id[3] = id[4] = 0;
      id[6] = id[7] = id[8] = id[9] = 0;
      id[11] = id[12] = id[13] = id[14] = 0;
      return id;
    }

    public static double Det_4x4 (double[] mat)
    {
      // Метод вычисляет определитель матрицы 4х4
      double
        a11,a12,a13,a14,
        a21,a22,a23,a24,
        a31,a32,a33,a34,
        a41,a42,a43,a44;
      a11 = mat[0]; 
      a12 = mat[1]; 
      a13 = mat[2]; 
      a14 = mat[3];
      a21 = mat[4]; 
      a22 = mat[5]; 
      a23 = mat[6]; 
      a24 = mat[7];
      a31 = mat[8]; 
      a32 = mat[9]; 
      a33 = mat[10]; 
      a34 = mat[11];
      a41 = mat[12]; 
      a42 = mat[13]; 
      a43 = mat[14]; 
      a44 = mat[15];
      // Cofactor expansion along the first row; Det_3x3 takes its arguments column by column.
      return (a11 * Det_3x3 (a22, a32, a42, a23, a33, a43, a24, a34, a44) - 
        a12 * Det_3x3 (a21, a31, a41, a23, a33, a43, a24, a34, a44) + 
        a13 * Det_3x3 (a21, a31, a41, a22, a32, a42, a24, a34, a44) - 
        a14 * Det_3x3 (a21, a31, a41, a22, a32, a42, a23, a33, a43));
    }

    public static double Det_3x3 (double a1, double a2, double a3, double b1, double b2, double b3, double c1, double c2, double c3)
    {
      // Метод вычисления определителя матрицы 3х3
      return (a1 * Det_2x2 (b2, b3, c2, c3) - 
        b1 * Det_2x2 (a2, a3, c2, c3) + 
        c1 * Det_2x2 (a2, a3, b2, b3));
    }

    public static double Det_2x2 (double a, double b, double c, double d)
    {
      // Метод вычисляет определитель матрицы 2x2
      return a * d - b * c;
    }

    public static void VectMatrix (double[] dst, double[] V, double[] matrix)
    {
      // Умножение матрицы 4x4 на матрицу V.
      double x = V[0] * matrix[0] + V[1] * matrix[4] + V[2] * matrix[8] + matrix[12];
      double y = V[0] * matrix[1] + V[1] * matrix[5] + V[2] * matrix[9] + matrix[13];
      double z = V[0] * matrix[2] + V[1] * matrix[6] + V[2] * matrix[10] + matrix[14];
      // V is treated as the row vector (x, y, z, 1) times the matrix, so entries 12 to 14 act as
      // translation and the fourth column is not used.
      dst[0] = x; 
      dst[1] = y; 
      dst[2] = z;
    }
	}
}
