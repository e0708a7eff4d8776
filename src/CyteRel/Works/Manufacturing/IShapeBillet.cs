using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;

using System.Runtime.InteropServices;


namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Содержит IShapeBillet - заготовка профильного материала.
    /// </summary>
    [GuidAttribute("4F5B8351-12E4-4A36-AE3F-100192247D6A")]
    public interface IShapeBillet : IBillet, IUnique
    {
        /// <summary>
        /// Получить материал заготовки.
        /// </summary>
        IShapeMaterial Material { get; }

        /// <summary>
        /// Получить длину заготовки.
        /// </summary>
        MeasuredValue Length { get; }

        /// <summary>
        /// Соратовый запил (длина).
        /// </summary>
        MeasuredValue StartWane { get; }

        /// <summary>
        /// Запил конца.
        /// </summary>
        MeasuredValue EndWane { get; }

        /// <summary>
        /// True - требуется удаление после рассчeта.
        /// </summary>
        bool IsScrap { get; }
    }
}
