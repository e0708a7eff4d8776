/*
 * Replaces a non-circular Arc with circular arcs where it can, and returns any other item alone in
 * an array. The ellipse is first recast with its longer radius on local x. Each quarter is then
 * fitted with three tangent arcs, computed in the second quadrant and mirrored into the others to
 * form a twelve-arc table ordered by angle from 0. A partial ellipse copies whole quarters from
 * the table and turns part-quarters into polylines, and any step that returns null falls back to
 * one polyline of the arc's shape.
 */
using Matrix;
using drarebex.geom.g2D;
using System.Collections.Generic;

namespace ContBase
{

	public class ContItemApprox
	{
		private ContItem m_item;

		public ContItemApprox(ContItem item)
		{
			setItemForApprox(item);
		}

		public virtual void setItemForApprox(ContItem item)
		{
			m_item = item;
		}

		public virtual ContItem[] getApproxItems()
		{
            // A null item fails the type test and is returned as a one-element array holding null.
            if (m_item is Arc && !((Arc)m_item).isCircle)
                return getEllipseAprox((Arc)m_item);

			return new ContItem[] { m_item };
		}

		private Arc getEllipse(Arc from, double sA, double eA)
		{
			try
			{
				// A constructor exception yields null, which makes getArcEllipseAprox drop the
				// whole fit.
				return new Arc(from.Center, from.AxisX, from.AxisY, sA, eA, from.ArcStep);
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		private ContItem getEllipsePolyLine(Arc a)
		{
			try
			{
				// If building the polyline throws, the arc itself is returned, so an item is
				// always produced.
				return new PolyLine(a.getShape());
			}
			catch (System.Exception)
			{
				return a;
			}
		}

		private ContItem[] getEllipseAprox(Arc a)
		{
			// Fallbacks use the original arc a, not the reoriented one.
			Arc arc = getArcForAprox(a);
			if (arc == null)
				return new ContItem[] { getEllipsePolyLine(a) };

			ContItem[] res;
			if (a.isComplete)
				res = getCompleteEllipseAprox(arc);
			else
				res = getArcEllipseAprox(arc);

			if (res == null)
				return new ContItem[] { getEllipsePolyLine(a) };

			return res;
		}

		private Arc getArcForAprox(Arc a)
		{
			double radA = a.getRadiusA();
			double radB = a.getRadiusB();
			if (radA > radB)
				return a;

			// Quarter-turns the frame: new x runs along old y with length radB, and new y runs
			// along negative old x. Both angles shift by -PI/2, so old PI/2 becomes new 0.
			double sa = a.StartAngle - (System.Math.PI / 2);
			double ea = a.EndAngle - (System.Math.PI / 2);
			double[] axisX = new double[]{0, radB, 0};
			double[] axisY = new double[]{-radA, 0, 0};

			Tform tf = a.ArcTform;
			tf.tformVector(axisX, axisX, true);
			tf.tformVector(axisY, axisY, true);
			try
			{
				if (a.isComplete)
				{
					sa = 0;
					ea = 2 * System.Math.PI;
				}
				return new Arc(a.Center, axisX, axisY, sa, ea, a.ArcStep);
			}
			catch (System.Exception)
			{
				return null;
			}
		}


		private void copyTo(ContItem[] to, ContItem[] from, int toIdx, int fromIdx, int qty)
		{
			for (int i = 0; i < qty; i++)
				to[i + toIdx] = from[i + fromIdx];
		}

		private ContItem[] getCompleteEllipseAprox(Arc a)
		{
			// Slots 0-2, 3-5, 6-8 and 9-11 hold the quarters starting at 0, PI/2, PI and 3*PI/2;
			// one failed quarter discards the table.
			ContItem[] all = new ContItem[12];
			double radA = a.getRadiusA();
			double radB = a.getRadiusB();
			Tform tf = a.ArcTform;

			ContItem[] res = getEllipseQuarter1Objects(radA, radB, tf);
			if (res != null)
				copyTo(all, res, 0, 0, 3);
			else
				return null;

			res = getEllipseQuarter2Objects(radA, radB, tf);
			if (res != null)
				copyTo(all, res, 3, 0, 3);
			else
				return null;

			res = getEllipseQuarter3Objects(radA, radB, tf);
			if (res != null)
				copyTo(all, res, 6, 0, 3);
			else
				return null;

			res = getEllipseQuarter4Objects(radA, radB, tf);
			if (res != null)
				copyTo(all, res, 9, 0, 3);
			else
				return null;

			return all;
		}

		/// <summary>
		/// normalize angle between 0 and 2*PI </summary>
		/// <param name="ang"> input angle </param>
		/// <returns> normalized angle </returns>
		private double getNormAngle(double ang)
		{
			while (ang < 0)
				ang += (2 * System.Math.PI);
			while (ang > 2 * System.Math.PI)
				ang -= (2 * System.Math.PI);
			return ang;
		}

		private int getAngQuarter(double ang)
		{
			// Boundaries within 0.0001 go to the higher quarter: PI/2 gives 2, PI gives 3, 2*PI
			// gives 4.
			if (ang > (3 * System.Math.PI / 2) || System.Math.Abs(ang - (3 * System.Math.PI / 2)) < 0.0001)
				return 4;
			if (ang > System.Math.PI || System.Math.Abs(ang - (System.Math.PI)) < 0.0001)
				return 3;
			if (ang > System.Math.PI / 2 || System.Math.Abs(ang - (System.Math.PI / 2)) < 0.0001)
				return 2;

			return 1;
		}

		private int getStartQuarter(Arc a)
		{
			double sa = getNormAngle(a.StartAngle);
			return getAngQuarter(sa);
		}

		private double[] getAngleIntervals(int sQ, Arc a)
		{
			double sa = getNormAngle(a.StartAngle);
			double ea = getNormAngle(a.EndAngle);
			if (ea < sa)
				ea += 2 * System.Math.PI;

			// Emits start/end pairs cut at each quarter boundary after qa, the end of the start
			// quarter: sa = PI/4 and ea = PI give [PI/4, PI/2], [PI/2, PI].
			double qa = sQ * System.Math.PI / 2;
			List<double> intervals = new List<double>();
			while (true)
			{
				intervals.Add(sa);
				if (ea < qa || System.Math.Abs(ea - qa) < 0.0001)
				{
					intervals.Add(ea);
					break;
				}
				else
				{
					intervals.Add(qa);
					sa = qa;
					qa += (System.Math.PI / 2);
				}
			}

			double[] interv = intervals.ToArray();
			for (int i = 0; i < interv.Length; i++)
				interv[i] = getNormAngle(interv[i]);

			// A pair crossing zero gets its start lowered by 2*PI: 7*PI/4..9*PI/4 yields [7*PI/4,
			// 2*PI] and [2*PI, PI/4], and the latter is fixed to [0, PI/4].
			for (int i = 1; i < interv.Length; i += 2)
			{
				if (interv[i] < interv[i - 1])
					interv[i - 1] -= 2 * System.Math.PI;
			}

			return interv;
		}

		private bool isFullQuarter(double sa, double ea)
		{
			if (ea < sa)
				ea += 2 * System.Math.PI;
			return (System.Math.Abs(ea - sa - (System.Math.PI / 2)) < 0.0001);
		}

		private int getStartIndexInComplete(double startAng)
		{
			while (startAng < 0)
				startAng += (2 * System.Math.PI);
			while (startAng > 2 * System.Math.PI)
				startAng -= (2 * System.Math.PI);

			// Maps a quarter start of 0, PI/2, PI or 3*PI/2 to its first slot in the twelve-arc
			// table; other angles give -1.
			if (System.Math.Abs(startAng) < 0.0001)
				return 0;
			if (System.Math.Abs(startAng - (System.Math.PI / 2)) < 0.0001)
				return 3;
			if (System.Math.Abs(startAng - (System.Math.PI)) < 0.0001)
				return 6;
			if (System.Math.Abs(startAng - (3 * System.Math.PI / 2)) < 0.0001)
				return 9;
			return -1;
		}

		private ContItem[] getArcEllipseAprox(Arc a)
		{
			int sQ = getStartQuarter(a);
			ContItem[] all = getCompleteEllipseAprox(a);
			if (all == null)
				return null;

			ContItem[] cur = new ContItem[3];
			List<ContItem> res = new List<ContItem>();
			double[] intervals = getAngleIntervals(sQ, a);
			for (int i = 0; i < intervals.Length; i += 2)
			{
				if (isFullQuarter(intervals[i], intervals[i + 1]))
				{
					int idx = getStartIndexInComplete(intervals[i]);
					copyTo(cur, all, 0, idx, 3);
					for (int j = 0; j < cur.Length; j++)
						res.Add(cur[j]);
				}
				else
				{
					// Part-quarters are not fitted with circular arcs; they become a polyline of
					// the elliptical arc over that span.
					Arc arcEl = getEllipse(a, intervals[i], intervals[i + 1]);
					if (arcEl == null)
						return null;
					res.Add(getEllipsePolyLine(arcEl));
				}
			}

			if (res.Count != 0)
				return res.ToArray();
			return null;
		}

		// aprox.
		private double getHalfChordLen(double radA, double x)
		{
			if (x < radA)
				return System.Math.Sqrt(radA * radA - x * x);
			// getArcsParams passes (radA + radB)/2 and radA, which lands here and yields
			// sqrt(radA*radB): for 4 and 1, sqrt(6.25 - 2.25) = 2.
			double dx = radA - x;
			return System.Math.Sqrt(radA * radA - dx * dx);
		}

		private double[] getN(double[] P, double[] H, double PQ_len, double HM_len)
		{
			PCircle hq = new PCircle(P[0], P[1], PQ_len);
			PCircle hm = new PCircle(H[0], H[1], HM_len);
			PVector[] res = new PVector[4];
			for (int i = 0; i < res.Length; i++)
				res[i] = new PVector();

			int qty = PGeometry.Intersection(hq, hm, res);
			// Anything but two intersections (none, a touch, or circles not in general position)
			// leaves no single point N to pick.
			if (qty != 2)
				return null;

			// Of the two intersections of the circles around P and H, the one with the larger x is
			// kept.
			if (res[0].x > res[1].x)
				return new double[]{res[0].x, res[0].y, 0};

			return new double[]{res[1].x, res[1].y, 0};
		}

		private void getArcAxes(double[] cWP, double r, double[] c, double[] x, double[] y, Tform tf)
		{
			// Builds the center and the points r along local x and y from it, then maps all three
			// through tf.
			Vectmatr.vectCopy(c, cWP);
			Vectmatr.vectCopy(x, cWP);
			Vectmatr.vectCopy(y, cWP);
			x[0] += r;
			y[1] += r;

			tf.tformVector(c, c, true);
			tf.tformVector(x, x, true);
			tf.tformVector(y, y, true);
		}

		// ca1, ca2, ca3 - arc's center in wcs, x and y are relative to c
		// ap1, ap2, ap3 - r, startAng, stopAng
		private bool getArcsParams(double radA, double radB, double[] ca1, double[] ca2, double[] ca3, double[] ap1, double[] ap2, double[] ap3)
		{
			// Fits the quarter from A = (0, radB) to B = (-radA, 0) with tangent arcs centered at
			// P, N and Q, where P and Q are the axis crossings of the line through D perpendicular
			// to AB. For radA = 4 and radB = 1: H = (0, 2), P = (0, -15), Q = (-3.75, 0), and the
			// radii are 16, 2 and 0.25.
			double[] A = new double[]{0, radB, 0};
			double[] B = new double[]{-radA, 0, 0};
			double[] D = new double[]{-radA, radB, 0};
			double[] C = new double[]{radA + radB, 0, 0};
			double[] H = new double[]{0, getHalfChordLen(C[0] / 2, radA), 0};
			double dh = H[1] - A[1];
			double[] M = new double[]{0, -dh, 0};
			double[] mP = new double[]{-radA + H[1], 0, 0};

			double[] Hx = new double[]{1, 0, 0};
			double[] Ay = new double[]{0, 1, 0};

			double[] u1 = Vectmatr.Vsub(A, B);
			Vectmatr.vectNormal(u1);
			double[] u2 = m_item.rotateVector(u1, System.Math.PI / 2);

			double[] lB_Hx = m_item.getLineParam(B, Hx);
			double[] lH_Ay = m_item.getLineParam(H, Ay);
			double[] lD_2 = m_item.getLineParam(D, u2);
			// The determinant for P is radB / |AB|, about 0.24 for 4 and 1. It falls below
			// getCrossPoint's 0.01 roughly when radB is under radA/100, and then the fit fails
			// into a polyline.
			double[] P = m_item.getCrossPoint(lH_Ay, lD_2);
			double[] Q = m_item.getCrossPoint(lB_Hx, lD_2);

			// paranoid!
			if (P == null || Q == null)
				return false;

			// Tangency needs |NQ| to equal the middle minus the small radius and |NP| the large
			// minus the middle: 1.75 and 14 in the example.
			double PQ_len = mP[0] - Q[0];
			double HM_len = M[1] - P[1];
			double[] N = getN(Q, P, PQ_len, HM_len);
			if (N == null)
				return false;

			double arc1_Ang1 = System.Math.PI / 2;
			double arc1_Ang2 = ContUtil.getAbsoluteAngle(P[0], P[1], N[0], N[1]);
			double arc2_Ang1 = arc1_Ang2;
			double arc2_Ang2 = ContUtil.getAbsoluteAngle(N[0], N[1], Q[0], Q[1]);
			double arc3_Ang1 = System.Math.PI;
			// Middle arc radius, equal by construction to H's y, 2 in the example; arc3_Ang3 is
			// the small radius |BQ|.
			double arc3_Ang2 = Vectmatr.vectDist3(P, A) - Vectmatr.vectDist3(P, N);
			double arc3_Ang3 = Vectmatr.vectDist3(B, Q);

			Vectmatr.vectCopy(ca1, P);
			Vectmatr.vectCopy(ca2, N);
			Vectmatr.vectCopy(ca3, Q);

			ap1[0] = Vectmatr.vectDist3(P, A);
			ap1[1] = arc1_Ang1;
			ap1[2] = arc1_Ang2;

			ap2[0] = arc3_Ang2;
			ap2[1] = arc2_Ang1;
			ap2[2] = arc2_Ang2;

			ap3[0] = arc3_Ang3;
			ap3[1] = arc2_Ang2;
			ap3[2] = arc3_Ang1;

			return true;
		}

		private ContItem[] getArcs(double[] ca1, double[] ca2, double[] ca3, double[] ap1, double[] ap2, double[] ap3, Tform tf)
		{
			try
			{
				ContItem[] res = new ContItem[3];
				double step = 5 * System.Math.PI / 180;
				double[] center = new double[3], x = new double[3], y = new double[3];

				getArcAxes(ca1, ap1[0], center, x, y, tf);
				res[0] = new Arc(center, x, y, ap1[1], ap1[2], step);

				getArcAxes(ca2, ap2[0], center, x, y, tf);
				res[1] = new Arc(center, x, y, ap2[1], ap2[2], step);

				getArcAxes(ca3, ap3[0], center, x, y, tf);
				res[2] = new Arc(center, x, y, ap3[1], ap3[2], step);
				return res;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		private void getAngles(double[] arcParam, double ang) // arcParams are { radius, startAngle, stopAngle }
		{
			// Maps the range through θ → ang - θ and swaps its ends: with ang = PI, [r, PI/2, 2.0]
			// becomes [r, PI - 2.0, PI/2].
			double d1 = ang - arcParam[2];
			double d2 = ang - arcParam[1];
			arcParam[1] = d1;
			arcParam[2] = d2;
		}

		private ContItem[] getEllipseQuarter1Objects(double radA, double radB, Tform tf)
		{
			double[] A = new double[3], B = new double[3], D = new double[3], C = new double[3], H = new double[3], M = new double[3];
			if (!getArcsParams(radA, radB, A, B, D, C, H, M))
				return null;

			// Reflecting centers across the y axis and angles as PI - θ moves the fit into
			// 0..PI/2; the reversed order keeps the arcs in increasing angle.
			A[0] = -A[0];
			B[0] = -B[0];
			D[0] = -D[0];

			getAngles(C, System.Math.PI);
			getAngles(H, System.Math.PI);
			getAngles(M, System.Math.PI);

			return getArcs(D, B, A, M, H, C, tf);
		}

		private ContItem[] getEllipseQuarter2Objects(double radA, double radB, Tform tf)
		{
			double[] A = new double[3], B = new double[3], D = new double[3], C = new double[3], H = new double[3], M = new double[3];
			if (!getArcsParams(radA, radB, A, B, D, C, H, M))
				return null;

			return getArcs(A, B, D, C, H, M, tf);
		}

		private ContItem[] getEllipseQuarter3Objects(double radA, double radB, Tform tf)
		{
			double[] A = new double[3], B = new double[3], D = new double[3], C = new double[3], H = new double[3], M = new double[3];
			if (!getArcsParams(radA, radB, A, B, D, C, H, M))
				return null;

			// Reflection across the x axis with angles 2*PI - θ gives PI..3*PI/2, again in
			// reversed order.
			A[1] = -A[1];
			B[1] = -B[1];
			D[1] = -D[1];
			getAngles(C, 2 * System.Math.PI);
			getAngles(H, 2 * System.Math.PI);
			getAngles(M, 2 * System.Math.PI);

			return getArcs(D, B, A, M, H, C, tf);
		}

		private ContItem[] getEllipseQuarter4Objects(double radA, double radB, Tform tf)
		{
			double[] A = new double[3], B = new double[3], D = new double[3], C = new double[3], H = new double[3], M = new double[3];
			if (!getArcsParams(radA, radB, A, B, D, C, H, M))
				return null;

			// Negating both coordinates is a half turn, so angles just gain PI and the order stays
			// P, N, Q.
			A[0] = -A[0];
			A[1] = -A[1];
			B[0] = -B[0];
			B[1] = -B[1];
			D[0] = -D[0];
			D[1] = -D[1];
			C[1] += System.Math.PI;
			C[2] += System.Math.PI;
			H[1] += System.Math.PI;
			H[2] += System.Math.PI;
			M[1] += System.Math.PI;
			M[2] += System.Math.PI;
			return getArcs(A, B, D, C, H, M, tf);
		}
	}
}
