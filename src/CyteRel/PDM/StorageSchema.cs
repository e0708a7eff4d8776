/*
 * Reads a module's configuration document to shape the document storage. The navigator starts at
 * the "storage" element, document-folder children become catalogue folders through
 * DocumentStorage.Build, and document classes become registry rows.
 */
using System;
using System.Xml.XPath;

using CyteRel.PDM.Properties;
using WCC = CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core;
using CyteRel.PDM.History;

namespace CyteRel.PDM
{
  class StorageSchema : CyteRel.Works.Core.Catalogue.SchemaParser
  {
    public StorageSchema(DocumentStorage storage, IExternalModule module) : base(module.ConfigurationDocument)
    {
      _storage = storage;
      _module = module;
      // Every later selection through this navigator is relative to this element.
      _navigator.MoveToChild("storage", DocumentStorage.Schema.Namespace);
    }

    protected internal override XPathNodeIterator SelectFolders(XPathNavigator navigator)
    {
      return navigator.SelectChildren(DocumentStorage.Schema.DocumentFolder, DocumentStorage.Schema.Namespace);
    }

    public void Build(DocumentStorage storage)
    {
      storage.Build(this, _navigator);
    }

    private void BuildDocumentClasses()
    {
      _navigator.MoveToRoot();
      _navigator.MoveToChild(DocumentStorage.Schema.DocumentClass, DocumentStorage.Schema.Namespace);
      // Each element child of the document-class element is one class definition.
      XPathNodeIterator it = _navigator.SelectChildren(XPathNodeType.Element);
      while (it.MoveNext())
      {
        XPathNavigator nav = it.Current;
        Name name = ParseName(nav);
        Guid id = ParseGuid(nav);
        string bDisableRevisioning = nav.GetAttribute("disable-revisioning", DocumentStorage.Schema.Namespace);
        Guid processorID = ParseGuid(nav.SelectSingleNode("document-processor"));
        Database.DocumentClassRow docClassRow = _storage.Database.DocumentClass.FindByID(id);

        // Only new class IDs get a row; an existing row keeps its stored name and flags.
        if (docClassRow == null)
        {
          docClassRow = _storage.Database.DocumentClass.NewDocumentClassRow();
          docClassRow.ID = id;
          docClassRow.Name = name.GetName(_module);
          // The attribute must read true or false in any letter case; otherwise bool.Parse throws.
          docClassRow.DisableRevisioning = bool.Parse(bDisableRevisioning.ToLower());
          docClassRow.SetDescriptionNull();
          _storage.Database.DocumentClass.AddDocumentClassRow(docClassRow);
        }
      }
    }

    private DocumentStorage _storage;
    private IExternalModule _module;
  }
}
