using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Режим использования припусков при автоматическом определении размеров.
	/// </summary>
	public enum AllowanceCalcMode { Add = 0, Merge = 1, Summarize = Add, RegimeAndEdges = Add, TopBottom = Add };

	/// <summary>
	/// Содержит IAutoAllowance - свойства автоматического расчета Припусков на обработку деталей.
	/// </summary>
	public interface IAutoAllowance
	{
		/// <summary>
		/// Режим аддитивный - использует Геометрическое сложение длин и ширин обрабатываемого элемента и его 
		/// зоны действия; или поглощение - наибольшая из пары длин и ширин обрабатываемого элемента и его зоны действия.
		/// </summary>
		AllowanceCalcMode Mode { get; set; }

		/// <summary>
		/// Использовать ли регион обработки, если он задан.
		/// </summary>
		bool UseRegime { get; set; }

		/// <summary>
		/// Использовать ли обрабатывать края.
		/// </summary>
		bool UseEdges { get; set; }

		/// <summary>
		/// Добавить ли величину, полученную при расчете к точным размерам детали.
		/// </summary>
		bool AddValue { get; set; }

		/// <summary>
		/// Величина изменения размеров.
		/// </summary>
		MeasuredValue DeltaValue { get; set; }
	}
}
