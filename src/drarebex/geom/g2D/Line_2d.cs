/*
 * A 2D line through two points held as 3D vectors, kept in the normalized implicit form A·x + B·y
 * + C = 0. Every constructor that takes points, and every ReInit, recomputes A, B and C, so Value
 * gives a signed distance and Distance gives its absolute value.
 */
using System;

namespace drarebex.geom.g2D
{
	/// <summary>
	/// Description of straight line 2 dimensional space.
	/// </summary>
	public class Line_2d
	{
		protected internal double A, B;
		protected internal double C;
		protected internal g3D.CVector  start, end;

		private void  InitGeometry()
		{
			// (A,B) is the unit direction turned a quarter turn. For start (0,0) and end (2,0)
			// this gives A=0, B=1, C=0, so Value(5,3)=3.
			g3D.CVector U = g3D.CVector.VSubtract(end, start);
			U.Normalize();

			A = -U.Value(1);
			B =  U.Value(0);
			C = -(start.Value(0)*A+start.Value(1)*B);
		}

		public Line_2d() 
		{ start = new g3D.CVector(); end = new g3D.CVector(); }
		
		public Line_2d(g3D.CVector s, g3D.CVector e)
		{ start = new g3D.CVector(s); end = new g3D.CVector(e); InitGeometry(); }
		
		public Line_2d(double x1, double y1, double x2, double y2) 
		{ start = new g3D.CVector(x1, y1, 0); end = new g3D.CVector(x2, y2, 0); InitGeometry(); }
		
		public virtual void ReInit(double x1, double y1, double x2, double y2) 
		{ start.ReInit(x1, y1, 0);  end.ReInit(x2,y2,0);  InitGeometry(); }

		public virtual void ReInit(g3D.CVector v1, g3D.CVector v2) 
		{ start.ReInit(v1);  end.ReInit(v2); InitGeometry(); }
		
		public virtual void ReInit(double[] v1, double[] v2) 
		{ start.ReInit(v1);  end.ReInit(v2); InitGeometry(); }
		
		/// <summary>
		/// Returns the stored vector itself; changing it directly leaves A, B and C stale until a
		/// ReInit.
		/// </summary>
		public g3D.CVector Start
		{ get { return start; } }
		
		public g3D.CVector End
		{ get { return end; } }

		/// <summary>
		/// Обеспечивает вычисление значения функции расстояния от прямой
		/// </summary>
		public double Value(double x, double y) { return A*x+B*y+C;} 
		
		/// <summary>
		/// Функция предоставляет растояние до прямой
		/// </summary>
		public double Distance(g3D.CVector point) { return Math.Abs(A*point.Value(0)+B*point.Value(1)+C);} 
		
		/// <summary>
		/// Функция предоставляет растояние до прямой
		/// </summary>
		public double Distance(double x, double y) { return Math.Abs(A*x+B*y+C);} 
		
		public void Normal(g3D.CVector normal) { normal.ReInit(A,B,0); }

		public bool Intersect(Line_2d line, g3D.CVector pntRes) 
		{ 
			double b3 = line.Start.Value(0)-start.Value(0), c3 = line.Start.Value(1)-start.Value(1);
			// det is the cross product of the two unit directions. A value near zero means the
			// lines are parallel, and pntRes is then left untouched.
			double det = B*line.A-line.B*A, t_;

			if (Math.Abs(det) < 1e-07)
				return false;

			// Solves for t where start + t·(B,−A), which is start moved along this line's
			// direction, satisfies the other line's equation.
			t_ = (b3*line.A+line.B*c3)/det;

			pntRes.ReInit(start.Value(0)+t_*B,start.Value(1)-t_*A,0);
			return true;
		} 
	} 
}
