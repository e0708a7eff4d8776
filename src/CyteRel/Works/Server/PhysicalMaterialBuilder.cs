/*
 * Builds physical materials from the values held in its PhysicalMaterialModifier base, falling
 * back to the shared default appearance when none was set.
 */
using System;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// This class is to build physical materials
    /// </summary>
    public sealed class PhysicalMaterialBuilder : PhysicalMaterialModifier, IEntityCreator
    {
        internal readonly Guid _id;
        public PhysicalMaterialBuilder(Guid id)
        {
            _id = id;
        }
        public PhysicalMaterialBuilder()
        {
            this._id = Guid.Empty;
        }
        public IUnique NewEntity()
        {
            // Returns null before reaching Apply, which would throw on an empty name.
            if (string.IsNullOrEmpty(this._name))
                return null;
            if (_faceAppearance == null)
            {
                _faceAppearance = AppearanceBuilder.DefaultAppearance;
            }
            // Example: a builder made with a given Guid gives every material from NewEntity that
            // id, while one made with the parameterless constructor gets a new Guid on each call.
            Guid id = _id != Guid.Empty ? _id : Guid.NewGuid();
            PhysicalMaterial pm = new PhysicalMaterial(_name, id);
            this.Apply(pm);
            return pm;

        }
        public void InitDefault()
        {
            if (string.IsNullOrEmpty(_name)) _name = Strings.PhysicalMaterialDefaultName;
            if (_faceAppearance == null)
            {
                _faceAppearance = AppearanceBuilder.DefaultAppearance;
            }
        }

    }
}
