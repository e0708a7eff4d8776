/*
 * Declares the duplex WCF contract that clients use to reach the service, which can push messages
 * back through IWCFLoggerOutputCallback. The three registration and close operations are one-way,
 * so the client does not wait and gets no result or fault back. Every other operation is
 * request-reply: the caller waits for the answer, and a service error comes back as a fault. Many
 * operations take a user Guid, so each call says which caller it is for.
 */
using CyteRel.Works.Communication;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;
using System.Security.Cryptography;
using CyteRel.Works.Server;
using CyteRel.Works.Manufacturing;
using System.Net.NetworkInformation;

namespace LogSystem.WCF
{
    /// <summary>
    /// SessionMode.Required makes WCF reject a binding that cannot carry a session, and
    /// CallbackContract needs a duplex binding such as NetTcpBinding or WSDualHttpBinding.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IWCFLoggerOutputCallback))]
    interface IWCFLoggerOutput
    {
        /// <summary>
        /// Because this is one-way, the client returns once the message is sent, and any failure
        /// inside the service never reaches the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RegisterListener(string userName, Guid guid);

        /// <summary>
        /// The RSAParameters value is serialized into the request message along with the user name
        /// and guid.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RegisterSecureListener(RSAParameters parameters, string userName, Guid guid);

        /// <summary>
        /// IsTerminating closes the session once this call is done, so the client proxy must not be
        /// used for further calls afterwards.
        /// </summary>
        [OperationContract(IsOneWay = true, IsTerminating = true)]
        void CloseChannel(Guid guid);

        [OperationContract]
        bool GetAssets(Guid user);

        [OperationContract]
        bool CheckCuttingMachines();

        /// <summary>
        /// Every element type returned here and in the other list operations must be serializable
        /// by the contract's serializer, or the reply cannot be built.
        /// </summary>
        [OperationContract]
        System.Collections.Generic.List<CyteRel.Works.Communication.CatalogNode> GetTaskCatalogue(Guid user, int i);

        [OperationContract]
        int GetTaskCatalogueBegin(Guid user);

        [OperationContract]
        System.Collections.Generic.List<CyteRel.Works.Communication.FolderNode> GetFolders(string name);

        [OperationContract]
        RootNode GetRoot(string name);

        [OperationContract]
        bool TaskLockChange(Guid taskId, bool locked, Guid user, bool scrapUsing);

        [OperationContract]
        System.Collections.Generic.List<CyteRel.Works.Manufacturing.LockedByUser> GetScrapSetLockedList(Guid scrapsetId);

        [OperationContract]
        System.Collections.Generic.List<Guid[]> GetTask(Guid taskId);

        [OperationContract]
        bool GetOperation(Guid taskID, Guid opID, Guid user);

        /// <summary>
        /// Byte-array payloads here and in NextWriteBuffer count against the binding's
        /// MaxReceivedMessageSize and reader quotas, so large buffers need those limits raised.
        /// </summary>
        [OperationContract]
        byte[] NextReadBuffer(Guid user);

        [OperationContract]
        bool SaveTaskBegin(Guid taskId, CyteRel.Works.Communication.CatalogNode node, Guid user);

        [OperationContract]
        bool TaskComplete(Guid user);

        [OperationContract]
        bool TaskCompleteCombane(Guid user);

        [OperationContract]
        bool ModifyTaskState(Guid taskID, int newState, Guid userGuid);

        /// <summary>
        /// The List&lt;Guid&gt; parameter and the bool flags all travel in the same request
        /// message.
        /// </summary>
        [OperationContract]
        bool MergeTasks(Guid mainTask, List<Guid> addTasks, bool joinDetails, bool delMerged, bool originalTaskName);

        [OperationContract]
        bool CopyTask(Guid taskID);

        [OperationContract]
        string DeleteTaskList(List<Guid> list);

        [OperationContract]
        bool CreateOperation(Guid opsId0, Guid opsId1, Guid opsId2, Guid user);

        [OperationContract]
        bool CompleteOperation(Guid user);

        [OperationContract]
        bool ClearStream(Guid user);

        [OperationContract]
        bool SendEntityComplete(Guid user, Guid entity, Guid type);

        [OperationContract]
        string TestEntity(Guid user, Guid entity, Guid type);

        [OperationContract]
        bool NextWriteBuffer(Guid user, byte[] buffer);

        [OperationContract]
        int NewTaskNumber();

        [OperationContract]
        List<LockedByUser> LockScrapSet(Guid user, bool islock, Guid scrapsID);

        [OperationContract]
        bool LockBillet(Guid user, bool islock, Guid ID);

        [OperationContract]
        bool AddModifiedEntity(Guid user, Guid ID, Guid typeID, bool modified);

        [OperationContract]
        bool LockEntity(Guid user, Guid ID, Guid typeID, bool modified);

        [OperationContract]
        bool GetEntity(Guid user, Guid id, Guid type);

        [OperationContract]
        bool UpdateComplite(Guid user);

        [OperationContract]
        bool ClearListModifiedEntities(Guid user);

        [OperationContract]
        List<Guid[]> GetLockList();

        [OperationContract]
        List<Guid[]> GetModifyList();

        [OperationContract]
        bool DeleteEntity(Guid id);

        [OperationContract]
        bool DoSaveScrapSet(Guid user, Guid scrapID, int action);

        [OperationContract]
        List<string[]> GetUsers();

        [OperationContract]
        string DatabasePath();

        /// <summary>
        /// Although it returns void, this operation is not one-way, so the caller still waits for
        /// it to finish and can receive a fault, unlike the registration calls.
        /// </summary>
        [OperationContract]
        void DeleteUser(Guid id);

        [OperationContract]
        string[] GetAdministration();

        [OperationContract]
        void SetLogDaily(bool daily);

        [OperationContract]
        void SetProgramLanguage(string loc);

        [OperationContract]
        void SetBackUpFolder(string folder);

        [OperationContract]
        void CreateBackUp();

        [OperationContract]
        void RestoreBackUp(string path);

        [OperationContract]
        void SettingsReset();

        [OperationContract]
        void ClearTasks();

        [OperationContract]
        void ClearAll(bool restoreDefault);

        [OperationContract]
        void SettingsSave();

        [OperationContract]
        bool TaskTesting(Guid nodeTaskId, CyteRel.Works.Communication.FindParam param);

        [OperationContract]
        string[] GetStringArray(string userQuestion);

        [OperationContract]
        List<string> GetStringList(string userQuestion);
    }
}
