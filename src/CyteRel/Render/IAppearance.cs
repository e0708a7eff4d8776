using System.Xml.Serialization;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;

namespace CyteRel.Render
{
    /// <summary>
    /// Описывает параметры свойства отображения объектов.
    /// </summary>
    public interface IAppearance: IUnique, INamed, IXmlSerializable
    {
        /// <summary>
        /// Проверяет, является ли отображение изотропным.
        /// </summary>
        /// <value><c>true</c>, если изотропное; иначе, <c>false</c>.</value>
        bool Isotropic { get; }

        /// <summary>
        /// Имя категории.
        /// </summary>
        string CategoryName { get; }

        /// <summary>
        /// Материал лицевой поверхности.
        /// </summary>
        IRenderMaterial FaceMaterial { get; set; }

        /// <summary>
        /// Текстура с картой отражения.
        /// </summary>
        ITexture Reflection { get; set; }

        /// <summary>
        /// Текстура с картой неровностей.
        /// </summary>
        ITexture Bump { get; set; }

        /// <summary>
        /// Разрешает ссылки на связанные объекты.
        /// </summary>
        /// <param name="resolver">Объект разрешения ссылок.</param>
        void Resolve(IReferenceResolver resolver);
    }
}
