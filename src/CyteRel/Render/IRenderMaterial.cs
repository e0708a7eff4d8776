using System;
using System.Xml.Serialization;

namespace CyteRel.Render
{
    /// <summary>
    /// Предоставляет описание материала изделия.
    /// </summary>
    public interface IRenderMaterial: ICloneable, IEquatable<IRenderMaterial>, IXmlSerializable
    {
        /// <summary>
        /// Параметры предварительного просмотра.
        /// </summary>
        IPreviewable Preview { get; }
    }
}
