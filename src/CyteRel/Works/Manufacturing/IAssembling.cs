using System.Collections.Generic;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IAssembling - сборка изделия по технологической карте.
	/// </summary>
	public interface IAssembling : IDetailOperation
	{
		/// <summary>
		/// Последовательность комплектующих при производстве. (?)
		/// </summary>
		IEnumerable<IBillet> Components { get; }
	}
}
