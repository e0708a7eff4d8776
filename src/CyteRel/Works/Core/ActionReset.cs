/*
 * Resets a registered modifiable entity in storage as a transactional action. The constructor
 * requires the ID to be registered. Prepare requires the entity to be IModifiable. Perform checks
 * the entity's constraint attributes and passes the action to the storage reset. Rollback does
 * nothing at the registry level.
 */
using System;
using CyteRel.Works.Core.Properties;

namespace CyteRel.Works.Core{

  internal sealed class ActionReset : EntityAction
  {
    #region Private Fields

    private IModifiable _editObject;

    #endregion

    #region Constructors and Destructors

    public ActionReset(Registrar registrar, Guid id)
      : base(registrar, id)
    {
            if (!this.Registrar.IsRegistered(Entity))
      {
        throw new ErrorException(Errors.IDUnregisteredError);
      }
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
    }
    
    /// <summary>
    /// Storage.ResetEntity throws unless this action belongs to the transaction currently open on
    /// storage.
    /// </summary>
    public override void Perform()
    {
            this.Registrar.CheckConstraints(_editObject);
            this.Registrar.RegistrarStorage.ResetEntity(this);
    }
    
    public override void Rollback()
    {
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
