/*
 * Geometry helpers for contours stored as flat double arrays of x,y,z triples, with angles, bounds
 * and distances worked mostly in the xy plane. Vertex arrays are compared within tolerances,
 * moved, rotated or reversed in place, classified against polygons, and measured. isCross runs
 * from fillVector through getLineBound2D and isIntersects2D as a box prefilter, then intersects
 * and isLeft as the exact segment test. polarAngle and signedAngle work in degrees while the
 * others work in radians. Most methods index triples directly, so arrays are expected to hold
 * whole multiples of three values.
 */
using System;
using System.Collections;
using System.Linq;
using Matrix;

namespace ContBase
{
	
	public class ContUtil
	{
		public static readonly double[] X_DIR = {1, 0, 0};
        public static readonly double[] Y_DIR = {0, 1, 0};
        public static readonly double[] BASE = { 0, 0, 0 };
        /// <summary>
        /// GEOM_TOLLERANCE is the distance below which vertices coincide and values count as zero.
        /// VECT_TOLLERANCE sets the side test and interval touching, and MATH_TOLLERANCE rejects
        /// near-parallel lines in intersection.
        /// </summary>
        public const double GEOM_TOLLERANCE = 0.001;
        public const double VECT_TOLLERANCE = 0.0001;
        public const double ANGLE_TOLLERANCE = 1e-7;
        public const double MATH_TOLLERANCE = 1e-7;
        public const double _2_TOLLERANCE = 2;
        /// <summary>
        /// Despite the name, compareArrays and the two-argument compareVert use this as an absolute
        /// per-component coordinate tolerance.
        /// </summary>
        public const double ToleranceAnglesDeg = 0.01;
        /// <summary>
        /// Result codes of pointInPolygon.
        /// </summary>
        public const int INSIDE = 1;
        public const int OUTSIDE = 2;
        public const int BOUNDARY = 3;
        public const int DOUBLE_LEN = 8;
        public const int LONG_LEN = 8;
        public const int INT_LEN = 4;

        /// <summary>
        /// The private constructor keeps the class from being created, so it is used only through
        /// its static members.
        /// </summary>
        private ContUtil()
        {
        }

        public static bool compareTform(Tform f, Tform s)
        {
            // Casting to object forces reference comparison and bypasses any == operator Tform may
            // define.
            if (((object)f == null) && ((object)s == null))
                return true;
            if (((object)f == null) || ((object)s == null))
                return false;
            // Two transforms are equal only when both the direct and inverse matrices match
            // element by element.
            return compareArrays(f.dir, s.dir) && compareArrays(f.inv, s.inv);
        }

        public static bool compareArrays(double[] f, double[] s)
        {
            if ((f == null) && (s == null))
                return true;
            if ((f == null) || (s == null))
                return false;
            if (f.Length != s.Length)
                return false;
            for (int i = 0; i < f.Length; i++)
            {
                // Strict comparison: 1.0 and 1.009 match, while 1.0 and 1.01 do not.
                if (Math.Abs(f[i] - s[i]) >= ToleranceAnglesDeg)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only the first three components are read, and each must differ by less than tolerance,
        /// so this is a box test, not a Euclidean distance test.
        /// </summary>
        public static bool compareVert(double[] first, double[] second, double tolerance)
        {
            double f1 = Math.Abs(first[0] - second[0]);
            double f2 = Math.Abs(first[1] - second[1]);
            double f3 = Math.Abs(first[2] - second[2]);
            if ((f1 < tolerance) && (f2 < tolerance) && (f3 < tolerance))
                return true;
            return false;
        }

        public static bool compareVert(double[] first, double[] second)
        {
            double f1 = Math.Abs(first[0] - second[0]);
            double f2 = Math.Abs(first[1] - second[1]);
            double f3 = Math.Abs(first[2] - second[2]);
            double d = ContUtil.ToleranceAnglesDeg;
            if ((f1 < d) &&
                (f2 < d) &&
                (f3 < d))
                return true;
            return false;
        }

        /// <summary>
        /// Adds shift to every vertex in place, with x, y and z read as consecutive triples.
        /// </summary>
        public static void shift(double[] vert, double[] shift)
        {
            for (int i = 0; i < vert.Length; )
            {
                vert[i++] += shift[0];
                vert[i++] += shift[1];
                vert[i++] += shift[2];
            }
        }

        /// <summary>
        /// Rotates each vertex counterclockwise by angle radians about bp in the xy plane, leaving
        /// z untouched; for example, (1,0) about the origin by pi/2 becomes (0,1).
        /// </summary>
        public static void rotate(double[] vert, double[] bp, double angle)
        {
            double sinus = Math.Sin(angle);
            double cosin = Math.Cos(angle);
            for (int i = 0; i < vert.Length; i += 3)
            {
                double rvert0 = vert[i] - bp[0];
                double rvert1 = vert[i + 1] - bp[1];
                vert[i] = rvert0 * cosin - rvert1 * sinus + bp[0];
                vert[i + 1] = rvert0 * sinus + rvert1 * cosin + bp[1];
            }
        }

        public static void changeVertDir(double[] vert)
        {
            // A copy is needed because writing the reversed order in place would overwrite
            // vertices not yet moved.
            double[] t = new double[vert.Length];
            Vectmatr.vectCopy(t, vert, 0, 0, vert.Length);
            int nv = vert.Length / 3;
            int i = 0;
            int j = vert.Length - 3;
            for (int k = 0; k < nv; k++)
            {
                // Copies the triple at t[j] into vert[i], walking i forward and j backward, so
                // A,B,C becomes C,B,A.
                Vectmatr.vectCopy(vert, t, i, j);
                i += 3;
                j -= 3;
            }
        }

        /// <summary>
        /// Endpoints touching within VECT_TOLLERANCE return withTangency before any overlap test.
        /// Otherwise the ranges overlap when one minimum lies in [other min, other max). [0,2] with
        /// [2,5] gives withTangency, and [0,3] with [1,5] gives true.
        /// </summary>
        public static bool isIntersectingSections(double min1, double max1, double min2, double max2, bool withTangency)
        {
            if (Math.Abs(max1 - min2) < VECT_TOLLERANCE)
                return withTangency;
            if (Math.Abs(min1 - max2) < VECT_TOLLERANCE)
                return withTangency;
            if ((min2 >= min1) && (min2 < max1))
                return true;
            if ((min1 >= min2) && (min1 < max2))
                return true;
            return false;
        }

        public static bool isIntersectingSections(double min1, double max1, double min2, double max2)
        {
            return isIntersectingSections(min1, max1, min2, max2, false);
        }

        /// <summary>
        /// Only the x and y ranges are checked, so z is ignored.
        /// </summary>
        public static bool isRectIntersect(double[] low1, double[] high1,
            double[] low2, double[] high2, bool withTangency)
        {
            if (!isIntersectingSections(low1[0], high1[0], low2[0], high2[0], withTangency))
                return false;
            if (!isIntersectingSections(low1[1], high1[1], low2[1], high2[1], withTangency))
                return false;
            return true;
        }

        public static bool isRectIntersect(double[] low1, double[] high1, double[] low2, double[] high2)
        {
            return isRectIntersect(low1, high1, low2, high2, false);
        }

// returns true if v is left of line (v0, v1)
        public static bool isLeft(double[] v, double[] v0, double[] v1)
        {
            // The result is true when z of the cross product of (v - v0) and (v1 - v0) is zero or
            // positive. Near-collinear points, with |z| within VECT_TOLLERANCE, are grouped with
            // the positive side.
            var dv = Vectmatr.Vsub(v, v0);
            var dv1 = Vectmatr.Vsub(v1, v0);
            var z = Vectmatr.vect_mul(dv, dv1)[2];
            if (Math.Abs(z) <= VECT_TOLLERANCE)
                z = 0;
            return z >= 0;
        }

// check if the line segment Pa1 - Pa2 intersects Pb1 Pb2
// without checking by boundary
        public static bool intersects(double[] va0, double[] va1, double[] vb0, double[] vb1)
        {
            // Each segment's endpoints must fall on different sides of the other segment's line.
            // Because collinear counts as one side, an endpoint lying exactly on the other line is
            // grouped with that side.
            return ((isLeft(vb1, va0, va1) != isLeft(vb0, va0, va1)) &&
                    (isLeft(va1, vb0, vb1) != isLeft(va0, vb0, vb1)));
        }
        
// calculates intersection point of the both segments
		// va0 - begin of line next to bend
		// ab0 - end of the first segment of the bend
		// ab1 - end of the second segment of the bend

        public static double[] intersection(double[] start_0, double[] start_1, double[] ab_0, double[] ab_1)
        {
            double nx = start_1[0] - start_0[0];
            double ny = start_1[1] - start_0[1];
            // dt is the cross term of the two ab vectors; near zero they are parallel and no point
            // is returned.
            double dt = ab_0[1] * ab_1[0] - ab_1[1] * ab_0[0];
            if (Math.Abs(dt) < MATH_TOLLERANCE)
                return null;
            double t = (nx*ab_1[0] + ab_1[1]*ny)/dt;
			// The point moves from start_0 along (ab_0[1], -ab_0[0]), ab_0 turned a quarter turn,
			// by t, and keeps start_0's z.
			return new []{ start_0[0] + t * ab_0[1], start_0[1] - t * ab_0[0], start_0[2] };
		}

		private static double[] getPointFast(ArrayList vector, int index)
		{
			return (double[]) vector[index];
		}

        /// <summary>
        /// Returns a synchronized list of new three-element arrays, so later edits to body do not
        /// reach the list.
        /// </summary>
        public static ArrayList fillVector(double[] body)
        {
            int fl = body.Length;
            ArrayList v = ArrayList.Synchronized(new ArrayList(fl / 3));
            for (int jj = 0; jj < fl; jj += 3)
            {
                var p = new double[3];
                Vectmatr.vectCopy(p, body, 0, jj);
                v.Add(p);
            }
            return v;
        }

		public static ArrayList fillVector(ContItem item)
		{
			return fillVector(item.getShape());
		}

        public static bool isCross(double[] item1, double[] item2)
        {
            return isCross(fillVector(item1), fillVector(item2));
        }

        public static bool isCross(ContItem item1, ContItem item2)
        {
            return isCross(fillVector(item1), fillVector(item2));
        }

        /// <summary>
        /// Tests whether any segment of the first polyline crosses any segment of the second. When
        /// the polylines share a first or last point within GEOM_TOLLERANCE, the segment pair
        /// meeting at that join is skipped so the shared end does not count as a crossing. Each
        /// list needs at least one point, and a single point has no segments and yields false.
        /// </summary>
        private static bool isCross(ArrayList data1, ArrayList data2)
        {
            // These are segment counts, so the last segment index is one less.
            int d1Length = data1.Count-1;
            int d2Length = data2.Count-1;
			int st1Idx = -1;
			int st2Idx = -1;
			int end1Idx = -1;
			int end2Idx = -1;
			if (ContUtil.compareVert((double[]) data1[0], (double[]) data2[0], ContUtil.GEOM_TOLLERANCE))
			{
				st1Idx = 0;
				st2Idx = 0;
			}
			else if (ContUtil.compareVert((double[]) data1[0], (double[]) data2[d2Length], ContUtil.GEOM_TOLLERANCE))
			{
				st1Idx = 0;
				// Segment d2Length - 1 is the last segment of data2, the one ending at its final
				// point.
				st2Idx = d2Length - 1;
			}
			if (ContUtil.compareVert((double[]) data1[d1Length], (double[]) data2[0], ContUtil.GEOM_TOLLERANCE))
			{
				// For data1 (0,0),(1,0),(2,0) and data2 (2,0),(2,1), the end matches data2's
				// start, so segment 1 of data1 is not tested against segment 0 of data2.
				end1Idx = d1Length - 1;
				end2Idx = 0;
			}
			else if (ContUtil.compareVert((double[]) data1[d1Length], (double[]) data2[d2Length], ContUtil.GEOM_TOLLERANCE))
			{
				end1Idx = d1Length - 1;
				end2Idx = d2Length - 1;
			}
			// Scratch bounds are reused for every segment; getLineBound2D fills only their x and
			// y.
			double[] dl = new double[3];
			double[] dh = new double[3];
			double[] st = new double[3];
			double[] et = new double[3];
			for (int i = 0; i < d1Length; i++)
			{
				bool justNotCheckStart = (i == st1Idx);
				bool justNotCheckEnd = (i == end1Idx);
				double[] p1 = getPointFast(data1, i);
				double[] p2 = getPointFast(data1, i + 1);
				getLineBound2D(p1, p2, dl, dh);
				for (int j = 0; j < d2Length; j++)
				{
					if (justNotCheckStart && (j == st2Idx))
						continue;
					if (justNotCheckEnd && (j == end2Idx))
						continue;
					double[] st1 = getPointFast(data2, j);
					double[] st2 = getPointFast(data2, j + 1);
					getLineBound2D(st1, st2, st, et);
					// The cheap bounding-box test runs first, and only overlapping boxes reach the
					// exact side test.
					if (isIntersects2D(dl, dh, st, et))
					{
						if (ContUtil.intersects(p1, p2, st1, st2))
							return true;
					}
				}
			}
            return false;
        }

		/// <summary>
		/// краткое описание getLineBound2D
		/// p1-p2 - экстремальные точки линии   low[0],low[1],high[0],high[1]
		/// </summary>
		public static void getLineBound2D(double[] p1, double[] p2, double[] low, double[] high)
		{
			// Only x and y are written; z of low and high is left as it was.
			if (p1[0] > p2[0])
			{
				low[0] = p2[0];
				high[0] = p1[0];
			}
			else
			{
				low[0] = p1[0];
				high[0] = p2[0];
			}
			if (p1[1] > p2[1])
			{
				low[1] = p2[1];
				high[1] = p1[1];
			}
			else
			{
				low[1] = p1[1];
				high[1] = p2[1];
			}
		}

		public static bool isZero(double value)
		{
			if (Math.Abs(value) < ContUtil.GEOM_TOLLERANCE)
				return true;
			return false;
		}

        /// <summary>
        /// Returns the direction angle of the vector in degrees, or -1 for a zero vector. An x
        /// within GEOM_TOLLERANCE of zero gives 90 or 270.
        /// </summary>
        public static double polarAngle(double[] point)
        {
            if (isZero(point[0]) && isZero(point[1]))
                return -1; // indeterminate pointer with just acute angle
            if (isZero(point[0]))
            {
                if (point[1] > 0)
                    return 90; // ArcTg (infinitely greater 0 / 0)
                return 270; // ArcTg (infinitely small 0 / 0 ) 
            }
            // For (1,-1) atan gives -45 and the result is 315. For (-1,1) it is also -45 and the
            // result is 135. A positive x with y exactly 0 gives 360.
            double ang = Math.Atan(point[1]/point[0]);
            ang *= 180/Math.PI;
            if (point[0] > 0)
            {
                if (point[1] > 0)
                    return ang;
                return 360 + ang;
            }
            return 180 + ang;
        }

        /// <summary>
        /// Gives the turn from begin to end as seen from point, wrapped to (-180,180], in degrees.
        /// The -1 sentinel cannot come from a nonzero vector, so point coinciding with either end
        /// yields 180. For example, begin (1,1) at 45 and end (-1,1) at 135 around the origin give
        /// 90.
        /// </summary>
        public static double signedAngle(double[] point, double[] begin, double[] end)
        {
            double[] v1 = Vectmatr.Vsub(begin, point);
            double[] v2 = Vectmatr.Vsub(end, point);
            double ang1 = polarAngle(v1);
            double ang2 = polarAngle(v2);
            if ((ang1 == -1) || (ang2 == -1))
                return 180;
            double ang = ang2 - ang1;
            if (Math.Abs(ang) == 180)
                return 180;
            if (ang < -180)
                return ang + 360;
            if (ang > 180)
                return ang - 360;
            return ang;
        }

        /// <summary>
        /// Sums the signed angles of consecutive vertex pairs around point. A full loop adds up to
        /// about ±360, giving INSIDE, while an outside point sums near 0. The closing edge counts
        /// only if the last vertex repeats the first.
        /// </summary>
        public static int pointInPolygon(double[] point, double[] shape)
		{
			double angle = 0;
			double[] p1 = new double[3];
			double[] p2 = new double[3];
			for (int i = 3; i < shape.Length; i += 3)
			{
				Vectmatr.vectCopy(p1, shape, 0, i - 3);
				Vectmatr.vectCopy(p2, shape, 0, i);
				double v = signedAngle(point, p1, p2);
				// An angle of exactly 180 means point sits on a vertex or between an edge's ends,
				// so the scan stops with BOUNDARY.
				if (v == 180)
					return BOUNDARY;
				angle += v;
			}
			if ((angle > 180) || (angle < -180))
				return INSIDE;
			return OUTSIDE;
		}

        /// <summary>
        /// Returns the direction angle in radians in [0, 2pi). Coincident points make ln zero,
        /// giving NaN, which the clamps do not catch.
        /// </summary>
        public static double getAbsoluteAngle(double x_b, double y_b, double x_e, double y_e)
		{
            double[] vect0 = {x_e - x_b, y_e - y_b};
            double ln = Math.Sqrt(vect0[0] * vect0[0] + vect0[1] * vect0[1]);
            double cs = vect0[0]/ln;
            // Clamping keeps rounding from pushing the cosine outside the domain of Acos.
            if (cs > 1.0)
                cs = 1;
            else if (cs < -1.0)
                cs = -1;
            double a0 = Math.Acos(cs);
            if (vect0[1] < 0)
                a0 = 2*Math.PI - a0;
            return a0;
		}
		
		/// <summary>
		/// Builds a transform that moves center to the origin, applies the matrNmatr step set by
		/// the plane through the three points, then rotates about z so X_axis lies along +x.
		/// </summary>
		public static Tform getTform(double[] center, double[] X_axis, double[] Y_axis)
		{
			double angle;
			double[] xform_pt = new double[3];
			double[] origin0 = new double[3];
			double[] x_axis0 = new double[3];
			double[] y_axis0 = new double[3];
			double[] sm = new double[16];
			var res = new Tform();
			res.shift(- center[0], - center[1], - center[2]);
			res.tformVector(origin0, center, false);
			res.tformVector(x_axis0, X_axis, false);
			res.tformVector(y_axis0, Y_axis, false);
			Tform.calcNormal(xform_pt, origin0, x_axis0, y_axis0);
			Tform.matrNmatr(sm, origin0, xform_pt[0], xform_pt[1], xform_pt[2], true);
			// dir is multiplied by each new matrix on one side and inv by its counterpart on the
			// other, in the reverse order.
			Tform.matrMatrix(res.dir, res.dir, sm);
			Tform.matrNmatr(sm, origin0, xform_pt[0], xform_pt[1], xform_pt[2], false);
			Tform.matrMatrix(res.inv, sm, res.inv);
			// The points are transformed again with the updated dir so the remaining angle of
			// X_axis can be measured in the new frame.
			res.tformVector(origin0, center, false);
			res.tformVector(x_axis0, X_axis, false);
			angle = getAbsoluteAngle(0, 0, x_axis0[0], x_axis0[1]);
			// Rotating by the negative of the measured angle turns the transformed X axis onto +x.
			Tform.matrRotate(sm, origin0, 0, 0, 1, - angle);
			Tform.matrMatrix(res.dir, res.dir, sm);
			Tform.matrRotate(sm, origin0, 0, 0, 1, angle);
			Tform.matrMatrix(res.inv, sm, res.inv);
		    return res;
		}

		/// <summary>
		/// Each vertex is copied to a temporary before transforming, so to and from may be the same
		/// array; to must be at least as long as from.
		/// </summary>
		public static void tformVector(Tform tf, double[] to, double[] from, bool inverse)
		{
			double[] vect = new double[3];
			for (int jj = 0; jj < from.Length; jj += 3)
			{
				Vectmatr.vectCopy(vect, from, 0, jj);
				tf.tformVector(vect, vect, inverse);
				Vectmatr.vectCopy(to, vect, jj, 0);
			}
		}

        /// <summary>
        /// coord 0, 1 or 2 selects x, y or z. At least one vertex is required.
        /// </summary>
        public static double getMax(double[] vertex, int coord)
        {
            double max = vertex[coord];
            for (int i = coord + 3; i < vertex.Length; i += 3)
            {
                if (vertex[i] > max)
                    max = vertex[i];
            }
            return max;
        }

		public static double getMin(double[] vertex, int coord)
		{
			double min = vertex[coord];
			for (int i = coord + 3; i < vertex.Length; i += 3)
			{
				if (vertex[i] < min)
					min = vertex[i];
			}
			return min;
		}

		/// <summary>
		/// Grows low and high so they enclose vertex, so they must already hold a box or start at
		/// opposite infinities.
		/// </summary>
		public static void updateBound(double[] low, double[] high, double[] vertex)
		{
			double[] m = new double[3];
			double[] n = new double[3];
			for (int i = 0; i < m.Length; i++)
			{
				m[i] = ContUtil.getMax(vertex, i);
                n[i] = ContUtil.getMin(vertex, i);
			}
			for (int k = 0; k < m.Length; k++)
			{
				if (m[k] > high[k]) high[k] = m[k];
				if (n[k] < low[k]) low[k] = n[k];
			}
		}

        public static bool isIntersects2D(double[] l1, double[] h1, double[] l2, double[] h2)
		{
			// Strict comparisons mean boxes that only touch still count as intersecting, with no
			// tolerance.
			if (l2[0] > h1[0] || l1[0] > h2[0] || l2[1] > h1[1] || l1[1] > h2[1])
				return false;
			return true;
		}

        public static void getVertexBound(double[] vertex, double[] low, double[] high)
        {
			// Null input returns at once and leaves low and high unchanged.
			if (vertex == null || low == null || high == null)
				return;
            for (int i = 0; i < low.Length; i++)
            {
                high[i] = ContUtil.getMax(vertex, i);
                low[i] = ContUtil.getMin(vertex, i);
            }
        }

		/// <summary>
		/// Each sub-array needs at least one vertex, and an empty outer array makes LINQ's Min
		/// throw.
		/// </summary>
		public static void getVertexBound(double[][] vertex, double[] low, double[] high)
		{
			double[] xmax = new double[vertex.Length];
			double[] ymax = new double[vertex.Length];
			double[] zmax = new double[vertex.Length];
			double[] xmin = new double[vertex.Length];
			double[] ymin = new double[vertex.Length];
			double[] zmin = new double[vertex.Length];
			for (int i = 0; i < vertex.Length; i++)
			{
				xmax[i] = getMax(vertex[i], 0);
                ymax[i] = getMax(vertex[i], 1);
                zmax[i] = getMax(vertex[i], 2);
                xmin[i] = getMin(vertex[i], 0);
                ymin[i] = getMin(vertex[i], 1);
                zmin[i] = getMin(vertex[i], 2);
			}
			// The per-shape extremes are packed one per slot, so every entry is compared.
			low[0] = xmin.Min();
			low[1] = ymin.Min();
			low[2] = zmin.Min();
			high[0] = xmax.Max();
			high[1] = ymax.Max();
			high[2] = zmax.Max();
		}

		/// <summary>
		/// Adds 3D lengths of consecutive segments without closing the path, so fewer than two
		/// vertices give 0.
		/// </summary>
		public static double getPerimeter(double[] shape)
		{
			double[] p1 = new double[3];
			double[] p2 = new double[3];
			double result = 0;
			for (int i = 3; i < shape.Length; i += 3)
			{
				Vectmatr.vectCopy(p1, shape, 0, i - 3);
				Vectmatr.vectCopy(p2, shape, 0, i);
				result += Vectmatr.vectLength(Vectmatr.Vsub(p2, p1));
			}
			return result;
		}

		/// <summary>
		/// Wraps a radian angle into [0, 2pi) by repeated steps of 2pi.
		/// </summary>
		public static double normAngle(double angle)
		{
            while (angle < 0)
            {
                angle += Math.PI * 2;
            }    
            while (angle >= Math.PI * 2)
            {
                angle -= Math.PI * 2;
            }
            return angle;
        }

        public static bool compareObject(object first, object second)
        {
            bool res;
            if ((first == null) && (second == null))
                res = true;
            else if ((first == null) || (second == null))
                res = false;
            else
                res = first.Equals(second);
            return res;
        }

        /// <summary>
        /// A null element makes the arrays unequal, even when both hold null at the same index.
        /// </summary>
        public static bool compareObject(Object[] first, Object[] second)
        {
            bool res;
            if ((first == null) && (second == null))
                res = true;
            else if ((first == null) || (second == null))
                res = false;
            else if (first.Length != second.Length)
                res = false;
            else
            {
                res = true;
                for (int i = 0; i < first.Length; i++)
                    if ((first[i] == null) || (second[i] == null) || !first[i].Equals(second[i]))
                    {
                        res = false;
                        break;
                    }
            }
            return res;
        }

		/// <summary>
		/// src and dst must be different arrays, or entries already written would be read back.
		/// </summary>
		public static void transpositionMatrix_4x4(double[] src, double[] dst)
		{
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					dst[i * 4 + j] = src[j * 4 + i];
				}
		}

		public static double[] identityMatrix_4x4()
		{
			return new []
			{
				1.0, 0, 0, 0,
				0, 1, 0, 0,
				0, 0, 1, 0,
				0, 0, 0, 1
			};
		}

		/// <summary>
		/// Uses cofactor expansion along the first row of a row-major 4x4; each minor takes rows
		/// 1-3 and drops column k. The identity matrix gives 1.
		/// </summary>
		public static double det_4x4(double[] mat)
		{
			const int size = 4;
			double[] mat0 = new double[(size - 1)*(size - 1)];
			double[] mat1 = new double[(size - 1)*(size - 1)];
			double[] mat2 = new double[(size - 1)*(size - 1)];
			double[] mat3 = new double[(size - 1)*(size - 1)];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
				{
					mat0[i*3 + j] = mat[(i + 1)*size + j + 1];
					// The column offsets pick columns 0,2,3 here, and 0,1,3 and 0,1,2 in the next
					// two lines.
					mat1[i*3 + j] = mat[(i + 1)*size + j + (j == 0 ? 0 : 1)];
					mat2[i*3 + j] = mat[(i + 1)*size + j + (j == 2 ? 1 : 0)];
					mat3[i*3 + j] = mat[(i + 1)*size + j];
				}
			return mat[0]*det_3x3(mat0[0], mat0[1], mat0[2], mat0[3], mat0[4], mat0[5], mat0[6], mat0[7], mat0[8]) -
				   mat[1]*det_3x3(mat1[0], mat1[1], mat1[2], mat1[3], mat1[4], mat1[5], mat1[6], mat1[7], mat1[8]) +
				   mat[2]*det_3x3(mat2[0], mat2[1], mat2[2], mat2[3], mat2[4], mat2[5], mat2[6], mat2[7], mat2[8]) -
				   mat[3]*det_3x3(mat3[0], mat3[1], mat3[2], mat3[3], mat3[4], mat3[5], mat3[6], mat3[7], mat3[8]);
		}

		public static double det_3x3(double a1, double a2, double a3,
			double b1, double b2, double b3, double c1, double c2, double c3)
		{
			// Expands the row-major 3x3 with rows a, b, c along its first column.
			return a1*det_2x2(b2, b3, c2, c3) - b1*det_2x2(a2, a3, c2, c3) + c1*det_2x2(a2, a3, b2, b3);
		}

		public static double det_2x2(double a, double b, double c, double d)
		{
			return a*d - b*c;
		}

		public static void vect_matrix(double[] res, double[] v, double[] m)
		{
			// Multiplies a row vector with implied w = 1 by a row-major 4x4, translation in
			// m[12..14], and no perspective divide. Temporaries let res be v itself.
			double w = v[0]*m[0] + v[1]*m[4] + v[2]*m[8] + m[12];
			double w1 = v[0]*m[1] + v[1]*m[5] + v[2]*m[9] + m[13];
			double w2 = v[0]*m[2] + v[1]*m[6] + v[2]*m[10] + m[14];
			res[0] = w;
			res[1] = w1;
			res[2] = w2;
		}

		/// <summary>
		/// Returns the angle at top1 between top2 and top3 in radians in [0, pi]. If either leg is
		/// near zero length it returns 0. For example, origin, (1,0,0) and (0,1,0) give pi/2.
		/// </summary>
		public static double mth_angle_1DP(double[] top1, double[] top2, double[] top3)
		{
			const double eps = 1.0E-06;
			double dx1 = top2[0] - top1[0];
			double dx2 = top3[0] - top1[0];
			double dy1 = top2[1] - top1[1];
			double dy2 = top3[1] - top1[1];
			double dz1 = top2[2] - top1[2];
			double dz2 = top3[2] - top1[2];
			double dot = dx1*dx2 + dy1*dy2 + dz1*dz2;
			double dist = Math.Sqrt((dx1*dx1 + dy1*dy1 + dz1*dz1)*(dx2*dx2 + dy2*dy2 + dz2*dz2));
			if (dist <= eps)
				return 0.0;
			dot /= dist;
			if (dot >= 1.0)
				dot = 0.0;
			else if (dot <= -1.0)
				dot = Math.PI;
			else
				dot = Math.Acos(dot);
			return dot;
		}

		public static double mth_angle_0DP(double[] top, double[] top1)
		{
			// A point 100 units along +x from top serves as the zero-angle reference.
			var top2 = new double[] {
                top[0] + 100, 
                top[1],
                top[2]
            };

			double angle = mth_angle_1DP(top, top2, top1);
			// Points below top are mirrored to the lower half-turn, so (0,-1) about the origin
			// gives 3pi/2 and the range is [0, 2pi).
			if (top1[1] >= top[1])
				return angle;
            return 2*Math.PI - angle;
        }

		/// <summary>
		/// Returns the counterclockwise sweep from top1 to top2 around top in (0, 2pi]. Equal
		/// directions give 2pi, and angle1 3pi/2 with angle2 pi/2 gives pi.
		/// </summary>
		public static double mth_angle_DP(double[] top, double[] top1, double[] top2)
		{
            double angle1 = mth_angle_0DP(top, top1);
			double angle2 = mth_angle_0DP(top, top2);
			if (angle1 < angle2)
				return angle2 - angle1;
			return 2*Math.PI - angle1 + angle2;
		}

		/// <summary>
		/// Returns the array offset of the vertex with the smallest y, ties going to larger x; the
		/// offset is a multiple of three, not a vertex number.
		/// </summary>
		public static int findLR(double[] vert)
		{
			double xmin = vert[0];
			double ymin = vert[1];
			int index = 0;
			for (int jj = 3; jj < vert.Length - 1; jj += 3)
			{
				double tmp = vert[jj];
				double tmp1 = vert[jj + 1];
				if ((tmp1 < ymin) || ((tmp1 == ymin) && (tmp > xmin)))
				{
					index = jj;
					xmin = tmp;
					ymin = tmp1;
				}
			}
			return index;
		}

		/// <summary>
		/// Steps back one vertex, wrapping from the first to the last. It recurses past vertices
		/// coincident within GEOM_TOLLERANCE, so the returned point differs from its neighbour.
		/// </summary>
		public static double[] getPrevPoint(double[] path, int curIdx)
		{
			var cur = new double[]{ path[curIdx], path[curIdx + 1], path[curIdx + 2] };
		    curIdx -= 3;
			curIdx = (curIdx < 0) ? path.Length + curIdx : curIdx;
			curIdx %= path.Length;
			var res = new double[] {path[curIdx], path[curIdx + 1], path[curIdx + 2]};
			if (compareVert(res, cur, GEOM_TOLLERANCE))
				res = getPrevPoint(path, curIdx);
			return res;
		}

		/// <summary>
		/// Steps forward one vertex, wrapping past the end to offset 0, and skips coincident
		/// vertices the same way.
		/// </summary>
		public static double[] getNextPoint(double[] path, int curIdx)
		{
			var cur = new double[]{ path[curIdx], path[curIdx + 1], path[curIdx + 2] };
			curIdx += 3;
			curIdx %= path.Length;
			var res = new double[] {path[curIdx], path[curIdx + 1], path[curIdx + 2]};
			if (compareVert(res, cur, GEOM_TOLLERANCE))
				res = getNextPoint(path, curIdx);
			return res;
		}

		/// <summary>
		/// At the lowest extreme vertex the local turn matches the whole polygon's orientation. The
		/// result is true when z of the cross product of (prev - lr) and (next - lr) is positive,
		/// and zero gives false.
		/// </summary>
		public static bool clockWise(double[] vert)
		{
			int lrIdx = findLR(vert);
			var lrPoint = new[]
                {
				    vert[lrIdx], vert[lrIdx + 1], vert[lrIdx + 2]
				};
			double[] p1 = getPrevPoint(vert, lrIdx);
			double[] p2 = getNextPoint(vert, lrIdx);
			Vectmatr.Vsub(p1, p1, lrPoint);
			Vectmatr.Vsub(p2, p2, lrPoint);
			double[] cross = Vectmatr.vect_mul(p1, p2);
			return cross[2] > 0;
		}

		/// <summary>
		/// Returns the dot product of vec0 with the unit xy direction from s to e; callers use only
		/// its sign.
		/// </summary>
		private static double getCos(double[] e, double[] s, double[] vec0)
		{
			double[] vec = Vectmatr.Vsub(e, s);
			vec[2] = 0;
			Vectmatr.vectNormal(vec);
			return Vectmatr.Vdot(vec0, vec);
		}

        /// <summary>
        /// Returns NaN when the xy boxes l,h and lO,hO do not overlap, touching excluded, and
        /// otherwise computes the same distance as the three-point overload.
        /// </summary>
        public static double getDistance(double[] from, double[] s, double[] e, double[] l, double[] h, double[] lO, double[] hO)
        {
            if (!isRectIntersect(lO, hO, l, h)) 
                return double.NaN;
            double[] v = Vectmatr.Vsub(e, s);
            v[2] = 0;
            if (Vectmatr.vectLength(v) < GEOM_TOLLERANCE)
                return Vectmatr.vectDist3(s, from);

            Vectmatr.vectNormal(v);
            double a = -v[1], b = v[0];
            double c = -(s[0] * a + s[1] * b);
            double retVal = Math.Abs(a * from[0] + b * from[1] + c);
            double sc = getCos(from, s, v);
            Vectmatr.vectMulconst(v, -1);
            double ec = getCos(from, e, v);

            if ((sc >= 0) && (ec >= 0))
                return retVal;
            if (sc < 0)
                return Vectmatr.vectDist3(from, s);
            return Vectmatr.vectDist3(from, e);
        }

        /// <summary>
        /// Measures the distance from from to segment s-e. Within the segment's span it is the xy
        /// perpendicular distance, and past an end it is the 3D distance to that end. With s (0,0),
        /// e (2,0) and from (1,3), both cosines are positive and the result is 3, while from (-1,1)
        /// gives sqrt 2 to s.
        /// </summary>
        public static double getDistance(double[] from, double[] s, double[] e)
        {
            double[] v = Vectmatr.Vsub(e, s);
            v[2] = 0;
            if (Vectmatr.vectLength(v) < GEOM_TOLLERANCE)
                return Vectmatr.vectDist3(s, from);

            Vectmatr.vectNormal(v);
            // (a,b) is the unit normal of the segment, so |a x + b y + c| is the perpendicular
            // distance.
            double a = -v[1], b = v[0];
            double c = -(s[0] * a + s[1] * b);
            double retVal = Math.Abs(a * from[0] + b * from[1] + c);
            double sc = getCos(from, s, v);
            Vectmatr.vectMulconst(v, -1);
            double ec = getCos(from, e, v);

            if ((sc >= 0) && (ec >= 0))
                return retVal;
            if (sc < 0)
                return Vectmatr.vectDist3(from, s);
            return Vectmatr.vectDist3(from, e);
        }

        // from , s, e - ground
        public static double[] getWorldNearestEdgePoint(double[] from,
            double[] s, double[] e,
            double[] wS, double[] wE)
        {
            double[] v = Vectmatr.Vsub(e, s);
            v[2] = 0;
            double len = Vectmatr.vectLength(v);
            if (len < GEOM_TOLLERANCE)
            {
                // A segment vertical in xy gives the world end whose ground z is lower.
                if (e[2] < s[2])
                    return new []{ wE[0], wE[1], wE[2] };
                return new []{ wS[0], wS[1], wS[2]};
            }
            Vectmatr.vectNormal(v);
            double a = -v[1], b = v[0];
            double[] nv = {- v[1],  v[0], v[2]};
            double aa = -nv[1], bb = nv[0];
            double rx = from[0] - s[0];
            double ry = from[1] - s[1];
            // With v of unit length, det is -1 and u is the signed projection of from - s onto v.
            double det = b * aa - bb * a;
            double u = (rx * aa + bb * ry) / det;
            double[] p = { s[0] + u * b, s[1] - u * a, 0 };
            Vectmatr.Vsub(v, p, s);
            Vectmatr.Vsub(nv, p, e);
            v[2] = nv[2] = 0;
            double l0 = Vectmatr.vectLength(v);
            double l1 = Vectmatr.vectLength(nv);
            double[] st;
            double k;
            // Inside the segment the position runs from wS, while l0 beyond len extends from wS
            // past wE. The remaining case runs from wE toward and past wS by l1 / len.
            if ((l0 < len) && (l1 < len))
            {
                k = l0/len;
                Vectmatr.Vsub(v, wE, wS);
                st = new double[3];
                Vectmatr.vectCopy(st, wS);

            }
            else if (l0 > len)
            {
                k = l0 / len;
                Vectmatr.Vsub(v, wE, wS);
                st = new double[3];
                Vectmatr.vectCopy(st, wS);
            }
            else
            {
                k = l1 / len;
                Vectmatr.Vsub(v, wS, wE);
                st = new double[3];
                Vectmatr.vectCopy(st, wE);
            }
            len = Vectmatr.vectLength(v) * k;
            Vectmatr.vectNormal(v);
            Vectmatr.vectMulconst(v, len);
            Vectmatr.Vsum(p, v, st);
            return p;
        }

        /// <summary>
        /// Normalizes v1 and v2 in place, then measures the xy angle between their bisector and
        /// dir, folded into [0, pi]. Opposite vectors have no bisector and give pi/2.
        /// </summary>
        private static double getSecAng(double[] dir,
            double[] v1, double[] v2)
        {
            Vectmatr.vectNormal(v1);
            Vectmatr.vectNormal(v2);
            double[] v = Vectmatr.Vsum(v1, v2);
            if (Vectmatr.vectLength(v) < VECT_TOLLERANCE)
                return Math.PI / 2;
            double ang1 = getAbsoluteAngle(0, 0, v[0], v[1]);
            double ang2 = getAbsoluteAngle(0, 0, dir[0], dir[1]);
            double ang = ang1 - ang2;
            // A negative difference is shifted by 2pi below -pi and by pi otherwise; for example,
            // -pi/4 becomes 3pi/4.
            if (ang < 0)
                ang += (ang < -Math.PI) ? 2 * Math.PI : Math.PI;
            if (ang > Math.PI)
                return ang - Math.PI;
            return ang;
        }

        public static double getStartAng(Contour prev, Contour cur)
        {
			double[] v1;
			// Without prev, the reversed start tangent of cur stands in, which makes the bisector
			// vanish and the result pi/2.
			if (prev != null)
				v1 = prev.tangent(false);
			else
			{
				v1 = cur.tangent(true);
				Vectmatr.vectMulconst(v1, -1);
			}
			double[] z = cur.tangent(true);
			// z is passed as both dir and v2, so normalizing v2 also normalizes dir.
			return getSecAng(z, v1, z);
        }

        public static double getEndAng(Contour cur, Contour next)
        {
            // The last contour has no joint and gets pi/2; otherwise the joint angle to next is
            // computed as a start angle.
            if (next == null)
                return Math.PI / 2;
            return getStartAng(cur, next);
        }
    }
}
