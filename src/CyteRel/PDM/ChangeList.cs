/*
 * Collects storage operations for one change, runs them, then either commits or drops them,
 * staging files in a working folder of its own under the storage's temporary folder. Operations
 * run in the order they were added, and Execute, Fix and Drop each walk that same linked list.
 * VersionControl decides when each of these may be called and finally calls Delete, which disposes
 * the operations and removes the working folder with its files.
 */
using System;

using System.IO;
using System.Collections.Generic;

using CyteRel.Works.Core;


namespace CyteRel.PDM
{
  class ChangeList : UniqueObject, IChangeList
  {
    public ChangeList(VersionControl vc)
    {
      _vc = vc;
      _state = StateCode.Started;
      _pendingActions = new LinkedList<StorageOperation>();
      // The folder is named after this list's ID, so each list stages its files apart from every
      // other list.
      _listFolder = _vc.Storage.CreateWorkingFolder(this.ID.ToString());
      InitProperties();
    }

    public void Delete()
    {
      _state = StateCode.Dirty;
      for (LinkedListNode<StorageOperation> it = _pendingActions.First;  it != null; it = it.Next)
        (it.Value as IDisposable).Dispose();
      _pendingActions.Clear();
      // The recursive delete removes every staged working file, including any that were never
      // moved into the depot.
      _listFolder.Delete(true);
    }

    void InitProperties()
    {
      _userID = Guid.Empty;
      _date = DateTime.Now;
      _name = String.Empty;
      _description = String.Empty;
    }

    public StateCode State { get { return _state; } }

    public DirectoryInfo Folder { get { return _listFolder; } }

    public VersionControl VersionControl { get { return _vc; } }

    public bool IsEmpty { get { return _pendingActions.Count == 0; } }

    public void AddOperation(Guid extEntity, IEnumerable<IDocument> documents, EnlistAction action)
    {
      _pendingActions.AddLast(new StorageOperation(this, extEntity, documents, action));
    }

    public void AddOperation(Guid extEntity, EnlistAction action)
    {
      _pendingActions.AddLast(new StorageOperation(this, extEntity, action));
    }

    public void Execute()
    {
      for (LinkedListNode<StorageOperation> it = _pendingActions.First;  it != null; it = it.Next)
        it.Value.Execute();
      _state = StateCode.Executed;
    }

    public void Fix(string saveTaskFilename, List<string> taskMaterials)
    {
      // Builds a name for each operation. With saveTaskFilename "Task" and materials ["Steel"],
      // operation 1 gets "Task 1.Steel." and operation 2 gets "Task 2.". With no base name, only
      // the material part "Steel." is kept.
      int n = 1;
      LinkedListNode<StorageOperation> it = _pendingActions.First;
      while (it != null)
      {
        string sTaskFilename = String.Empty;
        if (saveTaskFilename != null && saveTaskFilename.Length>0)
        {
          sTaskFilename = saveTaskFilename + " " + n.ToString() + ".";
        }
        if (taskMaterials != null)
        {
          if (taskMaterials.Count > n - 1)
          {
            sTaskFilename = sTaskFilename + taskMaterials[n - 1] + ".";
          }
        }
        it.Value.Fix(sTaskFilename);
        it = it.Next;
        n++;
      }
      _state = StateCode.Fixed;
    }

    public void Drop()
    {
      for (LinkedListNode<StorageOperation> it = _pendingActions.First;  it != null; it = it.Next)
        it.Value.Drop();
    }

    public enum StateCode { Started, Executed, Fixed, Dirty }

    LinkedList<StorageOperation> _pendingActions;
    StateCode _state;

    readonly VersionControl _vc;
    readonly DirectoryInfo _listFolder;

    string _name;
    string _description;
    DateTime _date;
    Guid _userID;
  }
}
