/*
 * A straight segment as a linear parametric curve from start to end: the derivative is the
 * constant end minus start and the second derivative is zero. It builds no bounding circles.
 */
namespace drarebex.geom.g2D
{
	/// <summary>
	/// Summary description for ALine.
	/// </summary>
	public class ALine: PCurve
	{
		internal PVector start;
		internal PVector end;

		internal ALine(PLine line)
		{
			if (line==null)
				return;
			start	= line.start();
			end		= line.end();
			closed=false;
			// The parameter runs over [0,1]: t=0 gives start, t=1 gives end and t=0.5 the
			// midpoint.
			b_interval = 0; e_interval = 1;
		}
		
		public override void  InitExternalCircle(){}
		public override void  InitInternalCircle(){}
		
		public override double x_arg_prim0(double t)
		{
			return start.x*(1-t)+end.x*t;
		}
		
		public override double y_arg_prim0(double t)
		{
			return start.y*(1-t)+end.y*t;
		}
		
		public override double x_arg_prim1(double t)
		{
			return end.x-start.x;
		}
		
		public override double y_arg_prim1(double t)
		{
			return end.y-start.y;
		}
		
		public override double x_arg_prim2(double t)
		{
			return 0;
		}
		
		public override double y_arg_prim2(double t)
		{
			return 0;
		}
		
		public override void Draw(){}
	} 
}
