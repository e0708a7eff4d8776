using System.Drawing;
using System.Xml.Serialization;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание производственного материала.
    /// </summary>
    public interface IManufacturingMaterial : IUnique, INamed
    {
        /// <summary>
        /// Физический материал, из которого создан производственный материал.
        /// Определяет свойства, ограничения при обработке на станках и т.д...
        /// </summary>
        IPhysicalMaterial PhysicalMaterial { get; }

        /// <summary>
        /// Плотность материала.
        /// </summary>
        Core.Measures.MeasuredValue CompositeDensity { get; }

        /// <summary>
        /// Описание материала относительно его производителя.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Артикул, номер в каталоге производителя.
        /// </summary>
        string Article { get; }

        /// <summary>
        /// Цвет.
        /// </summary>
        Color ColorCode { get; }

        /// <summary>
        /// Условное обозначение.
        /// </summary>
        ISymbolCode Symbol { get; }

        /// <summary>
        /// Толщина производственного материала.
        /// </summary>
        Core.Measures.MeasuredValue Thickness { get; }

        /// <summary>
        /// Тип производственного материала.
        /// </summary>
        IMaterialType MaterialType { get; }

        /// <summary>
        /// Производитель.
        /// </summary>
        IManufacturer Manufacturer { get; }
    }
}
