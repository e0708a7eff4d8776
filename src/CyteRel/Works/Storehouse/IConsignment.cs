using CyteRel.Works.Assets;
using CyteRel.Works.Core;

namespace CyteRel.Works.Storehouse
{
    /// <summary>
    /// Описание состояния запасов сырья.
    /// Поля:
    /// Доступно     - запас на складе,
    /// Зарезервировано     - выделено под производство,
    /// Использовано       - потрачено на производство,
    /// Списано       - не используемые единицы сырья.
    /// (Всего + Зарезервировано) - Использовано - Списано = Доступно
    /// </summary>
    public struct ConsignmentSummary
    {
        /// <summary>
        /// Worked example from the rule above: total 10 plus reserved 2, minus used 5, minus
        /// written off 1, gives 6 available. The floats allow fractional units.
        /// </summary>
        public float _available;
        public float _reserved;
        public float _used;
        public float _writeOff;
    }

    /// <summary>
    /// Содержит состояние запасов одной позиции сырья.
    /// </summary>
    public interface IConsignment
    {

        /// <summary>
        /// Заготовка сырья.
        /// </summary>

        IUnique Billet { get; }

        /// <summary>
        /// Партия.
        /// </summary>
        IDelivery Delivery { get; }

        /// <summary>
        /// Текущее состояние: зарезервировано, использовано, списано.
        /// Свойство - состояние, соотвествующее последнему запросу. Во время использования 
        /// состояние модифицируется.
        /// </summary>
        ConsignmentSummary CurrentState { get; }
    }
}
