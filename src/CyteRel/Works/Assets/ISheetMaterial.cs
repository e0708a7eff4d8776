using System;
using System.Runtime.InteropServices;
using CyteRel.Render;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание плоского листового материала.
    /// </summary>
    [Guid("7BDC5FB5-46F6-482e-9E22-8A72DB2683F6")]
    public interface ISheetMaterial : IStructuralMaterial
    {

        /// <summary>
        /// Определяет необходимость учитывать толщину при кроении.
        /// </summary>
        /// <value>Признак использования толщины изделия при закрое.</value>
        bool IgnoreThickness { get; }

        /// <summary>
        /// Размер.
        /// </summary>
        MeasuredValue Thickness { get; }

        /// <summary>
        /// Определяет признак отказа от расчета остатков.
        /// </summary>
        /// <value>Длина остатка.</value>
        SquareDimension ScrapSize { get; set; }

        /// <summary>
        /// Толщина материала.
        /// </summary>
        double MaterialThickness { get; }

        /// <summary>
        /// Имя отображаемого материала AutoCAD.
        /// </summary>
        /// <value>Имя материала.</value>
        /// <remarks>Соответствие имен производственных материалов и имен материалов САПР
        /// задается при установке программного продукта.</remarks>
        string mappingName { get; set; }

        /// <summary>
        /// Параметры отображения обратной поверхности.
        /// </summary>
        IAppearance BackAppearance { get; }

        /// <summary>
        /// Параметры отображения торцевой поверхности.
        /// </summary>
        IAppearance EdgeAppearance { get; }

    }
}
