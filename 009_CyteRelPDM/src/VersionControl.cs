using System;
using System.Security.Cryptography;
using System.Collections.Generic;

using WC = CyteRel.Works.Core;
using WCC = CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
  internal partial class VersionControl
  {
    #region Lists
    /// <summary>
    /// Lists are kept in the map until fixed or dropped.
    /// </summary>
    internal IChangeList BeginChangeList()
    {
      ChangeList list = new ChangeList(this);
      _changeListMap[list.ID] = list;
      return list;
    }

    internal void ExecuteChangeList(IChangeList list)
    {
      ChangeList vcList = (ChangeList)list;
      vcList.Execute();
    }

    /// <summary>
    /// The list leaves the map after Fix, so a list cannot be fixed twice through this object.
    /// </summary>
    internal void FixChangeList(IChangeList list, string saveTaskFilename, List<string> taskMaterials)
    {
      ChangeList vcList = (ChangeList)list;
      vcList.Fix(saveTaskFilename, taskMaterials);
      DeleteChangeList(vcList.ID);
    }

    internal void DropChangeList(IChangeList list)
    {
      ChangeList vcList = (ChangeList)list;
      vcList.Drop();
      DeleteChangeList(vcList.ID);
    }
    #endregion Lists

    #region Actions
    /// <summary>
    /// Deletes must use DeleteDocumentAction, since they act on the entity's registered links
    /// rather than a document set.
    /// </summary>
    internal void EnlistDocumentAction(IChangeList list, Guid documentedEntityGuid, IEnumerable<IDocument> documents, EnlistAction action)
    {
      if (action == EnlistAction.DeleteDocument)
        throw new InvalidOperationException("Deleting documents requires different interface");
      ChangeList localList = (ChangeList)list;
      localList.AddOperation(documentedEntityGuid, documents, action);
    }

    internal void DeleteDocumentAction(IChangeList list, Guid docEntityID)
    {
      ChangeList localList = (ChangeList)list;
      localList.AddOperation(docEntityID, EnlistAction.DeleteDocument);
    }
    #endregion
  }
}
