namespace drarebex.geom.g2D
{
	/// <summary>
	/// Summary description for DoubleMy.
	/// </summary>
	public class DoubleMy
	{
		private double value_Renamed;
		

		internal DoubleMy(){}
		
		internal DoubleMy(double Value)
		{
			value_Renamed = Value;
		}
		
		public virtual void  ReInit(double Value)
		{
			value_Renamed = Value;
		}
		
		public virtual double Value()
		{
			return value_Renamed;
		}
	} 
}
