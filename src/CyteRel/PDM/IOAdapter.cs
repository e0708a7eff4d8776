/*
 * Stages one document's file change inside a change list and later applies it to the depot. Each
 * adapter pairs a depot file, named by document ID inside the document's folder, with a working
 * file at the same relative path under the change list's folder. PerformAction writes the working
 * file during execution, and FixChanges either moves it into the depot or deletes the depot file.
 * Load reads a depot file straight into a document.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Security.Cryptography;

using CyteRel.PDM.Properties;
using CyteRel.PDM.History;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Typography;
using WC=CyteRel.Works.Core;
using WCC = CyteRel.Works.Core.Catalogue;

namespace CyteRel.PDM
{
  class IOAdapter
  {
    IOAdapter(ChangeList changeList, IDocument document, DocumentFolder depotFolder)
    {
      if (!(document is IPersistent))
        throw new ArgumentException("Only documents that implements  IPersistent interface can be saved.");

      // The holder, not the passed document, is what SaveDocument later serializes.
      _document = document.Holder;

      string sDocumentID = document.ID.ToString();
      _depotFile = new FileInfo(Path.Combine(depotFolder.GetDirectory().FullName, sDocumentID));

      string depotPath = depotFolder.GetDepotPath();
      // Mirrors the depot layout: for depot path "modules\Cutting\" the working file is list
      // folder\modules\Cutting\document ID.
      DirectoryInfo localFolder = new DirectoryInfo(Path.Combine(changeList.Folder.FullName, depotPath));
      IOUtil.EnsureExists(localFolder, false);
      _workingFile = new FileInfo(Path.Combine(localFolder.FullName, sDocumentID));
    }

    /// <summary>
    /// Used for deletion, so no document is kept and Document returns null.
    /// </summary>
    IOAdapter(ChangeList changeList, Guid documentID, DocumentFolder depotFolder)
    {
      string sDocumentID = documentID.ToString();
      _depotFile = new FileInfo(Path.Combine(depotFolder.GetDirectory().FullName, sDocumentID));

      string depotPath = depotFolder.GetDepotPath();
      DirectoryInfo localFolder = new DirectoryInfo(Path.Combine(changeList.Folder.FullName, depotPath));
      IOUtil.EnsureExists(localFolder, false);
      _workingFile = new FileInfo(Path.Combine(localFolder.FullName, sDocumentID));
    }

    public static IOAdapter CreateDocument(ChangeList changeList, DocumentFolder depotFolder, IDocument document)
    {
      return new IOAdapter(changeList, document, depotFolder);
    }

    public static IOAdapter DeleteDocument(ChangeList changeList, DocumentFolder depotFolder, Guid documentID)
    {
      return new IOAdapter(changeList, documentID, depotFolder);
    }

    public static bool Load(IPersistent doc, Guid documentID, DocumentFolder depotFolder)
    {
      string sDocumentID = documentID.ToString();
      FileInfo depotFile = new FileInfo(Path.Combine(depotFolder.GetDirectory().FullName, sDocumentID));
      // A missing file is reported as false rather than as an exception.
      if (!depotFile.Exists)
        return false;
      using(Stream str = depotFile.OpenRead())
      {
        doc.Load(str);
      }
      return true;
    }

    public IPersistent Document { get { return _document; } }

    public void PerformAction(EnlistAction action)
    {
      switch(action)
      {
      case EnlistAction.AddDocument:
      case EnlistAction.ModifyDocument:
        SaveDocument();
        break;
      // Deletion touches no file until FixChanges, so dropping the list leaves the depot intact.
      case EnlistAction.DeleteDocument:
        break;
      default:
        break;
      }
    }

    public void FixChanges(EnlistAction action)
    {
      FixChanges(action, String.Empty);
    }

    public void FixChanges(EnlistAction action, string saveTaskFilename)
    {
      if (action == EnlistAction.DeleteDocument)
      {
        DeleteDocument();
        return;
      }

      // When saving is enabled in settings and the name is non-empty, a copy of the working file
      // is written there before the file leaves the list folder. Any file already at that name is
      // overwritten.
      if (Settings.Default.SaveTaskAsCheck && Settings.Default.SaveTaskDir.Length>0 
        && saveTaskFilename != null && saveTaskFilename.Length > 0)
      {
        _workingFile.CopyTo(saveTaskFilename, true);
      }

      // Replace is given no backup path, so the previous depot content is discarded; either branch
      // removes the working file.
      if (_depotFile.Exists)
        _workingFile.Replace(_depotFile.FullName, null);
      else
        _workingFile.MoveTo(_depotFile.FullName);
    }

    public void DropChanges(EnlistAction action)
    {
    }

    private void SaveDocument()
    {
      using (Stream dest =_workingFile.Create())
      {
        _document.Save(dest);
        dest.Flush();
      }
    }

    private void DeleteDocument()
    {
      if (_depotFile.Exists)
        _depotFile.Delete();
    }

    static class States
    {
      public const string Locked = "locked";
      public const string Deleted = "deleted";
    }

    FileInfo _workingFile;
    FileInfo _depotFile;
    IPersistent _document;
  }
}
