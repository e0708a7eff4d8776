namespace CyteRel.Geometry.Brep
{
	/// <summary> Edge of a contour. </summary>
	public interface IEdge : IBrep
	{
		/// <summary>
		/// Curve that carries this edge.
		/// </summary>
		ICurve Curve	{ get; }
	}
}
