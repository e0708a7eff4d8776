using System;
using System.Collections.Generic;
using System.Drawing;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using System.Runtime.InteropServices;
using CyteRel.Works.Assets;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Метод использования отходов (с точки зрения раскраивальщика).
	/// </summary>
	public enum ScrapUsage { NotUseScrap = 0, UseScrapFirst, UseScrapOnly,
		DoNotUse = NotUseScrap, DontUseScrap = NotUseScrap, Off = NotUseScrap, Ignore = NotUseScrap, None = NotUseScrap, SawingMode = NotUseScrap, UseScrap = UseScrapFirst };

	/// <summary>Производственная технология, называемая 'Раскрой' - процесс распиловки заготовок до требуемых размеров 
	/// и обработки распиленных частей - краёв; с результирующим информационным массивом файлов рекордов карточек 
	/// соответствующих раскроенных заготовок (CuttingTicket).</summary>
	[GuidAttribute("6C200185-E8B7-41d6-B550-5461D33C5E1F")]
	public interface ISawing : ITechnologicalOperation, CyteRel.WinApp.Label.IOperationLabel
	{
		/// <summary>Внутренний (с точки зрения сервера) идентификатор заготовки.</summary>
		Guid BilletID { get; }

		/// <summary>Заготовка листового материала объекта раскроя.</summary>
		ISheetBillet Billet { get; set; }

		/// <summary>
		/// Количество заготовок (номинально).
		/// </summary>
		uint BilletsCount { get; set; }

		/// <summary>
		/// Список отходов, отмеченных как зарезервированные в момент расчета.
		/// Записи содержат Id отхода и количество зарезервированных отходов,
		/// используемое во всех картах. Размер и записей типа ToScrap должен
		/// совпадать с количеством карт в расчете. В списке ищется запись,
		/// содержащая Id отхода и запись увеличивается на число отходов данного вида,
		/// сгенерированных в текущей карте. Если запись не найдена, то создается новая
		/// запись и инициализируется нулем, после чего происходит увеличенние на число
		/// отходов данного вида в текущей карте.
		/// </summary>
		List<IScrapUndo> ListScrapSet { get; set; }

		/// <summary>
		/// Режим использования отходов при включении их в данный расчет.
		/// </summary>
		ScrapUsage UseScrapMode { get; set; }

		/// <summary>Используемый раскройный центр</summary>
		ISawMachine Machine { get; set; }
		/// <summary>Режим раскроя</summary>
		SawingProcess Regime { get; set; }

		/// <summary>
		/// Дата начала задачи.
		/// </summary>
		string TaskDate { get; set; }

		/// <summary>
		/// Номер или имя задачи (напoольной наклейки) - из системы сопровождения производства.
		/// </summary>
		uint TaskNumber { get; set; }

		/// <summary>Имя распиловочного задания.</summary>
		string TaskName { get; set; }

		/// <summary>
		/// Комментарии к распиловочному заданию.
		/// </summary>
		string TaskComment { get; set; }

		/// <summary>
		/// Содержит дополнительную информацию о детальной раскройной карте.
		/// </summary>
		ISawingInfoDoc InfoDocument { get; }

		/// <summary>
		/// Schedule of the cut details produced by this sawing operation.
		/// </summary>
		ProductionSchedule<ISawing, CuttingDetail> DetailSchedule { get; }
        
		/// <summary>
		/// Расчетные установки раскроя.
		/// </summary>
		SawingSettings Settings { get; set; }
        
		/// <summary>
		/// Параметры деталей синего ресурса.
		/// </summary>
		IAutoAllowance AutoAllowance { get; }
        
		/// <summary>
        /// Текущая схема кромления?
		/// </summary>
		IEdgeCoveringSchema EdgeCovering { get; }

		/// <summary>
		/// Количество групп, соответствующая числу различных пар станок-режим,  из карточек, указанных в расчете.
		/// и результирующее число раскроенных карт.
		/// </summary>
		int TicketGroupsQuantity { get; }

		/// <summary>
		/// Нумеровать раскроенные карты с указанного, округленного до сотен, значения 
		/// (1100, 1200, ...) начала группы.
		/// </summary>
		uint BeginTicketGroup();

		/// <summary>
		/// Возвращает количество карт в группе.
		/// </summary>
		uint GetSheetsInGroup(uint group);

		/// <summary>
		/// Удалить группу карточек.
		/// </summary>
		void RemoveTicketGroup(uint n);

		/// <summary>
		/// Удалить описание раскроенной карты из указанной группы.
		/// </summary>
		void RemoveTicket(uint group, int ticket);

		/// <summary>
		/// Удалить описание раскроенной карточки из списка, в котором она содержится.
		/// </summary>
		void RemoveTicket(CuttingTicket ticket);

		/// <summary>
		/// Переместить описание раскроенной карточки из ее списка в следующий.
		/// </summary>
		void MoveTicket(CuttingTicket ticket);

        /// <summary>
        /// Использовать методы рекурсивного поиска карточек в группах.
        /// </summary>
        List<List<CuttingTicket>> TicketGroups();

		/// <summary>
		/// Возвратить список раскроенных карточек по индексу.
		/// </summary>
		List<CuttingTicket> GetTicketGroup(uint group);

		/// <summary>
		/// Добавить описание готовой раскроенной карточки в процессор.
		/// </summary>
		/// <param name="ticket">Готовая раскроенная карточка.</param>
		/// <param name="group">Номер группы карточек.</param>
		void AddTicket(CuttingTicket ticket, uint group);

		/// <summary>
		/// Добавить все детали раскроенной карточки в общий (для задания) массив раскроенных деталей.
		/// </summary>
		void AddTicketDetail(CuttingTicket ticket);

		/// <summary>
		/// Заблокировать лоскутки.
		/// </summary>
		void LockSctrapTickets();

		/// <summary>
		///  Освободить лоскутки.
		/// </summary>
		void UnlockSctrapTickets();

		/// <summary>
		/// Очистить коллекцию карточек.
		/// </summary>
		void ClearTickets();

		/// <summary>
		/// Установка листа, указанного в заготовке сырья в группу листов,
		/// обеспечивая минимизацию повторного использования листа в одном расчете.
		/// </summary>
		void SetBilletFromCashe();

		/// <summary>
		/// Комплектность задания.
		/// </summary>
		uint Complect { get; set; }

		/// <summary>
		/// Удалить все раскроенные карточки в модели.
		/// </summary>
		void RemoveAllTicket();

		#region Управление кодами Details и видом отделки для станка раскроя

		/// <summary>
		/// Код детали (отделки).
		/// </summary>
		string MaterialEdgeCode(string edges);

		/// <summary>
		/// Название детали (отделки), формируемая из текста в определенном сочетании.
		/// </summary>
		string MaterialEdgeName(string edges);

		#endregion
		#region Расчет толщины отделки

		/// <summary>
		/// Получить толщину отделки относительно сигнатуры отделки.
		/// </summary>
		double edgeThickness(string sign);

		#endregion
        #region Методы и настройки для подчеркивания

        /// <summary>
        /// Выполнить подчеркивание. В строчку 1 выполняется сигнатура ЛЕВОГО, в строчку 3 - ВЕРХНЕГО, 
        /// в строчку 5 – ПРАВОГО, и в строчку 7 – НИЖНЕГО. В строчки 0 и 1 – прозрачный, красный, 
        /// зеленый, синий. Выполняется только, если подчеркивание разрешено, причем контрольное 
        /// подчеркивание выводится вне зависимости от разрешения.
        /// </summary>
        /// <param name="str">Последовательность кромок основы детали.</param>
        /// <param name="label">Выполняется только, если подчеркивание разрешено, причем контрольное подчеркивание выводится вне зависимости от разрешения.</param>
        Pen GetUnderlinePen(string str, bool label);

        /// <summary>
        /// Параметр толщины пера подчеркивания.
        /// </summary>
        int EdgeUnderlineThickness();  

        #endregion
    }
}
