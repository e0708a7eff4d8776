using System;
using System.Collections.Generic;

using CyteRel.PDM;

using System.Runtime.InteropServices;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Geometry;

namespace CyteRel.Works.Workflow
{
	/// <summary>
	/// Содержит IManufacturingTask - задача изготовить деталь согласно технологической карте; 
	/// состоит из последовательности рабочих операций, соответствующих техоперациям (планирование производства).
	/// </summary>
	[GuidAttribute("5B4A91D3-BF49-4079-8D85-1FFD3B3779E0")]
	public interface IManufacturingTask : IWorkflowItem, IModifiable
	{
		/// <summary>
		/// Добавлена для правильного разрешения мьютекса в случае закрытия приложения
		/// Поддержка блокировки объекта на сервере (false - для нового или закрытого объекта, true - для тестируемого объекта).
		/// </summary>
		new bool Lock { get; set; }

		/// <summary>
		/// Свойство добавлено специально для правильного разрешения мьютекса
		/// в случае закрытия приложения: идентификатор заблокировавшего данную задачу пользователя
		/// во время редактирования или удаления.
		/// </summary>
		Guid LockUserGuid { get; set; }

		/// <summary>
		/// Task number shown to users; compare IUserContext.TaskNumber.
		/// </summary>
		uint Number { get; set; }

		/// <summary>
		/// Free text description, kept apart from Name and Comment.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Returns a copy of the task; whether operations are copied deeply depends on the
		/// implementation.
		/// </summary>
		IManufacturingTask Copy();

		/// <summary>
		/// Удалить операцию с указанным неравным нулю порядковым номером.
		/// </summary>
		void DeleteOperation(IWorkflowOperation operation);

		/// <summary>Добавить новую операцию внутрь этой задачи.
		/// @result - Указатель на добавленую операцию.</summary>
		/// <typeparam name="T">Тип технологической операции, соответствующей рабочей (реальной).</typeparam>
		IWorkflowOperation ScheduleOperation<T>() where T : class, ITechnologicalOperation;

		/// <summary>
		/// Получить операцию по индексу.
		/// </summary>
		IWorkflowOperation GetOperation<T>(uint i) where T : class, ITechnologicalOperation;

		/// <summary>
		/// Получить количество присутствующих раскрово-облицовочных операций.
		/// </summary>
		uint GetOperationCount<T>() where T : class, ITechnologicalOperation;

		/// <summary>
		/// Содержится ли в задаче кромка с данным идентификатором?
		/// </summary>
		bool ContainEdge(Guid edgeID);

		/// <summary>
		/// Содержится ли в задаче материал с данным идентификатором?
		/// </summary>
		bool ContainMaterial(Guid materialID);

		/// <summary>
		/// Содержится ли в задаче отход листового материала с данным идентификатором?
		/// </summary>
		bool ContainScrap(Guid scrapID);

        /// <summary>
        /// Кол-во использованных отходов с данным идентификатором.
        /// </summary>
        int CountScrap(Guid scrapID);

		/// <summary>
		/// Содержится ли в задаче заготовка листового материала с данным идентификатором?
		/// </summary>
		bool ContainBillet(Guid billetID);

		/// <summary>
		/// Содержится ли в задаче кромкооблицовочная машина с данным идентификатором в 
		/// одном из операций?
		/// </summary>
		bool ContainEdgeCoveringMachine(Guid machineID);

		/// <summary>
		/// Содержится ли в задаче раскройный центр с данным идентификатором в одном из операций?
		/// </summary>
		bool ContainSawingMachine(Guid machineID);

        /// <summary>
        /// Removes the task's reservations on the given offcuts; when free is true, their
        /// quantities go back into the free stock.
        /// </summary>
        void DelReservedScraps(List<ISheetScrap> scrapList, bool free);

        /// <summary>
        /// Removes the cutting maps that use the given offcuts; false means not all of them could
        /// be removed.
        /// </summary>
        bool DelScrapMaps(List<ISheetScrap> scrapList);

		/// <summary>
		/// True once the task has a record with computed maps, as with INodeTask.HasProcessed.
		/// </summary>
		bool HasProcessed { get; }

        /// <summary>
        /// True when a file the task depends on is missing; see IWorkflowOperation.GetFileLost.
        /// </summary>
        bool FileLost();
	}
}
