using System;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IBlankingDetail - форма описания раскроечной детали.
	/// </summary>
	public interface IBlankingDetail : IUnique, ICloneable
	{
        /// <summary>
        /// Создание копии выкраиваемой детали с уникальным номером. В копии поля tab, 
        /// task- и detail-номера не заполняются.
        /// </summary>
        object CreateInstance(Guid id);

        /// <summary>
        /// Проверяет, подходит ли деталь габаритах через интерфейс IDimention.
        /// </summary>
        bool SuitsDimention(IDimention dim);

        /// <summary>
        /// Выкраиваемая деталь находится в стадии подготовки - может не иметь параметров 
        /// (например - размеров).
        /// </summary>
        bool IsDetailPreprocessing { get; }

        /// <summary>
        /// Смещение детали в листе по координате X.
        /// </summary>
        MeasuredValue OffsetX { get; set; }

        /// <summary>
        /// Смещение детали в листе по координате Y.
        /// </summary>
        MeasuredValue OffsetY { get; set; }

		/// <summary>
		/// Технологический документ.
		/// </summary>
		TechnologicalDocument Document { get; set; }

        /// <summary>
        /// Имя распиловочного задания.
        /// </summary>
        string ImportedTask { get; set; }

        /// <summary>
        /// Номер детали.
        /// </summary>
        uint DetailNumber { get; }

		/// <summary>
		/// Длина детали.
		/// </summary>
		MeasuredValue Length { get; }

		/// <summary>
		/// Ширина детали.
		/// </summary>
		MeasuredValue Width { get; }

		/// <summary>
		/// Отделка (облицовка) длинных сторон.
		/// </summary>
		string EdgeLen { get; }

		/// <summary>
		/// Отделка (облицовка) коротких сторон.
		/// </summary>
		string EdgeHig { get; }
	}
}
