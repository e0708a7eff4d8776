/*
 * Base modifier for structural materials. It adds the cover flag and three appearances to what
 * ManufacturingMaterialModifier handles, and Apply and ReadProperties call the base before
 * touching their own fields.
 */
namespace CyteRel.Works.Server
{
    using CyteRel.Works.Assets;
	using CyteRel.Render;
	using CyteRel.Works.Manufacturing;

    public abstract class StructuralMaterialModifier<T>
		: ManufacturingMaterialModifier where T : IBillet, CyteRel.Works.Core.IUnique
	{
        protected bool               _coverable = false;
        private   IAppearance        _coverage;
        private   IAppearance        _back;
        private   IAppearance        _edge;

        protected StructuralMaterialModifier() {}
        protected StructuralMaterialModifier(IStructuralMaterial material) : base(material)
        {
        }

        /// <summary>
        /// Only Coverable and SurfaceAppearance are written. BackAppearance and EdgeAppearance are
        /// held by the modifier but are never applied or read here.
        /// </summary>
        protected override void Apply(IManufacturingMaterial m)
		{
			base.Apply(m);

			StructuralMaterial<T> material = (StructuralMaterial<T>)m;

			material.Coverable         = _coverable;
			material.SurfaceAppearance = _coverage;
		}

		/// <summary>
		/// Mirrors Apply, so the cover flag and surface appearance make a round trip through the
		/// modifier.
		/// </summary>
		protected override void ReadProperties(IManufacturingMaterial m)
		{
			base.ReadProperties(m);

			StructuralMaterial<T> material = (StructuralMaterial<T>)m;

			_coverable = material.Coverable;
			_coverage  = material.SurfaceAppearance;
		}

        public bool Coverable
        {
            get { return _coverable; }
            set { _coverable = value; }
        }

        public IAppearance SurfaceAppearance
        {
            get { return _coverage; }
            set { _coverage = value; }
        }
        public IAppearance BackAppearance
        {
            get { return _back; }
            set { _back = value; }
        }
        public IAppearance EdgeAppearance
        {
            get { return _edge; }
            set { _edge = value; }
        }
    }
}
