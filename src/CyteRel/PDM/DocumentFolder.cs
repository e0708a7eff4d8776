/*
 * Folders of the document depot tree. A folder either maps to a real directory or is virtual and
 * uses its parent's directory. Libraries are real child folders, found and deduplicated by
 * directory name. GetDepotPath walks up to the storage root to produce the relative path that
 * IOAdapter mirrors inside a change list's working folder.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.XPath;
using System.Collections.Generic;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;


namespace CyteRel.PDM
{
  class DocumentFolder : CatalogueFolder
  {
    public DocumentFolder(CatalogueFolder parent, Name name) : base(parent, name)
    {}

    public DocumentFolder(DocumentFolder parent, Name name, string directory) : this(parent, name)
    {
      _directory = new DirectoryInfo(Path.Combine(parent.GetDirectory().FullName, directory));
      IOUtil.EnsureExists(_directory, false);
    }

    public bool IsVirtual { get { return _directory == null; } }

    public DocumentFolder FindLibrary(string name)
    {
      for (LinkedListNode<CatalogueFolder> it = _folders.First; it != null; it = it.Next)
      {
        DocumentFolder child = (DocumentFolder)it.Value;
        if (child._directory.Name == name)
          return child;
      }
      throw new ArgumentException("Can not find library: " + name);
    }

    public void AddLibrary(Name name, string directory)
    {
      for (LinkedListNode<CatalogueFolder> it = _folders.First; it != null; it = it.Next)
      {
        if (((DocumentFolder)it.Value)._directory.Name == directory)
          return;
      }
      _folders.AddLast(new DocumentFolder(this, name, directory));
    }

    public string GetDepotPath()
    {
      StringBuilder sb = new StringBuilder();
      // Prepends each real directory name up to the root, so a library "Cutting" under "modules"
      // yields "modules\Cutting\" with a trailing separator; virtual folders add nothing.
      for (DocumentFolder folder = this; !DocumentStorage.IsRoot(folder); folder = (DocumentFolder)folder.Parent)
      {
        if (!folder.IsVirtual)
        {
          sb.Insert(0, Path.DirectorySeparatorChar);
          sb.Insert(0, folder._directory.Name);
        }
      }
      return sb.ToString();
    }

    public virtual DirectoryInfo GetDirectory()
    {
      // Virtual folders resolve through their parents until a real folder or the root is reached;
      // the root's override returns the depot folder.
      if (IsVirtual)
        return ((DocumentFolder)_parent).GetDirectory();
      return _directory;
    }


    protected override CatalogueFolder CreateSubfolder(CatalogueFolder parent, Name name)
    {
      return new DocumentFolder(parent, name);
    }

    public override void BuildStructure(SchemaParser parser, XPathNavigator navigator)
    {
      base.BuildStructure(parser, navigator);
    }

    DirectoryInfo _directory;
  }
}
