/*
 * Registers a new entity as one transactional action tree. The constructor rejects an entity that
 * is already registered. Prepare runs the constraint attributes and the entity's own verification,
 * then adds child actions for each referred link and, outside loading, for its document. Perform
 * writes the entity through the registrar's storage and adds it to the registry, and Commit marks
 * the action committed and notifies the model. LinkInternal is shared with ActionModify, which
 * uses it to add new links the same way.
 */
using System;
using CyteRel.Works.Core.Properties;
using CyteRel.PDM;

namespace CyteRel.Works.Core
{
    internal sealed class ActionCreate : EntityAction
    {
        #region Constructors and Destructors

        public ActionCreate(Registrar registrar, IUnique entity) : base(registrar, entity)
        {
            if (this.Registrar.IsRegistered(entity))
            {
                throw new ErrorException(Errors.IDRegisteredError);
            }
        }

        #endregion

        /// <summary>
        /// Used by LinkInternal to create a referred item as a child of an existing action. It
        /// applies the same check against an already registered entity.
        /// </summary>
        ActionCreate(Action parent, IUnique entity) : base(parent, entity)
        {
            if (this.Registrar.IsRegistered(entity))
            {
                throw new ErrorException(Errors.IDRegisteredError);
            }
        }

        #region Methods

        public override void Prepare()
        {
          this.Registrar.CheckConstraints(Entity);

          if (Entity is IVerifiable)
                ((IVerifiable)Entity).Verify(this.Registrar);

          // Referred links come back from Registrar.GetReferredItems with their references already
          // resolved.
          if (Entity is IReferring)
          {
              var links = this.Registrar.GetReferredItems(Entity);

            for (int i = 0; i < links.Count; i++)
              LinkInternal(this, links[i]);
      }

          // No document is enlisted while storage is in its loading or creating phase.
          if (Entity is IPdmRef && !this.Registrar.RegistrarStorage.Loading)
            AppendChild(new ActionSaveDocument(this,(IPdmRef)Entity));
        }
        
        /// <summary>
        /// Builds the child action for one link held by action.Entity. The link's Item must be set,
        /// otherwise an ArgumentNullException is thrown.
        /// </summary>
        public static void LinkInternal(EntityAction action, Link referring)
        {
      if (referring.Item == null)
        throw new ArgumentNullException("Hard-linked items can not be null referenced.");

      Action link = null;

            // Example: entity A refers to an unregistered B, so A gets a child create(B), and
            // create(B) gets a child link(A→B). If B is already registered, the reference is
            // resolved and the link becomes a direct child of A.
            if (!action.Registrar.IsRegistered(referring.Item.ID))
            {
                link = new ActionCreate(action, referring.Item);
                link.AppendChild(new ActionLink(link, action.Entity, referring));
            }
            else
            {
        referring.ResolveReference(action.Registrar);
                link = new ActionLink(action, action.Entity, referring);
            }

            if (link != null)
                action.AppendChild(link);
        }

        public override void Perform()
        {
            this.Registrar.RegistrarStorage.CreateEntity(this);
            this.Registrar.IncludeEntity(Entity);
        }

        public override void Rollback()
        {
            this.Registrar.ExcludeEntity(Entity);
        }

        public override void Commit()
        {
            _state = State.Committed;

            // The cast to Model throws if a ModelObject is registered through a Registrar that is
            // not a Model.
            if (Entity is ModelObject)
                ((Model)this.Registrar).OnAddMvObject((ModelObject)Entity, true);
        }

        #endregion

        #region Properties

        public override string Name
        {
            get
            {
                return Messages.CreateAction;
            }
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
