/*
 * Implements the WCF service that each client session talks to. It registers a callback listener
 * that receives log text, and exposes task, operation, entity, lock, user and administration
 * calls, most of which delegate to Logger's static members or to Logger.Context. Large payloads go
 * through per-user slots in Logger._streams, found by the user Guid through CreateStream or
 * GetStream. GetAssets, GetOperation and GetEntity load a MemoryStream into _streamRead, and the
 * client pulls it in chunks with NextReadBuffer. Uploads fill _streamWrite through NextWriteBuffer
 * after CreateOperation or ClearStream has set it up, and CompleteOperation then loads it. Most
 * methods catch every exception and return false, null, zero or an empty value instead of faulting
 * the call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using System.IO;
using CyteRel.Works.Communication;

namespace LogSystem.WCF.Server
{

    /// <summary>
    /// PerSession gives each client session its own instance, so Listener and RSAParameters belong
    /// to that one connection. Multiple concurrency lets calls on the same session run in parallel.
    /// </summary>
    [ServiceBehavior(
       InstanceContextMode = InstanceContextMode.PerSession,
       ConcurrencyMode = ConcurrencyMode.Multiple)]
    class WCFLoggerOutputService : IWCFLoggerOutput
    {
        /// <summary>
        /// The client's callback channel, captured in RegisterListener; Log sends every message
        /// through it. It stays null until registration.
        /// </summary>
        private IWCFLoggerOutputCallback Listener { get; set; }
        /// <summary>
        /// Set only by RegisterSecureListener. When it has a value, IsSecure is true and Log
        /// encrypts each message with it before sending.
        /// </summary>
        private RSAParameters? RSAParameters { get; set; }
        public bool IsSecure { get { return RSAParameters != null; } }

        #region IWCFLogger Members

        /// <summary>
        /// Captures the callback first, so Log has a channel before WCFOutput can call it. Then
        /// registers Log under the guid with the Debug profile, and opens a stream slot for the
        /// guid so later buffer calls can find it.
        /// </summary>
        public void RegisterListener(string userName, Guid guid)
        {
            Listener = OperationContext.Current.GetCallbackChannel<IWCFLoggerOutputCallback>();
            WCFOutput.Register(guid, userName, OutputProfiles.Profile.Debug, Log);
            OperationContext context = OperationContext.Current;

            var endpointProperty = context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            var clientIp = endpointProperty.Address;
            var sessId = context.Channel.SessionId;
            var host = context.Channel.LocalAddress;
            var headers = context.OutgoingMessageHeaders;

            Logger.CreateStream(guid);
        }

        public void RegisterSecureListener(RSAParameters parameters, string userName, Guid guid)
        {
            // The key is stored before delegating, so IsSecure is already true when the first
            // message reaches Log.
            RSAParameters = parameters;
            RegisterListener(userName, guid);
        }

        /// <summary>
        /// This is the output delegate handed to WCFOutput.Register. It encodes the text as UTF-16,
        /// so "ab" becomes 4 bytes, encrypts it if a key is set, and sends it to the client. Any
        /// failure, such as a closed callback channel, comes back as false instead of an exception.
        /// </summary>
        private bool Log(string message)
        {
            try
            {
                byte[] bytes = Encoding.Unicode.GetBytes(message);
                if (IsSecure)
                    bytes = Security.RSAHelper.Encrypt(bytes, RSAParameters.Value);

                Listener.Log(bytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Undoes RegisterListener. It removes the output registration for the guid, then the
        /// logger's entry for the same guid.
        /// </summary>
        public void CloseChannel(Guid guid)
        {
            WCFOutput.UnRegister(guid);
            Logger.UnRegister( guid,true);
        }

        
        /// <summary>
        /// True when the database holds a panel saw; without one the client disables task creation.
        /// </summary>
        public bool CheckCuttingMachines()
        {
            try
            {
                // Returns at the first item that is an ISawMachine. A null list, a list with no
                // saw, or any exception gives false.
                IEnumerable<CyteRel.Works.Core.INamed> machines = Logger.Context.GetNamedItems("Machines");
                if (machines != null)
                {
                    foreach (CyteRel.Works.Core.INamed item in machines)
                    {
                        if (item is CyteRel.Works.Assets.ISawMachine)
                            return true;
                    }
                }
            }
            catch
            { }
            return false;
        }

        public bool GetAssets(Guid user)
        {	
            try
            {
                
                // The asset database is written as XML into memory. The whole dataset is held
                // there until NextReadBuffer has served it.
                MemoryStream stream = new MemoryStream();

                CyteRel.Works.Server.Data.FileStorage._assetDatabase.WriteXml(stream);
                if (stream == null)
                    return false;

                // CreateStream returns the index of the user's slot; the result replaces any
                // download still pending in that slot.
                int i = Logger.CreateStream(user);

                Logger._streams[i]._streamRead = stream;
                // WriteXml leaves the position at the end. Without this rewind, NextReadBuffer
                // would find no remaining bytes and send an empty chunk.
                Logger._streams[i]._streamRead.Seek(0, SeekOrigin.Begin);
                return true;
            }
            catch
            { }
            return false;
        }
       
        /// <summary>
        /// Returns the catalogue size, so the client knows how many pages to request with
        /// GetTaskCatalogue. CreateStream makes sure the user has a slot first.
        /// </summary>
        public int GetTaskCatalogueBegin(Guid user)
        {
            try
            {

               Logger.CreateStream(user);
               return Logger._TaskCatalogue.Count;
            }
            catch
            { }
            return 0;
        }

       public List<CatalogNode> GetTaskCatalogue(Guid user, int i)
        {
               
            try
            {
                 
               Logger.CreateStream(user);  

               List<CatalogNode> page = new List<CatalogNode>();
               // Returns at most _n_task_max nodes starting at index i. With 25 entries, i = 20
               // gives indices 20 to 24 (5 nodes), and i = 25 or more gives an empty list.
               int k = Logger._TaskCatalogue.Count;
                for (int j = i; j < i + _n_task_max && j < k; j++)
                   page.Add(Logger._TaskCatalogue[j]);
               return page;
            }
            catch
            { }
            return new List<CatalogNode>();
        }

       public List<FolderNode> GetFolders(string name)
       {
           
           try
           {			 return Logger.Context.GetFolderNode(name); }
           catch
           { }
           return new List<FolderNode>();
       }
       public RootNode GetRoot(string name)
       {

           try
           { return Logger.Context.GetRootNode(name); }
           catch
           { }
           return null;
       }
       public bool TaskLockChange(Guid taskId, bool locked, Guid user, bool scrapUsing)
       {

            try
            {		
                // The lock is changed through Context first. Only when Context reports a change
                // does Logger record the lock with the scrapUsing flag, so a refused lock leaves
                // Logger's bookkeeping untouched.
                bool changed = Logger.Context.TaskLockChange(taskId, locked, user);
                if (changed)
                {
                    Logger.ModifyTaskLock(taskId,scrapUsing, user);
                }
                return changed;
            }
            catch
            { return false; }
        }


        public List<CyteRel.Works.Manufacturing.LockedByUser> GetScrapSetLockedList(Guid scrapsetId)
        {
            try
            { return Logger.GetScrapSetLockedList(scrapsetId); }
            catch
            { }
            return null;
        }



        public List<Guid[]> GetTask(Guid taskId)
        {
            try
            {
                return Logger.Context.GetTask(taskId);
            }
            catch (Exception )
            {
                return null;
            }
		
        }

        public bool GetOperation(Guid taskID,Guid opID, Guid user)
        {
            try
            {
                // Works like GetAssets, but for one operation of a task. If GetOperation returns
                // null, the Seek below throws and the call returns false.
                MemoryStream stream = Logger.Context.GetOperation(taskID, opID);

                int i = Logger.CreateStream(user);

                Logger._streams[i]._streamRead = stream;
                Logger._streams[i]._streamRead.Seek(0, SeekOrigin.Begin);
                return true;
            }
            catch
            { return false; }
        }


        /// <summary>
        /// Serves a chunked download of at most _size bytes from the current position. After the
        /// last chunk, _streamRead is cleared, so the next call returns null, which marks the end.
        /// A 2500-byte stream gives 1024, 1024 and 452 bytes, then null. An unknown user or no
        /// pending stream also gives null.
        /// </summary>
        public byte[] NextReadBuffer(Guid user)
        {

            int i = Logger.GetStream(user);

            if (i < 0)
                return null;

            if (Logger._streams[i]._streamRead == null)
                return null;

            int n = (int)(Logger._streams[i]._streamRead.Length -
                            Logger._streams[i]._streamRead.Position);
            if (n > _size)
                n = _size;
            byte[] buffer = new byte[n];
            Logger._streams[i]._streamRead.Read(buffer, 0, n);
            // The check runs after the read, so the call that sends the final bytes already clears
            // the stream; an exactly 2048-byte stream gives two full chunks, then null.
            if (Logger._streams[i]._streamRead.Position >= Logger._streams[i]._streamRead.Length)
            {
                Logger._streams[i]._streamRead = null;
            }
            return buffer;

        }
        //сохранение задания

        public bool SaveTaskBegin(Guid taskId, CatalogNode node, Guid user)
        {
			
            try
            {

                // Starts a task save by putting a fresh ManufacturingTask, filled from the
                // catalogue node's fields, into the user's slot. CreateOperation adds its
                // operations to this _task, so this call must come first.
                int i = Logger.CreateStream(user);
                if (i < 0)
                    return false;

                Logger._streams[i]._task = new CyteRel.Works.Server.ManufacturingTask(taskId);
                Logger._streams[i]._task.Number = node._number;
                Logger._streams[i]._task.SetName(node._name);
                Logger._streams[i]._task.State = node._state;
                Logger._streams[i]._task.Description = node._comment;
                Logger._streams[i]._task.ExecutingTime = node.date;//сохр время выполн
                return true;
            }
            catch
            { }
            return false;
        }
       
        public bool TaskComplete(Guid user)
        {
            // The actual saving is done by Logger.SaveTask for this user; any exception becomes
            // false.
            try
            { return Logger.SaveTask(user); }
            catch
            { }
            return false;
        }
        public bool TaskCompleteCombane(Guid user)
        {
			
            try
            { return Logger.SaveTaskCombane(user); }
            catch
            { }
            return false;
        }


        /// <summary>
        /// action is passed through unchanged; its meaning is decided inside Logger.DoSaveScrapSet.
        /// </summary>
        public bool DoSaveScrapSet(Guid user, Guid scrapID, int action)
        {
            try
            { return Logger.DoSaveScrapSet(user, scrapID,action); }
            catch
            { }
            return false;
        }
        

        public bool ModifyTaskState(Guid taskID, int newState, Guid userGuid)
		{
			try 
			{
                return Logger.ModifyTaskState(taskID, newState, userGuid);
			} 
			catch 
			{} 
			return false;
		}

        

        public bool MergeTasks(Guid mainTask, List<System.Guid> addTasks, bool joinDetails, bool delMerged, bool originalTaskName)
        {
            try
            { return Logger.MergeTasks(mainTask, addTasks, joinDetails, delMerged, originalTaskName); }
            catch
            { }
            return false;
        }

        public bool CopyTask(Guid taskID)
        {
            try
            {
                    return Logger.CopyTask(taskID);
            }
            catch
            { }
            return false;
        }

        public string DeleteTaskList(List<Guid> list)
        {
            try
            {
                    return Logger.DeleteTaskList(list); 
            }
            catch
            { }
            return string.Empty;
        }
        public bool CreateOperation(Guid opsId0, Guid opsId1, Guid opsId2, Guid user)
        {

            try
            {

                // GetStream is used, not CreateStream, so this fails with false unless the user
                // already has a slot, normally from SaveTaskBegin.
                int i = Logger.GetStream(user);
                if (i < 0)
                    return false;

                // A fresh write buffer, so the NextWriteBuffer calls that follow append to an
                // empty stream rather than to an earlier upload.
                Logger._streams[i]._streamWrite = new MemoryStream();

                // The GUID of the ISawing interface is the service key for both the
                // WorkflowOperation and the AddChild call below.
                Guid opService = typeof(CyteRel.Works.Manufacturing.ISawing).GUID;

                Logger._streams[i].operation = new CyteRel.Works.Server.WorkflowOperation(Logger._streams[i]._task,
                                            opsId0, opService, opsId1);
                CyteRel.Works.Manufacturing.ITechnologicalOperation op = Logger._streams[i].operation.CreateClientOperation(opsId2);
                // This cast throws if the client operation is not an ISawing, and the catch turns
                // that into false before the operation is added to the task.
                CyteRel.Works.Manufacturing.ISawingInfoDoc infoDoc = ((CyteRel.Works.Manufacturing.ISawing)op).InfoDocument;


                Logger._streams[i]._task.AddChild(opService, Logger._streams[i].operation);

                return true;
            }
            catch
            { }
            return false;
            		
        }

        /// <summary>
        /// Finishes an operation upload. It loads the uploaded bytes into the sawing info document,
        /// if that document is IPersistent, then resolves the operation's references against the
        /// asset manager.
        /// </summary>
        public bool CompleteOperation(Guid user)
        {

            try
            {

                int i = Logger.GetStream(user);
                if (i < 0)
                    return false;

//Сохраняем данные операции
                CyteRel.Works.Manufacturing.ISawingInfoDoc i_doc = ((CyteRel.Works.Manufacturing.ISawing)Logger._streams[i].operation.Operation).InfoDocument;

                if (i_doc is CyteRel.PDM.IPersistent)
                {
                    CyteRel.PDM.IPersistent persistent = i_doc as CyteRel.PDM.IPersistent;

                    // NextWriteBuffer leaves the position at the end of the stream. Without this
                    // rewind, Load would start reading there and see no data.
                    Logger._streams[i]._streamWrite.Seek(0, SeekOrigin.Begin);
                    persistent.Load(Logger._streams[i]._streamWrite);


                }

                Logger._streams[i].operation.ResolveReferences(Logger.Context.AssetManager());



                return true;
            }
            catch
            { }
            return false;

        }


        /// <summary>
        /// Appends the chunk to the user's write stream one byte at a time. A null buffer gives
        /// false; an empty buffer gives true and writes nothing. _streamWrite must first be created
        /// by CreateOperation or ClearStream, or the write throws and the call returns false.
        /// </summary>
        public bool NextWriteBuffer(Guid user, byte[] buffer)
        {
            try
            {
                int i = Logger.GetStream(user);
                if (i < 0)
                    return false;

                if (buffer == null)
                    return false;

                int n = buffer.GetLength(0);
                for (int k = 0; k < n; k++)
                { Logger._streams[i]._streamWrite.WriteByte(buffer[k]); }


                return true;
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// Returns the current counter and advances it by one, so two calls in a row return n and
        /// then n + 1. The uint is cast to int for the contract.
        /// </summary>
        public int NewTaskNumber()
        {
			uint number= Logger.Context.TaskNumber;
			Logger.Context.TaskNumber++;
			return (int)(number);
        }

        public List<CyteRel.Works.Manufacturing.LockedByUser> LockScrapSet(Guid user, bool islock,Guid scrapsID)
        {
            try
            {
                return Logger.LockScrapSet(user, islock, scrapsID);
            }
            catch { return null; }
        }
        public bool LockBillet(Guid user, bool islock, Guid billetID)
        {
            try
            {
                return Logger.LockBillet(user, islock, billetID);
            }
            catch { return false; }
        }
        public bool AddModifiedEntity(Guid user, Guid entityID,Guid typeID,bool modified)
        { 
       
            try
            {
               return Logger.ChangeModifyList(user, entityID, typeID, modified);
            }
            catch { return false; }
        }
        public bool LockEntity(Guid user, Guid entityID, Guid typeID,bool modified)
        { 
           
            try
            {
                return Logger.LockEntity(user,  entityID,  typeID,  modified);
            }
            catch{ return false; }
        }
        public bool GetEntity(Guid user, Guid id,Guid type)
        {
            try
            {
                // When the context has no stream for this id and type, the method returns false
                // without creating a slot.
                MemoryStream stream = Logger.Context.GetXmlStream(id, type);
                if (stream != null)
                {
                    int i = Logger.CreateStream(user);
                    Logger._streams[i]._streamRead = stream;
                    Logger._streams[i]._streamRead.Seek(0, SeekOrigin.Begin);
                    return true;
                }
		   return false;
            }
            catch{ return false; }
        }

        public bool ClearListModifiedEntities(Guid user)
        { 
            
            try
            {
                return Logger.ClearListModifiedEntities(user);
            }
            catch { return false; }
        }
        public bool UpdateComplite(Guid user)
        {
           


            try
            {
                return Logger.UpdateComplite(user);
            }
            catch { return false; }
        }
        public List<Guid[]> GetLockList()
        {
          try
            {
                return Logger.GetLockList();
            }
            catch{ return null; }
        }
        public List<Guid[]> GetModifyList()
        {
            

            try
            {
                return Logger.GetModifyList();
            }
            catch{ return null; }
        }
        public bool DeleteEntity(Guid id)
        {
           




            try
            {
                string notdeleted;
                // Only the success flag reaches the client; the notdeleted text is dropped.
                return Logger.DeleteEntity(id, out notdeleted );
            }
            catch { return false; }
        }
        /// <summary>
        /// Replaces the write stream with an empty one before a new upload through NextWriteBuffer.
        /// It requires an existing slot.
        /// </summary>
        public bool ClearStream(Guid user)
        {
            try
            {
                int i = Logger.GetStream(user);
                if (i < 0)
                    return false;
 Logger._streams[i]._streamWrite = new System.IO.MemoryStream();
                return true;
            }
            catch { return false; }
        }
        public bool SendEntityComplete(Guid user,Guid entity,Guid type)
        {
            try
            {
                return Logger.EntityComplete(user,entity,type);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string TestEntity(Guid user, Guid entity, Guid type)
        {
            try
            {
                return Logger.TestEntity(user, entity, type);
            }
            catch (Exception)
            {
                return string.Empty;
            }


        }

        public bool TaskTesting(Guid nodeTaskId, CyteRel.Works.Communication.FindParam param)
        {
            try
            {
                return Logger.TaskTesting(nodeTaskId, param);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public List<string[]> GetUsers()
        {
            // The list is created before the try, so if Logger.GetUsers fails partway, the client
            // still gets whatever was added before the failure.
            List<string[]> _users = new List<string[]>();
            try
            {
                Logger.GetUsers(_users);
                return _users;
            }
            catch (Exception)
            { return _users; }

        }

        public string DatabasePath()
        {
            try
            {
                return Logger.DatabasePath();
            }
            catch (Exception)
            { return null; }
        }

        #region Update
        public void DeleteUser(Guid id)
        {
            try
            {
                Logger.Delete_User(id);
            }
            catch (Exception)
            {

            }

        }
        #endregion
        #region Administration
        /// <summary>
        /// The client reads the settings by position: the daily-log flag as text, then the program
        /// language, then the backup folder. Any error gives null.
        /// </summary>
        public string[] GetAdministration()
        {
            List<string[]> settingsValues = new List<string[]>();
            try
            {
                string endTime = Properties.Settings.Default.NewLogDaily.ToString();
                string progLoc = Properties.Settings.Default.ProgramLanguage;
                string path = Properties.Settings.Default.BackUpFolder;

                return new string[]{endTime, progLoc, path};
            }
            catch (Exception)
            { return null; }
        }

        public void SetLogDaily(bool daily)
        {
            try
            {
                // Save follows each setter so the new value persists beyond this process.
                Properties.Settings.Default.NewLogDaily = daily;
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {

            }
        }

        public void SetProgramLanguage(string loc)
        {
            try
            {
                Properties.Settings.Default.ProgramLanguage = loc;
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {

            }
        }

        public void SetBackUpFolder(string folder)
        {
            try
            {
                Properties.Settings.Default.BackUpFolder = folder;
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Unlike most methods here, this rethrows, so a failed backup reaches the client as a
        /// fault.
        /// </summary>
        public void CreateBackUp()
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(Properties.Settings.Default.BackUpFolder);
                Logger.Context.ServerAdministrator.CreateBackUp(dirInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void RestoreBackUp(string path)
        {
            try
            {
                // The server is restarted and logged in again with the same context, so it works
                // on the restored data. Failures are rethrown.
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                Logger.Context.ServerAdministrator.RestoreBackUp(dirInfo);

                CyteRel.Works.Server.ConnectionManager.RestartServer();
                CyteRel.Works.Server.ConnectionManager.Login(Logger.Context);
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        public void SettingsReset()
        {
            try
            {
                // Reset returns every setting to its default, and Save makes the reset persist.
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {

            }
        }

        public void ClearTasks()
        {
            try
            {
                // Same restart and re-login as RestoreBackUp, but here any exception is swallowed.
                Logger.Context.ServerAdministrator.ClearTasks();

                CyteRel.Works.Server.ConnectionManager.RestartServer();
                CyteRel.Works.Server.ConnectionManager.Login(Logger.Context);
            }
            catch (Exception)
            {

            }
        }
        
        public void ClearAll(bool restoreDefault)
        {
            try
            {
                // restoreDefault goes straight to ClearAll, and the server is restarted
                // afterwards. Errors are swallowed.
                Logger.Context.ServerAdministrator.ClearAll(restoreDefault);

                CyteRel.Works.Server.ConnectionManager.RestartServer();
                CyteRel.Works.Server.ConnectionManager.Login(Logger.Context);
            }
            catch (Exception)
            {

            }
        }
        #endregion
        
        public void SettingsSave()
        {
            try
            {
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {

            }
        }

        public List<String> GetStringList(string userQuestion)
        {
            List<String> settingsValues = new List<string>();

            return settingsValues;
        }
        public String[] GetStringArray(string userQuestion)
        {
            String[] settingsValues = null;
            
            return settingsValues;
        }

        #endregion


        /// <summary>
        /// Chunk size in bytes for NextReadBuffer.
        /// </summary>
        static int _size = 1024;

        /// <summary>
        /// Page size for GetTaskCatalogue.
        /// </summary>
        const int _n_task_max = 10;
    }

}
