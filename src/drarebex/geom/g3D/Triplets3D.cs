/*
 * Static helpers for 3D points and vectors stored as double arrays of three, or as consecutive
 * triples inside a flat array. They cover subtraction, sums, lengths, dot and cross products,
 * angles, a plane through three points and an arc broken into points. Methods that take a result
 * array write into it; the others allocate a new array.
 */
using System;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Averything on triple.
	/// </summary>
	public class Triplets3D
	{
		/// <summary>
		/// readonly fixes only the array references; their elements can still be written, and that
		/// would change them for every user.
		/// </summary>
		public static readonly double[] vect_zero = new double[3];
		public static readonly double[] vect_Xdir = new double[]{1, 0, 0};
		public static readonly double[] vect_Ydir = new double[]{0, 1, 0};
		public static readonly double[] vect_Zdir = new double[]{0, 0, 1};
		public static readonly double[] vect_Xinv = new double[]{-1, 0, 0};
		public static readonly double[] vect_Yinv = new double[]{0, -1, 0};
		public static readonly double[] vect_Zinv = new double[]{0, 0, -1};

		public static double pointToPoint(double[] point1, double[] point2) 
		{
			return Triplets3D.getLength(Triplets3D.sub(point2, point1));
		}

		public static double sinLinePlane(double[] linePoint1, double[] linePoint2, double[] plane)
		{
			double denom;
			double numer;
			double vx, vy, vz;

			vx = linePoint2[0] - linePoint1[0];
			vy = linePoint2[1] - linePoint1[1];
			vz = linePoint2[2] - linePoint1[2];

			// The dot product of the plane normal (plane[0..2]) with the line direction, divided
			// by both lengths, is the cosine to the normal, which is the sine of the angle to the
			// plane. A zero-length line or normal makes this 0/0, that is NaN.
			numer  = plane[0] * vx + plane[1] * vy + plane[2] * vz;
			denom  = Math.Sqrt(plane[0] * plane[0] + plane[1] * plane[1] + plane[2] * plane[2]);
			denom *= Math.Sqrt(vx * vx + vy * vy + vz * vz);

			return numer/denom;
		}

		public static double cosLines(double[] start, double[] point1, double[] point2)
		{		
			double   denom;
			double   numer;
			double   vx1;
			double   vy1;
			double   vz1;
			double   vx2;
			double   vy2;
			double   vz2;

			vx1 = point1[0] - start[0];
			vy1 = point1[1] - start[1];
			vz1 = point1[2] - start[2];
			vx2 = point2[0] - start[0];
			vy2 = point2[1] - start[1];
			vz2 = point2[2] - start[2];

			numer = vx1 * vx2 + vy1 * vy2 + vz1 * vz2;
			denom = (vx1 * vx1 + vy1 * vy1 + vz1 * vz1) * (vx2 * vx2 + vy2 * vy2 + vz2 * vz2);

			// Cosine of the angle at start between the rays to point1 and point2; with start at
			// the origin, point1 (1,0,0) and point2 (1,1,0), it is 1/√2.
			return numer/Math.Sqrt(denom);
		}

		public static double getAbsoluteAngle(double x_b, double y_b, 
											  double x_e, double y_e) 
		{
			// vector from begin to the end
			double[] vect = {x_b - x_e, y_b - y_e};
			// The vector runs from (x_e,y_e) to (x_b,y_b). Acos gives 0..π, and a negative y part
			// maps the result to π..2π, so (0,−1) gives 3π/2. Equal points make lenv zero and the
			// result NaN.
			double   lenv = Math.Sqrt(vect[0]*vect[0]+vect[1]*vect[1]);
			double   a = Math.Acos(vect[0]/lenv);
			if (vect[1]<0)
				a = 2*Math.PI - a;
			return a;
		}

		public static int planeByPoints(double[] point1, double[] point2, double[] point3, double[] plane)
		{
			int retValue = 0;

			double A1, A2, A3, A;
			double B1, B2, B3, B;
			double C1, C2, C3, C;
			double Max;

			// A, B and C are the determinant expansions of the plane Ax+By+Cz+D=0 through the
			// three points; they are all zero when the points are collinear or coincide.
			A1 = point2[1]*point3[2] - point3[1]*point2[2];
			A2 = point1[1]*point3[2] - point3[1]*point1[2];
			A3 = point1[1]*point2[2] - point2[1]*point1[2];
			A  = A1 - A2 + A3;

			B1 = point2[2]*point3[0] - point3[2]*point2[0];
			B2 = point1[2]*point3[0] - point3[2]*point1[0];
			B3 = point1[2]*point2[0] - point2[2]*point1[0];
			B  = B1 - B2 + B3;

			C1 = point2[0]*point3[1] - point3[0]*point2[1];
			C2 = point1[0]*point3[1] - point3[0]*point1[1];
			C3 = point1[0]*point2[1] - point2[0]*point1[1];
			C  = C1  - C2  + C3;

			// Only an exact zero counts as undefined, so nearly collinear points pass. When −1 is
			// returned, plane is not written.
			if (A==0 && B==0 && C==0) // Plane not defined
				retValue = -1;
			else {
				plane[0] = A;
				plane[1] = B;
				plane[2] = C;
				plane[3] = -C1 * point1[2] + C2 * point2[2] - C3 * point3[2];

				Max = Math.Max(Math.Abs(plane[0]), Math.Abs(plane[1]));			/* Chooses maximum	*/
				Max = Math.Max(Max, Math.Abs(plane[2]));	/* value from 3 and */
				Max = Math.Max(Max, Math.Abs(plane[3]));				/* Normalization	*/

				// Dividing by the largest absolute coefficient scales that coefficient to ±1
				// without changing the plane; plane needs four elements.
				plane[0] /= Max;
				plane[1] /= Max;
				plane[2] /= Max;
				plane[3] /= Max;
			}

			return retValue;
		}

		public static double[] arcToPLine(double[] center, 
			double radius, double start, double end, int pnt)
		{
			double[] points = null;
			// Контроль размерности 
			if (pnt>=1) {
				// pnt is the number of segments, so pnt+1 points of three values each are
				// produced. pnt 2 over 0..π gives 9 values at angles 0, π/2 and π, all at z =
				// center[2].
				points = new double[(pnt+1)*3];

				double step = (end-start)/pnt;
				double ang = start;
				int cnt = 0;
				int i = 0;
				while (cnt < pnt){
					points[i++] = center[0] + radius * Math.Cos(ang)/*x*/;
					points[i++] = center[1] + radius * Math.Sin(ang)/*y*/;
					points[i++] = center[2]/*z*/;
					ang+=step;
					cnt++;
				}
				// The last point is computed from end directly, not from the accumulated angle, so
				// rounding from repeated step additions cannot move it.
				points[i++] = center[0] + radius * Math.Cos(end)/*x*/;
				points[i++] = center[1] + radius * Math.Sin(end)/*y*/;
				points[i] = center[2]/*z*/;
			}
			// pnt below 1 returns null.
			return points;
		}

		/// <summary>
		/// Create vector between triple with idx numbers corrdinata in list.
		/// </summary>
		/// <param name="startIdx">Begin of vector.</param>
		/// <param name="endIdx">End of vector.</param>
		public static double[] createVector(double[] vert, int startIdx, int endIdx) {
			// startIdx and endIdx are the array positions of the first coordinate of each point in
			// vert.
			double[] vect = new double[3];
			for (int i=0; i<3; i++)
				vect[i] = vert[endIdx+i] - vert[startIdx+i];
			return vect;
		}

		public static void sub(double[] res, double[] from, double[] what) {
			res[0] = from[0] - what[0];
			res[1] = from[1] - what[1];
			res[2] = from[2] - what[2];
		}
		public static double[] sub(double[] from, double[] what) {
			return new double[]{from[0] - what[0],from[1] - what[1],from[2] - what[2]};
		}

		public static void sum(double[] res, double[] a, double[] b, 
			int startIdxRes, int startIdxA, int startIdxB) {
			res[startIdxRes++] = a[startIdxA++] + b[startIdxB++];
			res[startIdxRes++] = a[startIdxA++] + b[startIdxB++];
			res[startIdxRes  ] = a[startIdxA  ] + b[startIdxB  ];
		}
		public static void sum(double[] res, double[] a, double[] b) {
			res[0] = a[0] + b[0];
			res[1] = a[1] + b[1];
			res[2] = a[2] + b[2];
		}
		public static double[] sum(double[] a, double[] b) {
			double[] res = new double[3];
			sum(res, a, b);
			return res;
		}
		
		public static void norm(double[] vec) {
			setLength(vec, 1);
		}
		
		public static double getLength(double[] vec) {
			return Math.Sqrt(vec[0]*vec[0] + vec[1]*vec[1] + vec[2]*vec[2]);
		}

		public static void setLength(double[] vector, double len) {
			double trueLen = getLength(vector);
			// A zero-length vector divides by zero here, and every component becomes NaN.
			double KMult = len / trueLen;
			vector[0] = vector[0] * KMult;
			vector[1] = vector[1] * KMult;
			vector[2] = vector[2] * KMult;
		}
		
		public static double scalarMul(double [] a, double [] b) {
			return a[0]*b[0] + a[1]*b[1] + a[2]*b[2];
		}
		public static double[] vectMul(double[] a, double[] b) {
			// Cross product a × b; for the X and Y directions it gives the Z direction.
			return new double[]{a[1]*b[2] - a[2]*b[1], a[2]*b[0] - a[0]*b[2], a[0]*b[1] - a[1]*b[0]};
		}
	}
} 
