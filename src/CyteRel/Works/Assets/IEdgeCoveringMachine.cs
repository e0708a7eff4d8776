using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Представляет описание оборудования обработки кромок.
    /// </summary>
    public interface IEdgeCoveringMachine : IMachine
    {
        /// <summary>
        /// Описание максимальной длины покрываемой кромки.
        /// </summary>
        Core.Measures.MeasuredValue MaxEdgeLength { get; }

        /// <summary>
        /// Описание минимальной длины покрываемой кромки.
        /// </summary>
        Core.Measures.MeasuredValue MinEdgeLength { get; }

        /// <summary>
        /// Описание вылета ножей от направляющей машины за пределы станка.
        /// </summary>
        Core.Measures.MeasuredValue Overhang { get; }

        /// <summary>
        /// Описание максимальной толщины кромкомузуемого мастериала.
        /// </summary>
        Core.Measures.MeasuredValue MaxThickness { get; }

        /// <summary>
        /// Описание минимальной толщины кромкомузуемого мастериала.
        /// </summary>
        Core.Measures.MeasuredValue MinThickness { get; }

        /// <summary>
        /// Указывает, поддерживает ли станок покрытие непрямолинейных кромок.
        /// </summary>
        /// <value><c>true</c> если непрямолинейные кромки поддерживаются, иначе <c>false</c>.</value>
        bool Rectilinear { get; }

        /// <summary>
        /// Минимальный радиус кромки.
        /// </summary>
        Core.Measures.MeasuredValue MinRadius { get; }

        /// <summary>
        /// Погонажная производительность.
        /// </summary>
        Core.Measures.MeasuredValue Productivity { get; }

        /// <summary>
        /// Определяет пригодность листовой заготовки для обработки на станке.
        /// </summary>
        /// <param name="billet">Листовая заготовка.</param>
        /// <returns>Пригодность заготовки.</returns>
        bool IsSuitable(CyteRel.Works.Manufacturing.ISheetBillet billet);

        /// <summary>
        /// Определяет пригодность заготовки фасонной формы для обработки на станке.
        /// </summary>
        /// <param name="billet">заготовка фасонной формы.</param>
        /// <returns>Пригодность заготовки.</returns>
        bool IsSuitable(CyteRel.Works.Manufacturing.IShapeBillet billet);
    }
}
