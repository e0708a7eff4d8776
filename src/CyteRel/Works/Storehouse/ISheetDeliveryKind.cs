using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Storehouse
{
    /// <summary>
    /// Конкретный тип: объект раскроя.
    /// </summary>
    public interface ISheetDeliveryKind : IDeliveryKind
    {
        /// <summary>
        /// Sheet size of this delivery kind, the same type as ISheetBillet.Dimension.
        /// </summary>
        SquareDimension Dimension { get; }
    }
}
