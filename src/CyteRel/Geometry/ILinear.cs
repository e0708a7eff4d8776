using CyteRel.Works.Core.Measures;

namespace CyteRel.Geometry
{
	/// <summary> Represents a linear curve. </summary>
	public interface ILinear : ICurve, IGeometry
	{
		/// <summary>
		/// Read-only shape description together with the length of the curve.
		/// </summary>
		bool IsSegment			{ get; }
		int PointCount			{ get; }
		int SegmentCount		{ get; }
		MeasuredValue Length	{ get; }
	}
}
