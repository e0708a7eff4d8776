using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IDetailOperation - базовая операция изготовления детали производственного процесса,
	/// имеющая не более одного обрабатываемого на выполнение операции элемента (детали).
	/// </summary>
	public interface IDetailOperation : ITechnologicalOperation
	{
		/// <summary>
		/// Обрабатываемая деталь.
		/// </summary>
		IDetail Detail { get; }
    }
}
