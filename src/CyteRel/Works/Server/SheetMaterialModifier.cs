/*
 * Extends the structural material modifier with sheet-only settings: thickness, whether thickness
 * is ignored, scrap size, a mapping name, and back and edge appearance. Apply and ReadProperties
 * both let the base handle the shared fields first. They then copy the same sheet values in each
 * direction, so reading a material and applying it unchanged gives back those values. The
 * context-and-id constructor loads the material first, while the one taking a material passes it
 * on as a SheetMaterial.
 */
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using System;

namespace CyteRel.Works.Server
{

    public class SheetMaterialModifier : StructuralMaterialModifier<ISheetBillet>, IModifier
    {
        protected MeasuredValue _thickness;
        protected SquareDimension _scrapSize;
        protected bool _ignoreThickness;

        /// <summary>
        /// Starts as an empty string rather than null, so a modifier whose mapping name is never
        /// set applies an empty string.
        /// </summary>
        protected string _mappingName = string.Empty;

        protected SheetMaterialModifier()
        {
        }

        /// <summary>
        /// A material that is not a SheetMaterial is passed to the base as null.
        /// </summary>
        internal SheetMaterialModifier(ISheetMaterial material)
            : base(material as SheetMaterial)
        {
        }

        public SheetMaterialModifier(IUserContext context, Guid id)
            : base(context.GetObject<SheetMaterial>(id))
        {
        }

        /// <summary>
        /// Base first, so the shared material fields are written before the sheet ones. The cast
        /// throws InvalidCastException when the target is not a SheetMaterial.
        /// </summary>
        protected override void Apply(IManufacturingMaterial manufactureingMaterial)
        {
            base.Apply(manufactureingMaterial);

            SheetMaterial sheetMaterial = (SheetMaterial)manufactureingMaterial;

            sheetMaterial.Thickness = this.Thickness;
            sheetMaterial.IgnoreThickness = this.IgnoreThickness;
            sheetMaterial._scrapSize = this.ScrapSize;
            sheetMaterial.mappingName = this.mappingName;
            sheetMaterial.BackAppearance = BackAppearance;
            sheetMaterial.EdgeAppearance = EdgeAppearance;
        }

        /// <summary>
        /// Mirror of Apply: base fields first, then the same six sheet values read back.
        /// </summary>
        protected override void ReadProperties(IManufacturingMaterial material)
        {
            base.ReadProperties(material);

            SheetMaterial sheetMaterial = (SheetMaterial)material;

            this.Thickness = sheetMaterial.Thickness;
            this.IgnoreThickness = sheetMaterial.IgnoreThickness;
            this.ScrapSize = sheetMaterial._scrapSize;
            this.mappingName = sheetMaterial.mappingName;
            this.BackAppearance = sheetMaterial.BackAppearance;
            this.EdgeAppearance = sheetMaterial.EdgeAppearance;
        } // ReadProperties()

        public MeasuredValue Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        public bool IgnoreThickness
        {
            get { return _ignoreThickness; }
            set { _ignoreThickness = value; }
        }

        public SquareDimension ScrapSize
        {
            get { return _scrapSize; }
            set { _scrapSize = value; }
        }

        public string mappingName
        {
            set { _mappingName = value; }
            get { return _mappingName; }
        }
    } // SheetMaterialModifier
}
