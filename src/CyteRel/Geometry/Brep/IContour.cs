using System.Collections.Generic;

namespace CyteRel.Geometry.Brep
{
	/// <summary> Boundary contour of a face, enumerating its edges. </summary>
	public interface IContour : IBrep, IEnumerable<IEdge>
	{
		/// <summary>
		/// Face this contour bounds; IFace.Contour leads back to it.
		/// </summary>
		IFace Face		{ get; }
	}
}
