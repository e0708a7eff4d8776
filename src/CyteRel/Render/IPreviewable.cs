using System.Drawing;

namespace CyteRel.Render
{
    /// <summary>
    /// Предоставляет описание данных необходимых для предварительного просмотра параметров отображения.
    /// </summary>
    public interface IPreviewable
    {
        /// <summary>
        /// Определяет факт наличия сплошной заливки.
        /// </summary>
        /// <value><c>true</c>, если включена сплошная заливка; иначе, <c>false</c>.</value>
        bool IsSolidColoring { get; }

        /// <summary>
        /// Кисть для заполнения.
        /// </summary>
        /// <value>Кисть.</value>
        Brush FillBrush { get; }
    }
}
