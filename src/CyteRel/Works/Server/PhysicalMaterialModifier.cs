/*
 * Keeps editable copies of a physical material's settings and writes them into a material through
 * Apply or Modify. The constructors either read the settings from an existing material, directly
 * or by id through a user context, or start empty for PhysicalMaterialBuilder, which works on the
 * protected fields.
 */
using System;
using CyteRel.Render;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// Contains functionality that is needed for editing physical materials
    /// </summary>
    public class PhysicalMaterialModifier : IModifier
    {
        /// <summary>
        /// Builder start state: no name, not isotropic, no face appearance, and a density from
        /// MeasureSystem.Density.CreateDefault(1).
        /// </summary>
        internal PhysicalMaterialModifier()
        {
            _name = null;
            _isotropic = false;
            _density = MeasureSystem.Density.CreateDefault(1);
            _faceAppearance = null;
        }
        public PhysicalMaterialModifier(IUserContext context, Guid id)
        {

            // Reads the settings from the material the context returns for the id.
            PhysicalMaterial material = context.GetObject<PhysicalMaterial>(id);
            this.Isotropic = material.Isotropic;
            this.Density = material.Density;
            this.FaceAppearance = material.FaceAppearance;
            this._name = material.Name;
            this._composite = material.Composite;
        }
        public PhysicalMaterialModifier(PhysicalMaterial pm)
        {

            this.FaceAppearance = pm.FaceAppearance;
            this.Composite = pm.Composite;
            this.Density = pm.Density;
            this.Isotropic = pm.Isotropic;
            this.Name = pm.Name;
        }
        internal void Apply(PhysicalMaterial material)
        {
            // The name check comes before any assignment, so a failing call leaves the material
            // unchanged. The name is set last.
            if (string.IsNullOrEmpty(_name))
            {
                throw new ErrorException("Can not change material name to empty string.");
            }
            material.Composite = _composite;
            material.Isotropic = this.Isotropic;
            material.Density = this.Density;
            material.FaceAppearance = this.FaceAppearance;
            material.SetName(_name);
        }

        #region Members

        protected string _name;
        protected bool _isotropic;
        protected bool _composite;
        protected MeasuredValue _density;
        protected IAppearance _faceAppearance;

        #endregion

        #region Properties

        /// <summary>
        /// The name of physical material
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Isotropic property
        /// </summary>
        public bool Isotropic
        {
            get { return _isotropic; }
            set { _isotropic = value; }
        }
        public bool Composite
        {
            get { return _composite; }
            set { _composite = value; }
        }
        public MeasuredValue Density
        {
            get { return _density; }
            set { _density = value; }
        }
        public IAppearance FaceAppearance
        {
            get { return _faceAppearance; }
            set { _faceAppearance = value; }
        }

        #endregion


        #region IModify Members

        /// <summary>
        /// Only PhysicalMaterial items are accepted; others throw InvalidCastException at the cast.
        /// </summary>
        public void Modify(IModifiable item)
        {
            this.Apply((PhysicalMaterial)item);
        }

        #endregion
    }
}
