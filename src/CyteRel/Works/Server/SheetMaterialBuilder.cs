/*
 * Creates a sheet material from the builder's inherited modifier state. The body material supplies
 * the new material's name, a new Guid gives its identity, and Apply copies every other setting
 * onto it.
 */
using System;

using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public sealed class SheetMaterialBuilder : SheetMaterialModifier, IEntityCreator
    {
        public SheetMaterialBuilder() : base()
        {
        }

        #region IEntityCreator Members

        IUnique IEntityCreator.NewEntity()
        {
            // The body material is required because its Name becomes the new material's name.
            if (this.BodyMaterial == null)
            {
                throw new ErrorException("NOLOC:Empty body material");
            }

            SheetMaterial material = new SheetMaterial(
                Manufacturer, BodyMaterial.Name, System.Guid.NewGuid());
            // Apply runs after construction, so the builder's settings overwrite whatever the
            // constructor set.
            this.Apply(material);

            return material;
        } // NewEntity()

        /// <summary>
        /// Resets to an empty sheet: zero thickness and scrap size, no body material or
        /// manufacturer, an empty description and a new symbol. It is implemented explicitly, so it
        /// is reachable only through IEntityCreator.
        /// </summary>
        void IEntityCreator.InitDefault()
        {
            Coverable = false;
            IgnoreThickness = false;
            ScrapSize = new SquareDimension(0, 0, MeasureSystem.Millimeter);
            Thickness = MeasureSystem.Length.CreateDefault(0);

            this.BodyMaterial = null;
            this.Coverable = false;
            this.Description = string.Empty;
            this.Manufacturer = null;
            this.MaterialSymbol = new MaterialSymbol();
        } // InitDefaults()

        #endregion

    }
}
