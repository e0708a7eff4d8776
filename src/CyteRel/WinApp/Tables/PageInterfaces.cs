using System.Drawing;

namespace CyteRel.WinApp.Tables
{
    // визначення, що обов’язковий розмір відкреслюванного об’єкта
    // це використовується при пересуванні по базовій точці
    public enum SizeMode
    {
        /// <summary>
        /// Fixed is the first member and so the default value of SizeMode.
        /// </summary>
        Fixed,
        Fill,
        // the sign-off table sizes its columns by fill weights 40/20/40, which only Fill reads
        AutoSize = Fill,
        EntireFill = Fill
    };

    /// <summary>
    /// Blocks can nest through Parent. Positions exist both on the page and on the document.
    /// </summary>
    public interface IPageBlock
    {
        // глав елемент, нумерований по порядку
        uint PageNumber { get; set; }

        // позиція блоку у вікні
        PointF PagePosition { get; set; }

        // позиція блоку у вікні по відстані до правого краю, коефіціент відноситься
        // до горизонтальної координати
        PointF PagePositionH { set; }


        // позиція блоку на площині (обчислюється динамічно)
        PointF DocPosition { get; set; }

        /// <summary>
        /// Read-only: callers cannot resize a block from outside.
        /// </summary>
        SizeF Size { get; }

        // амплітуда позиції по осі "у"
        SizeF TopMargin { get; set; }

        IPageBlock Parent { get; }

        /// <summary>
        /// The same Draw serves screen and print. IPrintContext.Printing tells them apart.
        /// </summary>
        void Draw(IPrintContext graphics);

        // для обмеження виводу по листу
        bool IsLabel();


    }
    public interface IPrintContext
    {
        Graphics Graphics { get; }
        Font DefaultTextFont { get; }

        bool Printing { get; }

        /// <summary>
        /// uint, so page numbers are never negative.
        /// </summary>
        uint PageNumber { get; }

        bool DisplayedMap { get; }

        Point DrawOffsef { get; set; }

        Rectangle ViewRect { get; }

    }
}
