namespace CyteRel.Geometry
{
	/// <summary> Provides access to a contour. </summary>
	public interface IContour
	{
		/// <summary>
		/// Contour this object gives access to.
		/// </summary>
		IContour contour { get; }
	}
}
