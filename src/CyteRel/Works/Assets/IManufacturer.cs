using System;
using CyteRel.Works.Address;
using CyteRel.Works.Core;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет информацию о поставщике.
    /// </summary>
    [Guid("161932EC-766A-4c3d-854E-32AB1485693E")]
    public interface IManufacturer : IUnique, INamed
    {
        /// <summary>
        /// Логотип, товарный знак производителя.
        /// </summary>
        ITexture Logo { get; }

        /// <summary>
        /// Адрес поставщика.
        /// </summary>
        ContactInformation ContactInfo { get; }

        /// <summary>
        /// Задает признак выпуска изделия.
        /// </summary>
        /// <param name="asset">Описание изделия.</param>
        /// <returns>Признак выпуска.</returns>
        bool Produce(IAsset asset);

        /// <summary>
        /// Возвращает все категории производимых изделий.
        /// </summary>
        IEnumerable<IAsset> GetProductions(IAssetCategory category);
    }
}
