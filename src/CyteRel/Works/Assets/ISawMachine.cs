using System;
using System.Collections.Generic;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using static CyteRel.Works.Manufacturing.SawingSettings;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание оборудования распилки.
    /// </summary>
    public interface ISawMachine : IMachine
    {
        /// <summary>
        /// Описание максимальной длины реза.
        /// </summary>
        MeasuredValue MaxCutLength { get; }
        
        /// <summary>
        /// Описание максимальной глубины реза.
        /// </summary>
        MeasuredValue MaxCutDepth { get; }

        /// <summary>
        /// Описание максимальной длины поперечного реза.
        /// </summary>
        MeasuredValue MaxCrosscutLength { get; }

        /// <summary>
        /// Описание минимальной длины детали.
        /// </summary>
        MeasuredValue MinDetailLength { get; }

        /// <summary>
        /// Описание минимальной ширины детали.
        /// </summary>
        MeasuredValue MinDetailWidth { get; }

        /// <summary>
        /// Задает первое направление распила для листовой заготовки.
        /// </summary>
        /// <param name="billet">Листовая заготовка.</param>
        /// <returns>Направление распила.</returns>
        Direction GetFirstCut(ISheetBillet billet);

        /// <summary>
        /// Определяет пригодность листовой заготовки для обработки на станке.
        /// </summary>
        /// <param name="billet">Листовая заготовка.</param>
        /// <returns>Пригодность материала.</returns>
        bool IsSuitable(ISheetBillet billet);
        
        /// <summary>
        /// Указывает, поддерживает ли станок поворот заготовки на любой угол.
        /// </summary>
        /// <value><c>true</c> если поворот поддерживается, иначе <c>false</c>.</value>
        bool CanRotateBillet { get; }

        /// <summary>
        /// Эксплуатационные возможности станка.
        /// </summary>
        IEnumerable<SawingProcess> AvailableProcess { get; }

        /// <summary>
        /// Задает параметры обработки подставляемых значений 
        /// в зависимости от производственного и технологического параметров.
        /// </summary>
        /// <param name="id">Вариант эксплуатации станка.</param>
        /// <returns>Набор параметров обработки.</returns>
        SawingProcess FindRegime(Guid id);

        /// <summary>
        /// Определяет стилистику отображения схемы раскроя.
        /// </summary>
        /// <value>Стиль отображения схемы раскроя.</value>
        PatternDisplayStyle PatternStyle { get; }

        /// <summary>
        /// Толщина пропила основного пильного диска (формируемого резом пилы параллельно кромке заготовки).
        /// </summary>
        /// <value>Толщина пропила.</value>
        MeasuredValue CutBladeWidth { get; }

        /// <summary>
        /// Толщина пропила торцевого пильного диска (формируемого резом пилы перпендикулярно кромке заготовки).
        /// </summary>
        /// <value>Толщина пропила.</value>
        MeasuredValue CrosscutBladeWidth { get; }

        /// <summary>
        /// Указывает, осуществляет ли станок лазерную резку.
        /// </summary>
        /// <remarks>
        /// В этом случае толщина пропила или диаметр луча не учитывается при расчетах.
        /// </remarks>
        /// <value><c>true</c> если станок использует лазерную резку, иначе <c>false</c>.</value>
        bool LaserCut { get; }

        /// <summary>
        /// Указывает, что станок имеет средство, выбрасывающее детали из зоны распила за
        /// заднюю направляющую станка.
        /// </summary>
        bool UseInPackage { get; }

        /// <summary>
        /// Минимальное смещение отреза от края листа.
        /// </summary>
        MeasuredValue MinCutOffset { get; }

        /// <summary>
        /// Turns on enlargement by SizeEnlarge.
        /// </summary>
        bool Enlarge { get; }

        /// <summary>
        /// Enlarge size
        /// </summary>
        double SizeEnlarge { get; }

        /// <summary>
        /// Маленькая деталь
        /// </summary>
        double SmallDetail { get; }
    }
}
