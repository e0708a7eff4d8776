using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание параметров отображения изображения.
    /// </summary>
    [Guid("47615DC0-FB06-4abd-A700-816E4F14BAAD")]
    public interface ITextureImage
    {
        /// <summary>
        /// Демонстрационное изображение.
        /// </summary>
        Image DrawImage { get; }

        /// <summary>
        /// Кодирование изображения в текстовый формат.
        /// </summary>
        /// <returns>Текст.</returns>
        string EncodeTexture();

        /// <summary>
        /// Декодирование изображения из формата Base64.
        /// </summary>
        /// <param name="xml">Тект с кодом изображения.</param>
        void DecodeTexture(string xml);
    }
}
