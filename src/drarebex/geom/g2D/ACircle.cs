/*
 * A circle exposed as a parametric curve: the point at parameter t is the center plus radius times
 * (cos t, sin t), and the prim1 and prim2 methods return its first and second derivatives. Both
 * bounding circles are copies of the circle itself and are built only while still null.
 */
using System;

namespace drarebex.geom.g2D
{
	/// <summary>
	/// Summary description for ACircle.
	/// </summary>
	public class ACircle: PCurve
	{
		PVector center;
		double  radius;

		internal ACircle(PVector Cntr, double R) { center = new PVector(Cntr.x,Cntr.y); radius = R; }
		
		internal ACircle(double c_x, double c_y, double R) { center = new PVector(c_x, c_y); radius = R; }

		internal ACircle(PCircle circle)
		{
			// A null argument returns early, leaving center null and radius zero.
			if (circle==null)
				return;
			center	= new PVector(circle.center_x(), circle.center_y());
			radius	= circle.radius();
		}
		
		public override void  InitExternalCircle()
		{
			if (External == null)
				External = new PCircle(center, radius);
		}
		
		public override void  InitInternalCircle()
		{
			if (Internal == null)
				Internal = new PCircle(center, radius);
		}
		
		public override double x_arg_prim0(double t)
		{
			return radius * System.Math.Cos(t) + center.x;
		}
		
		public override double y_arg_prim0(double t)
		{
			return radius * System.Math.Sin(t) + center.y;
		}
		
		public override double x_arg_prim1(double t)
		{
			return -radius * System.Math.Sin(t);
		}
		
		public override double y_arg_prim1(double t)
		{
			return radius * System.Math.Cos(t);
		}
		
		public override double x_arg_prim2(double t)
		{
			return -radius * System.Math.Cos(t);
		}
		
		public override double y_arg_prim2(double t)
		{
			return -radius * System.Math.Sin(t);
		}
	} 
}
