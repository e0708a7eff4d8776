/*
 * Implements ICommunicator locally: task and scrap operations go straight to the IUserContext in
 * Context, with no remote listener, and Net reports false. Context must be assigned before calling
 * any member that reads it, which includes catalogue lookup, deletion, copying, merging, locking
 * and numbering. Deletion first walks the selected tree nodes and collects their tasks, and only
 * then deletes them one by one. Locking combines billet lock counters, free-scrap locks held under
 * this instance's UserGuid, and entity lock users. Several interface members do nothing or return
 * fixed values here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static CyteRel.WinApp.MvcControls.CatalogueTree;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.Works.Workflow;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using LogSystem.WCF.Client;



namespace Communicator
{
    internal class Communicator : ICommunicator
    {
        /// <summary>
        /// Static, so every Communicator instance shares it. It is null until CreateTaskCatalogues
        /// succeeds, and TaskCatalogue returns it as it stands.
        /// </summary>
        private static IItemCatalogue _taskCatalogue = null;
        private IUserContext _context = null;
        /// <summary>
        /// A new id is generated for each instance, so two instances lock scraps under different
        /// owners. It is used when locking and unlocking free scraps, when claiming entities in
        /// LockEntity and when computing new scraps in CloseUpTask.
        /// </summary>
        private Guid _userGuid = Guid.NewGuid();

        public Communicator()
        {
        }

        /// <summary>
        /// Marks the context as server-side. Context must already be set. The network
        /// implementation sets the same flag to false.
        /// </summary>
        public void SetIsServer()
        {
            Context.IsServer = true;
        }

        public Guid UserGuid => _userGuid;

        public bool Net => false;

        #region ICommunicator Members

        /// <summary>
        /// There is no remote endpoint in local mode, so the connection is always reported as
        /// established.
        /// </summary>
        public bool Connect()
        {
            return true;
        }

        /// <summary>
        /// Asset streaming has no local counterpart and does nothing.
        /// </summary>
        public void AssetStream()
        {
        }

        /// <summary>
        /// Nothing is held that needs releasing.
        /// </summary>
        public void Delete()
        {
        }

        public IItemCatalogue TaskCatalogue => _taskCatalogue;

        

        public IUserContext Context
        {
            get => _context;
            set => _context = value;
        }

        /// <summary>
        /// Looks the catalogue up by name in the context. If the lookup gives null, an
        /// ArgumentNullException carrying the message text is thrown, and the shared field is left
        /// null.
        /// </summary>
        public void CreateTaskCatalogues()
        {
            _taskCatalogue = _context.GetCatalogue("Works.Tasks");
            if(_taskCatalogue == null)
                throw new ArgumentNullException(String.Format("Can not retrieve catalogue: Works.Tasks."));
        }

        /// <summary>
        /// The node object itself is returned, cast to IManufacturingTask. Its runtime type must
        /// implement that interface, or an InvalidCastException results. scrapUsing is not read,
        /// and no lock is taken, unlike the network version, which locks the task and rebuilds it.
        /// </summary>
        public IManufacturingTask LoadRealTask(INodeTask node, bool scrapUsing)
        {
            return (IManufacturingTask)node;
        }

        /// <summary>
        /// Scrap reservations are released only for tasks whose State is not 3, the value the
        /// network CloseUpTask uses as the closed state. The reserved scraps are gathered into the
        /// list with the flag set to true, and the context then persists them. The entity is
        /// deleted whether or not that step ran, and the revision returned is discarded.
        /// </summary>
        private void DeleteTask(IManufacturingTask task)
        {
            if(task != null && task.State != 3)
            {
                List<ISheetScrap> relScrapsList = new List<ISheetScrap>();
                task.DelReservedScraps(relScrapsList, true);
                Context.UpdateScraps(relScrapsList);
            }
            string rev = String.Empty;
            Context.DeleteEntity(task, out rev);
        }

        /// <summary>
        /// Gives a task only for tree nodes whose Tag is a CatalogueObserver for an item whose
        /// Object is an IManufacturingTask. Folders and any other nodes give null.
        /// </summary>
        private IManufacturingTask GetManufacturingTask(TreeNode node)
        {
            if (node.Tag is CatalogueObserver observer)
            {
                if (observer.IsItem && observer.Item.Object is IManufacturingTask task)
                    return task;
            }
            return null;
        }

        /// <summary>
        /// Depth-first pre-order walk: a node's own task is added before those of its descendants.
        /// A node reached both directly and through a selected ancestor is collected once for each
        /// time it is reached.
        /// </summary>
        private void OnCollectTasks(TreeNode node, List<IManufacturingTask> delList)
        {
            IManufacturingTask task = GetManufacturingTask(node);
            if (task != null)
                delList.Add(task);

            if (node.GetNodeCount(false) == 0)
                return;

            // At least one child exists here, so FirstNode is not null. Siblings are then followed
            // through NextNode until it returns null.
            TreeNode sub = node.FirstNode;
            do
            {

                OnCollectTasks(sub, delList);
                sub = sub.NextNode;
            } while (sub != null);

        }

        private void OnCollectTasks(List<TreeNode> nodes, List<IManufacturingTask> delList)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                OnCollectTasks(nodes[i], delList);
            }
        }

        /// <summary>
        /// Удаляет задачу и все ее ресурсы и операции.
        /// </summary>
        public void DeleteTasks(List<TreeNode> toDel)
        {
            List<IManufacturingTask> delList = new List<IManufacturingTask>();
            OnCollectTasks(toDel, delList);
            for (int i = 0; i < delList.Count; i++)
            {
                DeleteTask(delList[i]);
            }

        }

        /// <summary>
        /// The task is modified through the modifier first. Its reserved scraps are then gathered
        /// with the flag set to false, and the context works out the newly added scraps for this
        /// user. Both lists are persisted, the removed scraps before the new ones.
        /// </summary>
        public void CloseUpTask(INodeTask node, IModifier modifier)
        {
            IManufacturingTask task = (IManufacturingTask) node;
            // Change task attributes and save task.
            Context.ModifyEntity(task.ID, modifier);

            List<ISheetScrap> delScraps = new List<ISheetScrap>();
            task.DelReservedScraps(delScraps, false);
            List<ISheetScrap> newScraps = new List<ISheetScrap>();
            Context.NewAddedScraps(task, delScraps, newScraps, _userGuid);
            Context.UpdateScraps(delScraps);
            Context.UpdateScraps(newScraps);
        }

        /// <summary>
        /// newState is not read here. The state change has to be carried by taskModifier.
        /// </summary>
        public void ModifyTaskState(Guid taskID, int newState, IModifier taskModifier)
        {
            _context.ModifyEntity(taskID, taskModifier);
        }
        /// <summary>
        /// "<detailHeaderNumber> <taskNumber>"
        /// </summary>
        public bool CopyTask(Guid taskId, string detailHeaderNumber)
        {
            bool noLinks = false;
            IManufacturingTask node = _context.GetManufacturingTask(taskId);
            IManufacturingTask task = node.Copy();
            // The shared counter advances even when the copy turns out to be registered already
            // and is not stored.
            _context.TaskNumber++;
            task.Number = _context.TaskNumber;
            task.Name = String.Format("{0} {1}", detailHeaderNumber, task.Number.ToString());
            if (!_context.IsRegistered(task))
            {
                IManufacturingTask clone = (IManufacturingTask)task.Clone();
                List<ISheetScrap> delScraps = new List<ISheetScrap>();
                noLinks = clone.DelScrapMaps(delScraps);
                _context.CreateEntity(clone);
                _context.UpdateScraps(delScraps);
            }
            return noLinks;
        }

        /// <summary>
        /// Сливает запланированные задачи(1 головная, остальные составные)
        /// </summary>
        public bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged,
            bool originalTaskName)
        {
            ManufacturingTask taskObj = (ManufacturingTask)_context.GetManufacturingTask(mainTask);
            for (int i = 0; i < addTasks.Count; i++)
            {
                ManufacturingTask taskAdd = (ManufacturingTask)_context.GetManufacturingTask(addTasks[i]);
                taskObj.AddTask(taskAdd, joinDetails, originalTaskName);
            }
            IManufacturingTask newTask = taskObj.Copy();
            newTask.Number = taskObj.Number;
            newTask.Name = taskObj.Name;
            newTask.Description = taskObj.Description;
            newTask.Duration = taskObj.Duration;
            newTask.ExecutingTime = taskObj.ExecutingTime;
            _context.CreateEntity(newTask);
            string revision = String.Empty;
            _context.DeleteEntity(taskObj, out revision);
            return true;
        }

        /// <summary>
        /// There is no listener in local mode, so the callback is ignored.
        /// </summary>
        public void SetListenerLog(Action<string> Log)
        {
            return;
        }

        public List<LockedByUser> GetScrapSetLockedList(Guid scrapsetId)
        {
            return null;
        }

        public void UpdateEntity(Guid entity, Guid type)
        {
        }
        /// <summary>
        /// Returns the scrap's own FreeQuantity. The network version adjusts this by pending
        /// actions and the user's share.
        /// </summary>
        public int GetFreeQuantity(ISheetScrap scrap)
        {
            return scrap.FreeQuantity;
        }

        /// <summary>
        /// Local tasks are persisted through the context elsewhere, so this does nothing and
        /// reports false.
        /// </summary>
        public bool SaveTask(IManufacturingTask task)
        {
            return false;
        }

        /// <summary>
        /// Releases scrap locks despite its name. For each scrap-set entry, the set is fetched from
        /// the context and this user's free-scrap locks are removed. Its pending Action is reset to
        /// 0 even when the set is not found. A null sawing returns at once. A null list skips the
        /// loop, but ticket locks are still released.
        /// </summary>
        public void LockScrapSets(ISawing sawing)
        {
            if (sawing == null) return;

            if (sawing.ListScrapSet != null)
            {
                for (int i = 0; i < sawing.ListScrapSet.Count; i++)
                {
                    SheetScrapSet currentScrapSet = _context.GetObject<SheetScrapSet>(sawing.ListScrapSet[i].Scrap.ID);
                    if (currentScrapSet != null)
                    {
                        currentScrapSet.UnLockFreeScraps(_userGuid);
                        // LockEntity only assigns this user when the entity has no lock user, so
                        // an existing holder is kept.
                        LockEntity(sawing.ListScrapSet[i].Scrap.ID, EntitiesGuid.SheetScrapType, false);
                    }
                    sawing.ListScrapSet[i].Scrap.Action = 0;

                }
            }
            sawing.UnlockSctrapTickets();
        }

        /// <summary>
        /// Changes the lock counter of the billet of every sawing operation: up when the task is
        /// locked, down otherwise. The counter is not clamped here, unlike in LockBillet.
        /// Operations with no billet or an empty billet ID are skipped. When the task is locked and
        /// scrapUsing is true, every scrap of the billet also gets its free scraps locked for
        /// task.LockUserGuid. The result is false only when the task is not found.
        /// </summary>
        private bool ModifyTaskLock(Guid taskID, bool scrapUsing)
        {
            IManufacturingTask task = _context.GetManufacturingTask(taskID);
            if (task == null)
                return false;
            uint tcount = task.GetOperationCount<ISawing>();
            for (uint it = 0; it < tcount; it++)
            {
                ISawing sawing = task.GetOperation<ISawing>(it).Operation as ISawing;
                if ((sawing == null) || (sawing.Billet == null)
                    || (sawing.Billet.ID == Guid.Empty))
                {
                    continue;
                }
                if (task.Lock) 
                {
                    sawing.Billet.LockedCounter++;
                    if (scrapUsing)
                    {
                        List<ISheetScrap> scrapList = new List<ISheetScrap>();
                        ISheetBillet billet = sawing.Billet;
                        if (billet != null)
                        {
                            scrapList = _context.ScrapList(billet.ID);
                            if (scrapList != null)
                            {
                                for (int iScrap = 0; iScrap < scrapList.Count; iScrap++)
                                {
                                    scrapList[iScrap].LockFreeScraps(task.LockUserGuid);
                                }
                            }
                        }
                    }
                }
                else
                {
                    sawing.Billet.LockedCounter--;
                }

            }
            return true;
        }

        /// <summary>
        /// Any positive scrapUsing means true, so 0 or -1 gives false. Billet counters change only
        /// if the context accepted the lock change.
        /// </summary>
        public void TaskLockChange(Guid taskId, bool locked, int scrapUsing)
        {
            bool scUsing = false;
            if (scrapUsing > 0) scUsing = true;
            if (_context.TaskLockChange(taskId, locked, _userGuid))
            {
                ModifyTaskLock(taskId, scUsing);
            }
        }

        /// <summary>
        /// A fixed value. Local numbering comes from Context.TaskNumber in CopyTask and
        /// CreateNewTask instead.
        /// </summary>
        public int NewTaskNumber()
        {
            return 1;
        }


        /// <summary>
        /// The result is false for an empty ID or a billet that is not found. Unlocking clamps the
        /// counter at zero: 0 goes to -1 and back to 0.
        /// </summary>
        public bool LockBillet(bool islock, Guid ID)
        {
            if (ID == Guid.Empty)
                return false;

            SheetBillet billet = _context.GetObject<SheetBillet>(ID);
            if (billet == null)
                return false;
            if (islock)
            {
                billet.LockedCounter++;
            }
            else
            {
                billet.LockedCounter--;
                if (billet.LockedCounter < 0)
                    billet.LockedCounter = 0;
            }
            return true;
        }

        /// <summary>
        /// The result is null when the scrap set is not found. Free scraps are locked or unlocked
        /// under this instance's UserGuid, the entity is claimed, and the set's _lockeds list is
        /// returned.
        /// </summary>
        public List<LockedByUser> LockScrapSet(bool islock, Guid scrapsID)
        {
            SheetScrapSet scraps = _context.GetObject<SheetScrapSet>(scrapsID);
            if (scraps == null)
            {
                return null;
            }
            if (islock)
            {
                scraps.LockFreeScraps(_userGuid);
            }
            else
            {
                scraps.UnLockFreeScraps(_userGuid);
            }
            LockEntity(scrapsID, EntitiesGuid.SheetScrapType, false);
            return scraps._lockeds;
        }

        /// <summary>
        /// The result is false for an empty ID or an entity that is not found. Otherwise the entity
        /// is claimed for this user only if it has no lock user, and the result is true even when
        /// someone else holds it. typeID and modified are not read.
        /// </summary>
        public bool LockEntity(Guid ID, Guid typeID, bool modified)
        {
            if (ID == Guid.Empty)
            {
                return false;
            }
            ILocked entity = _context.GetObject<ILocked>(ID);
            if (entity == null)
            {
                return false;
            }
            if (entity.LockUser == Guid.Empty) entity.LockUser = _userGuid;
            return true;
        }

        /// <summary>
        /// Entity transfer has no local counterpart and does nothing.
        /// </summary>
        public void SendEntity(MemoryStream stream, Guid entity, Guid type)
        {
            return;
        }


        /// <summary>
        /// Like the modified-entity tracking calls below, this does nothing in local mode.
        /// </summary>
        public void UpdateComplite()
        {
        }

        public void ClearListModifiedEntities()
        {
        }


        public void AddModifiedEntity(Guid ID, Guid typeID, bool modified)
        {
        }

        /// <summary>
        /// There is no remote lock list to apply.
        /// </summary>
        public void SetLockList()
        {
            return;
        }

        /// <summary>
        /// Returns null, so callers must handle null. The network version returns its cached list
        /// instead.
        /// </summary>
        public List<CatalogNode> ListNode()
        {
            return null;
        }

        /// <summary>
        /// Returns null, as ListNode does.
        /// </summary>
        public List<FolderNode> ListFolderNode()
        {
            return null;
        }

        /// <summary>
        /// The result is false for an unknown task. Otherwise it is the negation of the context's
        /// TaskTesting result, whereas the network version passes its result through unchanged.
        /// </summary>
        public bool TaskTesting(Guid nodeTaskId, FindParam param)
        {
            IManufacturingTask node = _context.GetManufacturingTask(nodeTaskId);
            if (node == null) return false;
            return !_context.TaskTesting(node, param);
        }

        /// <summary>
        /// The counter advances and is assigned even if the task is already registered. A name is
        /// generated only when Name is exactly String.Empty, so a null name stays null. The entity
        /// is created only if it is not yet registered.
        /// </summary>
        public void CreateNewTask(IManufacturingTask newTask, string detailHeaderNumber)
        {
            _context.TaskNumber++;
            newTask.Number = _context.TaskNumber;
            if (newTask.Name == String.Empty)
            {
                newTask.Name = String.Format("{0} {1}", detailHeaderNumber, newTask.Number.ToString());
            }
            if (!_context.IsRegistered(newTask))
            {
                _context.CreateEntity(newTask);
            }
        }
        #endregion
    }
}
