namespace CyteRel.Geometry.Brep
{
	/// <summary> Face bounded by a contour. </summary>
	public interface IFace : IBrep
	{
		/// <summary>
		/// Boundary contour; its edges are enumerated through IContour.
		/// </summary>
		IContour Contour	{ get; }
	}
}
