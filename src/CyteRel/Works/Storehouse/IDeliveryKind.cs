using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Storehouse
{
    /// <summary>
    /// Используемая единица измерения - номер типа объекта и имя типа объекта на базе IUnique и
    /// единица измерения.
    /// </summary>
    public interface IDeliveryKind : IUnique
    {
        /// <summary>
        /// Unit in which quantities of this kind are counted in consignments.
        /// </summary>
        CustomMeasure DeliveryUnit { get; }
    }
}
