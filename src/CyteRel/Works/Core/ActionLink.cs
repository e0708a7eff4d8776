/*
 * Records a link from a referring entity to a referred item. The constructor rejects a self-link.
 * Prepare requires both ends to be registered and the pair not yet linked. Perform links them in
 * the registrar, and Rollback unlinks them.
 */
using CyteRel.Works.Core.Properties;

namespace CyteRel.Works.Core
{
  internal sealed class ActionLink : Action
  {
    #region Private Fields

    private IUnique _referring;

    private Link _referred;

    #endregion

    #region Constructors and Destructors

    public ActionLink(Action parent, IUnique referring, Link referred)
      : base(parent)
    {
      // Both IDs are compared, so referred.Item must already be set when the action is built.
      if (referring.ID == referred.Item.ID)
      {
        throw new ErrorException(Errors.SelfLinkError);
      }

      _referred = referred;
      _referring = referring;
    }
    
    #endregion

    #region Methods

    /// <summary>
    /// The checks run in Prepare rather than the constructor because LinkInternal builds this
    /// action under a create for a target that is not yet registered.
    /// </summary>
    public override void Prepare()
    {
            if (!this.Registrar.IsRegistered(_referred.Item.ID))
      {
        throw new ErrorException(ErrorString(Errors.IDUnregisteredError, _referred.Item));
      }
      
            if (!this.Registrar.IsRegistered(_referring))
      {
        throw new ErrorException(ErrorString(Errors.IDUnregisteredError, _referring));
      }

            // IsLinked is queried by the referred ItemID, so a second link to the same item is
            // rejected even if it comes from a different Link object.
            if (this.Registrar.IsLinked(_referring, _referred.ItemID))
      {
        throw new ErrorException(ErrorString(Errors.AlreadyLinkedError, _referred.Item));
      }
    }

    public override void Perform()
    {
      this.Registrar.Link(_referring, _referred);
    }

    public override void Rollback()
    {
            this.Registrar.UnLink(_referring, _referred.Item);
    }

    #endregion

    #region Properties

    public override string Name
    {
      get { return Messages.LinkAction; }
    }

    protected override OperationOrder ExecuteOrder
    {
      get
      {
        return OperationOrder.ParentChilds;
      }
    }

    #endregion
  }
}
