using System;
using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание единицы рыночной номенклатуры.
    /// </summary>
    public interface IAsset : IUnique, INamed, IEquatable<IAsset>
    {
        /// <summary>
        /// Определяет принадлежность к классификационной категории.
        /// </summary>
        /// <value>Принедлежность к классификационной категории.</value>
        IAssetCategory AssetCategory { get; }

        /// <summary>
        /// Определяет конечный тип реализации.
        /// </summary>
        /// <value>Конкретный тип.</value>
        Type Implementation { get; }
    }
}
