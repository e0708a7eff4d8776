using System;
using System.IO;
using System.Collections.Generic;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Assets;
using CyteRel.Render;
using CyteRel.PDM;
using CyteRel.Works.Storehouse;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Remoting;
using CyteRel.Geometry;

namespace CyteRel.Works.Communication
{
    /// <summary>
    /// Рабочий контекст пользователя.
    /// </summary>
    public interface IUserContext : IServerConnection
    {
        /// <summary>
        /// Called with an integer code before the connection is used; what the code means is
        /// decided by the implementation, not by this contract.
        /// </summary>
        void ValidateConnection(int code);

        /// <summary>
        /// Регистрация представления в модели.
        /// </summary>
        void AttachView(IMvcView view);

        /// <summary>
        /// Удаление представления из модели.
        /// </summary>
        void DetachView(IMvcView view);

        /// <summary>
        /// Уведомить об обновлении модели.
        /// </summary>
        void UpdateView(IMvcView view);

        /// <summary>
        /// Регистрация представления в модели.
        /// </summary>
        void AttachView(Model model, IMvcView view);

        /// <summary>
        /// Уведомить об обновлении модели.
        /// </summary>
        void UpdateView(Model model, IMvcView view);

        /// <summary>
        /// Получить справочник по его имени.
        /// </summary>
        IItemCatalogue GetCatalogue(string name);

        /// <summary>
        /// These three lookups take a catalogue name, like GetCatalogue, and return its tree as
        /// flat node lists or as the root node.
        /// </summary>
        List<CatalogNode> GetListNode(string name);
        List<FolderNode> GetFolderNode(string name);
        RootNode GetRootNode(string name);

        /// <summary>
        /// Each element of the returned list is a Guid array that belongs to the task; this
        /// contract fixes neither how many Guids an array holds nor their order.
        /// </summary>
        List<Guid[]> GetTask(Guid taskId);

        /// <summary>
        /// Изменить статус задачи.
        /// </summary>
        /// <param name="taskId">Id задачи.</param>
        /// <param name="locked">true - выполняется (нельзя больше делать изменения в активных операциях) false - не выполняется.</param>
        /// <param name="user">Id пользователя</param>
        /// <returns>true - в случае успеха, false - операция была заблокирована конкурирующим пользователем.</returns>
        bool TaskLockChange(Guid taskId, bool locked, Guid user);

        /// <summary>
        /// Loads the task by its id; compare TaskLockChange, which must succeed before active
        /// operations of the task are changed.
        /// </summary>
        IManufacturingTask GetManufacturingTask(Guid taskId);

        /// <summary>
        /// Returns one operation of the task as a memory stream; the caller owns the stream and
        /// should dispose it.
        /// </summary>
        MemoryStream GetOperation(Guid taskID, Guid opID);

        /// <summary>
        /// Диспетчер планирования производства.
        /// </summary>
        IManufactureScheduler ManufactureScheduler { get; }

        /// <summary>
        /// Диспетчер администратора БД.
        /// </summary>
        IDatabaseAdministrator ServerAdministrator { get; }

        /// <summary>
        /// Изменить статус задачи.
        /// </summary>
        /// <param name="taskID">Идентификатор задачи.</param>
        /// <param name="newState">Новый статус.</param>
        /// <returns>true - в случае успеха, false - операция была заблокирована конкурирующим пользователем.</returns>
        bool ModifyTaskState(Guid taskID, int newState);

        /// <summary>
        /// Возвразает true, если объект с указанным идентификатором присутствует на сервере.
        /// </summary>
        bool IsRegistered(IUnique entity);

        /// <summary>
        /// Внести новую сущность.
        /// </summary>
        /// <param name="entity">Сущность</param>
        void CreateEntity(IUnique entity);

        /// <summary>
        /// Удалить данные о сущности с указанным идентификатором. 
        /// Внимание! С этим методом следует обращаться ООООЧЧЧЕНЬ осторожно. 
        /// При операции удаления другие объекты, которые связаны со сгенерированным или их копии окажутся
        /// по другую сторону пропасти, на противоположном берегу от удаляемого объекта, чего собственно старались избегать.
        /// В лучшем случае это приведет к возникновению пред и постусловий и выдаче соответствующего сообщения, в худшем - 
        /// к необратимым последствиям.
        /// </summary>
        bool DeleteEntity(IUnique entity, out string error);

        /// <summary>
        /// Верификация объекта перед удалением. Для использования при проверке до реального удаления.
        /// </summary>
        void VerifyEntity(IUnique entity, out string error);

        /// <summary>
        /// Отменить изменения, сделанные в процессе редактировании сущности с указанным идентификатором. 
        /// Внимание! Применять честно и обоснованно.
        /// </summary>
        void ResetEntity(Guid EntityId);


        /// <summary>
        /// Изменить параметры сущности с указанным идентификатором
        /// по переданному модификатору.
        /// </summary>
        /// <param name="EntityId">Идентификатор сущности.</param>
        /// <param name="modifier">Содержит новые параметры, которые устанавливаются для сущности.</param>
        bool ModifyEntity(Guid EntityId, IModifier modifier);

        /// <summary>
        /// Изменить параметры сущности с указанным идентификатором
        /// по переданному модификатору.
        /// </summary>
        /// <param name="EntityId">Идентификатор сущности.</param>
        /// <param name="modifier">Содержит новые параметры, которые устанавливаются для сущности.</param>
        /// <param name="saveTaskFilename">Файл записи для редактирования.</param>
        /// <param name="taskMaterials">Основные материалы задачи.</param>
        bool ModifyEntity(Guid EntityId, IModifier modifier, string saveTaskFilename, List<string> taskMaterials);

        /// <summary>
        /// Проверка объекта на использование.
        /// </summary>
        /// <param name="item">Сущность</param>
        /// <param name="tasks">Имена заметок, в которых используется сущность</param>
        /// <param name="activeOnly">Искать только в задачах, которые не выполнены или не закончены</param>
        bool FindInTasks(IUnique item, ref List<string> tasks, bool activeOnly);

        /// <summary>
        /// Проверка объекта на существавания.
        /// </summary>
        /// <param name="EntityId">Идентификатор сущности</param>
        bool ObjectExist<T>(Guid EntityId) where T : IUnique;

        /// <summary>
        /// Загрузить сущность по ее идентификатору.
        /// идентификатором на сервере не обнаружено, возвращается null.
        /// </summary>
        /// <param name="EntityId">Идентификатор сущности</param>
        T GetObject<T>(Guid EntityId) where T : IUnique;

        /// <summary>
        /// Имеет ли данный объект указанный тип интерфейса.
        /// </summary>
        bool Is<T>(Guid EntityId) where T : IUnique;

        /// <summary>
        /// Множество всех элементов, имеющее данную категорию.
        /// </summary>
        IEnumerable<INamed> GetNamedItems(string category);

        /// <summary>
        /// Разрешитель объектных ссылок по идентификатору для фотосъемок.
        /// </summary>
        IReferenceResolver AssetManager();

        /// <summary>
        /// Задача построена - требуемый тип задачи есть в КД.
        /// </summary>
        /// <param name="entity">id - глобальный идентификатор КД.</param>
        /// <param name="type">тип логического описания: для проверки в тестере это всегда Всегда PptTesting.AllTestingId, для проверки перед расчетом задачи PptTesting.TaskTestingId.</param>
        /// <param name="stream">поток для вывода результатов проверки</param>
        bool EntityComplete(Guid entity, Guid type, MemoryStream stream);

        /// <summary>
        /// Тестирование сущности.
        /// </summary>
        /// <param name="entity">Идентификатор тестируемой сущности.</param>
        /// <param name="type">имя логического описания для проверки в тестере.</param>
        /// <param name="stream">поток для вывода результатов тестирования.</param>
        string TestEntity(Guid entity, Guid type, MemoryStream stream);


        /// <summary>
        /// Получить последнъ записанный лог.
        /// </summary>
        string GetLog(Guid entity, Guid type);
        /// <summary>
        /// Like EntityComplete and TestEntity, takes an entity id and a logical description type,
        /// and returns the XML output as a stream.
        /// </summary>
        MemoryStream GetXmlStream(Guid id, Guid type);


        /// <summary>
        /// Returns the offcuts whose source billet has the given id; an empty list is a valid
        /// answer.
        /// </summary>
        List<ISheetScrap> ScrapList(Guid billetID);
        /// <summary>
        /// Returns the billets related to the one passed in, so the argument acts as a template
        /// rather than an id.
        /// </summary>
        List<ISheetBillet> BilletList(ISheetBillet billet);
        /// <summary>
        /// Returns the edge materials related to the one passed in, in the same way as BilletList.
        /// </summary>
        List<IShapeMaterial> EdgeList(IShapeMaterial edgeMaterial);
        /// <summary>
        /// Manufacturers of materials; ManufacturerList below returns all manufacturers, machine
        /// makers included.
        /// </summary>
        List<IManufacturer> MaterialManufacturerList(); 
        List<IManufacturer> ManufacturerList();
        List<ITexture> TextureList();
        List<IAppearance> AppearanceList();
        List<IPhysicalMaterial> PhysicalMaterials();
        List<ISheetMaterial> SheetMaterials();
        List<IShapeMaterial> ShapeMaterials();
        /// <summary>
        /// While true, updates are kept in memory and not written through to the server.
        /// </summary>
        bool MemoryOnlyUpdate { get; set; }
        /// <summary>
        /// Set when the context holds changes that have not been saved yet.
        /// </summary>
        bool IsModifyed { get; set; }
        List<IEdgeCoveringMachine> EdgeCoveringMachines();
        List<ISawMachine> SawMachines();
        List<IShapeBillet> ShapeBillets();
        List<ISheetBillet> SheetBillets();
        List<ISheetScrap> SheetScraps();
        List<IDefect> Defects();
        List<IManufacturingTask> TaskList();
        /// <summary>
        /// Set during bulk changes so that per-item work can be put off until the batch ends.
        /// </summary>
        bool InMassUpdate { get; set; }
        /// <summary>
        /// Repairs the offcut records and returns a text report of what it did.
        /// </summary>
        string ScrapsRepair();

        /// <summary>
        /// Записать изменения в списке отходов.
        /// </summary>
        void NewAddedScraps(IManufacturingTask task, List<ISheetScrap> oldScraps, List<ISheetScrap> newScraps, Guid userGuid);
        /// <summary>
        /// Writes the given offcut records back; call NewAddedScraps when reservations for a task
        /// change.
        /// </summary>
        void UpdateScraps(List<ISheetScrap> scrapList);
        /// <summary>
        /// Checks a task against the given search parameters; true means the check passed.
        /// </summary>
        bool TaskTesting(IManufacturingTask task, FindParam param);

        // Сервер производства для записи в DDL
        uint TaskNumber { get; set;}
        /// <summary>
        /// True when this context runs inside the server process and not in a client.
        /// </summary>
        bool IsServer {get; set;}
        /// <summary>
        /// Returns the ids of entities whose stored files can no longer be found; an empty list
        /// means none are missing.
        /// </summary>
        List<Guid> TestForLostFiles();
    }

    /// <summary>
    /// Хранилища именованных объектов (NamedStorage - класс, используемый на сервере)
    /// </summary>
    public static class NamedStorages
    {
        /// <summary>
        /// These strings are category keys for GetNamedItems; changing any of them breaks lookups
        /// of data already stored under the old key.
        /// </summary>
        public const string AssetCategory = "AssetCategory";         // Категории именованных объектов
        public const string AssetTypes    = "AssetTypes";            // Типы именованных объектов
        public const string Machines      = "Machines";              // Тип категории Machines - машины смонтированные на раскроечная центра.
        public const string PhysicalMaterials = "PhysicalMaterials"; // Тип категории PhysicalMaterials - производственные материалы (материал,приклейка)
        public const string Manufacturer  = "Manufacturer";          // Тип категории Manufacturer - производители материалов и станков      
        public const string Appearance    = "Appearance";            // Тип категории внешний вид для рендринга
        public const string Storehouse    = "Storehouse";            // Тип категории склад для привзяки склада к рабочему месту (деталировке)
        public const string Textures      = "Texture";               // Текстуры для рендринга
		/// <summary>
		/// Note that the value is "Currency", not the constant's name; the stored key is what
		/// counts.
		/// </summary>
		public const string Currencys     = "Currency";              // Валюта стоимости материалов
    }

    /// <summary>
    /// XML element and attribute names used for the task tree nodes; renaming one breaks reading of
    /// existing documents.
    /// </summary>
    public static class XML
    {
        public const string CatalogNode = "CatalogNode";
        public const string Number      = "Number";
        public const string Name        = "Name";
        public const string ID          = "ID";      
        public const string Comment     = "Comment";
        public const string State       = "State";   
        public const string Date        = "Date";    
        public const string Processed   = "Processed";
        public const string Locked      = "Locked";  
    }
}
