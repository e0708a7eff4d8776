using CyteRel.Render;
using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание материала конструкций.
    /// </summary>
    public interface IStructuralMaterial : IManufacturingMaterial
    {
        /// <summary>
        /// Определяет возможность покрытия листа материала.
        /// </summary>
        bool Coverable { get; }

        /// <summary>
        /// Определяет анизотропность свойств материала.
        /// </summary>
        bool Isotropic { get; }

        /// <summary>
        /// Параметры отображения поверхности.
        /// </summary>
        IAppearance SurfaceAppearance { get; }

        /// <summary>
        /// Определяет формирование информации о списке заготовок.
        /// </summary>
        bool HasBillets { get; }
    }
}
