namespace CyteRel.Geometry.Brep
{
	/// <summary> Element of a boundary representation: face, contour or edge. </summary>
	public interface IBrep
	{
	}
}
