/*
 * Wraps one double in a mutable object whose value is read with Value and replaced with ReInit;
 * the parameterless constructor leaves it at zero.
 */
namespace drarebex.geom.g2D
{
	/// <summary>
	/// Summary description for DoubleMy.
	/// </summary>
	public class DoubleMy
	{
		private double _value;
		

		internal DoubleMy(){}
		
		internal DoubleMy(double Value)
		{
			_value = Value;
		}
		
		public virtual void  ReInit(double Value)
		{
			_value = Value;
		}
		
		public virtual double Value()
		{
			return _value;
		}
	} 
}
