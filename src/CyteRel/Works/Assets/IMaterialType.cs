using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Описывает тип комплектующего.
    /// </summary>
    public interface IMaterialType: IAsset
    {
        /// <summary>
        /// Создает описание комплектующего.
        /// </summary>
        /// <param name="manufacturer">Производитель.</param>
        /// <returns>Описание комплектующего.</returns>
        IManufacturingMaterial CreateNew(IManufacturer manufacturer);
    }
}
