using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание отображения изображения.
    /// </summary>
    [Guid("DF0E5610-AFFB-41b0-9727-CC0C8E8E21C1")]
    public interface ITexture : ITextureImage, IUnique, INamed, ICloneable, IEquatable<ITexture>
    {
        /// <summary>
        /// Возвращает полный путь изображения.
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Возвращает категорию текстуры.
        /// </summary>
        string Category { get; }
    }
}
