using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing;
using System.Runtime.InteropServices;

namespace CyteRel.Works.Communication
{
    /// <summary>
    /// Исполняемый объект подключения к базе данных сервера.
    /// </summary>
    public interface ICommunicator
    {
        /// <summary>
        /// Connection and server-mode members; implementations decide what Net and SetIsServer
        /// mean.
        /// </summary>
        bool Net { get; }
        void SetIsServer();
        bool Connect();
        Guid UserGuid { get; }
        void AssetStream();
        void Delete();
        void CreateTaskCatalogues();

        /// <summary>
        /// Пользователь.
        /// </summary>
        IUserContext Context { get; set; }

        /// <summary>
        /// Список задач.
        /// </summary>
        IItemCatalogue TaskCatalogue { get; }

        /// <summary>
        /// Загружает полноценное задание.
        /// </summary>
        /// <param name="node">Задание обработки.</param>
        /// <param name="scrapUsing">Признак расчета остатков.</param>
        /// <returns>Задание обработки.</returns>
        IManufacturingTask LoadRealTask(INodeTask node, bool scrapUsing);

        /// <summary>
        /// Удаляет задания на обработку.
        /// </summary>
        /// <param name="toDel">Список заданий.</param>
        void DeleteTasks(List<TreeNode> toDel);

        /// <summary>
        /// Закрывает задание, помечает как "Выполненное" (при условии, что все на него ссылающиеся 
        /// задания закрыты)...
        /// </summary>
        /// <param name="task">Задача для закрытия.</param>
        /// <param name="modifier">Субъект, закрывающий задание.</param>
        void CloseUpTask(INodeTask task, IModifier modifier);

        /// <summary>
        /// Изменяет состояние задания.
        /// </summary>
        /// <param name="taskID">Идентификатор задания</param>
        /// <param name="newState">Новое состояние.</param>
        /// <param name="taskModifier">Модификатор задания.</param>
        void ModifyTaskState(Guid taskID, int newState, IModifier taskModifier);

        /// <summary>
        /// Делает копию задания.
        /// </summary>
        /// <param name="taskId">Cуществующее задание.</param>
        /// <param name="detailHeaderNumber">Заголовок для копии задания.</param>
        /// <returns>Результат копирования.</returns>

        bool CopyTask(Guid taskId, string detailHeaderNumber);

        /// <summary>
        /// Объединяет задания.
        /// </summary>
        /// <param name="mainTask">Основное задание.</param>
        /// <param name="addTasks">Присоединяемые задания.</param>
        /// <param name="joinDetails">Признак объединения деталей.</param>
        /// <param name="delMerged">Признак удаления присоединенных заданий.</param>
        /// <param name="originalTaskName">Признак сохранения исходного имени задания.</param>
        /// <returns>Результат объединения.</returns>
        bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged, bool originalTaskName);

        /// <summary>
        /// Устанавливает Действие для регистрации событий.
        /// </summary>
        /// <param name="Log"></param>
        void SetListenerLog(Action<string> Log);

        /// <summary>
        /// Returns the per-user locks held on one scrap set.
        /// </summary>
        List<LockedByUser> GetScrapSetLockedList(Guid scrapsetId);

        /// <summary>
        /// Refreshes one entity, given by id and type id, from the shared store.
        /// </summary>
        void UpdateEntity(Guid entity, Guid type);

        /// <summary>
        /// Запрос свободного совместного доступа.
        /// </summary>
        /// <param name="scrap"></param>
        /// <returns></returns>
        int GetFreeQuantity(ISheetScrap scrap);

        /// <summary>
        /// Сохраняет задание.
        /// </summary>
        /// <param name="task">Задание.</param>
        /// <returns>Результат сохранения.</returns>
        bool SaveTask(IManufacturingTask task);

        /// <summary>
        /// Lock handling for the scrap sets of a sawing and for a task's lock flag together with
        /// its scrap-use mode.
        /// </summary>
        void LockScrapSets(ISawing sawing);
        void TaskLockChange(Guid taskId, bool locked, int scrapUsing);
        /// <summary>
        /// Возвращает номер для нового задания.
        /// </summary>
        /// <returns>Номер задания.</returns>
        int NewTaskNumber();

        /// <summary>
        /// Выполняет учет факта полной загрузки листа.
        /// </summary>
        /// <param name="islock">Состояние "Блокирован" или "Разблокирован".</param>
        /// <param name="ID">Идентификатор листа.</param>
        /// <returns><c>true</c> если операцию удалось выполнить. Иначе, <c>false</c> .
        /// </returns>
        bool LockBillet(bool islock, Guid ID);

        /// <summary>
        /// Выполняет учет факта поляной загрузки мелкого дела.
        /// </summary>
        /// <param name="islock"></param>
        /// <param name="scrapsID">Идентификатор мелкого дела.</param>
        /// <returns>лист блокировок мелкого дела.</returns>
        List<LockedByUser> LockScrapSet(bool islock, Guid scrapsID);

        /// <summary>
        /// Выполняет учет факта блокировки сущности.
        /// </summary>
        /// <param name="ID">Идентификатор сущности.</param>
        /// <param name="typeID">Идентификатор типа сущности.</param>
        /// <param name="modified"> </param>
        /// <returns>Результат попытки установить флаг блокировки.</returns>
        bool LockEntity(Guid ID, Guid typeID, bool modified);

        /// <summary>
        /// Передает сущность на сервер.
        /// </summary>
        /// <param name="stream">Поток, содержащий сущность.</param>
        /// <param name="entity">Идентификатор сущности.</param>
        /// <param name="type">Тип.</param>
        void SendEntity(MemoryStream stream, Guid entity, Guid type);

        /// <summary>
        /// Обновление листов блокировки и сущностей
        /// </summary>
        void UpdateComplite();

        /// <summary>
        /// Очистить лист модифицированных сущностей
        /// </summary>
        void ClearListModifiedEntities();

        /// <summary>
        /// Добавить модифицированную сущность
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="typeID"></param>
        /// <param name="modified"></param>
        void AddModifiedEntity(Guid ID, Guid typeID, bool modified);

        /// <summary>
        /// Rebuilds the lock list held by the communicator.
        /// </summary>
        void SetLockList();

        /// <summary>
        /// Считываем структуру для каталога задач CatalogueNode 
        /// </summary>
        /// <returns></returns>
        List<CatalogNode> ListNode();

        /// <summary>
        /// Считываем структуру для каталога задач FolderNode 
        /// </summary>
        /// <returns></returns>
        List<FolderNode> ListFolderNode();

        /// <summary>
        /// Проверяет, нужно ли искать задания с заданным id
        /// </summary>
        /// <param name="nodeTaskId">id задания</param>
        /// <param name="param">параметры поиска</param>
        /// <returns>результат проверки</returns>
        bool TaskTesting(Guid nodeTaskId, FindParam param);

        /// <summary>
        /// Создать новое задание на сервере
        /// </summary>
        /// <param name="newTask"></param>
        /// <param name="detailHeaderNumber"></param>
        void CreateNewTask(IManufacturingTask newTask, string detailHeaderNumber);
    }
}
