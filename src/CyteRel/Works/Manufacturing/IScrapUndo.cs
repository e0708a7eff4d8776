using System;
using System.Runtime.InteropServices;

namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Содержит IScrapUndo Действия с отходами (выполнено\не выполнено). Свойства Задачи.
    /// </summary>
    [GuidAttribute("A3AB5FD4-61C5-4071-A12A-062C9EE6D9EA")]
    public interface IScrapUndo
    {
        /// <summary>
        /// Reverses this offcut action, using ReserveScraps and FreeScraps to restore the counts.
        /// </summary>
        void Undo();
        ISheetScrap Scrap
        {
            // The offcut this undo record refers to.
            get;
        }

        /// <summary>
        /// Кол-во отходов, которое нужно добавить резервными.
        /// </summary>
        int ReserveScraps
        {
            // Write-only quantity, so it cannot be read back through this interface.
            set;
        }

        /// <summary>
        /// Кол-во, убавлявшееся из свободных, который нужно вернуть.
        /// </summary>
        int FreeScraps
        {
            // Quantity taken out of free stock that undo must add back.
            get;
            set;
        }

        /// <summary>
        /// Действие: перенесены из резерва в рабочие и наоборот.
        /// </summary>
        int Action
        {
            // Same int encoding as ISheetScrap.Action.
            get;
            set;
        }

        /// <summary>
        /// Рабочие лоскутки, стали раскроенными.
        /// </summary>
        bool Used
        {
            // True once the reserved offcuts have been cut and may no longer be returned.
            get;
            set;
        }
    }
}
