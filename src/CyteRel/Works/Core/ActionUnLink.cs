/*
 * Removes one link between a referring entity and a referred item, as a child of a delete or
 * modify. The constructor rejects a self-link and requires both ends to be registered. Prepare
 * requires the link to exist and marks storage as modified. Perform unlinks in the registrar,
 * Rollback relinks, and each step records the action's state.
 */
using CyteRel.Works.Core.Properties;

namespace CyteRel.Works.Core
{

  internal sealed class ActionUnLink : Action
  {
    #region Private Fields

    private IUnique _referring;

    private ILink _referred;

    #endregion

    #region Constructors and Destructors

    public ActionUnLink(Action parent, IUnique referring, ILink referred)
      : base(parent)
    {
            if (referring.ID == referred.Item.ID)
        throw new ErrorException(ErrorString(Errors.SelfLinkError, referred.Item));
      
            // Registration is checked at construction, while the target is still registered. A
            // sibling or parent delete in the same tree may exclude it later.
            if (!this.Registrar.IsRegistered(referred.Item))
        throw new ErrorException(ErrorString(Errors.IDUnregisteredError, referred.Item));

            if (!this.Registrar.IsRegistered(referring))
        throw new ErrorException(ErrorString(Errors.IDUnregisteredError, referring));

      _referred = referred;
      _referring = referring;
    }
   
    #endregion

    #region Methods

    public override void Prepare()
    {
            // This check runs at Prepare, so a link already removed by another unlink in the tree
            // fails with AlreadyUnlinkedError.
            if (!this.Registrar.IsLinked(_referring, _referred.ItemID))
                throw new ErrorException(ErrorString(Errors.AlreadyUnlinkedError, _referred.Item));

      _state = State.Prepared;
            this.Registrar.RegistrarStorage.IsModifyed = true;
    }

    public override void Perform()
    {
            this.Registrar.UnLink(_referring, _referred.Item);
      _state = State.Performed;
    }

    public override void Rollback()
    {
            this.Registrar.Link(_referring, _referred); 
      _state = State.Cancelled;
    }

    public override void Commit()
    {
      _state = State.Committed;
    }

    #endregion

    #region Properties

    public override string Name
    {
      get { return Messages.UnlinkAction; }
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
