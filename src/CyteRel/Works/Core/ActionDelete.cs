/*
 * Removes a registered entity as a transactional action tree. The constructors reject an entity
 * that is not registered. Prepare walks the entity's own links: hard links cascade into a nested
 * delete of the target with an unlink beneath it, and soft links get a plain unlink. A document
 * delete is added unless storage is loading. Perform removes the entity from storage and the
 * registry, and Commit notifies the model and disposes the entity.
 */
using CyteRel.Works.Core.Properties;
using CyteRel.PDM;
using System;

namespace CyteRel.Works.Core
{
  internal sealed class ActionDelete : EntityAction
  {
    #region Constructors and Destructors

    public ActionDelete(Registrar registrar, IUnique entity)
      : base(registrar, entity)
    {
            if (!this.Registrar.IsRegistered(entity))
      {
        throw new ErrorException(Errors.IDUnregisteredError);
      }
    }

    public ActionDelete(Action parent, IUnique entity)
      : base(parent, entity)
    {
            if (!this.Registrar.IsRegistered(entity))
      {
        throw new ErrorException(Errors.IDUnregisteredError);
      }
    }

    #endregion

    #region Methods

    public override void Prepare()
    {  
            foreach (ILink referred in this.Registrar.GetLinks(Entity))
      {
        Action child = null;

        // Example: E holds a hard link to H and a soft link to S. This gives delete(H) with child
        // unlink(E→H), plus a direct unlink(E→S), so only H is removed with E.
        if (referred.Hard)
        {
          child = new ActionDelete(this, referred.Item);
          child.AppendChild(new ActionUnLink(child, Entity, referred));
          AppendChild(child);
        }
        else
        {
          AppendChild(new ActionUnLink(this, Entity, referred));
        }
      }

            if (Entity is IPdmRef && !this.Registrar.RegistrarStorage.Loading)
        AppendChild(new ActionDeleteDocument(this, (IPdmRef)Entity));

            // The modified flag is set during Prepare, before anything has been performed.
            this.Registrar.RegistrarStorage.IsModifyed = true;
    }

    public override void Perform()
    {
            // If any item still refers to the entity when it is performed, the whole delete fails
            // with LinkedItem.
            if (this.Registrar.IsReferred(Entity))
        throw new ErrorException(Errors.LinkedItem);

            this.Registrar.RegistrarStorage.RemoveEntity(this);
            this.Registrar.ExcludeEntity(Entity);
    }

    public override void Rollback()
    {
            this.Registrar.IncludeEntity(Entity);
    }

    public override void Commit()
    {
      if (Entity is ModelObject)
                ((Model)this.Registrar).OnDelMvObject((ModelObject)Entity);

      // The entity is disposed only at commit, after the model has been told, so a rolled-back
      // delete leaves it usable.
      var disposable = Entity as IDisposable;
      if (disposable != null)
        disposable.Dispose();
    }

    #endregion

    #region Properties

    public override string Name
    {
      get
      {
        return Messages.DeleteAction;
      }
    }

    protected override OperationOrder ExecuteOrder
    {
      get
      {
        return OperationOrder.ChildsParent;
      }
    }

    #endregion
  }
}
