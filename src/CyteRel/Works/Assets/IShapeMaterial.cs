using System;
using System.Runtime.InteropServices;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Assets
{

    /// <summary>
    /// Предоставляет описание экструзионного погонажного материала с заданной базовой формой сечения.
    /// </summary>
    [Guid("20A3B598-3A1D-4d69-AF56-7894158AF582")]
    public interface IShapeMaterial : IStructuralMaterial
    {
        /// <summary>
        /// Определяет необходимость учитывать толщину при кроении.
        /// </summary>
        /// <value>Признак использования толщины изделия при закрое.</value>
        bool IgnoreThickness { get; }

        /// <summary>
        /// Признак указания толщины в имени.
        /// </summary>
        bool ThicknessInName { get; }

        /// <summary>
        /// Ширина изделия.
        /// </summary>
        Core.Measures.MeasuredValue Width { get; }

        /// <summary>
        /// Толщина изделия.
        /// </summary>
        new Core.Measures.MeasuredValue Thickness { get; }

        /// <summary>
        /// Определяет признак отказа от расчета остатков.
        /// </summary>
        /// <value>Длина остатка.</value>
        LinearDimension ScrapLength { get; set; }

        /// <summary>
        /// Определяет, является ли изделие гибким.
        /// </summary>
        bool Flexible { get; }

        /// <summary>
        /// Определяет базовую форму сечения материала.
        /// </summary>
        IShapeContour Shape { get; }

        /// <summary>
        /// Определяет, является ли базовая форма сечения прямоугольной.
        /// </summary>
        bool Rectangular { get; }

        /// <summary>
        /// Имя отображаемого материала.
        /// </summary>
        /// <value>Имя материала.</value>
        string mappingName { get; set; }

    }
}
