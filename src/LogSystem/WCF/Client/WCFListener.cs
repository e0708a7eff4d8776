/*
 * Client-side session: it registers with the service under a new guid and the current user name,
 * optionally with an RSA key pair, and raises received log callbacks through the Log event after
 * decrypting them if needed. Other members delegate to one WCFClient and fill in this listener's
 * guid where the service call is per user. Payloads move in chunks: ReadBuffer pulls chunks until
 * null, and WriteBuffer pushes chunks of at most 1024 bytes. SendEntity and TestEntity wrap a
 * write between ClearStream and a completion call. Dispose or CloseChannel ends the session.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using LogSystem.Security;
using CyteRel.Works.Communication;
using System.Collections.Generic;
using CyteRel.Works.Manufacturing;

namespace LogSystem.WCF.Client
{
    public class WCFListener : IWCFLoggerOutputCallback, IDisposable
    {
        string _endPoint;
        string _userName;
        /// <summary>
        /// Identifies this listener in every per-user call; a new one is made on each construction,
        /// so listeners never share a guid.
        /// </summary>
        Guid _guid;
        /// <summary>
        /// Chunk size in bytes for WriteBuffer: 2500 bytes go out as 1024, 1024 and 452.
        /// </summary>
        const int _size = 1024;

        public Guid UserGuid
        {
            get { return _guid; }
        }
        /// <summary>
        /// Full key pair, including the private parts, in secure mode; null otherwise, and IsSecure
        /// tests exactly that.
        /// </summary>
        RSAParameters? RSAParameters { get; set; }
        WCFClient Client { get; set; }

        /// <summary>
        /// Registration runs inside the constructor. A failed plain registration only leaves
        /// Connect false, while a failed secure one throws out of the constructor.
        /// </summary>
        public WCFListener(string endPoint, bool fSecurity)
        {
            _endPoint = endPoint;

            _userName = Environment.UserName;
            _guid = Guid.NewGuid();

            Client = new WCFClient(this, _endPoint);

            if (fSecurity)
            {
                // A new provider generates a new key pair. The private export is kept for
                // decrypting callbacks, and only the public export goes to the service. The
                // exported structs stay usable after the provider is disposed.
                using (var rsa = new RSACryptoServiceProvider())
                {
                    RSAParameters = rsa.ExportParameters(true);

                    Client.RegisterListener(rsa.ExportParameters(false), _userName, _guid);
                }
            }
            else
            {
                Client.RegisterListener(_userName, _guid);
            }
        }

        public bool IsSecure
        {
            get { return RSAParameters != null; }
        }

        /// <summary>
        /// Mirrors the client's flag, so in secure mode it reads false after construction until
        /// another call succeeds.
        /// </summary>
        public bool Connect
        {
            get { return Client.Connect; }
        }

        #region LoggerOutput
        public event Action<string> Log;

        /// <summary>
        /// In secure mode the message is decrypted with the stored private key first. The bytes are
        /// then decoded as UTF-16 (Encoding.Unicode), so the sender has to use that encoding. The
        /// event fires only when it has subscribers.
        /// </summary>
        void IWCFLoggerOutputCallback.Log(byte[] message)
        {
            if (IsSecure)
            {
                message = RSAHelper.Decrypt(message, (RSAParameters)RSAParameters);
            }

            var text = System.Text.Encoding.Unicode.GetString(message);

            if (Log != null)
                Log(text);
        }
        #endregion

        /// <summary>
        /// Same steps as CloseChannel: ask the service to drop this guid, then close the client.
        /// </summary>
        public void Dispose()
        {
            Client.CloseChannel(_guid);
            Client.Close();
        }

        public void CloseChannel()
        {
            Client.CloseChannel(_guid);
            Client.Close();
        }

        public bool CheckCuttingMachines()
        {
            return Client.CheckCuttingMachines();
        }

        public bool GetAssets()
        {
            return Client.GetAssets(_guid);
        }

        /// <summary>
        /// Reads until NextReadBuffer returns null. Null is both the end marker and the failure
        /// value, so a dropped connection gives a short stream with no error. The result is
        /// positioned at its end, so set Position to 0 before reading it.
        /// </summary>
        public MemoryStream ReadBuffer()
        {
            MemoryStream stream = new MemoryStream();

            byte[] buffer;

            for (buffer = NextReadBuffer(); buffer != null; buffer = NextReadBuffer())
            {
                int n = buffer.GetLength(0);

                for (int i = 0; i < n; i++)
                {
                    stream.WriteByte(buffer[i]);
                }
            }

            return stream;
        }

        /// <summary>
        /// Sends from the stream's current Position to its end, so a stream that was just written
        /// needs Position reset to 0 first. Each NextWriteBuffer result is ignored, so sending
        /// continues after a failed chunk.
        /// </summary>
        public void WriteBuffer(MemoryStream stream)
        {
            while (stream.Position < stream.Length)
            {
                int length = (int)stream.Length - (int)stream.Position;

                if (length > _size) length = _size;

                byte[] buffer = new byte[length];

                stream.Read(buffer, 0, length);

                NextWriteBuffer(buffer);
            }
        }

        /// <summary>
        /// Gets the total first, then requests pages at offsets 0, 10, 20 and so on below it and
        /// appends them in order. For example, a total of 25 means three calls, at 0, 10 and 20.
        /// </summary>
        public List<CatalogNode> GetTaskCatalogue(string name)
        {
            var taskCatlog = new List<CatalogNode>();

            var total = Client.GetTaskCatalogueBegin(_guid);

            for (int j = 0; j < total; j += 10)
            {
                var catalog = Client.GetTaskCatalogue(_guid, j);
                for (int k = 0; k < catalog.Count; k++)
                    taskCatlog.Add(catalog[k]);
            }

            return taskCatlog;
        }

        public List<FolderNode> GetFolders(string name)
        {
            return Client.GetFolders(name);
        }

        public RootNode GetRoot(string name)
        {
            return Client.GetRoot(name);
        }

        public string DeleteTaskList(List<Guid> list)
        {
            return Client.DeleteTaskList(list);
        }

        /// <summary>
        /// Wrappers like this add this listener's guid as the user argument; the others forward
        /// their arguments unchanged.
        /// </summary>
        public bool ModifyTaskState(Guid taskID, int newState)
        {
            return Client.ModifyTaskState(taskID, newState, _guid);
        }

        public bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged, bool originalTaskName)
        {
            return Client.MergeTasks(mainTask, addTasks, joinDetails, delMerged, originalTaskName);
        }

        public bool CopyTask(Guid taskID)
        {
            return Client.CopyTask(taskID);
        }



        public bool TaskLockChange(Guid taskId, bool locked, bool scrapUsing)
        {
            return Client.TaskLockChange(taskId, locked, _guid, scrapUsing);
        }


        public List<LockedByUser> GetScrapSetLockedList(Guid scrapsetId)
        {
            return Client.GetScrapSetLockedList(scrapsetId);
        }


        public List<Guid[]> GetTask(Guid taskId)
        {
            return Client.GetTask(taskId);
        }

        public bool GetOperation(Guid taskID, Guid opID)
        {
            return Client.GetOperation(taskID, opID, _guid);
        }

        /// <summary>
        /// Returns null both at the end of data and on failure; ReadBuffer relies on that.
        /// </summary>
        public byte[] NextReadBuffer()
        {
            return Client.NextReadBuffer(_guid);
        }

        public bool SaveTaskBegin(Guid taskId, CatalogNode node)
        {
            return Client.SaveTaskBegin(taskId, node, _guid);
        }

        public bool TaskComplete()
        {
            return Client.TaskComplete(_guid);
        }
        public bool TaskCompleteCombane()
        {
            return Client.TaskCompleteCombane(_guid);
        }
        public bool CreateOperation(Guid opsId0, Guid opsId1, Guid opsId2)
        {
            return Client.CreateOperation(opsId0, opsId1, opsId2, _guid);
        }

        public bool CompleteOperation()
        {
            return Client.CompleteOperation(_guid);
        }

        /// <summary>
        /// One chunk of an upload; WriteBuffer calls this repeatedly.
        /// </summary>
        public bool NextWriteBuffer(byte[] buffer)
        {
            return Client.NextWriteBuffer(_guid, buffer);
        }

        //Клиент
        public int NewTaskNumber()
        {
            return Client.NewTaskNumber();
        }

        /// <summary>
        /// Adds this listener's guid as the user.
        /// </summary>
        public bool DoSaveScrapSet(Guid scrapID, int action)
        {
            return Client.DoSaveScrapSet(_guid, scrapID, action);
        }

        public List<LockedByUser> LockScrapSet(bool islock, Guid scrapsID)
        {
            return Client.LockScrapSet(_guid, islock, scrapsID);
        }

        public bool LockBillet(bool islock, Guid ID)
        {
            return Client.LockBillet(_guid, islock, ID);
        }

        /// <summary>
        /// The returned bool only says whether the call completed, as in WCFClient.
        /// </summary>
        public bool AddModifiedEntity(Guid ID, Guid typeID, bool modified)
        {
            return Client.AddModifiedEntity(_guid, ID, typeID, modified);
        }

        public bool LockEntity(Guid ID, Guid typeID, bool modified)
        {
            return Client.LockEntity(_guid, ID, typeID, modified);
        }

        public bool GetEntity(Guid id, Guid type)
        {
            return Client.GetEntity(_guid, id, type);
        }

        public bool ClearListModifiedEntities()
        {
            return Client.ClearListModifiedEntities(_guid);
        }

        public bool UpdateComplite()
        {
            return Client.UpdateComplite(_guid);
        }
        
        public List<Guid[]> GetLockList()
        {
            return Client.GetLockList();
        }

        public List<Guid[]> GetModifyList()
        {
            return Client.GetModifyList();
        }

        public bool DeleteEntity(Guid id)
        {
            return Client.DeleteEntity(id);
        }
        
        /// <summary>
        /// Clears this user's upload, sends the stream in chunks, then signals completion for the
        /// entity and type, all under this listener's guid. The results of all three calls are
        /// discarded. The stream is sent from its current Position.
        /// </summary>
        public void SendEntity(MemoryStream stream, Guid entity, Guid type)
        {
            Client.ClearStream(_guid);

            WriteBuffer(stream);

            Client.SendEntityComplete(_guid, entity, type);
        }

        /// <summary>
        /// Same upload sequence as SendEntity, but it finishes with TestEntity and returns that
        /// string, which is empty if the final call failed.
        /// </summary>
        public string TestEntity(MemoryStream stream, Guid entity, Guid type)
        {
            Client.ClearStream(_guid);

            WriteBuffer(stream);

            return Client.TestEntity(_guid, entity, type);
        }

        public List<string[]> GetUsers()
        {
            return Client.GetUsers();
        }

        public String DatabasePath()
        {
            return Client.DatabasePath();
        }

        public void DeleteUser(Guid id)
        {
            Client.DeleteUser(id);
        }

        public String[] GetAdministration()
        {
            return Client.GetAdministration();
        }

        public void SetLogDaily(bool daily)
        {
            Client.SetLogDaily(daily);
        }

        public void SetProgramLanguage(string loc)
        {
            Client.SetProgramLanguage(loc);
        }

        public void SetBackUpFolder(string folder)
        {
            Client.SetBackUpFolder(folder);
        }

        public void CreateBackUp()
        {
            Client.CreateBackUp();
        }

        public void RestoreBackUp(String path)
        {
            Client.RestoreBackUp(path);
        }

        public void SettingsReset()
        {
            Client.SettingsReset();
        }

        public void ClearTasks()
        {
            Client.ClearTasks();
        }

        public void ClearAll(bool restoreDefault)
        {
            Client.ClearAll(restoreDefault);
        }

        public void SettingsSave()
        {
            Client.SettingsSave();
        }

        public bool TaskTesting(Guid nodeTaskId, FindParam param)
        {
            return Client.TaskTesting(nodeTaskId, param);
        }
		
        public static void ModifyScraps(CatalogNode task)
        {
        }

    }
}
