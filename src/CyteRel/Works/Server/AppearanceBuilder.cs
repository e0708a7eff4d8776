/*
 * Creates new Appearance entities from the values collected in its AppearanceModifier base, and
 * supplies one shared default appearance. A caller sets the name, or calls InitDefault, along with
 * other properties; NewEntity then makes an appearance with a fresh Guid and writes the collected
 * values into it through Apply.
 */
using CyteRel.Render;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Server.Properties;
using System;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// Contains functionality that is needed for creation appearances
    /// </summary>
    public sealed class AppearanceBuilder : AppearanceModifier, IEntityCreator
    {
        /// <summary>
        /// Created once by the static constructor with a fixed Guid, so every caller of
        /// DefaultAppearance gets the same instance.
        /// </summary>
        static readonly IAppearance _defaultAppearance;

        public AppearanceBuilder()
        {
        }
        #region IModify Members

        /// <summary>
        /// Returns null rather than throwing when no name is set. The constructor does not call
        /// InitDefault, so a new builder yields null until a name is given.
        /// </summary>
        public IUnique NewEntity()
        {
            if (String.IsNullOrEmpty(this._name))
                return null;
            Appearance app = new Appearance(this._name, Guid.NewGuid());
            this.Apply(app);
            return app;
        }
        /// <summary>
        /// Only wraps the given id under an empty name; unlike NewEntity(), no builder values are
        /// applied.
        /// </summary>
        public IUnique NewEntity(Guid entity)
        {
            return new Appearance(string.Empty, entity);
        }
        public void InitDefault()
        {
            if (String.IsNullOrEmpty(this._name))
            {
                this._name = Strings.AppearanceDefaultName;
            }
            this.Isotropic = false;
            this.Category = String.Empty;
        }

        static AppearanceBuilder()
        {
            _defaultAppearance = new Appearance(Strings.AppearanceDefaultName, new Guid("6D6901B4-3E24-4333-8943-89AEDE66DBE8"));
        }
        static internal IAppearance DefaultAppearance
        {
            get { return _defaultAppearance; }
        }
        #endregion
    }
}
