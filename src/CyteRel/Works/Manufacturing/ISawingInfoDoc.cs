using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит ISawingInfoDoc - содержит дополнительную информацию о детальной раскройной карте.
	/// </summary>
	public interface ISawingInfoDoc : IDocument
	{
		/// <summary>
		/// Коэффициент использования выкраиваемого материала - отношение 
		/// суммарной площади деталей к суммарной площади раскроенных заготовок.
		/// </summary>
		double DetailsUsage { get;}

		/// <summary>
		/// Площадь полезного раскроя.
		/// </summary>
		double TotalUsage { get; }
  
		/// <summary>
		/// Суммарная площадь выкроенных деталей.
		/// </summary>
		MeasuredValue DetailsArea { get; }

		/// <summary>
		/// Полезный раскрой.
		/// </summary>
		double TotalEffectiveUsage { get;}

		/// <summary>
		/// Коэффициент использования выкраиваемого материала - отношение суммы площадей прямоугольников описывающих выкроенные
		/// детали к площади описывающей раскроенных заготовок.
		/// </summary>
		double DetailsEffectiveUsage { get; }

		/// <summary>
		/// Количество всех разрезов.
		/// </summary>
		uint CutLines { get; }

		/// <summary>
		/// Суммарная длина разрезов.
		/// </summary>
		MeasuredValue CutLinesLength { get; }
  
		/// <summary>
		/// Количество раскроенных отходов.
		/// </summary>
		uint ScrapsCount { get; }
  
		/// <summary>
		/// Суммарная площадь выкроенных отходов.
		/// </summary>
		MeasuredValue ScrapsArea { get; }

		/// <summary>
		/// Число раскроенных заготовок.
		/// </summary>
		uint TotalSheets { get; }
        
		/// <summary>
		/// Число раскроенных и нераскроенных заготовок.
		/// </summary>
		uint TotalBilletSheets { get; }

		/// <summary>
		/// Число выкроенных лоскутков.
		/// </summary>
		uint TotalScrapSheets { get; }

		/// <summary>
		/// Суммарная площадь всех раскроенных листов.
		/// </summary>
		MeasuredValue TotalSheetsArea { get; }

		/// <summary>
		/// Полное количество деталей.
		/// </summary>
		uint TotalDetails { get; }

		/// <summary>
		/// Не раскроено деталей.
		/// </summary>
		uint UnplacedDetailsCount { get; }
        
		/// <summary>
		/// Количество групп раскроенных карт.
		/// </summary>
		uint TicketGroupsCount { get; }

		/// <summary>
		/// Возвращает количество карточек в определенной группе.
		/// </summary>
		uint TicketsInGroup(uint group);

		/// <summary>
		/// Общее количество карт.
		/// </summary>
		int AllTicketsCount { get; }

		/// <summary>
		/// Returns the first ticket of group n; the numbering base of n is left to the
		/// implementation.
		/// </summary>
		CuttingTicket GetFirstTicket(uint n = 0);

		/// <summary>
		/// Returns one ticket, addressed by its group number and its index inside that group.
		/// </summary>
		CuttingTicket GetGroupTicket(uint group, uint ticket);

		/// <summary>
		/// The two ints select the sort order for billets and for maps; their values are defined by
		/// the implementation.
		/// </summary>
		void SortResult(int sortingBillets, int sortingMaps);

		/// <summary>
		/// Установить уровень износа лоскутков.
		/// </summary>
		void SetScrapWane();
	}
}
