using System;

namespace CyteRel.Works.Core.Measures
{
	/// <summary> Represents a dimentional value. </summary>
	public interface IDimention : ICloneable
	{	/// <summary> MeasuredValue </summary>
		/// <summary>
		/// Value together with its measure type.
		/// </summary>
		MeasuredValue Value		{ get; }

		/// <summary> MeasureType </summary>
		MeasureType Measure		{ get; }
	}

}
