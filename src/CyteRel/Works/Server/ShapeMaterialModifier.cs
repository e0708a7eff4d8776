/*
 * Holds separate copies of a shape material's settings for editing. ReadProperties fills them from
 * a material, callers change them through the properties, and Apply writes them back. Both methods
 * first let StructuralMaterialModifier and its base handle their share and then cast to
 * ShapeMaterial, so a different material type throws InvalidCastException. ShapeMaterialBuilder
 * reuses the same fields to create and fill a new ShapeMaterial.
 */
namespace CyteRel.Works.Server
{
    using System;
    using CyteRel.Works.Assets;
	using CyteRel.Works.Core;
    using CyteRel.Works.Core.Measures;
	using CyteRel.Works.Communication;
	using CyteRel.Works.Manufacturing;

    public class ShapeMaterialModifier : StructuralMaterialModifier<IShapeBillet>, IModifier
	{
        protected ShapeMaterialModifier() {}
        internal ShapeMaterialModifier(IShapeMaterial material) : 
                base((ShapeMaterial)material){}
                
		public ShapeMaterialModifier(IUserContext context, Guid id) : 
                base(context.GetObject<ShapeMaterial>(id) as IStructuralMaterial){}
                
		protected override void Apply(IManufacturingMaterial manufactureingMaterial)
		{
			base.Apply(manufactureingMaterial);

			ShapeMaterial material = (ShapeMaterial)manufactureingMaterial;

			material.Thickness      = _thickness;
            material.IgnoreThickness= _ignoreThickness;
            material.ThicknessInName= _thicknessInName;
			material.ScrapLength    = _scrapLength;
			material.Width          = _width;
			material.Flexible       = _flexible;
			material.Shape          = _shape;
			material.mappingName    = _mappingName;
		}

		/// <summary>
		/// Also copies Overdraft, which Apply does not write back, so a value set in _overdraft
		/// stays in the modifier.
		/// </summary>
		protected override void ReadProperties(IManufacturingMaterial manufactureingMaterial)
		{
			base.ReadProperties(manufactureingMaterial);

			ShapeMaterial material = (ShapeMaterial)manufactureingMaterial;

			_thickness       = material.Thickness;
            _ignoreThickness = material.IgnoreThickness;
            _thicknessInName = material.ThicknessInName;
            _scrapLength     = material.ScrapLength;
			_width           = material.Width;
			_flexible        = material.Flexible;
			_shape           = material.Shape;
            _mappingName     = material.mappingName;
            _overdraft       = material.Overdraft;
		}

        #region IModifier interface

        public bool IgnoreThickness
        {
            get { return _ignoreThickness; }
            set { _ignoreThickness = value; }
        }

        public bool ThicknessInName
        {
            get { return _thicknessInName; }
            set { _thicknessInName = value; }
        }

        public MeasuredValue Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        public MeasuredValue Width
        {
            get { return  _width; }
            set {  _width = value; }
        }

        public bool Flexible
        {
            get { return _flexible; }
            set { _flexible = value; }
        }

        public IShapeContour Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        public LinearDimension ScrapLength
        {
            get { return _scrapLength; }
            set { _scrapLength = value; }
        }

        public string MappingName
        {
            get { return _mappingName; }
            set { _mappingName = value; }
        }

		#endregion


        #region Modifying properties
        protected bool _ignoreThickness;
        protected  bool _thicknessInName;
        protected MeasuredValue _thickness;
        private   MeasuredValue _width;
        protected bool _flexible;
        private   IShapeContour _shape;
        protected LinearDimension    _scrapLength;
        public    double _overdraft;

        #endregion
        private string _mappingName = string.Empty;
	}

	public sealed class ShapeMaterialBuilder : ShapeMaterialModifier, IEntityCreator
	{
        public ShapeMaterialBuilder() {}

        public IUnique NewEntity()
		{
            // A body material is required because the new material takes its name from it.
            if(BodyMaterial == null)
                throw new ErrorException("NOLOC:Empty body material");

            // Created with a fresh Guid. Apply then copies the modifier's values in, overwriting
            // what the constructor set.
            ShapeMaterial material =
                        new ShapeMaterial(Manufacturer,
                                          BodyMaterial.Name,
                                          Guid.NewGuid());
			Apply(material);
			return material;
		}

        /// <summary>
        /// Resets the builder for a new material. The cover flag, thickness flags, scrap length and
        /// thickness go to their defaults, and the inherited properties are cleared. Width,
        /// flexibility, contour and overdraft keep whatever they held.
        /// </summary>
        public void InitDefault()
        {
            _coverable           = false;
            _ignoreThickness     = false;
            _thicknessInName     = true;
            // Zero millimeters here, whereas ShapeMaterial's own constructors start from
            // LinearDimension.Empty.
            _scrapLength         = new LinearDimension(0, MeasureSystem.Millimeter);
            _thickness           = MeasureSystem.Length.CreateDefault(0);

            BodyMaterial         = null;
            Coverable            = false;
            Description          = string.Empty;
            Manufacturer         = null;
            MaterialSymbol       = new MaterialSymbol();
			MappingName          = string.Empty;
        }
	}

}
