/*
 * Applies an IModifier to a registered entity through a clone. Prepare copies the entity, modifies
 * the copy and verifies it. It then compares the copy's referred links with the current ones,
 * adding link, unlink or cascading delete children, plus document-modify children. Perform copies
 * the clone's content into the live entity and writes it to storage. Commit refreshes views and
 * disposes the clone.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core.Properties;
using CyteRel.PDM;

namespace CyteRel.Works.Core
{
  internal sealed class ActionModify : EntityAction
  {
    #region Private Fields

    private IModifier _modifier;

    /// <summary>
    /// _editObject is the live registered entity and _tmpObject is its modified clone. Both are set
    /// in Prepare, which must run before Perform or Commit.
    /// </summary>
    private IModifiable _editObject;

    private IModifiable _tmpObject;

    #endregion

    #region Constructors and Destructors

    public ActionModify(Registrar registrar, Guid id, IModifier modifier)
      : base(registrar, id)
    {
            if (!this.Registrar.IsRegistered(Entity))
      {
        throw new ErrorException(Errors.IDUnregisteredError);
      }
      if (modifier == null)
      {
        throw new ArgumentNullException("modifier");
      }

      _modifier = modifier;
    }

    #endregion

    #region Methods

    public override void Prepare()
    {
      if (!(Entity is IModifiable))
      {
        throw new ErrorException("Can not modify object that doesn not implement IModifiable interface.");
      }

      _editObject = (IModifiable)Entity;
      _tmpObject = (IModifiable)_editObject.Clone();

      // The modifier only ever touches the clone, so a failure before Perform leaves the live
      // entity unchanged.
      _modifier.Modify(_tmpObject);

      // An edit that changes nothing raises a MessageException flagged not to log.
      // Registrar.PerformAction swallows it and returns false.
      if (_tmpObject.Equals(_editObject))
        throw new MessageException(Messages.EmptyAction, false);

        this.Registrar.RegistrarStorage.IsModifyed = true;

      if (_tmpObject is IVerifiable)
        ((IVerifiable)_tmpObject).Verify(this.Registrar);

      if (_editObject is IReferring)
      {
        List<Link> current = this.Registrar.GetReferredItems(_editObject);
        List<Link> editor = this.Registrar.GetReferredItems(_tmpObject);
        List<Link> erase = new List<Link>();

        // BinarySearch needs a sorted list, and List.Sort without a comparer requires Link to be
        // comparable.
        editor.Sort();

        // Matched links are removed from editor. Whatever remains in editor is new, and unmatched
        // current links go to erase. Example: current {A,B} and edited {B,C}: A goes to erase, B
        // is matched and removed, and editor ends as {C}.
        for (Int32 i = 0; i < current.Count; i++)
        {
          Int32 k = editor.BinarySearch(current[i]);

          if (k >= 0)
          {
            editor.RemoveAt(k);
            editor.Sort();
          }
          else
          {
            erase.Add(current[i]);
          }
        }

        for (Int32 i = 0; i < editor.Count; i++)
        {
          ActionCreate.LinkInternal(this, editor[i]);
        }

        // Dropped hard links delete their target as well as unlinking it, just as
        // ActionDelete.Prepare does. Soft links are only unlinked.
        for (Int32 i = 0; i < erase.Count; i++)
        {
          if (erase[i].Hard)
          {
            Action child = new ActionDelete(this, erase[i].Item);
            child.AppendChild(new ActionUnLink(child, Entity, erase[i]));
            AppendChild(child);
          }
          else
          {
            AppendChild(new ActionUnLink(this, Entity, erase[i]));
          }
        }

        // Links that are not new after the diff (B in the example above) whose item is a document
        // reference get a document-modify child. New links such as C are skipped.
        List<Link> links = this.Registrar.GetReferredItems(_tmpObject);

        for (Int32 i = 0; i < links.Count; i++)
        {
          if ((editor.BinarySearch(links[i]) < 0) && (links[i].Item is IPdmRef) && !this.Registrar.RegistrarStorage.Loading)
          {
            AppendChild(new ActionModifyDocument(this, (IPdmRef)links[i].Item));
          }
        }
      }

      if ((Entity is IPdmRef) && !this.Registrar.RegistrarStorage.Loading)
        AppendChild(new ActionModifyDocument(this, (IPdmRef)Entity));
    }


    /// <summary>
    /// Constraints are checked on the live object after its content has been replaced, and before
    /// storage is written.
    /// </summary>
    public override void Perform()
    {
      _editObject.ReplaceContent(_tmpObject);
            this.Registrar.CheckConstraints(_editObject);
            this.Registrar.RegistrarStorage.ModifyEntity(this);
    }
    
    public override void Rollback()
    {
        _editObject.ReplaceContent(_tmpObject);
    }

    public override void Commit()
    {
            this.Registrar.UpdateViews(_editObject);

      var disposable = _tmpObject as IDisposable;
      if (disposable != null)
        disposable.Dispose();
    }

    #endregion

    #region Properties

    protected override OperationOrder ExecuteOrder
    {
      get
      {
        return OperationOrder.ParentChilds;
      }
    }

    public override string Name
    {
      get { return Messages.ModifyAction; }
    }

    #endregion
  }
}
