/*
 * Abstract base for editing manufacturing materials. The constructor that takes a material reads
 * its values into private fields through ReadProperties, callers change them through the
 * properties, and Apply, reached through Modify, writes them into a target material. Derived
 * classes extend both steps by overriding ReadProperties and Apply.
 */
using System.Drawing;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// Contains functionality required for editing manufacturing materials
    /// </summary>
    public abstract class ManufacturingMaterialModifier : IModifier
    {
        private readonly IManufacturingMaterial _material;
        public IManufacturingMaterial Material
        {
            get
            {
                return this._material;
            }
        }
        /// <summary>
        /// Leaves every field at its default, with Material null, for derived classes that start
        /// from nothing.
        /// </summary>
        protected ManufacturingMaterialModifier()
        {
            _material = null;
        }
        protected ManufacturingMaterialModifier(IManufacturingMaterial material)
        {
            _material = material;
            // A zero default density is set first, and the base ReadProperties then replaces it
            // with the material's CompositeDensity. ReadProperties is virtual and runs inside this
            // constructor, so an override executes before the derived constructor body.
            _density = MeasureSystem.Density.CreateDefault(0);

            this.ReadProperties(material);
        }
        protected virtual void Apply(IManufacturingMaterial m)
        {
            // The target must be the concrete ManufacturingMaterial class. The symbol is cloned so
            // the target gets its own copy, and density is written only when the body material is
            // composite, so _bodyMaterial and _materialSymbol must be non-null.
            ManufacturingMaterial mm = (ManufacturingMaterial)m;
            mm.PhysicalMaterial = _bodyMaterial;
            mm.ColorCode = _colorCode;
            mm.SetName(_name);
            mm.Description = _description;
            mm.Symbol = (MaterialSymbol)_materialSymbol.Clone();
            mm.Manufacturer = this.Manufacturer;
            if (_bodyMaterial.Composite)
            {
                mm.CompositeDensity = _density;
            }
        }

        protected virtual void ReadProperties(IManufacturingMaterial m)
        {
            ManufacturingMaterial mm = (ManufacturingMaterial)m;
            this._bodyMaterial = mm.PhysicalMaterial;
            this._colorCode = mm.ColorCode;
            this._name = mm.Name;
            this._description = mm.Description;
            this._materialSymbol = (MaterialSymbol)mm.Symbol.Clone();
            this._density = mm.CompositeDensity;
            // The manufacturer must be the concrete Manufacturer class or null; other
            // implementations throw InvalidCastException.
            this._manufacturer = (Manufacturer)m.Manufacturer;
        }

        #region IModify Members

        public void Modify(IModifiable item)
        {
            this.Apply((IManufacturingMaterial)item);
        }

        #endregion


        #region Members
        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private Color _colorCode;

        public Color ColorCode
        {
            get { return _colorCode; }
            set { _colorCode = value; }
        }

        private MeasuredValue _density;

        public MeasuredValue Density
        {
            get { return _density; }
            set { _density = value; }
        }
        private IPhysicalMaterial _bodyMaterial;

        public IPhysicalMaterial BodyMaterial
        {
            get { return _bodyMaterial; }
            set { _bodyMaterial = value; }
        }
        private ISymbolCode _materialSymbol;

        public ISymbolCode MaterialSymbol
        {
            get { return _materialSymbol; }
            set { _materialSymbol = value; }
        }
        private IManufacturer _manufacturer;
        public IManufacturer Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }
        #endregion
    }
}
