/*
 * Runs the document server: a base folder holding a temporary area, a depot of document files and
 * an XML registry loaded into a DataSet. Start builds the folder tree and the VersionControl that
 * owns change lists, and every change-list call here is forwarded to it. Documents are tied to
 * external entities through ConnectionMap rows. They are located on disk through their document
 * class's library folder, which FindDocumentFolder resolves under the modules folder. IOCfg
 * describes how the registry file is read and written, optionally Deflate-compressed.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Data;

using CyteRel.Remoting;
using CyteRel.Works.Core;
using WIO = System.IO;
using WC = CyteRel.Works.Core;
using WCC = CyteRel.Works.Core.Catalogue;
using CyteRel.PDM.History;

namespace CyteRel.PDM
{
  /// <summary>
  /// Pairs a data file path with a compression flag; TemporaryFileName gives the companion path
  /// used while saving, so "registry.data" becomes "registry.data.temp".
  /// </summary>
  public struct IOCfg
  {
    public IOCfg(bool compress, string name)
    {
      _fileName = name;
      _compress = compress;
    }

    internal string FileName { get { return _fileName; } }

    internal string TemporaryFileName { get { return _fileName + ".temp"; } }

    internal Stream CreateWriteStream(FileInfo file)
    {
      // FileMode.Create truncates an existing file, and disposing the returned stream also closes
      // the file stream beneath any DeflateStream.
      Stream resStream = file.Open(FileMode.Create);
      if (_compress)
        return new System.IO.Compression.DeflateStream(resStream, System.IO.Compression.CompressionMode.Compress);
      return resStream;
    }

    internal Stream CreateReadStream()
    {
      FileInfo file = new FileInfo(_fileName);
      // A missing file raises FileNotFoundException, which IOUtil.LoadImpl can choose to tolerate.
      if (!file.Exists)
        throw new FileNotFoundException(String.Format(CyteRel.PDM.Properties.Strings.MissedFile, WC.Typography.Typography.EnquoteString(_fileName)));
      Stream resStream = file.Open(FileMode.Open);
      if (_compress)
        return new System.IO.Compression.DeflateStream(resStream, System.IO.Compression.CompressionMode.Decompress);
      return resStream;
    }


    readonly bool _compress;
    readonly string _fileName;
  }


  class DocumentStorage : WCC.CatalogueBase, IDocumentStorage
  {
    /// <summary>
    /// The tree's root has no directory of its own and answers GetDirectory with the depot folder,
    /// so real folders directly beneath it, such as modules, live inside the depot.
    /// </summary>
    class RootFolder : DocumentFolder
    {
      public RootFolder(DocumentStorage catalogue) : base(null, new CustomName("<>"))
      {
        _catalogue = catalogue;
      }

      public override void ForAllObjects(IActor actor)
      {
        for (LinkedListNode<WCC.CatalogueFolder> it = _folders.First; it != null; it = it.Next)
          it.Value.ForAllObjects(actor);
      }

      public override WCC.CatalogueBase Catalogue { get { return _catalogue; } }
      public override DirectoryInfo GetDirectory() { return _catalogue.DocumentsFolder; }

      readonly DocumentStorage _catalogue;
    }

    #region IDocumentStorage Members

    public void CreateDatabase()
    {
    }

    /// <summary>
    /// GetDepotPath stops at this type check, so the root's name never enters a depot path.
    /// </summary>
    public static bool IsRoot(DocumentFolder folder) 
    { 
      return folder is RootFolder;
    }

    public DocumentFolder FindDocumentFolder(Database.DocumentsRow docRow)
    {
      // Only documents without a folder ID whose class names a module resolve. They map to the
      // module library whose directory equals the class's LibraryFolder; every other case throws.
      if (docRow.IsFolderIDNull())
      {
        Database.DocumentClassRow classRow = _database.DocumentClass.FindByID(docRow.DocumentClassID);
        if (classRow == null)
          throw new ErrorException("Can not find document class: " + docRow.DocumentClassID.ToString());
        if (!classRow.IsModuleIDNull())
          return ModulesFolder.FindLibrary(classRow.LibraryFolder);
      }
      throw new NotImplementedException("Custom foldera are not implemented.");
    }

    public IChangeList CreateChangeList()
    {
      return _versionControl.BeginChangeList();
    }

    public void ExecuteChangeList(IChangeList list)
    {
      _versionControl.ExecuteChangeList(list);
    }

    public void FixChangeList(IChangeList list)
    {
      FixChangeList(list, String.Empty, null);
    }

    public void FixChangeList(IChangeList list, string saveTaskFilename, List<string> taskMaterials)
    {
      _versionControl.FixChangeList(list, saveTaskFilename, taskMaterials);
    }

    public void DropChangeList(IChangeList list)
    {
      _versionControl.DropChangeList(list);
    }

    public void EnlistDocumentAction(IChangeList list, IPdmRef documentedEntity, EnlistAction action)
    {
      _versionControl.EnlistDocumentAction(list, documentedEntity.ID, documentedEntity.Documents, action);
    }

    public void DeleteDocumentAction(IChangeList list, Guid extEntityID)
    {
      _versionControl.DeleteDocumentAction(list, extEntityID);
    }

    public bool LoadEntityDocuments(IPdmRef extEntity)
    {
      bool res = true;
      // Matches every ConnectionMap row for the entity, including rows marked broken.
      string filter = String.Format("ExtRefID = '{0}'", extEntity.ID);
      DataRow[] connectionRows = _database.ConnectionMap.Select(filter);
      // The loop index is passed to CreateDocument as the document's position. A missing depot
      // file makes the result false, but the remaining documents still load.
      for (uint i = 0; i < connectionRows.Length; i++)
      {
        Database.ConnectionMapRow connectRow = (Database.ConnectionMapRow)connectionRows[i];
        Database.DocumentsRow docRow = _database.Documents.FindByDocumentID(connectRow.DocumentID);
        IPersistent doc = extEntity.CreateDocument(docRow.DocumentID, docRow.DocumentClassID, i);
        DocumentFolder folder = FindDocumentFolder(docRow);
        if (folder == null)
          throw new ErrorException("Can not find folder for document: " + docRow.DocumentID.ToString());

        if (!IOAdapter.Load(doc, docRow.DocumentID, folder))
          res = false;
      }
      return res;
    }

    public DocumentStorage() {}

    public DirectoryInfo BaseFolder { get { return _baseFolder; } set { _baseFolder = value; } }

    /// <summary>
    /// BaseFolder must be set first. The depot folder is assigned before the modules folder is
    /// built, because that constructor resolves its path through the root, which returns
    /// DocumentsFolder; the modules directory therefore becomes base\depot\modules.
    /// </summary>
    public void Start()
    {
      IOUtil.EnsureExists(_baseFolder, false);
      _workingFolder = new DirectoryInfo(Path.Combine(_baseFolder.FullName, "tmp"));
      _documentsFolder = new DirectoryInfo(Path.Combine(_baseFolder.FullName, "depot"));
      IOUtil.EnsureExists(_workingFolder, false);
      IOUtil.EnsureExists(_documentsFolder, false);
      _root = new RootFolder(this);
      _modulesFolder = new DocumentFolder(_root, new ReferenceName("Modules"), "modules");
      _database = new Database();
      _modules = new Dictionary<Guid, IExternalModule>();
      _versionControl = new VersionControl(this);

      // A missing registry file is tolerated and leaves the database empty.
      LoadDatabase();
      _running = true;
    }

    public void Stop()
    {
      _running = false;
      _versionControl = null;
      _modules = null;
      _database = null;
    }

    public bool Running { get { return _running;} }

    void LoadDatabase()
    {
      IOCfg cfg = new IOCfg(false, Path.Combine(_baseFolder.FullName, _databaseName));
      IOUtil.LoadDatabase(_database, cfg, true);
    }

    public void SaveData()
    {
      // Accepts pending row changes before writing, so this call commits them in memory as well as
      // on disk. The file is replaced through a temp file and a ".back" copy.
      _database.AcceptChanges();
      IOCfg cfg = new IOCfg(false, Path.Combine(_baseFolder.FullName, _databaseName));
      IOUtil.SafeOwerwrite(_database, XmlWriteMode.IgnoreSchema, cfg);
    }

    public void BindModule(IExternalModule module)
    {
      // A module whose ID is already bound replaces the earlier entry.
      _modules[module.ID] = module;
      RegisterCuttingModule(module);
    }

    public void DeleteModuleDocuments(IExternalModule module)
    {
      // Clears all tables and the whole base folder whatever module is passed; the cleared
      // registry is not written to disk here.
      _database.Clear();
      _database.AcceptChanges();
      FolderUtil.ClearDirectory(_baseFolder);
    }

    public DirectoryInfo WorkingFolder { get { return _workingFolder; } }
    public DirectoryInfo DocumentsFolder { get { return _documentsFolder; } }
    public DocumentFolder ModulesFolder { get { return _modulesFolder; } }

    public override void ForAllObjects(IActor actor)
    {
      _root.ForAllObjects(actor);
    }

    
    internal static class Schema
    {
      public const string Namespace = "";
      public const string Folder = "folder";
      public const string Document = "document";
      public const string DocumentFolder = "document-folder";
      public const string LibraryFolder = "library-folder";
      public const string SuitableDocuments = "suitable-documents";
      public const string DocumentClass = "document-class";
      public const string WorkingFolder = "working-folder";
      public const string DocumentsFolder = "documents-folder";
    }

    #endregion IDocumentStorage Members

    #region IServer Members

    string IServer.Version { get { return "2.5"; } }

    void IServer.Connect(IServerConnection c)
    {}

    void IServer.Configure(XPathNavigator navigator) {}


    #endregion IServer Members

    #region private implementation

    internal void Build(StorageSchema parser, XPathNavigator navigator)
    { 
      _root.BuildStructure(parser, navigator);
    }

    public Database Database { get { return _database; } }

    /// <summary>
    /// Change lists stage their files in subdirectories of tmp created here.
    /// </summary>
    public DirectoryInfo CreateWorkingFolder(string name)
    {
      return WorkingFolder.CreateSubdirectory(name);
    }

    void RegisterCuttingModule(IExternalModule module)
    {
      Guid moduleID = new Guid("30B0DFBA-BF54-41fb-956B-712DDB1F7520");
      Guid docClassID = new Guid("7E31AF23-24D0-4cd0-B739-7ADEFC56A8AC");
      string libraryFolderName = "Cutting";
      string docClassName = "Cutting-Ticket";
      // The class row is added and the registry saved only on the first bind. The library folder
      // is added on every bind, and AddLibrary ignores a directory name that is already present.
      Database.DocumentClassRow classRow = Database.DocumentClass.FindByID(docClassID);
      if (classRow == null)
      {
        classRow = Database.DocumentClass.NewDocumentClassRow();
        classRow.ID = docClassID;
        classRow.Name = docClassName;
        classRow.DisableRevisioning = true;
        classRow.ModuleID = moduleID;
        classRow.LibraryFolder = libraryFolderName;
        classRow.SetDescriptionNull();
        Database.DocumentClass.AddDocumentClassRow(classRow);
        SaveData();
      }


      if (!String.IsNullOrEmpty(libraryFolderName))
        ModulesFolder.AddLibrary(new ReferenceName(docClassName), libraryFolderName);
    }

    #endregion private implementation

    const string _databaseName = "registry.data";
    bool _running;

    DirectoryInfo _baseFolder;
    DirectoryInfo _workingFolder;
    DirectoryInfo _documentsFolder;

    RootFolder _root;
    DocumentFolder _modulesFolder;
    Dictionary<Guid, IExternalModule> _modules;

    VersionControl _versionControl;
    Database _database;
  }
}
