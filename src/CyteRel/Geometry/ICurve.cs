namespace CyteRel.Geometry
{
	/// <summary> A plane curve; Curve is its base class. </summary>
	public interface ICurve
	{
	}
}
