using System;
using System.Collections.Generic;

namespace drarebex.geom.g2D
{
	/// <summary>
	/// Parametric curve (x(t), y(t)) over [b_interval, e_interval] with its first and second
	/// derivatives. Searches on one curve sample the parameter range and refine each sign change
	/// by bisection; searches on two curves run Newton's method from a grid of parameter pairs.
	/// The PVector[] forms return the number of points found (at most the array length), the
	/// forms with one PVector keep the solution nearest to the point it holds on input.
	/// </summary>
	public abstract class PCurve
	{
		private const int Samples = 200;
		private const int Starts = 16;
		private const double Eps = 1e-7;

		protected double b_interval = 0;
		protected double e_interval = 2 * Math.PI;
		protected bool closed = true;
		/// <summary>
		/// Circles around (External) and inside (Internal) the curve, built on demand.
		/// </summary>
		protected PCircle External;
		protected PCircle Internal;

		public abstract void InitExternalCircle();
		public abstract void InitInternalCircle();
		public abstract double x_arg_prim0(double t);
		public abstract double y_arg_prim0(double t);
		public abstract double x_arg_prim1(double t);
		public abstract double y_arg_prim1(double t);
		public abstract double x_arg_prim2(double t);
		public abstract double y_arg_prim2(double t);

		public virtual void Draw() { }

		public double GetBeginInterval() { return b_interval; }
		public double GetEndInterval() { return e_interval; }

		private PVector point(double t) { return new PVector(x_arg_prim0(t), y_arg_prim0(t)); }

		/// <summary>
		/// True when the chord between the curve points t1 and t2 crosses the segment Ln.
		/// </summary>
		public virtual bool IntersectionWithSegment(PLine Ln, double t1, double t2)
		{
			return Util.Intersection(x_arg_prim0(t1), y_arg_prim0(t1), x_arg_prim0(t2), y_arg_prim0(t2),
				Ln.start().x, Ln.start().y, Ln.end().x, Ln.end().y);
		}

		/// <summary>
		/// Parameter where the ray from the center of the external circle toward pntA crosses the
		/// curve, or -1 when there is no such circle, pntA is at its center or no chord crosses.
		/// </summary>
		public virtual double ParamIntersectionWithAxisOA(PVector pntA)
		{
			InitExternalCircle();
			if (External == null)
				return -1.0;
			PVector c = External.center();
			double len = c.Distance(pntA);
			if (len < 0.0001)
				return -1.0;
			double k = 2.0 * External.radius() / len;
			PLine Line = new PLine(c.x, c.y, c.x + (pntA.x - c.x) * k, c.y + (pntA.y - c.y) * k);
			double step = (e_interval - b_interval) / 12.0;
			double b = b_interval, e = b_interval + step;
			while (!IntersectionWithSegment(Line, b, e))
			{
				b += step;
				e += step;
				if (e > e_interval + Eps)
					return -1.0;
			}
			while (e - b > Eps)
			{
				double t = (b + e) / 2.0;
				if (IntersectionWithSegment(Line, b, t))
					e = t;
				else
					b = t;
			}
			return (b + e) / 2.0;
		}

		public virtual bool IntersectionWithAxisOA(PVector pntA, PVector pntRes)
		{
			double t = ParamIntersectionWithAxisOA(pntA);
			if (t == -1.0)
				return false;
			pntRes.ReInit(x_arg_prim0(t), y_arg_prim0(t));
			return true;
		}

		/// <summary>
		/// Parameters where f is zero: sign changes between samples, refined by bisection.
		/// </summary>
		private List<double> roots(Func<double, double> f)
		{
			List<double> res = new List<double>();
			double h = (e_interval - b_interval) / Samples;
			double t1 = b_interval, y1 = f(t1);
			for (int i = 1; i <= Samples; i++)
			{
				double t2 = b_interval + i * h, y2 = f(t2);
				if (y1 == 0.0)
					res.Add(t1);
				else if (y1 * y2 < 0.0)
				{
					double a = t1, b = t2, ya = y1;
					while (b - a > Eps)
					{
						double m = (a + b) / 2.0, ym = f(m);
						if (ya * ym <= 0.0)
							b = m;
						else
						{
							a = m;
							ya = ym;
						}
					}
					res.Add((a + b) / 2.0);
				}
				t1 = t2;
				y1 = y2;
			}
			// On a closed curve the end is the start again.
			if (!closed && y1 == 0.0)
				res.Add(t1);
			return res;
		}

		private int put(List<double> ts, PVector[] pntRes)
		{
			int n = Math.Min(ts.Count, pntRes.Length);
			for (int i = 0; i < n; i++)
				pntRes[i].ReInit(x_arg_prim0(ts[i]), y_arg_prim0(ts[i]));
			return n;
		}

		private bool nearest(List<double> ts, PVector LocRes)
		{
			PVector best = null;
			foreach (double t in ts)
			{
				PVector p = point(t);
				if (best == null || LocRes.Distance(p) < LocRes.Distance(best))
					best = p;
			}
			if (best == null)
				return false;
			LocRes.ReInit(best);
			return true;
		}

		/// <summary>
		/// Parameters of the feet of the perpendiculars from pntA.
		/// </summary>
		private List<double> feet(PVector pntA)
		{
			return roots(t => (x_arg_prim0(t) - pntA.x) * x_arg_prim1(t) + (y_arg_prim0(t) - pntA.y) * y_arg_prim1(t));
		}

		/// <summary>
		/// Parameters of the points whose tangent passes through pntA.
		/// </summary>
		private List<double> touches(PVector pntA)
		{
			return roots(t => (x_arg_prim0(t) - pntA.x) * y_arg_prim1(t) - (y_arg_prim0(t) - pntA.y) * x_arg_prim1(t));
		}

		public int Perpendicular(PVector pntA, PVector[] pntRes) { return put(feet(pntA), pntRes); }
		public bool Perpendicular(PVector pntA, PVector LocRes) { return nearest(feet(pntA), LocRes); }
		public int TangentLine(PVector pntA, PVector[] pntRes) { return put(touches(pntA), pntRes); }
		public bool TangentLine(PVector pntA, PVector pntLocRes) { return nearest(touches(pntA), pntLocRes); }

		public int IntersectionWith(PLine line, PVector[] pntRes)
		{
			return put(roots(t => line.Funct(x_arg_prim0(t), y_arg_prim0(t))), pntRes);
		}

		public int IntersectionWith(PEllipse ellipse, PVector[] pntRes)
		{
			return ellipse.Intersection(this, pntRes);
		}

		/// <summary>
		/// Distance from pntA to the nearest point of the curve (a foot of a perpendicular or, on an
		/// open curve, an end), written into pntNearest; -1 when none is found.
		/// </summary>
		public double MinDistance(PVector pntA, PVector pntNearest)
		{
			List<double> ts = feet(pntA);
			if (!closed)
			{
				ts.Add(b_interval);
				ts.Add(e_interval);
			}
			PVector near = new PVector(pntA);
			if (!nearest(ts, near))
				return -1.0;
			pntNearest.ReInit(near);
			return pntA.Distance(near);
		}

		#region two curves

		/// <summary>
		/// Pairs (s on c1, t on c2) that solve F(P, P', Q, Q') = 0, where P = c1(s) and Q = c2(t),
		/// by Newton's method with a numeric Jacobian from a grid of starts. Pairs whose points are
		/// closer than 1e-6 are one solution; an open curve keeps its parameters in its interval.
		/// </summary>
		private static List<double[]> solve(PCurve c1, PCurve c2, Func<PVector, PVector, PVector, PVector, PVector> F)
		{
			Func<double, double, PVector> f = (s, t) => F(c1.point(s), new PVector(c1.x_arg_prim1(s), c1.y_arg_prim1(s)),
				c2.point(t), new PVector(c2.x_arg_prim1(t), c2.y_arg_prim1(t)));
			List<double[]> res = new List<double[]>();
			double h1 = (c1.e_interval - c1.b_interval) / Starts, h2 = (c2.e_interval - c2.b_interval) / Starts;
			for (int i = 0; i < Starts; i++)
				for (int j = 0; j < Starts; j++)
				{
					double s = c1.b_interval + (i + 0.5) * h1, t = c2.b_interval + (j + 0.5) * h2;
					for (int k = 0; k < 50; k++)
					{
						const double d = 1e-6;
						PVector f0 = f(s, t), fs = f(s + d, t), ft = f(s, t + d);
						double a = (fs.x - f0.x) / d, b = (ft.x - f0.x) / d, c = (fs.y - f0.y) / d, e = (ft.y - f0.y) / d;
						double det = a * e - b * c;
						if (Math.Abs(det) < 1e-12)
							break;
						double ds = (f0.x * e - b * f0.y) / det, dt = (a * f0.y - c * f0.x) / det;
						s -= ds;
						t -= dt;
						if (Math.Abs(ds) + Math.Abs(dt) < 1e-9)
						{
							if (c1.inside(s) && c2.inside(t) && !res.Exists(r => c1.point(r[0]).Distance(c1.point(s)) < 1e-6
								&& c2.point(r[1]).Distance(c2.point(t)) < 1e-6))
								res.Add(new double[] { s, t });
							break;
						}
					}
				}
			return res;
		}

		private bool inside(double t)
		{
			return closed || (t >= b_interval - Eps && t <= e_interval + Eps);
		}

		private static PVector crossing(PVector P, PVector dP, PVector Q, PVector dQ)
		{
			return new PVector(P.x - Q.x, P.y - Q.y);
		}

		/// <summary>
		/// The segment PQ is normal to both curves.
		/// </summary>
		private static PVector normal(PVector P, PVector dP, PVector Q, PVector dQ)
		{
			double x = Q.x - P.x, y = Q.y - P.y;
			return new PVector(x * dP.x + y * dP.y, x * dQ.x + y * dQ.y);
		}

		/// <summary>
		/// The line PQ is tangent to both curves.
		/// </summary>
		private static PVector tangent(PVector P, PVector dP, PVector Q, PVector dQ)
		{
			double x = Q.x - P.x, y = Q.y - P.y;
			return new PVector(x * dP.y - y * dP.x, x * dQ.y - y * dQ.x);
		}

		/// <summary>
		/// Solutions whose two points are apart (a line PQ exists).
		/// </summary>
		private static List<double[]> apart(PCurve c1, PCurve c2, List<double[]> st)
		{
			return st.FindAll(r => c1.point(r[0]).Distance(c2.point(r[1])) > 1e-6);
		}

		private static int put(PCurve c1, PCurve c2, List<double[]> st, PVector[] pntRes1, PVector[] pntRes2)
		{
			int n = Math.Min(st.Count, pntRes1.Length);
			if (pntRes2 != null)
				n = Math.Min(n, pntRes2.Length);
			for (int i = 0; i < n; i++)
			{
				pntRes1[i].ReInit(c1.point(st[i][0]));
				if (pntRes2 != null)
					pntRes2[i].ReInit(c2.point(st[i][1]));
			}
			return n;
		}

		/// <summary>
		/// Keeps the pair nearest to the points pntLocRes1 and pntLocRes2 hold on input.
		/// </summary>
		private static bool nearest(PCurve c1, PCurve c2, List<double[]> st, PVector pntLocRes1, PVector pntLocRes2)
		{
			double[] best = null;
			double dist = 0;
			foreach (double[] r in st)
			{
				double d = pntLocRes1.Distance(c1.point(r[0])) + (pntLocRes2 == null ? 0 : pntLocRes2.Distance(c2.point(r[1])));
				if (best == null || d < dist)
				{
					best = r;
					dist = d;
				}
			}
			if (best == null)
				return false;
			pntLocRes1.ReInit(c1.point(best[0]));
			if (pntLocRes2 != null)
				pntLocRes2.ReInit(c2.point(best[1]));
			return true;
		}

		public static int Intersection(PCurve curve1, PCurve curve2, PVector[] pntRes)
		{
			return put(curve1, curve2, solve(curve1, curve2, crossing), pntRes, null);
		}

		public bool Intersection(PCurve curve, PVector LocRes)
		{
			return nearest(this, curve, solve(this, curve, crossing), LocRes, null);
		}

		/// <summary>
		/// Common perpendicular: pntLocRes1 on this curve and pntLocRes2 on curve.
		/// </summary>
		public bool Perpendicular(PCurve curve, PVector pntLocRes1, PVector pntLocRes2)
		{
			return nearest(this, curve, apart(this, curve, solve(this, curve, normal)), pntLocRes1, pntLocRes2);
		}

		/// <summary>
		/// Common tangents: pntRes1[i] on curve1 and pntRes2[i] on curve2 are the touching points.
		/// </summary>
		public static int TangentLine(PCurve curve1, PCurve curve2, PVector[] pntRes1, PVector[] pntRes2)
		{
			return put(curve1, curve2, apart(curve1, curve2, solve(curve1, curve2, tangent)), pntRes1, pntRes2);
		}

		public bool TangentLine(PCurve curve, PVector pntLocRes1, PVector pntLocRes2)
		{
			return nearest(this, curve, apart(this, curve, solve(this, curve, tangent)), pntLocRes1, pntLocRes2);
		}

		/// <summary>
		/// Least (or greatest) distance between the curves, taken over the common perpendiculars and
		/// the crossings; the points go to pntRes1 and pntRes2. Returns -1 when none is found.
		/// </summary>
		private static double extremeDistance(PCurve curve1, PCurve curve2, PVector pntRes1, PVector pntRes2, bool max)
		{
			double res = -1.0;
			foreach (double[] r in solve(curve1, curve2, normal))
			{
				PVector P = curve1.point(r[0]), Q = curve2.point(r[1]);
				double d = P.Distance(Q);
				if (res < 0 || (max ? d > res : d < res))
				{
					res = d;
					pntRes1.ReInit(P);
					pntRes2.ReInit(Q);
				}
			}
			return res;
		}

		public static double MinDistance(PCurve curve1, PCurve curve2, PVector pntRes1, PVector pntRes2)
		{
			return extremeDistance(curve1, curve2, pntRes1, pntRes2, false);
		}

		public static double MaxDistance(PCurve curve1, PCurve curve2, PVector pntRes1, PVector pntRes2)
		{
			return extremeDistance(curve1, curve2, pntRes1, pntRes2, true);
		}

		#endregion
	}
}
