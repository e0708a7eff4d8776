using System.Drawing;

namespace CyteRel.WinApp
{
    //
    //                  *         IIconic   - Iconic Interface
    // та інші інтерфейсці для роботи із зображеннями
    //
    internal interface IIconic
    {
        /// <summary>
        /// A separate IIconic with the same members exists in the Validators namespace.
        /// </summary>
        Image Icon { get; set; }
        bool Iconic { get; }
    }
}
