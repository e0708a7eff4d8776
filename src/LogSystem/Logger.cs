/*
 * Keeps per-user session records (UsersStream) in a static list, tracks for each user one locked
 * entity plus a list of entities being modified, and broadcasts every change to clients through
 * the IOutput as text messages that begin with a one-character command code. Task operations
 * (state change, lock, save, copy, merge, delete) load a ManufacturingTask from the IUserContext,
 * write it back through ModifyEntity with the shared TaskModifier, which copies the static
 * _savingTask into the stored item, then refresh the in-memory task catalogue and notify clients.
 * All state is static, so the constructor must run to create _streams, Context must be set, and
 * SetTaskCatalog must be called before the catalogue methods are used. _savingTask has to be
 * assigned right before any ModifyEntity call that passes _taskModifier. Actions are also appended
 * as lines to a monthly or daily log file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LogSystem.Properties;
using CyteRel.PDM.Properties;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.Works.Workflow;

using System.IO;
using System.Xml;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace LogSystem {
	/// <summary>Методы, которыми обменивается клиент с сервером</summary>
	public class Logger : ILogger {
		/// <summary>Модификатор для сохранения задания</summary>
		internal class TaskModifier : IModifier {
			/// <summary>
			/// Replaces the stored item's content with a clone of whatever _savingTask holds when
			/// ModifyEntity calls this, so every caller sets _savingTask first.
			/// </summary>
			void IModifier.Modify(IModifiable item) {
				IModifiable temp = (IModifiable)_savingTask.Clone();
				item.ReplaceContent(temp);
				temp = null;
			}
		}

		/// <summary>
		/// Session record of one user, found by GetStream through its _user Guid. It holds at most
		/// one main lock (lockedEntityID with lockedTypeID), a list of modified entities stored as
		/// two-element arrays [entity id, type id], the scrap sets this user locked, and the memory
		/// stream that TestEntity and EntityComplete pass to the context.
		/// </summary>
		public class UsersStream {
			public Guid _user;
			/// <summary>
			/// Passed as the data source to Context.TestEntity and Context.EntityComplete.
			/// </summary>
			public System.IO.MemoryStream _streamWrite;
			public System.IO.MemoryStream _streamRead;
			public ManufacturingTask _task;
			/// <summary>Заблокированный объект пользователем</summary>
			public Guid lockedEntityID;
			/// <summary>Тип заблокированного документа </summary>
			public Guid lockedTypeID;
			/// <summary>Список заблокированных и измененных данных</summary>
			public List<Guid[]> modifiedEntities;
			/// <summary>Разблокировка документов c комплектами заготовок</summary>
			public List<Guid> lockScrapSets;

			public WorkflowOperation operation;

			/// <summary>Инициализация</summary>
			public UsersStream(Guid id) {
				_user = id;
				_streamWrite = null;
				_streamRead = null;
				lockedEntityID = Guid.Empty;	//Guid.Empty - документ не заблокирован пользователем
				// Both lists start empty rather than null, so UnRegister, GetModifyList and
				// UnlockScraps can walk them at once.
				modifiedEntities = new List<Guid[]>();
				lockScrapSets = new List<Guid>();
			}
		}

		/// <summary>
		/// One shared instance is enough because the modifier keeps no data of its own and reads
		/// _savingTask each time it runs.
		/// </summary>
		static TaskModifier _taskModifier = new TaskModifier();

		/// <summary>Список документов заданий</summary>
		public static List<CatalogNode> _TaskCatalogue;
		/// <summary>Список потоков записи и чтения для каждого пользователя</summary>
		public static List<UsersStream> _streams;
		/// <summary>Сохраняемое задание</summary>
		private static ManufacturingTask _savingTask;
		/// <summary>
		/// Receives every client broadcast and also supplies the user list and user names.
		/// </summary>
		public static IOutput _output;
		private static IUserContext _context;
		/// <summary>
		/// Read and written only through GetStr and SetStr; being static, it is shared by every
		/// Logger instance.
		/// </summary>
		private static string _str;

		/// <summary>Устанавливает корневой каталог списка заданий XML</summary>
		public void SetTaskCatalog() {
			// Replaces the catalogue with the node list named "Works.Tasks" from the context.
			// Modify_TaskCatalogue, AddTo_TaskCatalogue and DeleteTaskList all work on this list,
			// so this needs Context set and must run before them.
			_TaskCatalogue = _context.GetListNode("Works.Tasks");
		}

		/// <summary>Удаляет регистрацию пользователя или деактивирует ее при remove==false</summary>
		public static void UnRegister(Guid guid, bool remove) {
			// Finds the first stream of the user, releases its main lock and every modify lock,
			// then clears both. With remove false the empty record stays in the list and the loop
			// ends; with remove true the record is deleted. An unknown user changes nothing.
			int index;
			for (index = 0; index < _streams.Count; index++) {
				if (_streams[index]._user == guid) {
					// UnLockEntity returns at once for Guid.Empty, so a user without a main lock
					// passes through here without any effect.
					UnLockEntity(_streams[index].lockedEntityID);
					for (int i = 0; i < _streams[index].modifiedEntities.Count; i++) {
						UnLockModifyEntity(_streams[index].modifiedEntities[i][0]);
					}
					_streams[index].lockedEntityID = Guid.Empty;
					_streams[index].modifiedEntities.Clear();
					if (!remove) {
						break;
					}
					_streams.RemoveAt(index);
					return;
				}
			}
		}

		/// <summary>Возвращает список пользователей</summary>
		/// <param name="list">Список пользователей</param>
		public static void GetUsers(List<string[]> list) {
			// Each user becomes a row [name, guid, status, task], where status 0 maps to "Off" and
			// any other value to "On". Rows are appended to the caller's list, and anything
			// already in it is kept.
			List<WCF.Server.WCFOutput.User> users = _output.GetUsersList();
			string[] user;
			for (int i = 0; i < users.Count; i++) {
				string status = (users[i]._status == 0) ? "Off" : "On";
				string name = users[i]._userName;
				string guid = users[i]._guid.ToString();
				string task = users[i]._taskName;
				user = new string[] {
					name,
					guid,
					status,
					task
				};
				list.Add(user);
			}
		}

		/// <summary>Удаление пользователя</summary>
		public void DeleteUser(Guid guid) {
			// Locks are released before the user is dropped from the output, so clients still
			// receive the unlock messages.
			UnRegister(guid, true);
			_output.DeleteUser(guid);
		}

		/// <summary>Удаление пользователя</summary>
		public static void Delete_User(Guid guid) {
			// Same steps as DeleteUser, but callable without a Logger instance.
			UnRegister(guid, true);
			_output.DeleteUser(guid);
		}

		public static string DatabasePath() {
			// Goes through the Context property, so _context has to be set first.
			return Context.ServerAdministrator.DatabasePath;
		}
		/// <summary>Деактивирует способность блокировок документов выставленных пользователем,
		/// должно использоваться при выключении потока записи сервера</summary>
		public static bool ClearListModifiedEntities(Guid user) {
			// Clears ModifyUser on every entity in the user's modified list, with a notification
			// for each, then empties the list. The main lock is left alone. Returns false only
			// when the user has no stream.
			int index = GetStream(user);
			if (index < 0)
				return false;
			for (int i = 0; i < _streams[index].modifiedEntities.Count; i++) {
				Guid[] modifyEntity = _streams[index].modifiedEntities[i];
				Guid id = modifyEntity[0];	//модифицируемая пользователем сущность
				Guid typeID = modifyEntity[1];	//тип модифицируемой сущности
				UnLockModifyEntity(modifyEntity[0]);
			}
			_streams[index].modifiedEntities.Clear();
			return true;
		}

		/// <summary>Модификация заблокированных сущностей после редактирования</summary>
		public static bool UpdateComplite(Guid user) {
			// Commits the user's modified list. A pair whose type is Guid.Empty is deleted from
			// the database. Any other pair (E,T) sends UPDATE_ENTITY "E T", then
			// UPDATE_MODIFY_ENTITY "E" followed by the empty Guid, then its ModifyUser is cleared.
			// The list itself is left as it is. Returns false only when the user has no stream.
			int index = GetStream(user);
			if (index < 0) {
				return false;
			}
			string error;
			for (int i = 0; i < _streams[index].modifiedEntities.Count; i++) {
				Guid[] modifyEntity = _streams[index].modifiedEntities[i];
				Guid id = modifyEntity[0];
				Guid typeID = modifyEntity[1];
				// An empty type Guid in the second slot is how a pending deletion is marked in the
				// modified list.
				if (modifyEntity[1] == Guid.Empty) {//Запись будет удалена
					DeleteEntity(modifyEntity[0], out error);
				}
				else {//Запись будет модифицированной
					//Типизированный идентификатор сущности
					string str1 = modifyEntity[0].ToString() + " " + modifyEntity[1].ToString();
					NotifyClientsLock(Common.Command.UPDATE_ENTITY, str1);
					string str = modifyEntity[0].ToString() + " " + Guid.Empty.ToString();
					NotifyClientsLock(Common.Command.UPDATE_MODIFY_ENTITY, str);
					UnLockModifyEntity(modifyEntity[0]);
				}
			}
			return true;
		}

		/// <summary>Разблокировка модифицированной пользователем сущности</summary>
		public static void UnLockModifyEntity(Guid ID) {
			// The ObjectExist check makes an id that is not in the database a silent no-op. The
			// message sent afterwards carries the id and the now-empty ModifyUser, which tells
			// clients that nobody modifies the entity any more.
			if (ID != Guid.Empty && _context.ObjectExist<ILocked>(ID)) {
				ILocked locked = _context.GetObject<ILocked>(ID);
				if (locked != null) {
					locked.ModifyUser = Guid.Empty;
					string str = ID.ToString() + " " + locked.ModifyUser.ToString();
					NotifyClientsLock(Common.Command.UPDATE_MODIFY_ENTITY, str);
				}
			}
		}

		/// <summary>Разблокировка сущности основной модификации</summary>
		public static void UnLockEntity(Guid ID) {
			// Releases the main lock that LockEntity set. Unlike UnLockModifyEntity there is no
			// ObjectExist check here, so only the null test guards against a missing object.
			if (ID == Guid.Empty)
				return;
			ILocked locked = _context.GetObject<ILocked>(ID);
			if (locked != null) {
				locked.LockUser = Guid.Empty;
				string str = ID.ToString() + " " + locked.LockUser.ToString();
				NotifyClientsLock(Common.Command.UPDATE_LOCK_ENTITY, str);
			}
		}

		/// <summary>Поиск потока пользователя</summary>
		public static int GetStream(Guid user) {
			// Linear search that returns the list index, or -1 when the user has none. UnRegister
			// can remove entries and shift indices, so callers look the index up again instead of
			// keeping it across such calls.
			for (int i = 0; i < _streams.Count; i++) {
				if (_streams[i]._user == user) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>Создание нового потока для пользователя</summary>
		public static int CreateStream(Guid user) {
			// Calling this again for the same user returns the existing index. A new record is
			// appended, so the second lookup returns the last index of the list.
			int index = GetStream(user);
			if (index >= 0) {
				return index;
			}
			UsersStream stream = new UsersStream(user);
			_streams.Add(stream);
			return GetStream(user);
		}

		/// <summary>Получение списка заблокированных сущностей пользователя</summary>
		public static List<Guid[]> GetLockList() {
			// Builds one pair [locked entity, user] for each stream that holds a main lock. A
			// stream holds at most one, so there is at most one pair per user.
			List<Guid[]> temp = new List<Guid[]>();
			for (int i = 0; i < _streams.Count; i++) {
				if (_streams[i].lockedEntityID != Guid.Empty) {
					Guid[] tempGuid = new Guid[2];
					tempGuid[0] = _streams[i].lockedEntityID;
					tempGuid[1] = _streams[i]._user;
					temp.Add(tempGuid);
				}
			}
			return temp;
		}

		/// <summary>Получение списка модифицированных сущностей</summary>
		public static List<Guid[]> GetModifyList() {
			// Flattens every user's modified list into [entity, user] pairs and drops the stored
			// type. Example: user U with [(A,T1),(B,T2)] yields [(A,U),(B,U)].
			List<Guid[]> temp = new List<Guid[]>();
			for (int i = 0; i < _streams.Count; i++) {
				for (int j = 0; j < _streams[i].modifiedEntities.Count; j++) {
					Guid[] modEnt = _streams[i].modifiedEntities[j];
					Guid[] tempGuid = new Guid[2];
					tempGuid[0] = modEnt[0];
					tempGuid[1] = _streams[i]._user;
					temp.Add(tempGuid);
				}
			}
			return temp;
		}

		/// <summary>Соединение с БД</summary>
		public static IUserContext Context {
			get { return _context; }
			set {
				_context = value;
			}
		}

		/// <summary>Конструктор</summary>
		/// <param name="output">Класс вывода</param>
		public Logger(IOutput output) {
			// _streams is static, so creating a second Logger discards every session, lock list
			// and scrap-set list tracked so far.
			_output = output;
			_streams = new List<UsersStream>();
		}

		/// <summary>Запись в лог статуса задания</summary>
		/// <param name="taskID">Идентификатор задания</param>
		/// <param name="newState">Новый статус задания</param>
		public static bool ModifyTaskState(Guid taskID, int newState, Guid userGuid) {
			// Returns false when the id does not resolve to a ManufacturingTask. Otherwise the new
			// state is written back through _taskModifier, the catalogue node is refreshed, and
			// clients are notified on behalf of the task's LockUserGuid.
			_savingTask = _context.GetManufacturingTask(taskID) as ManufacturingTask;
			if (_savingTask == null)
				return false;
			_savingTask.State = newState;
			_context.ModifyEntity(_savingTask.ID, _taskModifier);
			Modify_TaskCatalogue(_savingTask);
			NotifyClients(_savingTask, _savingTask.LockUserGuid);
			// Only state 3 starts scrap reconciliation. The task fills modifyScrapList through
			// DelReservedScraps, the context fills addScrapList through NewAddedScraps, both lists
			// are saved, and then clients hear of each added scrap with UPDATE_ENTITY "id type"
			// and of each modified scrap with UPDATE_SCRAPSET_FREE_RESERVED.
			if (newState == 3) {//Финализация документа
				List<ISheetScrap> modifyScrapList = new List<ISheetScrap>();
				_savingTask.DelReservedScraps(modifyScrapList, false);
				List<ISheetScrap> addScrapList = new List<ISheetScrap>();
				_context.NewAddedScraps(_savingTask, modifyScrapList, addScrapList, userGuid);
				_context.UpdateScraps(modifyScrapList);
				_context.UpdateScraps(addScrapList);
				for (int i = 0; i < addScrapList.Count; i++) {
					string str = addScrapList[i].ID.ToString();
					str += " ";
					str += EntitiesGuid.SheetScrapType.ToString();
					NotifyClientsLock(Common.Command.UPDATE_ENTITY, str);
				}
				//notify scraps change
				for (int i = 0; i < modifyScrapList.Count; i++) {
					string str = modifyScrapList[i].ID.ToString();
					// The free quantity follows the id text with no separator, and a space comes
					// before the reserved quantity. DoSaveScrapSet builds the same layout.
					str += modifyScrapList[i].FreeQuantity.ToString();
					str += " ";
					// A negative reserved quantity is set to 0 on the object itself before it is
					// sent, so this message never carries a negative reserved count.
					if (modifyScrapList[i].ReservedQuantity < 0)
						modifyScrapList[i].ReservedQuantity = 0;
					str += modifyScrapList[i].ReservedQuantity.ToString();
					NotifyClientsLock(Common.Command.UPDATE_SCRAPSET_FREE_RESERVED, str);
				}
			}
			return true;
		}

		/// <summary>Запись в лог состояния блокировок</summary>
		/// <param name="taskID">Идентификатор задания</param>
		/// <param name="scrapUsing">Комплект используемых заготовок</param>
		/// <param name="user">Пользователь</param>
		public static bool ModifyTaskLock(Guid taskID, bool scrapUsing, Guid user) {
			// Does not change task.Lock itself; it reads task.Lock to choose a direction. The task
			// is saved first through _taskModifier. Then, for each sawing operation with a billet
			// that has a non-empty id, locking raises the billet's LockedCounter, announces scrap
			// sets found in the ticket groups and, when scrapUsing is set, locks the free scraps
			// of every scrap set of that billet for task.LockUserGuid. Releasing only lowers the
			// counter.
			IManufacturingTask task = _context.GetManufacturingTask(taskID);
			if (task == null)
				return false;
			_savingTask = task as ManufacturingTask;
			if (_savingTask == null)
				return false;
			_context.ModifyEntity(_savingTask.ID, _taskModifier);
			uint opCount = task.GetOperationCount<ISawing>();
			for (uint i = 0; i < opCount; i++) {
				ITechnologicalOperation op = task.GetOperation<CyteRel.Works.Manufacturing.ISawing>(i).Operation;
				if (op is ISawing) {
					ISawing sawing = (ISawing)op;
					// Billets with an empty id are skipped, so their counters are never touched.
					if (sawing.Billet.ID == Guid.Empty)
						continue;
					ISawingInfoDoc doc = sawing.InfoDocument;
					string str;
					if (task.Lock) {//захватываем
						sawing.Billet.LockedCounter++;
						str = sawing.Billet.ID.ToString();
						str += " ";
						str += sawing.Billet.LockedCounter.ToString();
						NotifyClientsLock(Common.Command.UPDATE_LOCK_BILLET, str);
						uint groupCount = doc.TicketGroupsCount;
						//блокируем список заготовок
						for (uint j = 0; j < groupCount; j++) {
							uint count = doc.TicketsInGroup(j);
							// Only the first ticket of each group is examined, so a group produces
							// at most one scrap-set notification.
							CuttingTicket ticket = doc.GetGroupTicket(j, 0);
							if (ticket.Billet is ISheetScrap) {
								ISheetScrap sheetScrap = (ISheetScrap)ticket.Billet;
								NotifyClientsLock(Common.Command.UPDATE_LOCK_SCRAPSET, sheetScrap.ID.ToString());
							}
						}
						//блокировка заготовок по остаткам
						if (scrapUsing) {
							List<ISheetScrap> scrapList = new List<ISheetScrap>();
							ISheetBillet tempBillet = sawing.Billet;
							if (tempBillet != null) {
								// The context may hand back null here; that case locks nothing.
								scrapList = _context.ScrapList(tempBillet.ID);
								if (scrapList != null) {
									for (int j = 0; j < scrapList.Count; j++) {
										scrapList[j].LockFreeScraps(task.LockUserGuid);
										NotifyClientsLock(Common.Command.UPDATE_LOCK_SCRAPSET, scrapList[j].ID.ToString());
									}
								}
							}
						}
					}
					else {//освобождаем
						// Scrap sets are not released on this path; they are released through
						// UnlockScraps and LockScrapSet.
						sawing.Billet.LockedCounter--;
						str = sawing.Billet.ID.ToString();
						str += " ";
						str += sawing.Billet.LockedCounter.ToString();
						NotifyClientsLock(Common.Command.UPDATE_LOCK_BILLET, str);
					}
				}
			}
			// The notification goes out with the user passed in, not with the task's LockUserGuid
			// as in ModifyTaskState.
			Modify_TaskCatalogue(_savingTask);
			NotifyClients(_savingTask, user);
			return true;
		}

		/// <summary>Возвращает список пользователей заблокировавших комплект</summary>
		/// <param name="scrapsetId">Идентификатор комплекта</param>
		/// <returns>Список пользователей</returns>
		public static List<LockedByUser> GetScrapSetLockedList(Guid scrapsetId) {
			// Returns the set's own _lockeds list and not a copy, so changes the caller makes to
			// it affect the set. Returns null when the set is not found.
			SheetScrapSet scrapSet = _context.GetObject<SheetScrapSet>(scrapsetId);
			if (scrapSet == null)
				return null;
			List<LockedByUser> lockeds = scrapSet._lockeds;
			return lockeds;
		}

		/// <summary>Поиск операции в задании</summary>
		private static ISawing GetOperation(ManufacturingTask mainTask, ISawing op) {
			//в задании ищем операцию для слияния
			for (uint j = mainTask.GetOperationCount<ISawing>(), k = 0; k < j; k++) {
				// Returns the first sawing operation of mainTask that matches op's billet, or
				// null. If the existing billet has a saved id, only an equal id matches. Otherwise
				// material id, material name, Dimension and EffectiveDimension must all be equal.
				IWorkflowOperation wfo1 = mainTask.GetOperation<ISawing>(k);
				if (wfo1 != null) {
					ISawing sawing1 = wfo1.Operation as ISawing;
					if (sawing1 != null) {
						ISheetBillet billet1 = sawing1.Billet;
						ISheetBillet billet2 = op.Billet;
						if (billet1 != null && billet1.ID != Guid.Empty) {
							if (billet1.ID == billet2.ID)//операция для слияния найдена
								return sawing1;
						}
						else {

							if (billet1 != null && billet2.Material != null && billet1.Material.ID == billet2.Material.ID && billet1.Dimension == billet2.Dimension && billet1.EffectiveDimension == billet2.EffectiveDimension && billet1.Material.Name == billet2.Material.Name) {
								return sawing1;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>Добавляем операцию</summary>
		private static void OnAddOperation(ManufacturingTask mainTask, ISawing op, string importName, bool joinDetails) {
			// Merges one incoming sawing operation into mainTask. It finds or creates the target
			// operation, reconciles edge-covering aliases, then copies every detail set. A newly
			// created target takes billet, count, machine and task fields from op, gets
			// ScrapUsage.None and default sawing settings, and has FixDepth 5.
			ISawing mainOperation = GetOperation(mainTask, op);
			bool add = false;
			if (mainOperation == null) {//создаем раскрой с параметрами заготовки и настройками факультативной операции
				add = true;
				mainOperation = (ISawing)mainTask.ScheduleOperation<ISawing>().Operation;
				mainOperation.Billet = op.Billet;
				mainOperation.BilletsCount = op.BilletsCount;
				mainOperation.UseScrapMode = ScrapUsage.None;
				mainOperation.Machine = op.Machine;
				mainOperation.TaskDate = op.TaskDate;
				mainOperation.TaskName = op.TaskName;
				mainOperation.TaskComment = op.TaskComment;
				mainOperation.TaskNumber = op.TaskNumber;
				//Заполнение настроек оптимального раскроя значениями по умолчанию
				mainOperation.Settings.FirstCut = SawingSettings.Direction.Horizontal;
				mainOperation.Settings.CuttingMethod = SawingSettings.Optimization.Length;
				mainOperation.Settings.StripeMode = true;
				mainOperation.Settings.BandsMode = SawingSettings.SortBands.None;
				mainOperation.Settings.FixDepth = 5;
			}
			//обработка Детали
			IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = op.DetailSchedule.Details;
			ProductionSchedule<ISawing, CuttingDetail> schedule = mainOperation.DetailSchedule;
			//Создание Списка перекодировки
			List<EdgeUtils.ChangePair> changeNameAlias = new List<EdgeUtils.ChangePair>();
			IEdgeCoveringSchema mainSchema = mainOperation.EdgeCovering;
			//Создаем кромкооблицовку
			if (add) {
				// A brand-new target gets an exact copy of the incoming aliases by name, allowance
				// and material, so no renaming is needed.
				mainSchema.Clear();
				for (int j = 0; j < op.EdgeCovering.AliasCount; j++) {
					EdgeAlias alias1 = op.EdgeCovering.GetAlias(j);
					int index = mainSchema.AddAlias(alias1.Name);
					mainSchema.GetAlias(index).Allowance = alias1.Allowance;
					mainSchema.GetAlias(index).Material = alias1.Material;
				}
			}
			else {
				//сравнение кромкооблицовок Детали с уже существующим в задании
				for (int j = 0; j < op.EdgeCovering.AliasCount; j++) {
					EdgeAlias alias1 = op.EdgeCovering.GetAlias(j);
					bool miss = false;
					for (int k = 0; k < mainSchema.AliasCount; k++) {
						EdgeAlias alias2 = mainSchema.GetAlias(k);
						// Aliases are treated as the same when both materials are null, or when
						// both are non-null with equal names. Equal names need nothing more;
						// different names add a rename pair. Example: incoming "B" and existing
						// "A" with the same material give the pair (B, A).
						if ((alias1.Material == null && alias2.Material == null) || ((alias1.Material != null && alias2.Material != null) && alias1.Material.Name == alias2.Material.Name)) {
							//материал кромки такой же как в имеющейся кромкооблицовке
							miss = true;
							if (alias1.Name.CompareTo(alias2.Name) == 0)//одно и тоже название у элемента облицовки
								break;
							changeNameAlias.Add(new EdgeUtils.ChangePair(alias1.Name, alias2.Name));//отличаются название элемента кромкооблицовки
							break;
						}
					}
					//отсутствующий элемент кромкооблицовки детали добавляем в задание
					if (!miss) {
						//производим добавление в список КО еще один элемент, которого нет
						if (mainSchema.AliasCount >= EdgeUtils.EdgeAliases.Length)
							return;
						int index = mainSchema.AliasCount;
						string sourceName = alias1.Name;
						// The added alias takes the standard name at the position equal to the
						// current count. For example, a schema with 2 aliases gets EdgeAliases[2].
						// The comparison below uses the name read back from the schema after
						// AddAlias, and a rename pair is recorded when it differs from the source
						// name.
						string standardName = EdgeUtils.EdgeAliases[index];
						EdgeAlias alias = new EdgeAlias(alias1);
						alias.Name = standardName;
						index = mainSchema.AddAlias(alias);
						string addedName = mainSchema.GetAlias(index).Name;
						mainSchema.GetAlias(index).Allowance = alias1.Allowance;
						mainSchema.GetAlias(index).Material = alias1.Material;
						if (sourceName.CompareTo(addedName) != 0) {
							changeNameAlias.Add(new EdgeUtils.ChangePair(sourceName, addedName));
						}
					}
				}
			}
			while (sets.MoveNext()) {
				// Each incoming set becomes a new detail built from its template, renamed if
				// needed, and added with the same count. joinDetails is passed to AddDetail. The
				// new set gets state 1, the source CanRotate flag and importName as its import
				// info.
				CuttingDetail detail = new CuttingDetail(sets.Current.Template);
				//Перекодировка КО детали в соответствии со списком перекодировки
				if (changeNameAlias.Count > 0)
					EdgeUtils.ChangeDetailsEdges(detail, changeNameAlias);
				//Добавление детали в задание
				DetailSet<ISawing, CuttingDetail> newSet =
					schedule.AddDetail(detail, sets.Current.Count, joinDetails);
				newSet.State = 1;
				newSet.Template.CanRotate = sets.Current.Template.CanRotate;
				newSet.SetImportInfo(importName);
			}
		}

		/// <summary>Добавление задания по объединению Files</summary>
		private static void OnAddTask(ManufacturingTask mainTask, Guid add, bool joinDetails, bool originalTaskName) {
			//Добавление нового элемента в оптимальный раскрой
			//с учетом объединения по операциям
			ManufacturingTask addTask = _context.GetManufacturingTask(add) as ManufacturingTask;
			// originalTaskName decides whether copied details record the source task's name or an
			// empty string as their import info.
			string name = originalTaskName ? addTask.Name : string.Empty;
			for (uint i = addTask.GetOperationCount<ISawing>(), j = 0; j < i; j++) {
				IWorkflowOperation wop = addTask.GetOperation<ISawing>(j);
				if (wop != null) {
					ISawing sawing = wop.Operation as ISawing;
					if (sawing != null)
						OnAddOperation(mainTask, sawing, name, joinDetails);
				}
			}
		}

		/// <summary>Объединение Files</summary>
		public static bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged, bool originalTaskName) {
			// Merges the listed tasks into the main task one after another, in list order. Returns
			// false only when the main id does not resolve to a ManufacturingTask.
			ManufacturingTask task = _context.GetManufacturingTask(mainTask) as ManufacturingTask;
			if (task == null)
				return false;
			for (int i = 0; i < addTasks.Count; i++) {
				OnAddTask(task, addTasks[i], joinDetails, originalTaskName);
			}
			return true;
		}

		/// <summary>Копирование задания</summary>
		public static bool CopyTask(Guid taskID) {
			// The copy gets the next TaskNumber and a name made of a resource header text plus
			// that number. A clone of the copy has its scrap-based cutting tickets removed and is
			// then created as a new entity, while the catalogue and the notification use
			// _savingTask. Returns true when any scrap ticket was found.
			ManufacturingTask task = _context.GetManufacturingTask(taskID) as ManufacturingTask;
			if (task == null)
				return false;
			_savingTask = (ManufacturingTask)task.Copy();
			// Post-increment: with TaskNumber 17 the copy gets number 17 and the counter moves on
			// to 18.
			_savingTask.Number = _context.TaskNumber++;
			_savingTask.Name = string.Format("{0} {1}", LogSystem.Properties.Strings.detailHeaderNumber, _savingTask.Number.ToString());
			//Создание копии Варианты раскроя
			//Удаление карт раскроя и сохранение копии на сервере
			List<ISheetScrap> delScrap = new List<ISheetScrap>();
			IManufacturingTask tempTask = (IManufacturingTask)_savingTask.Clone();
			bool returnValue = DelScrapMaps(tempTask, delScrap);
			_context.UpdateScraps(delScrap);
			_context.CreateEntity(tempTask);
			//Изменения касающиеся управления документом
			//Добавиление задания в список документов
			AddTo_TaskCatalogue(_savingTask);
			//Нотификация пользователей об изменении задания
			NotifyClients(_savingTask, _savingTask.LockUserGuid);
			return returnValue;
		}

		/// <summary>Обнуление списка ТТ</summary>
		private static bool DelScrapMaps(IManufacturingTask task, List<ISheetScrap> scrapList) {
			// Walks the ticket groups from last to first, collects tickets whose billet is an
			// ISheetScrap and removes them from the sawing operation. Returns true when at least
			// one such ticket was seen. A task with no sawing operations returns false at once.
			bool returnValue = false;
			uint opCount = task.GetOperationCount<ISawing>();
			if (opCount <= 0)
				return returnValue;
			for (uint i = 0; i < opCount; i++) {
				ITechnologicalOperation op = task.GetOperation<ISawing>(i).Operation;
				if (op is ISawing) {
					ISawing sawing = (ISawing)op;
					ISawingInfoDoc doc = sawing.InfoDocument;
					List<CuttingTicket> tickets = new List<CuttingTicket>();
					for (int j = (int)doc.TicketGroupsCount - 1; j >= 0; j--) {
						uint count = doc.TicketsInGroup((uint)j);
						for (uint k = 0; k < count; k++) {
							CuttingTicket ticket = doc.GetGroupTicket((uint)j, k);
							if (ticket.Billet is ISheetScrap) {
								ISheetScrap sheetScrap = ticket.Billet as ISheetScrap;
								tickets.Add(ticket);
								returnValue = true;
							}
						}
						//Уменьшаем ТТ до одной карты раскроя на заготовку
						int ticketsCount = tickets.Count;
						for (int k = 0; k < ticketsCount; k++) {
							sawing.RemoveTicket(tickets[k]);
						}
					}
				}
			}
			return returnValue;
		}

		/// <summary>Удаление файла с сервера</summary>
		public static string DeleteTaskList(List<Guid> list) {
			// Ids that do not resolve to a ManufacturingTask are skipped. For each task found, the
			// entity is deleted, which notifies clients, and its catalogue node is dropped. The
			// first non-empty error text stops the loop and is returned. An empty list, or one
			// with no tasks, returns the empty string.
			string error = string.Empty;
			for (int i = 0; i < list.Count; i++) {
				Guid id = list[i];
				ManufacturingTask task = _context.GetManufacturingTask(id) as ManufacturingTask;
				if (task != null) {
					DeleteEntity(id, out error);
					for (int j = 0; j < _TaskCatalogue.Count; j++) {
						if (_TaskCatalogue[j]._id == task.ID) {
							CatalogNode node = _TaskCatalogue[j];
							_TaskCatalogue.Remove(node);
							break;
						}
					}
					if (error != string.Empty)
						return error;
				}
			}
			return error;
		}

		private static void OnSaveScrap(ISheetScrap scrap) {
			// Only scraps stored as a SheetScrapSet are written. The modifier carries wane,
			// dimension, free quantity, reserved quantity (negative values set to 0 on the scrap
			// first) and comment.
			if (!_context.ObjectExist<SheetScrapSet>(scrap.ID))
				return;
			SheetScrapModifier modif = new SheetScrapModifier(_context, scrap.ID);
			modif.Wane = scrap.Wane;
			modif._dimension = scrap.Dimension;
			modif._freeQuantity = scrap.FreeQuantity;
			if (scrap.ReservedQuantity < 0)
				scrap.ReservedQuantity = 0;
			modif._reservedQuantity = scrap.ReservedQuantity;
			modif._comment = scrap.Comment;
			_context.ModifyEntity(scrap.ID, modif);
		}
		/// <summary>Исключаем *,\,/,%,?,[]</summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string ReplaseChars(string name) {
			// '*' becomes 'x' and the other listed characters become '_'. Example: "40*20/A" turns
			// into "40x20_A". The result goes into the material-name list that SaveTask passes
			// with the file name.
			name = name.Replace('*', 'x');
			name = name.Replace('[', '_');
			name = name.Replace(']', '_');
			name = name.Replace('%', '_');
			name = name.Replace('?', '_');
			name = name.Replace('/', '_');
			name = name.Replace('\\', '_');
			name = name.Replace('\'', '_');
			return name;
		}

		/// <summary>Сохранение задания</summary>
		public static bool SaveTask(Guid user) {
			// Saves the task held in the user's stream; returns false when the user has no stream.
			// saveCheck is true only when the task state is 1, the SaveTaskAsCheck setting is on
			// and SaveTaskDir is non-empty. Only then is a file name "yyyy-MM-dd <task name>"
			// built, together with the cleaned material name of each sawing billet.
			int index = GetStream(user);
			if (index < 0)
				return false;
			_savingTask = _streams[index]._task;
			bool saveCheck = (_savingTask.State == 1 &&
				CyteRel.PDM.Properties.Settings.Default.SaveTaskAsCheck == true
				&& CyteRel.PDM.Properties.Settings.Default.SaveTaskDir.Length > 0);
			string fileName = string.Empty;
			List<string> materList = new List<string>();
			uint opCount = _savingTask.GetOperationCount<CyteRel.Works.Manufacturing.ISawing>();
			if (saveCheck) {
				//Создание название файла
				fileName = (_savingTask.ExecutingTime.ToString("yyyy-MM-dd") + " " + _savingTask.Name);
				//Создание строки с используемыми материалами
				for (uint i = 0; i < opCount; i++) {
					IWorkflowOperation op = _savingTask.GetOperation<CyteRel.Works.Manufacturing.ISawing>(i);
					if (op != null) {
						ISawing sawing = (op.Operation as ISawing);
						if (sawing != null) {
							string str = ReplaseChars(sawing.Billet.Material.Name);
							materList.Add(str);
						}
					}
				}
			}
			// A task not yet registered is created from a clone and then modified with the file
			// data only when saveCheck holds. A registered task is always modified, with a file
			// name and material list that may be empty.
			if (!_context.IsRegistered(_savingTask)) {
				IManufacturingTask copy = (IManufacturingTask)_savingTask.Clone();
				_context.CreateEntity(copy);
				if (saveCheck)
					_context.ModifyEntity(_savingTask.ID, _taskModifier, fileName, materList);
			}
			else {
				_context.ModifyEntity(_savingTask.ID, _taskModifier, fileName, materList);
			}
			//Сохраняем Карты раскроя
			for (uint i = 0; i < opCount; i++) {
				CyteRel.Works.Manufacturing.ITechnologicalOperation op = _savingTask.GetOperation<CyteRel.Works.Manufacturing.ISawing>(i).Operation;
				if (op is CyteRel.Works.Manufacturing.ISawing) {
					ISawingInfoDoc doc = ((ISawing)op).InfoDocument;
					for (uint j = doc.TicketGroupsCount, k = 0; k < j; k++) {
						for (uint l = doc.TicketsInGroup(k), m = 0; m < l; m++) {
							CuttingTicket ticket = doc.GetGroupTicket(k, m);
							if (ticket.Billet is ISheetScrap) {
								OnSaveScrap(ticket.Billet as ISheetScrap);
							}
						}
					}
				}
			}
			// Lock is set before the catalogue update and the notification, so both show the task
			// as locked and TaskChange reports its name and id.
			_savingTask.Lock = true;
			//Тут делаем необходимые изменения для сервера
			if (!Modify_TaskCatalogue(_savingTask))
				AddTo_TaskCatalogue(_savingTask);
			NotifyClients(_savingTask, _savingTask.LockUserGuid);
			string log = "SaveTask " + _savingTask.Name;
			SaveLog(user, log);
			return true;
		}

		/// <summary>Сохранение на сервере комбинированного задания</summary>
		public static bool SaveTaskCombane(Guid user) {
			// Always creates a new entity from a clone of the stream's task. The catalogue and
			// clients are left unchanged, and only a log line is written.
			int index = GetStream(user);
			if (index < 0)
				return false;
			_savingTask = _streams[index]._task;
			ManufacturingTask copyTask = (ManufacturingTask)_savingTask.Clone();
			_context.CreateEntity(copyTask);
			string log = "";
			log += "SaveTaskCombane ";
			log += _savingTask.Name;
			SaveLog(user, log);
			return true;
		}

		public static bool DoSaveScrapSet(Guid user, Guid scrapID, int action) {
			// action moves that many units from free to reserved. Example: free 5, reserved 1,
			// action 2 gives free 3 and reserved 3. Action -2 gives free 7 and reserved -1, which
			// is then set to 0. The set is then saved through OnSaveScrap and broadcast.
			SheetScrapSet scrap = _context.GetObject<SheetScrapSet>(scrapID);
			scrap.FreeQuantity -= action;
			scrap.ReservedQuantity += action;
			if (scrap.ReservedQuantity < 0)
				scrap.ReservedQuantity = 0;
			scrap.ChangeFreeScraps(user, action);
			OnSaveScrap(scrap);
			NotifyClientsLock(Common.Command.UPDATE_SCRAPSET_FREE_RESERVED, scrap.ID.ToString() + scrap.FreeQuantity.ToString() + " " + scrap.ReservedQuantity.ToString());
			return true;
		}

		/// <summary>Формирует и посылает клиентам строки с указанием кодировки</summary>
		/// <param name="str">Строковый параметр</param>
		/// <param name="cod">Кодировка</param>
		private static void NotifyClientsLock(int cod, string str) {
			// The command value becomes the first character, (char)cod, and the payload follows
			// directly, so clients split each message by its first character.
			string temp = new string((Char)cod, 1);
			temp += str;
			_output.PutMessage(temp);
		}

		/// <summary>Изменение задания в списке документов</summary>
		private static bool Modify_TaskCatalogue(ManufacturingTask task) {
			// Updates in place the first node with the task's id and returns true. Returns false
			// when none exists, so the caller can add one.
			for (int i = 0; i < _TaskCatalogue.Count; i++) {
				if (_TaskCatalogue[i]._id == task.ID) {
					CatalogNode node = _TaskCatalogue[i];
					node._name = task.Name;
					node._number = task.Number;
					node._comment = task.Description;
					node._state = task.State;
					node.date = task.ExecutingTime;
					node._hasProcessed = UserContext.HasProcessed(task);
					node._locked = task.Lock;
					return true;
				}
			}
			return false;
		}

		/// <summary>Добавление задания в список документов</summary>
		private static void AddTo_TaskCatalogue(ManufacturingTask task) {
			// Appends without looking for an existing node; SaveTask calls it only after
			// Modify_TaskCatalogue has failed.
			CatalogNode node = new CatalogNode();
			node._id = task.ID;
			node._name = task.Name;
			node._number = task.Number;
			node._comment = task.Description;
			node._state = task.State;
			node.date = task.ExecutingTime;
			node._hasProcessed = UserContext.HasProcessed(task);
			node._locked = task.Lock;
			_TaskCatalogue.Add(node);
		}

		/// <summary>Формирует и посылает клиентам строки с указанием кодировки</summary>
		private static void NotifyClients(ManufacturingTask task, Guid user) {
			// Serializes a standalone catalogue node for the task as indented XML (one-space
			// indent) and prefixes it with the character '\x02'. Before broadcasting, it tells the
			// output which task the user now holds: the task's name and Id when the task is
			// locked, empty values otherwise.
			CatalogNode node = new CatalogNode();
			node._name = task.Name;
			node._number = task.Number;
			node._id = task.ID;
			node._comment = task.Description;
			node._state = task.State;
			node.date = task.ExecutingTime;
			node._hasProcessed = UserContext.HasProcessed(task);
			node._locked = task.Lock;
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = " ";
			settings.ConformanceLevel = ConformanceLevel.Document;
			XmlWriter writer = XmlWriter.Create(sb, settings);
			node.WriteXml(writer);
			// The writer is closed before sb is read, which flushes all buffered XML into the
			// builder.
			writer.Close();
			string str = new string('\x02', 1);
			str += sb.ToString();
			if (task.Lock) {
				_output.TaskChange(user, task.Name, task.Id);
			}
			else {
				_output.TaskChange(user, string.Empty, Guid.Empty);
			}
			_output.PutMessage(str);
		}

		/// <summary>Блокировка документа пользователем</summary>
		/// <param name="user">Пользователь для задания</param>
		/// <param name="islock">Статус блокировки</param>
		/// <param name="scrapsID">Идентификатор документа</param>
		/// <returns>null - операция блокировки завершилась с ошибкой
		/// при успешном выполнении в случае "islock"==true пользователи не заблокировавшие данный комплект заготовок,
		/// при "islock"==false - пользователям отсылается пустой СПИСОК </returns>
		public static List<LockedByUser> LockScrapSet(Guid user, bool islock, Guid scrapsID) {
			// The scrap set id is recorded in, or removed from, the user's lockScrapSets before
			// the set is looked up, so this happens even when the set does not exist. Locking also
			// takes the user's main lock on the set through LockEntity, which releases any
			// previous main lock without turning it into a modify entry. Returns the set's
			// _lockeds, or null.
			int index = GetStream(user);
			if (index >= 0) {
				if (islock) {
					_streams[index].lockScrapSets.Add(scrapsID);
				}
				else {
					_streams[index].lockScrapSets.Remove(scrapsID);
				}
			}
			SheetScrapSet scrapSet = _context.GetObject<SheetScrapSet>(scrapsID);
			if (scrapSet == null)
				return null;
			if (islock) {
				scrapSet.LockFreeScraps(user);
			}
			else {
				scrapSet.UnLockFreeScraps(user);
			}
			if (islock)
				LockEntity(user, scrapsID, EntitiesGuid.SheetScrapType, false);
			NotifyClientsLock(Common.Command.UPDATE_LOCK_SCRAPSET, scrapSet.ID.ToString());
			return scrapSet._lockeds;
		}

		/// <summary>Блокировка заготовки пользователем</summary>
		/// <param name="user">Пользователь для задания</param>
		/// <param name="islock">Статус блокировки</param>
		/// <param name="ID">Идентификатор документа</param>
		/// <returns>true - завершилась без ошибок, false - заготовка не найдена</returns>
		public static bool LockBillet(Guid user, bool islock, Guid ID) {
			// LockedCounter goes up or down by one with no lower bound, and the message is "id
			// counter". Example: counter 2 and a lock request give the message "<id> 3". Returns
			// false only when the billet is not found.
			SheetBillet billet = _context.GetObject<SheetBillet>(ID);
			if (billet == null)
				return false;
			if (islock) {
				billet.LockedCounter++;
			}
			else {
				billet.LockedCounter--;
			}
			string str = ID.ToString();
			str += " ";
			str += billet.LockedCounter.ToString();
			NotifyClientsLock(Common.Command.UPDATE_LOCK_BILLET, str);
			return true;
		}

		private static void AddModifiedEntity(int index, Guid entity, Guid type) {
			// Every modified-list entry has this layout: [0] is the entity id and [1] its type id.
			// GetModifyList, UpdateComplite and EntityComplete read the same layout.
			Guid[] m = new Guid[2];
			m[0] = entity;
			m[1] = type;
			_streams[index].modifiedEntities.Add(m);
		}

		private static void RemoveFromModifyList(int index, Guid entity) {
			// Removes only the first entry with this entity; an absent entity is a no-op.
			for (int i = 0; i < _streams[index].modifiedEntities.Count; i++) {
				Guid[] m = _streams[index].modifiedEntities[i];
				if (m[0] == entity) {
					_streams[index].modifiedEntities.Remove(m);
					return;
				}
			}
		}

		private static bool AddToModifyList(int index, Guid entity, Guid type) {
			// An entity already in the list has its type replaced in place and false is returned.
			// Otherwise it is appended and true is returned, so this path keeps at most one entry
			// per entity for each user.
			for (int i = 0; i < _streams[index].modifiedEntities.Count; i++) {
				Guid[] m = _streams[index].modifiedEntities[i];
				if (m[0] == entity) {
					m[1] = type;
					return false;
				}
			}
			AddModifiedEntity(index, entity, type);
			return true;
		}

		/// <summary>Включение/выключение объекта в список модификаций документа пользователем</summary>
		/// <param name="user">Пользователь</param>
		/// <param name="ID">Идентификатор сущности</param>
		/// <param name="typeID">Тип сущности</param>
		/// <param name="modified">true - добавить в список, false - исключить из списка</param>
		/// <returns>При успешном добавлении в список -  true</returns>
		public static bool ChangeModifyList(Guid user, Guid ID, Guid typeID, bool modified) {
			// Adds the entity to, or removes it from, the user's modified list, then broadcasts
			// UPDATE_MODIFY_ENTITY "ID user" in both cases. Returns true whenever the user has a
			// stream, even if there was nothing to remove.
			int index = GetStream(user);
			if (index < 0)
				return false;
			if (modified) {
				AddToModifyList(index, ID, typeID);
			}
			else {
				RemoveFromModifyList(index, ID);
			}
			string str = ID.ToString();
			str += " ";
			str += user.ToString();
			NotifyClientsLock(Common.Command.UPDATE_MODIFY_ENTITY, str);
			return true;
		}

		/// <summary>Блокировка объекта пользователем</summary>
		/// <param name="user">Пользователь</param>
		/// <param name="ID">Идентификатор сущности</param>
		/// <param name="typeID">Тип сущности</param>
		/// <param name="modified">true - ранее заблокированный объект модифицируется,
		/// false - объект разблокируется</param>
		/// <returns>false - нет потока пользователя или объект не найден</returns>
		public static bool LockEntity(Guid user, Guid ID, Guid typeID, bool modified) {
			// Moves the user's single main lock. The previous lock is released first, and with
			// modified true it is turned into a modify entry. Then the new object is locked if it
			// is free. Example: the user holds A and asks for B with modified true: A gets
			// ModifyUser = user and (A, its type) joins the modified list, A.LockUser is cleared,
			// and B is locked if nobody holds it.
			int index = GetStream(user);
			if (index < 0)//Нет потока на сервере для данного пользователя
				return false; 
			Guid oldID = _streams[index].lockedEntityID;
			if (oldID != Guid.Empty) {//Сущности с блокировками
				ILocked oldLocked = _context.GetObject<ILocked>(oldID);
				if (oldLocked != null) {
					if (modified) {//Модификет документа true
						oldLocked.ModifyUser = user;
						Guid[] guids = new Guid[2] { oldID, default(Guid) };
						guids[1] = _streams[index].lockedTypeID;
						if (AddToModifyList(index, oldID, _streams[index].lockedTypeID)) {
							//нотификация клиентов о новой modify записи
							string str = oldID.ToString();
							str += " ";
							str += user.ToString();
							NotifyClientsLock(Common.Command.UPDATE_MODIFY_ENTITY, str);
						}
					}
					//разассоциирование пользователя и заблокированной сушности
					oldLocked.LockUser = Guid.Empty;
					string str1 = oldID.ToString();
					str1 += " ";
					str1 += oldLocked.LockUser.ToString();
					NotifyClientsLock(Common.Command.UPDATE_LOCK_ENTITY, str1);
					_streams[index].lockedEntityID = Guid.Empty;
				}
			}

			//Блокирование объекта
			if (ID == Guid.Empty)
				return false;
			ILocked locked = _context.GetObject<ILocked>(ID);
			if (locked == null)
				return false;

			// Only a free object is taken. If another user holds it, nothing changes, the stream
			// is left with no main lock, and true is still returned.
			if (locked.LockUser == Guid.Empty) {  //объект доступен для блокировки
				locked.LockUser = user;
				string str = ID.ToString();
				str += " ";
				str += user.ToString();
				NotifyClientsLock(Common.Command.UPDATE_LOCK_ENTITY, str);
				_streams[index].lockedEntityID = ID;
				_streams[index].lockedTypeID = typeID;
			}

			return true;
		}

		/// <summary>Добавление в список срещноймодифицированных записей</summary>
		/// <param name="user">Пользователь</param>
		/// <param name="ID">Идентификатор сущности</param>
		/// <param name="typeID">Тип сущности</param>
		public static bool NewEntity(Guid user, Guid ID, Guid typeID) {
			// Registers a newly created entity in the user's modified list and broadcasts "ID
			// user". Returns false when the user has no stream.
			int index = GetStream(user);
			if (index < 0)
				return false;
			AddToModifyList(index, ID, typeID);
			string temp = ID.ToString();
			temp += " ";
			temp += user.ToString();
			NotifyClientsLock(Common.Command.UPDATE_MODIFY_ENTITY, temp);
			return true;
		}

		/// <summary>Удаление сущности из БД</summary>
		/// <param name="ID">Идентификатор сущности</param>
		public static bool DeleteEntity(Guid ID, out string error) {
			// error starts as "Object not exist" for the missing-object case and is otherwise
			// overwritten by the context. Only a successful deletion broadcasts DELETE_ENTITY with
			// the id.
			error = "Object not exist";
			if (!_context.ObjectExist<IUnique>(ID))
				return false;
			IUnique obj = _context.GetObject<IUnique>(ID);
			if (_context.DeleteEntity(obj, out error)) {
				string str = ID.ToString();
				NotifyClientsLock(Common.Command.DELETE_ENTITY, str);
				return true;
			}
			return false;
		}

		/// <summary>Вывод сообщений сервера за пределы сервера</summary>
		public static void Log(string msg) {
			// Sends the text as it is, with no command character in front.
			_output.PutMessage(msg);
		}

		public string GetStr()
		{
			return _str;
		}
		public void SetStr(string str)
		{
			_str = str;
		}

		/// <summary>Устанавливает в списке пользователей форму</summary>
		public void SetUsersListControl(Common.INotify form) {
				_output.SetUsersListControl(form);
		}

		/// <summary>Возвращает список пользователей</summary>
		public List<WCF.Server.WCFOutput.User> GetUsersList() {
			// Besides returning the list, this sets up every user with status 0 as disconnected.
			// Their task lock is changed through the context, their scrap sets are unlocked,
			// ModifyTaskLock runs for their task with scrapUsing true, and their stream is
			// deactivated but kept. This happens on every call.
			List<WCF.Server.WCFOutput.User> users = _output.GetUsersList();
			for (int i = 0; i < users.Count; i++) {
				if (users[i]._status == 0) {//отключить от системы
					Context.TaskLockChange(users[i]._taskID, false, users[i]._guid);
					UnlockScraps(users[i]._guid);
					ModifyTaskLock(users[i]._taskID, true, users[i]._guid);
					UnRegister(users[i]._guid, false);
				}
			}
			return users;
		}

		/// <summary>Разблокирует все комплекты заготовок заблокированные данным пользователем</summary>
		public static void UnlockScraps(Guid user) {
			int index = GetStream(user);
			if (index < 0)
				return;
			// Terminates because each LockScrapSet call with islock false removes lockScrapSets[0]
			// before anything else, even when the set no longer exists.
			while (_streams[index].lockScrapSets.Count > 0) {
				LockScrapSet(user, false, _streams[index].lockScrapSets[0]);
			}
		}

		/// <summary>Предварительное тестирование сущности на запись в БД</summary>
		/// <param name="entity">Проверяемая сущность</param>
		public static string TestEntity(Guid user, Guid entity, Guid type) {
			// Sends the user's write stream to the context for a dry-run check and returns its
			// error text. An unknown user gives the empty string.
			int index = GetStream(user);
			if (index < 0)
				return string.Empty;
			MemoryStream readStream = _streams[index]._streamWrite;
			string error = Context.TestEntity(entity, type, readStream);
			return error;
		}

		/// <summary>Добавление сущности в БД</summary>
		/// <param name="entity">Добавляемая сущность</param>
		public static bool EntityComplete(Guid user, Guid entity, Guid type) {
			// Commits the entity from the user's write stream. On success it writes a log line,
			// broadcasts UPDATE_ENTITY "entity type" and a modify-cleared message, and clears
			// ModifyUser. Returns true only if the entity was also found and removed in the
			// modified list; otherwise it returns false although the commit already happened.
			int index = GetStream(user);
			if (index < 0)
				return false;
			MemoryStream readStream = _streams[index]._streamWrite;
			bool res = Context.EntityComplete(entity, type, readStream);
			if (!res)
				return false;
			string log = Context.GetLog(entity, type);
			SaveLog(user, log);
			//Модификация клиентов о внесенных изменениях
			string str1 = entity.ToString();
			str1 += " ";
			str1 += type.ToString();
			NotifyClientsLock(Common.Command.UPDATE_ENTITY, str1);
			string str2 = entity.ToString();
			str2 += " ";
			str2 += Guid.Empty.ToString();
			NotifyClientsLock(Common.Command.UPDATE_MODIFY_ENTITY, str2);
			UnLockModifyEntity(entity);
			for (int i = 0; i < _streams[index].modifiedEntities.Count; i++) {
				Guid[] ent = _streams[index].modifiedEntities[i];
				if (ent[0] == entity) {
					_streams[index].modifiedEntities.Remove(ent);
					return true;
				}
			}
			return false;
		}

		/// <summary>Запись лога</summary>
		/// <param name="user">Имя пользователя Guid</param>
		/// <param name="log">Сообщение</param>
		public static void SaveLog(Guid user, string log) {
			// The log file sits in the current directory and is named "D_M_YYYY.log" when
			// NewLogDaily is set, otherwise "M_YYYY.log", with no zero padding (day 5 of month 3
			// gives "5_3_<year>.log"). Each line is the user name, the short date and time in the
			// current culture, and the message, ending in CRLF. AppendAllText creates the file
			// when it is missing.
			string file = System.IO.Directory.GetCurrentDirectory();
			file += "\\";
			if (LogSystem.Properties.Settings.Default.NewLogDaily) {
				file += DateTime.Now.Day.ToString();
				file += "_";
			}
			file += DateTime.Now.Month.ToString();
			file += "_";
			file += DateTime.Now.Year.ToString();
			file += ".log";
			string str = _output.GetUserName(user);
			str += " ";
			str += DateTime.Now.ToShortDateString();
			str += " ";
			str += DateTime.Now.ToShortTimeString();
			str += " ";
			str += log;
			str += "\r\n";
			System.IO.File.AppendAllText(file, str);
		}

		#region[TASK TESTING]
		public static bool TaskTesting(Guid nodeTaskId, FindParam param) {
			// The result is the inverse of the context check: false when the task is missing or
			// when _context.TaskTesting returns true, and true only when that check returns false.
			IManufacturingTask task = _context.GetManufacturingTask(nodeTaskId);
			if (task == null)
				return false;
			if (_context.TaskTesting(task, param))
				return false;
			return true;
		}
		#endregion
    }
}
