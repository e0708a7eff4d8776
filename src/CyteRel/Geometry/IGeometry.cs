namespace CyteRel.Geometry
{
	/// <summary> A geometric object. </summary>
	public interface IGeometry
	{
	}
}
