using System.Collections.Generic;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Geometry;

using System.Runtime.InteropServices;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит ISheetBillet - форма описания раскроечной детали.
	/// Дополненна EffectiveDimension. Дополнена свойством Billets - список заготовок листового материала.
	/// </summary>
	[GuidAttribute("B208495D-40A9-4635-8678-9B4BD2A80E9F")]
	public interface ISheetBillet : IBillet, IUnique, IWeighted
	{
		/// <summary>
		/// Получить материал заготовки.
		/// </summary>
		ISheetMaterial Material { get; set; }

		/// <summary>
		/// Получить габарит заготовки.
		/// </summary>
		SquareDimension Dimension { get; set; }

		/// <summary>
		/// Значение счетчика блокировок. Начальное значение - 0.
		/// </summary>
		int LockedCounter { get; set; }

		/// <summary>
		/// Признак блокировки для редактирования полей в диалоге. Начальное значение - false.
		/// </summary>
		bool LockedForEdit { get; set; }

		/// <summary>
		/// True - требуется удаление после рассчeта.
		/// </summary>
		bool IsScrap { get; }

        /// <summary>
        /// Запилы отрубание (по умолчанию), запилы-закомурки, отсутствующие (базово).
        /// </summary>
        SheetWane Wane { get; set; }

        /// <summary>
        /// Толщина листового материала из которого сделана заготовка.
        /// </summary>
        double MaterialThickness { get; }

        /// <summary>
        /// Размер эффективной части.
        /// </summary>
        SquareDimension EffectiveDimension { get; }

        /// <summary>
        /// Child billets; for a sheet the list may be empty.
        /// </summary>
        List<ISheetBillet> Billets { get; }
    }
}
