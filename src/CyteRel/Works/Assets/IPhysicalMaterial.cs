using System;
using System.Collections.Generic;
using CyteRel.Render;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Описывает физико-механические и пользовательские атрибуты материала.
    /// </summary>
    public interface IPhysicalMaterial : IUnique, INamed
    {
        /// <summary>
        /// Определяет плотность материала.
        /// </summary>
        MeasuredValue Density { get; }

        /// <summary>
        /// Определяет анизотропность свойств материала.
        /// </summary>
        bool Isotropic { get; }

        /// <summary>
        /// Определяет составной состав материала (волокнистый, мозаичный).
        /// </summary>
        bool Composite { get; }

        /// <summary>
        /// Параметры отображения наружной поверхности.
        /// </summary>
        IAppearance FaceAppearance { get; }


        /// <summary>
        /// Параметры отображения нижней поверхности.
        /// </summary>
        IAppearance BackAppearance { get; }

        /// <summary>
        /// Параметры отображения боковой кромки.
        /// </summary>
        IAppearance EdgeAppearance { get; }

        /// <summary>
        /// Список операций, для обработки смежных граней.
        /// </summary>
        IEnumerable<Guid> AllowedProcessing { get; }
    }
}
