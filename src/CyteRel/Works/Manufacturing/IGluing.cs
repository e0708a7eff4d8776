using System.Collections.Generic;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IGluing - сборка детали как склеивание частей.
	/// </summary>
	public interface IGluing : IAssembling
	{
		/// <summary>
		/// Носители приклейки.
		/// </summary>
		IEnumerable<IManufacturingMaterial> AttendantMaterials { get; }
	}
}
