namespace CyteRel.Works.Server
{
    using CyteRel.Works.Core;
    /// <summary>
    /// Represents a type of <see cref="CyteRel.Works.Server.ManufacturerModifier">ManufacturerModifier</see> of
    /// <see cref="Manufacturer">Manufacturer</see> objects. This type is the standard builder
    /// of the manufacturer.
    /// </summary>
    public sealed class ManufacturerBuilder : ManufacturerModifier, IEntityCreator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManufacturerBuilder">ManufacturerBuilder</see> class.
        /// </summary>
        public ManufacturerBuilder()
        {
        }

        #region IEntityCreator Members

        /// <summary>
        /// Creates of new instance of <see cref="CyteRel.Works.Core.IUnique">IUnique</see>.
        /// </summary>
        /// <returns>
        /// New instance of <see cref="CyteRel.Works.Core.IUnique">IUnique</see>
        /// that created using the current properties.
        /// </returns>
        public IUnique NewEntity()
        {
            // A null or empty name creates nothing and returns null, so callers must check the
            // result.
            if (string.IsNullOrEmpty(_name))
            {
                return null;
            }
            // A fresh GUID is issued for every call, so two calls give two distinct manufacturers
            // with the same content.
            Manufacturer manufacturer = new Manufacturer(_name, System.Guid.NewGuid());
            Apply(manufacturer);
            return manufacturer;
        }

        /// <summary>
        /// Initializes the parameters of builder to default values.
        /// </summary>
        void IEntityCreator.InitDefault()
        {
        }

        #endregion
    }
}
