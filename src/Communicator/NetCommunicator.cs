/*
 * Implements ICommunicator over a WCFListener reached through net.tcp, passing almost every
 * operation on to that listener. The constructor connects by asking the user to choose a server in
 * a dialog, then records the server name. The listener, context, catalogue lists and assets stream
 * are all static, so every instance shares them. Most members dereference _listener and so need a
 * connection first, and Connect reports whether one exists. A task is loaded by locking it and
 * then rebuilding it from operation streams, and saved as a header, then each operation, then a
 * completion call, then scrap-set actions.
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
    internal class NetCommunicator : ICommunicator
    {
        /// <summary>
        /// Passed to the WCFListener constructor together with the endpoint.
        /// </summary>
        public static bool _isSecure = false;
        public static string _endPoint;
        public static WCFListener _listener;
        /// <summary>
        /// Filled by AssetsCatalog and rewound to position 0 before use.
        /// </summary>
        public static System.IO.MemoryStream _assetsStream;
        private static IUserContext _context;
        private static IItemCatalogue _taskCatalogue = null;
        /// <summary>
        /// Filled by CreateTaskCatalogues and returned by ListNode. Until then it is an empty list.
        /// </summary>
        private static List<CatalogNode> _listNode = new List<CatalogNode>();
        private static List<FolderNode> _listFolder = new List<FolderNode>();

        public bool Net => true;

        #region ICommunicator Members

        /// <summary>
        /// False when no listener was ever created or when the listener reports no connection.
        /// </summary>
        public bool Connect()
        {
            return _listener != null && _listener.Connect;
        }

        public NetCommunicator()
        {
            string endPointAddress = String.Empty;
            bool connect = false;
            // The address starts out empty, so this attempt is skipped and control goes to the
            // server-selection dialog.
            if (!String.IsNullOrEmpty(endPointAddress))
            {
                _endPoint = "net.tcp://" + endPointAddress + ":2222/" + "Logger" + "/";
                _listener = new LogSystem.WCF.Client.WCFListener(_endPoint, _isSecure);
                connect = _listener.Connect;
            }

            // Cancelling, or choosing no server, returns without connecting and without recording
            // a server name. The static _listener keeps whatever value it had before.
            if (!connect)
            {
                ComputerSelectorForm selectForm = new ComputerSelectorForm();
                if (selectForm.ShowDialog() != DialogResult.OK)
                    return;
                endPointAddress = selectForm._selectedServer;
                if (String.IsNullOrEmpty(endPointAddress))
                    return;
                _endPoint = "net.tcp://" + endPointAddress + ":2222/" + "Logger" + "/";

                // Both a constructor exception and a failed Connect end up in the catch block. The
                // user sees the failure message followed by the address, and no server name is
                // recorded.
                try
                {
                    _listener = new LogSystem.WCF.Client.WCFListener(_endPoint, _isSecure);
                    if (!_listener.Connect)
                        throw new Exception();
                }
                catch
                {
                    string text = Strings.NotConnect + endPointAddress;
                    string caption = Strings.ConnectFailed;
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            /// запомним сервер.
            CyteRel.Works.Core.SystemConfiguration.SetServerName(endPointAddress);
        }

        /// <summary>
        /// Marks the context as client-side. Context must already be set.
        /// </summary>
        public void SetIsServer()
        {
            Context.IsServer = false;
        }
        internal static WCFListener Listener
        {
            get => _listener;
        }

        /// <summary>
        /// Comes from the listener, so a listener must exist.
        /// </summary>
        public Guid UserGuid => _listener.UserGuid;

        /// <summary>
        /// When GetAssets fails, _assetsStream is left as it was. On success the listener's buffer
        /// is read and rewound to the start.
        /// </summary>
        internal static void AssetsCatalog()
        {
            if (!_listener.GetAssets()) return;
            _assetsStream = _listener.ReadBuffer();
            _assetsStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Clearing the field first means a failed fetch leaves it null, and ConnectionManager then
        /// keeps its earlier stream. Only a successful fetch replaces it.
        /// </summary>
        public void AssetStream()
        {
            _assetsStream = null;
            AssetsCatalog();
            if (_assetsStream != null)
                ConnectionManager._assetsStream = _assetsStream;
        }

        public void Delete()
        {
            _listener.Dispose();
        }

        public IUserContext Context { get => _context; set => _context = value; }

        public IItemCatalogue TaskCatalogue => _taskCatalogue;

        /// <summary>
        /// Only the node list and the folder list are fetched. TaskCatalogue is not set here, so
        /// callers read the catalogue through ListNode and ListFolderNode.
        /// </summary>
        public void CreateTaskCatalogues()
        {
            //// получим список заланированных задач
            _listNode = _listener.GetTaskCatalogue("Works.Tasks");
            _listFolder = _listener.GetFolders("Works.Tasks");

        }

        private bool TaskLockChange(Guid taskId, bool locked, bool scrapUsing)
        {
            return _listener.TaskLockChange(taskId, locked, scrapUsing);
        }

        private List<Guid[]> GetTask(Guid taskId)
        {
            return _listener.GetTask(taskId);
        }

        /// <summary>
        /// The listener call fills its buffer, and ReadBuffer then returns it, so the two calls
        /// must run in this order.
        /// </summary>
        private MemoryStream GetOperation(Guid taskID, Guid opID)
        {
            _listener.GetOperation(taskID, opID);
            return _listener.ReadBuffer();
        }

        /// <summary>
        /// load entire task.
        /// задача.операции
        /// и сразу же лочим ее.
        /// </summary>
        public IManufacturingTask LoadRealTask(INodeTask node, bool scrapUsing)
        {
            Guid taskId = node.Id;
            if (!TaskLockChange(taskId, true, scrapUsing))
                return null;

            List<Guid[]> listOperation = GetTask(taskId);
            if (listOperation == null) 
                return null;

            /// сформировали задачу.
            ManufacturingTask task = new ManufacturingTask(taskId);
            task.Number = node.NumberTask;
            task.SetName(node.Name);
            task.State = node.State; /// state
            task.Description = node.Comment;
            task.ExecutingTime = node.DateTask;

            // Every operation is added under the GUID of the ISawing type.
            Guid opGuid = typeof(ISawing).GUID;
            /// заполнили опрерации.
            for (int i = 0; i < listOperation.Count; i++)
            {
                Guid[] ops = listOperation[i];
                /// операция.
                MemoryStream stream = GetOperation(taskId, ops[1]);

                WorkflowOperation op = new WorkflowOperation(task, ops[0], opGuid, ops[1]);
                // The third Guid selects the client operation to create.
                ISawing sawing = (ISawing)op.CreateClientOperation(ops[2]);

                task.AddChild(opGuid, op);

                ISawingInfoDoc infoDoc = sawing.InfoDocument;

                if (infoDoc is CyteRel.PDM.IPersistent)
                {
                    CyteRel.PDM.IPersistent pers = infoDoc as CyteRel.PDM.IPersistent;
                    // The stream is rewound to the start before the info document reads it.
                    stream.Seek(0, SeekOrigin.Begin);
                    pers.Load(stream);
                }

                op.ResolveReferences(Context.AssetManager());
            }

            return task;
        }

        /// <summary>
        /// Only tree nodes whose Tag is a CatalogNode with a non-empty _id count as tasks. Folders
        /// and other nodes give null.
        /// </summary>
        private CatalogNode GetNodeTask(TreeNode node)
        {
            if (node.Tag is CatalogNode nNode)
            {
                if (nNode._id != Guid.Empty)
                    return nNode;
            }
            return null;
        }

        /// <summary>
        /// The same pre-order walk as in the local version, except that it collects task ids rather
        /// than task objects.
        /// </summary>
        private void OnCollectTasks(TreeNode node, List<Guid> delList)
        {
            CatalogNode task = GetNodeTask(node);
            if (task != null) 
                delList.Add(task._id);

            if (node.GetNodeCount(false) == 0) 
                return;

            TreeNode sub = node.FirstNode;
            do
            {
                OnCollectTasks(sub, delList);
                sub = sub.NextNode;
            } while ( sub != null);
        }


        private void OnCollectTasks(List<TreeNode> nodes, List<Guid> delList)
        {
            for(int i = 0; i < nodes.Count; i++)
            {
                OnCollectTasks(nodes[i], delList);
            }
        }
        /// <summary>
        /// Удаляет задачу и все ее ресурсы и операции.
        /// </summary>
        public void DeleteTasks(List<TreeNode> toDel)
        {
            List<Guid> delList = new List<Guid>();
            OnCollectTasks(toDel, delList);
            _listener.DeleteTaskList(delList);
        }

        /// <summary>
        /// Only the server-side state is set to closed. The modifier is not read, and no scrap
        /// handling takes place on the client.
        /// </summary>
        public void CloseUpTask(INodeTask task, IModifier modifier)
        {
            int closedState = 3;
            _listener.ModifyTaskState(task.Id, closedState);
        }

        /// <summary>
        /// The state is sent directly, and the modifier is not read, which is the reverse of the
        /// local version.
        /// </summary>
        public void ModifyTaskState(Guid taskID, int newState, IModifier taskModifier)
        {
            _listener.ModifyTaskState(taskID, newState);
        }

        /// <summary>
        /// "<detailHeaderNumber> <taskNumber>"
        /// </summary>
        public bool CopyTask(Guid taskId, string detailHeaderNumber)
        {
            return _listener.CopyTask(taskId);
        }

        /// <summary>
        /// Сливает запланированные задачи(1 головная, остальные составные)
        /// </summary>
        public bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged,
             bool originalTaskName)
        {
            return _listener.MergeTasks(mainTask, addTasks, joinDetails, delMerged, originalTaskName);
        }

        /// <summary>
        /// Each call adds another subscription, so the same callback passed twice is invoked twice.
        /// </summary>
        public void SetListenerLog(Action<string> Log)
        {
            _listener.Log += Log;
        }

        public List<LockedByUser> GetScrapSetLockedList(Guid scrapsetId)
        {
            return _listener.GetScrapSetLockedList(scrapsetId);
        }

        /// <summary>
        /// The entity is requested, the filled buffer is read back, and both go to the context to
        /// complete the entity.
        /// </summary>
        public void UpdateEntity(Guid entity, Guid type)
        {
            _listener.GetEntity(entity, type);
            MemoryStream stream = _listener.ReadBuffer();
            _context.EntityComplete(entity, type, stream);
        }

        /// <summary>
        /// The real free quantity, minus the pending Action, plus this user's own free quantity.
        /// Example: 10 − 3 + 2 = 9.
        /// </summary>
        public int GetFreeQuantity(ISheetScrap scrap)
        {
            return scrap.GetRealFreeQuantity() - scrap.Action + scrap.GetFreeQuantity(
                _listener.UserGuid);
        }

        /// <summary>
        /// Sends the task header with SaveTaskBegin. It then sends one create, write and complete
        /// sequence for each sawing operation and closes with TaskComplete. A second pass sends
        /// each scrap set's pending Action and resets it to 0, so a later save does not send it
        /// again. The result is always true.
        /// </summary>
        public bool SaveTask(IManufacturingTask task)
        {
            /// передадиим полный план и обновим его.
            CatalogNode planTaskNode = new CatalogNode();
            planTaskNode._name = task.Name;
            planTaskNode._number = task.Number;
            planTaskNode._comment = task.Description;
            planTaskNode._id = task.ID;
            planTaskNode._state = task.State;
            planTaskNode.date = task.ExecutingTime;
            _listener.SaveTaskBegin(task.ID, planTaskNode);
            // операции.
            uint cpCount = task.GetOperationCount<ISawing>();
            for (uint icp = 0; icp < cpCount; icp++)
            {
                IWorkflowOperation op = task.GetOperation<ISawing>(icp);
                if (op !=null)
                {
                    ISawing sawing = op.Operation as ISawing;
                    if (sawing != null)
                    {
                        MemoryStream info = new MemoryStream();
                        Guid infoid = Guid.Empty;
                        // The ID is read even when the document is not persistent. In that case an
                        // empty stream is sent.
                        infoid = sawing.InfoDocument.ID;
                        if(sawing.InfoDocument is CyteRel.PDM.IPersistent)
                        {
                            ((CyteRel.PDM.IPersistent)sawing.InfoDocument).Save(info);
                        }
                        // After Save the stream position is at the end, so it is rewound for
                        // WriteBuffer to read it from the start.
                        info.Seek(0, SeekOrigin.Begin);
                        _listener.CreateOperation(op.ID, sawing.ID, infoid);
                        _listener.WriteBuffer(info);
                        _listener.CompleteOperation();
                    }
                }

            }
            _listener.TaskComplete();

            // Runs only after TaskComplete, so scrap-set actions reach the server after the whole
            // task has been sent.
            uint tcount = task.GetOperationCount<ISawing>();
            for (uint it = 0; it < tcount; it++)
            {
                ITechnologicalOperation operation = task.GetOperation<ISawing>(it).Operation;
                if (operation is ISawing)
                {
                    {
                        ISawing sawing = (ISawing)operation;
                        if (sawing.ListScrapSet != null)
                        {
                            for (int i = 0; i < sawing.ListScrapSet.Count; i++)
                            {
                                int action = sawing.ListScrapSet[i].Action;
                                _listener.DoSaveScrapSet(sawing.ListScrapSet[i].Scrap.ID, action);
                                sawing.ListScrapSet[i].Action = 0;

                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Unlocks every scrap set through the listener, resets its Action to 0 and releases the
        /// ticket locks. Unlike the local version there are no null checks, so sawing and its
        /// ListScrapSet must both be non-null.
        /// </summary>
        public void LockScrapSets(ISawing sawing)
        {
            for (int i = 0; i < sawing.ListScrapSet.Count; i++)
            {
                _listener.LockScrapSet(false, sawing.ListScrapSet[i].Scrap.ID);
                sawing.ListScrapSet[i].Scrap.Action = 0;
            }
            sawing.UnlockSctrapTickets();
        }

        /// <summary>
        /// Any positive scrapUsing means true. The server's answer is discarded.
        /// </summary>
        public void TaskLockChange(Guid taskId, bool locked, int scrapUsing)
        {
            bool scUsing = false;
            if (scrapUsing > 0) scUsing = true;
            _listener.TaskLockChange(taskId, locked, scUsing);
        }

        public int NewTaskNumber()
        {
            return _listener.NewTaskNumber();
        }

        /// <summary>
        /// An empty ID is rejected on the client, without a server call.
        /// </summary>
        public bool LockBillet(bool islock, Guid ID)
        {
            if (ID == Guid.Empty) return false;
            return _listener.LockBillet(islock, ID);
        }

        public List<LockedByUser> LockScrapSet(bool islock, Guid scrapsID)
        {
            return _listener.LockScrapSet(islock, scrapsID);
        }

        public bool LockEntity(Guid ID, Guid typeID, bool modified)
        {
            return _listener.LockEntity(ID, typeID, modified);
        }

        public void SendEntity(MemoryStream stream, Guid entity, Guid type)
        {
            _listener.SendEntity(stream, entity, type);
        }

        public void UpdateComplite()
        {
            _listener.UpdateComplite();
        }

        public void ClearListModifiedEntities()
        {
            _listener.ClearListModifiedEntities();
        }

        public void AddModifiedEntity(Guid ID, Guid typeID, bool modified)
        {
            _listener.AddModifiedEntity(ID, typeID, modified);
        }

        /// <summary>
        /// Each entry pairs an entity id with a user id. For every entry whose entity exists in the
        /// context, LockUser is set to the second Guid. Lock entries with an empty entity id are
        /// skipped. Entries from the modified list are applied the same way.
        /// </summary>
        public void SetLockList()
        {
            List<Guid[]> lockeds = _listener.GetLockList();
            List<Guid[]> modifieds = _listener.GetModifyList();
            /// клиенту нужно обновить свой список лоченных обєктов.
            if (lockeds != null)
            {
                for (int i = 0; i < lockeds.Count; i++)
                {
                    Guid[] lockid = lockeds[i];
                    Guid lckId = lockid[0];
                    if ((lckId != Guid.Empty) && (_context.ObjectExist<ILocked>(lckId)))
                    {
                        ILocked locked = _context.GetObject<ILocked>(lckId);
                        if (locked != null)
                        {
                            locked.LockUser = lockid[1];
                        }
                    }
                }
            }
            if (modifieds != null)
            {
                for (int i = 0; i < modifieds.Count; i++)
                {
                    Guid[] modified = modifieds[i];
                    if (_context.ObjectExist<ILocked>(modified[0]))
                    {
                        ILocked entity = _context.GetObject<ILocked>(modified[0]);
                        if (entity != null)
                        {
                            entity.LockUser = modified[1];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the cached list filled by CreateTaskCatalogues.
        /// </summary>
        public List<CatalogNode> ListNode()
        {
            return _listNode;
        }

        public List<FolderNode> ListFolderNode()
        {
            return _listFolder;
        }

        /// <summary>
        /// The server's result is passed through unchanged, with no inversion as in the local
        /// version.
        /// </summary>
        public bool TaskTesting(Guid nodeTaskId, FindParam param)
        {
            return _listener.TaskTesting(nodeTaskId, param);
        }

        /// <summary>
        /// The number comes from the server and is cast to uint. A name is generated only when Name
        /// is exactly String.Empty. After saving, the private overload releases the task's lock
        /// without scrap use, and its result is discarded.
        /// </summary>
        public void CreateNewTask(IManufacturingTask newTask, string detailHeaderNumber)
        {
            newTask.Number = (uint)_listener.NewTaskNumber();
            if (newTask.Name == String.Empty)
            {
                newTask.Name = String.Format("{0} {1}", detailHeaderNumber, newTask.Number.ToString());
            }
            SaveTask(newTask);
            TaskLockChange(newTask.ID, false, false);
        }

        #endregion
    }
}
