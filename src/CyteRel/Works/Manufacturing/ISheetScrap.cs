using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Geometry;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит ISheetScrap.
	/// </summary>
	[GuidAttribute("3D4D33B2-9F09-44bc-B104-288A5D4A73F1")]
	public interface ISheetScrap : ISheetBillet
	{
		/// <summary>
		/// Заготовка, из которой получен данный отход, если отход не является первичным.
		/// </summary>
		ISheetBillet Billet { get; }

		/// <summary>
		/// Пояснительный (свободный) мемо для отхода. В будущем - замена на модифицируемый MuestLanguageItem.
		/// </summary>
		string Comment { get; set; }

        /// <summary>
        /// Количество свободных отходов.
        /// </summary>
        int FreeQuantity { get; set; }

        /// <summary>
        /// Кол-во отходов, зарезервированных некоторой задачей.
        /// </summary>
        int ReservedQuantity { get; set; }

        /// <summary>
        /// Кол-во свободных запасов данного отхода.
        /// Учитывается часть запасов, зарезервированных данным пользователем, 
        /// остальные вычитаются.
        /// </summary>
        /// <param name="user">Id текущего пользователя.</param>
        int GetFreeQuantity(Guid user);

        /// <summary>
        /// Кол-во свободных запасов данного отхода.
        /// Не учитывается часть запасов, зарезервированных данным пользователем.
        /// </summary>
        int GetRealFreeQuantity();

        /// <summary>
        /// Зарезервировать свободные отходы по версии сервера
        /// для данного пользователя.
        /// </summary>
        /// <param name="user">Id пользователя.</param>
        void LockFreeScraps(Guid user);

        /// <summary>
        /// Список заблокированных отходов по пользователям.
        /// </summary>
        List<LockedByUser> Lockeds { get; set; }

        /// <summary>
        /// Идентификатор поставки.
        /// </summary>
        Guid SupplyID { get; }

        /// <summary>
        /// Дата поставки
        /// Сегодняшняя - если отход иет получен из заготовки
        /// Дата поставки заготовки - если отход получен из заготовки.
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// Список дефектов
        /// </summary>
        List<IDefect> DefectList { get; }

        /// <summary>
        /// Проверка на эквивалентность
        /// </summary>
        bool DefectListEquals(List<IDefect> defects);

        /// <summary>
        /// Проверка на тождественность
        /// </summary>
        bool DefectListIdentical(List<ClipRect> rects);

		/// <summary>
		/// Действие над отходом.
		/// </summary>
		int Action { get; set; }
	}
}
