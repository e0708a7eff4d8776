/*
 * Binds an action to one entity, given directly or looked up by id through the registrar; only the
 * protected constructor creates a child action under a parent.
 */
using System;

using CyteRel.PDM;

namespace CyteRel.Works.Core
{
    abstract class EntityAction : Action
    {
        IUnique _entity;

        public EntityAction(Registrar registrar, IUnique entity)
            : base(registrar)
        {
            _entity = entity;
        }

        /// <summary>
        /// The lookup works here because the base constructor has already stored the registrar.
        /// </summary>
        public EntityAction(Registrar registrar, Guid id)
            : base(registrar)
        {
            _entity = Registrar.GetObject<IUnique>(id);
        }

        protected EntityAction(Action parent, IUnique entity)
            : base(parent)
        {
            _entity = entity;
        }

        public IUnique Entity { get { return _entity; } }
    }
}
