using System.Collections.Generic;
using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Классификационная категория номенклатуры: перечисляет входящие в неё типы.
    /// </summary>
    public interface IAssetCategory : IUnique, INamed, IEnumerable<IAsset>
    {
    }
}
