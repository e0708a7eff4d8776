/*
 * Duplex WCF client for the logger service. Each public method forwards one call to the service
 * channel. On any exception from the channel it calls Abort and returns a fallback value, so among
 * the wrapped calls only the secure RegisterListener lets an exception reach its caller. The
 * _connect flag records whether the most recent wrapped call got through and is exposed read-only
 * as Connect. Service callbacks go to the WCFListener passed to the constructor. That listener
 * owns one instance and adds its own guid to the per-user calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using CyteRel.Works.Communication;
using System.Security.Cryptography;
using CyteRel.Works.Manufacturing;

namespace LogSystem.WCF.Client
{
    /// <summary>
    /// An aborted ClientBase cannot be opened again, so after one failed call every later call on
    /// this instance also fails at once and returns its fallback; getting back online needs a new
    /// WCFClient.
    /// </summary>
    class WCFClient : DuplexClientBase<IWCFLoggerOutput>
    {
        /// <summary>
        /// InstanceContext wraps the listener so messages the service sends back are dispatched to
        /// its IWCFLoggerOutputCallback implementation; EndpointAddress parses endPoint as a URI
        /// and throws here if it is not a valid absolute address.
        /// </summary>
        public WCFClient(WCFListener listener, string endPoint)
          : base(new InstanceContext(listener), ServiceHelper.GetDefaultBinding(), new EndpointAddress(endPoint))
        {
        }

        /// <summary>
        /// Public and writable from outside; it starts false, is true after a wrapped call returned
        /// normally, and is false after a failure or after CloseChannel.
        /// </summary>
        public bool _connect;  // продублировал в LogSystem.WCF.Client.WCFListener.Connect
        public bool Connect
        {
            get { return _connect; }
        }

        public IWCFLoggerOutputCallback Callback { get; set; }

        /// <summary>
        /// Plain registration: success sets the flag, while failure aborts the client, leaves the
        /// flag false and does not throw.
        /// </summary>
        public void RegisterListener(String userName, Guid guid)
        {
            try
            {
                Channel.RegisterListener(userName, guid);
                _connect = true;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// Unlike the plain overload, this has no try/catch, so a failure throws to the caller, and
        /// success does not set _connect; Connect therefore stays false until some other wrapped
        /// call succeeds.
        /// </summary>
        public void RegisterListener(RSAParameters parameters, String userName, Guid guid)
        {
            Channel.RegisterSecureListener(parameters, userName, guid);
        }

        /// <summary>
        /// Asks the service to drop the channel for this guid; _connect ends false whether that
        /// call succeeded or was aborted.
        /// </summary>
        public void CloseChannel(Guid guid)
        {
            try
            {
                Channel.CloseChannel(guid);
            }
            catch (System.Exception)
            {
                Abort();
            }
            _connect = false;
        }

        /// <summary>
        /// Pattern used by most methods below: call the channel, set the flag, return the service's
        /// result; on any exception abort and return false, which looks the same as a real false
        /// unless the caller also checks Connect.
        /// </summary>
        public bool CheckCuttingMachines()
        {
            try
            {
                bool ret = Channel.CheckCuttingMachines();
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Fallback false; the user guid is passed through as given, and WCFListener supplies its
        /// own.
        /// </summary>
        public bool GetAssets(Guid user)
        {
            try
            {
                bool ret = Channel.GetAssets(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the catalogue page at offset i; WCFListener calls this with i = 0, 10, 20 and so
        /// on, below the count from GetTaskCatalogueBegin. Null on failure.
        /// </summary>
        public List<CatalogNode> GetTaskCatalogue(Guid user, int i)
        {
            try
            {
                var ret = Channel.GetTaskCatalogue(user, i);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// Fallback 0 on failure, so WCFListener's paging loop runs no times and it returns an
        /// empty catalogue instead of failing.
        /// </summary>
        public int GetTaskCatalogueBegin(Guid user)
        {
            try
            {
                var ret = Channel.GetTaskCatalogueBegin(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return 0;
            }
        }

        /// <summary>
        /// Null on failure, so callers have to handle a missing list as well as an empty one.
        /// </summary>
        public List<FolderNode> GetFolders(String name)
        {
            try
            {
                var ret = Channel.GetFolders(name);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// Null on failure, the same as the other object-returning wrappers.
        /// </summary>
        public RootNode GetRoot(String name)
        {
            try
            {
                var ret = Channel.GetRoot(name);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// Fallback false: a lock change the service refused and a lost connection both show up as
        /// false.
        /// </summary>
        public bool TaskLockChange(Guid taskId, bool locked, Guid user, bool scrapUsing)
        {
            try
            {
                bool ret = Channel.TaskLockChange(taskId, locked, user, scrapUsing);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }



        /// <summary>
        /// Null on failure, not an empty list, so the caller can tell a broken call from a scrap
        /// set with no locks.
        /// </summary>
        public List<LockedByUser> GetScrapSetLockedList(Guid scrapsetId)
        {
            try
            {
                List<LockedByUser> ret = Channel.GetScrapSetLockedList(scrapsetId);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }


        /// <summary>
        /// Each entry is a guid array as the service sends it; null on failure.
        /// </summary>
        public List<Guid[]> GetTask(Guid taskId)
        {
            try
            {
                var ret = Channel.GetTask(taskId);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        
        /// <summary>
        /// Fallback false on failure, like the other bool wrappers.
        /// </summary>
        public bool GetOperation(Guid taskID, Guid opID, Guid user)
        {
            try
            {
                bool ret = Channel.GetOperation(taskID, opID, user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Null is also the end-of-data marker: WCFListener.ReadBuffer stops on null, so a failure
        /// partway through ends the read with the bytes received so far.
        /// </summary>
        public byte[] NextReadBuffer(Guid user)
        {
            try
            {
                var ret = Channel.NextReadBuffer(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }


        /// <summary>
        /// Fallback false; WCFListener passes its own guid as user.
        /// </summary>
        public bool SaveTaskBegin(Guid taskId, CatalogNode node, Guid user)
        {
            try
            {
                bool ret = Channel.SaveTaskBegin(taskId, node, user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }

        }

        /// <summary>
        /// On failure this returns the fixed string "XX" rather than null, so a lost connection
        /// appears as that value in the result text.
        /// </summary>
        public string DeleteTaskList(List<Guid> list)
        {
            try
            {
                string result =  Channel.DeleteTaskList(list);
                _connect = true;
                return result;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return "XX";
            }
        }

        /// <summary>
        /// newState is passed to the service unchanged as an int; fallback false.
        /// </summary>
        public bool ModifyTaskState(Guid taskID, int newState, Guid userGuid)
        {
            try
            {
                bool ret = Channel.ModifyTaskState(taskID, newState, userGuid);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// The three flags are forwarded unchanged; fallback false.
        /// </summary>
        public bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged, bool originalTaskName)
        {
            try
            {
                bool ret = Channel.MergeTasks(mainTask, addTasks, joinDetails, delMerged, originalTaskName);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Fallback false on failure.
        /// </summary>
        public bool CopyTask(Guid taskID)
        {
            try
            {
                bool ret = Channel.CopyTask(taskID);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Fallback false; WCFListener supplies the user guid.
        /// </summary>
        public bool TaskComplete(Guid user)
        {
            try
            {
                bool ret = Channel.TaskComplete(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }
        /// <summary>
        /// Same shape as TaskComplete, with its own service call.
        /// </summary>
        public bool TaskCompleteCombane(Guid user)
        {
            try
            {
                bool ret = Channel.TaskCompleteCombane(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }
        /// <summary>
        /// The three operation guids are forwarded in the order given; fallback false.
        /// </summary>
        public bool CreateOperation(Guid opsId0, Guid opsId1, Guid opsId2, Guid user)
        {
            try
            {
                bool ret = Channel.CreateOperation(opsId0, opsId1, opsId2, user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Fallback false on failure.
        /// </summary>
        public bool CompleteOperation(Guid user)
        {
            try
            {
                bool ret = Channel.CompleteOperation(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Sends one upload chunk. WCFListener sends chunks of at most 1024 bytes after ClearStream
        /// and before SendEntityComplete or TestEntity.
        /// </summary>
        public bool NextWriteBuffer(Guid user, byte[] buffer)
        {
            try
            {
                bool ret = Channel.NextWriteBuffer(user, buffer);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Starts a fresh upload for this user; fallback false, and WCFListener does not check the
        /// result.
        /// </summary>
        public bool ClearStream(Guid user)
        {
            try
            {
                bool ret = Channel.ClearStream(user);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Ends an upload for the given entity and type; fallback false.
        /// </summary>
        public bool SendEntityComplete(Guid user, Guid entity, Guid type)
        {
            try
            {
                bool ret = Channel.SendEntityComplete(user, entity, type);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Ends an upload like SendEntityComplete but returns the service's text; on failure it
        /// returns String.Empty rather than null.
        /// </summary>
        public String TestEntity(Guid user, Guid entity, Guid type)
        {
            try
            {
                String ret = Channel.TestEntity(user, entity, type);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return String.Empty;
            }
        }

        /// <summary>
        /// Fallback -1 on failure, so a caller can tell a failed call from a number the service
        /// returned.
        /// </summary>
        public int NewTaskNumber()
        {
            try
            {
                var ret = Channel.NewTaskNumber();
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return -1;
            }
        }

        /// <summary>
        /// Null on failure, like GetScrapSetLockedList.
        /// </summary>
        public List<LockedByUser> LockScrapSet(Guid user, bool islock, Guid scrapsID)
        {
            try
            {
                var ret = Channel.LockScrapSet(user, islock, scrapsID);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// The service call's result is not used, so true only means it completed without an
        /// exception; AddModifiedEntity, LockEntity, ClearListModifiedEntities and UpdateComplite
        /// work the same way.
        /// </summary>
        public bool LockBillet(Guid user, bool islock, Guid ID)
        {
            try
            {
                Channel.LockBillet(user, islock, ID);
                _connect = true;
                return true;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Returns true after the call completes, false after an abort.
        /// </summary>
        public bool AddModifiedEntity(Guid user, Guid ID, Guid typeID, bool modified)
        {
            try
            {
                Channel.AddModifiedEntity(user, ID, typeID, modified);
                _connect = true;
                return true;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Same shape as AddModifiedEntity, with the same arguments forwarded to a different
        /// service call.
        /// </summary>
        public bool LockEntity(Guid user, Guid ID, Guid typeID, bool modified)
        {
            try
            {
                Channel.LockEntity(user, ID, typeID, modified);
                _connect = true;
                return true;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the service's bool; fallback false.
        /// </summary>
        public bool GetEntity(Guid user, Guid id, Guid type)
        {
            try
            {
                bool ret = Channel.GetEntity(user, id, type);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// True means the call completed, not that anything was cleared.
        /// </summary>
        public bool ClearListModifiedEntities(Guid user) 
        {
            try
            {
                Channel.ClearListModifiedEntities(user);
                _connect = true;
                return true;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// True means the call completed; false means it was aborted.
        /// </summary>
        public bool UpdateComplite(Guid user) 
        {
            try
            {
                Channel.UpdateComplite(user);
                _connect = true;
                return true;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Null on failure; each entry is a guid array as sent by the service.
        /// </summary>
        public List<Guid[]> GetLockList()
        {
            try
            {
                var ret = Channel.GetLockList();
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// Same shape as GetLockList, for the list of modified entities.
        /// </summary>
        public List<Guid[]> GetModifyList()
        {
            try
            {
                var ret = Channel.GetModifyList();
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// Fallback false on failure.
        /// </summary>
        public bool DeleteEntity(Guid id)
        {
            try
            {
                bool ret = Channel.DeleteEntity(id);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// action is forwarded as an int unchanged; fallback false.
        /// </summary>
        public bool DoSaveScrapSet(Guid user, Guid scrapID, int action)
        {
            try
            {
                bool ret = Channel.DoSaveScrapSet(user, scrapID, action);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Each entry is a string array per user as the service sends it; null on failure.
        /// </summary>
        public List<string[]> GetUsers()
        {
            try
            {
                var ret = Channel.GetUsers();
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// This and several later methods set _connect before the call. A failure still resets it
        /// in the catch, so the flag ends the same way as in the other wrappers.
        /// </summary>
        public String DatabasePath()
        {
            try
            {
                _connect = true;
                return Channel.DatabasePath();
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// Void wrappers such as this one give no sign of failure except Connect turning false
        /// afterwards.
        /// </summary>
        public void DeleteUser(Guid id)
        {
            try
            {
                _connect = true;
                Channel.DeleteUser(id);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// Null on failure.
        /// </summary>
        public String[] GetAdministration()
        {
            try
            {
                _connect = true;
                return Channel.GetAdministration();
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }

        /// <summary>
        /// The flag is forwarded to the service unchanged; failure is silent apart from Connect.
        /// </summary>
        public void SetLogDaily(bool daily)
        {
            try
            {
                _connect = true;
                Channel.SetLogDaily(daily);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// loc is forwarded unchanged; failure is silent apart from Connect.
        /// </summary>
        public void SetProgramLanguage(string loc)
        {
            try
            {
                _connect = true;
                Channel.SetProgramLanguage(loc);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// The folder string is forwarded unchanged; no local check that it exists.
        /// </summary>
        public void SetBackUpFolder(string folder)
        {
            try
            {
                _connect = true;
                Channel.SetBackUpFolder(folder);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// Any result from the backup stays on the service side; failure shows only through
        /// Connect.
        /// </summary>
        public void CreateBackUp()
        {
            try
            {
                _connect = true;
                Channel.CreateBackUp();
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// path is forwarded as given; a failure shows only through Connect.
        /// </summary>
        public void RestoreBackUp(String path)
        {
            try
            {
                _connect = true;
                Channel.RestoreBackUp(path);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// Failure shows only through Connect.
        /// </summary>
        public void SettingsReset()
        {
            try
            {
                _connect = true;
                Channel.SettingsReset();
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// Failure shows only through Connect.
        /// </summary>
        public void ClearTasks()
        {
            try
            {
                _connect = true;
                Channel.ClearTasks();
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// restoreDefault is forwarded unchanged; failure shows only through Connect.
        /// </summary>
        public void ClearAll(bool restoreDefault)
        {
            try
            {
                _connect = true;
                Channel.ClearAll(restoreDefault);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

        /// <summary>
        /// Failure shows only through Connect.
        /// </summary>
        public void SettingsSave()
        {
            try
            {
                _connect = true;
                Channel.SettingsSave();
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
            }
        }

		/// <summary>
		/// Fallback false, which a caller cannot tell from a negative test result without checking
		/// Connect.
		/// </summary>
		public bool TaskTesting(Guid nodeTaskId, FindParam param)
        {
            try
            {
                _connect = true;
                return Channel.TaskTesting(nodeTaskId, param);
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return false;
            }
        }

        /// <summary>
        /// Null on failure.
        /// </summary>
        public String[] GetStringArray(String userQuestion)
        {
            try
            {
                var ret = Channel.GetStringArray(userQuestion);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }
        /// <summary>
        /// Null on failure; same question argument as GetStringArray, returned as a list.
        /// </summary>
        public List<String> GetStringList(String userQuestion)
        {
            try
            {
                var ret = Channel.GetStringList(userQuestion);
                _connect = true;
                return ret;
            }
            catch (System.Exception)
            {
                Abort();
                _connect = false;
                return null;
            }
        }
    }
}
