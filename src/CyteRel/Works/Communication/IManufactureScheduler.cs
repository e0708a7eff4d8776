using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Communication
{
    /// <summary>
    /// Описывает базовый функционал менеджера заданий.
    /// </summary>
    public interface IManufactureScheduler
    {
        /// <summary>
        /// Планирует обработку отходов.
        /// </summary>
        /// <returns>Обработка отходов.</returns>
        IManufacturingTask CreateNewTask();
    }
}
