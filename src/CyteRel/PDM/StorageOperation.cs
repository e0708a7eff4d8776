/*
 * One enlisted action of a change list for an external entity: adding or modifying its documents,
 * or deleting the documents linked to it. Execute updates the registry rows and creates one
 * IOAdapter per affected document, performing each adapter's staging step at once. Fix and Drop
 * later apply or abandon those staged files in the same order. The registry edits stay pending
 * DataSet changes, which VersionControl accepts or rejects around these calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;

using CyteRel.Works.Core;
using WC = CyteRel.Works.Core;
using CyteRel.PDM.Properties;
using CyteRel.PDM.History;
using DocumentState = CyteRel.PDM.VersionControl.DocumentState;

namespace CyteRel.PDM
{
  class StorageOperation : IDisposable 
  {
    public StorageOperation(ChangeList changeList, Guid extEntity, IEnumerable<IDocument> documents, EnlistAction action)
    {
      _action = action;
      _changeList = changeList;
      _documents = documents;
      _extEntityID = extEntity;
    }

    public StorageOperation(ChangeList changeList, Guid extEntity, EnlistAction action)
    {
      _action = action;
      _changeList = changeList;
      _documents = null;
      _extEntityID = extEntity;
    }

    public void Dispose()
    {
      // Releases references only; staged files are removed together with the change list's folder.
      _documents = null;
      _adapters = null;
    }

    public EnlistAction Action { get { return _action; } }

    public void Execute()
    {
      switch(_action)
      {
      case EnlistAction.AddDocument: 
      case EnlistAction.ModifyDocument: 
        List<IDocument> notUserDocs = new List<IDocument>();
        // Keeps only documents that are their own holder, each once. A repeated holder is skipped
        // and logged in debug builds.
        foreach(IDocument doc in _documents)
          if (doc.Holder == doc)
            if (!notUserDocs.Contains(doc))
              notUserDocs.Add(doc);
            else
              Debug.WriteLine("DOCUMENT DUPLICATION !!!!");
        _adapters = new List<IOAdapter>();
        for (int i = 0; i < notUserDocs.Count; i++)
          RegisterNewDocument(notUserDocs[i]);
        break;
      case EnlistAction.DeleteDocument :
        DeleteDocument(); 
        break;
      default :
        throw new ArgumentException("Unsupported action: " + _action); 
      }    
    }

    public void Fix(string saveTaskFilename)
    {
      // This is null when Execute did not run, found nothing to stage, or the operation was
      // disposed, so there is nothing to apply.
      if (_adapters == null)
        return;
      
      if (Settings.Default.SaveTaskAsCheck && Settings.Default.SaveTaskDir.Length > 0 
        && saveTaskFilename != null && saveTaskFilename.Length > 0)
      {
        // For "Task 1.Steel.", the first adapter copies to SaveTaskDir\Task 1.Steel.xml and the
        // second to SaveTaskDir\Task 1.Steel.1.xml.
        string filename = Settings.Default.SaveTaskDir +"\\";
        for (int i = 0; i < _adapters.Count; i++)
        {
          string seqFilename = filename + saveTaskFilename;
          if (i > 0)
          {
            seqFilename = seqFilename + i.ToString() + ".";
          }
          seqFilename = seqFilename + "xml";
          _adapters[i].FixChanges(_action, seqFilename);
        }
      }
      else
      {
        for (int i = 0; i < _adapters.Count; i++)
          _adapters[i].FixChanges(_action, string.Empty);
      }
    }

    public void Drop()
    {
      if (_adapters == null)
        return;

      for (int i = 0; i < _adapters.Count; i++)
        _adapters[i].DropChanges(_action);
    }

    void RegisterNewDocument(IDocument doc)
    {
      Database db = _changeList.VersionControl.Storage.Database;
      Database.DocumentsRow docRow = db.Documents.FindByDocumentID(doc.ID);
      // An unknown document gets a registry row in the InWork state with no folder ID, so
      // FindDocumentFolder resolves it by class, plus one link to this entity. A known document is
      // reused without adding another link.
      if (docRow == null)
      {
        docRow = db.Documents.NewDocumentsRow();
        docRow.DocumentID = doc.ID;
        docRow.DocumentClassID = doc.DocumentClass;
        docRow.State = (int)DocumentState.InWork;
        docRow.Name = doc.Name;
        db.Documents.Rows.Add(docRow);
        docRow.SetFolderIDNull();

        Database.ConnectionMapRow connectRow = db.ConnectionMap.NewConnectionMapRow();
        connectRow.ExtRefID = _extEntityID;
        connectRow.DocumentID = doc.ID;
        db.ConnectionMap.Rows.Add(connectRow);
      }

      DocumentFolder depotFolder = _changeList.VersionControl.Storage.FindDocumentFolder(docRow);
      if (depotFolder == null)
      {
        throw new ErrorException("Can not find depot folder for item:" + doc.ID.ToString());
      }

      IOAdapter adapter = IOAdapter.CreateDocument(_changeList, depotFolder, doc);
      AddAdapter(adapter);
    }

    void DeleteDocument()
    {
      Database db = _changeList.VersionControl.Storage.Database;
      string filter = String.Format("ExtRefID = '{0}'", _extEntityID);
      DataRow[] connectionRows = db.ConnectionMap.Select(filter);
      for (uint i = 0; i < connectionRows.Length; i++)
      {
        Database.ConnectionMapRow connectRow = (Database.ConnectionMapRow)connectionRows[i];
        // Broken links are removed without touching their document.
        if (connectRow.IsBrokenNull() || !connectRow.Broken)
        {
          Database.DocumentsRow docRow = db.Documents.FindByDocumentID(connectRow.DocumentID);
          // The row's fields are read before docRow.Delete, because a deleted DataRow's current
          // values can no longer be read. RejectChanges in VersionControl can restore both rows.
          docRow.State = (int)DocumentState.Deleted;
          DocumentFolder depotFolder = _changeList.VersionControl.Storage.FindDocumentFolder(docRow);
          if (depotFolder == null)
          {
            throw new ErrorException("Can not find depot folder for item:" + docRow.DocumentID.ToString());
          }

          IOAdapter adapter = IOAdapter.DeleteDocument(_changeList, depotFolder, docRow.DocumentID);
          AddAdapter(adapter);
          docRow.Delete();
        }
        connectRow.Delete();
      }
    }

    void AddAdapter(IOAdapter adapter)
    {
      if (_adapters == null)
        _adapters = new List<IOAdapter>();

      // Performing the action before storing the adapter means a failed staging step leaves that
      // adapter out of the list.
      adapter.PerformAction(_action);
      _adapters.Add(adapter);
    }

    Guid _extEntityID;
    List<IOAdapter> _adapters;
    readonly ChangeList _changeList;
    readonly EnlistAction _action;
    IEnumerable<IDocument> _documents;
  }
}
