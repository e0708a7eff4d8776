/*
 * An ellipse as a parametric curve whose point is center + A·cos t + B·sin t, where A and B are
 * the two semi-axis vectors. They are computed once in the constructor, so each evaluation needs
 * only a sine and a cosine. The bounding circles share the center and use the larger or the
 * smaller semi-axis, and each is created only while still null.
 */
using System;

namespace drarebex.geom.g2D
{
	/// <summary>
	/// Summary description for AEllipse.
	/// </summary>
	public class AEllipse: PCurve
	{
		public AEllipse(PVector Center, double a, double b, double Angle)
		{
			center_x = Center.x;
			center_y = Center.y;
			radius_a = a;
			radius_b = b;
			angle_a  = Angle;

			// A is semi-axis a turned by Angle, and B is semi-axis b turned a further quarter
			// turn. For a=2, b=1, Angle=0 they are (2,0) and (0,1), so t=0 gives center+(2,0).
			A_x = System.Math.Cos(Angle)*radius_a;
			A_y = System.Math.Sin(Angle)*radius_a;
			B_x = -System.Math.Sin(Angle)*radius_b;
			B_y = System.Math.Cos(Angle)*radius_b;
		}

		public AEllipse(PEllipse Ellipse): this(Ellipse.center, Ellipse.radius_a, Ellipse.radius_b, Ellipse.angle){}

		public override void  InitExternalCircle()
		{
			if (External == null)
			{
				double R = (radius_a<radius_b)?(radius_b):(radius_a);
				External = new PCircle(center_x, center_y, R);
			}
		}
		
		public override void  InitInternalCircle()
		{
			if (Internal == null)
			{
				double R = (radius_a>radius_b)?(radius_b):(radius_a);
				Internal = new PCircle(center_x, center_y, R);
			}
		}
		
		public override double x_arg_prim0(double t)
		{
			return A_x*System.Math.Cos(t)+B_x*System.Math.Sin(t)+center_x;
		}
		
		public override double y_arg_prim0(double t)
		{
			return A_y*System.Math.Cos(t)+B_y*System.Math.Sin(t)+center_y;
		}
		
		public override double x_arg_prim1(double t)
		{
			return -A_x*System.Math.Sin(t)+B_x*System.Math.Cos(t);
		}
		
		public override double y_arg_prim1(double t)
		{
			return -A_y*System.Math.Sin(t)+B_y*System.Math.Cos(t);
		}
		
		public override double x_arg_prim2(double t)
		{
			return -(A_x*System.Math.Cos(t)+B_x*System.Math.Sin(t));
		}
		
		public override double y_arg_prim2(double t)
		{
			return -(A_y*System.Math.Cos(t)+B_y*System.Math.Sin(t));
		}

		public override void Draw(){}

		double  center_x;
		double  center_y;
		double  radius_a;
		double  radius_b;
		double  angle_a;
		double  A_x;
		double  A_y;
		double  B_x;
		double  B_y;
	
	} 
}
