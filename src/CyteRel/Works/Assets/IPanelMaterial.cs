using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание панельного материала.
    /// </summary>
    public interface IPanelMaterial : ISheetMaterial, IStructuralMaterial
    {
        /// <summary>
        /// Расчетный размер.
        /// </summary>
        MeasuredValue CalculationThickness { get; }
    }
}
