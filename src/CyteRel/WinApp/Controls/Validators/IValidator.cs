using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Validators
{
    //
    //                  *        IIconic       - Iconic Interface
    //                  *        IValidator    - Data Validator Interface
    //  ua                    Клас інтерфейса даних через контроль цифрових елементів
    //  en                    Input control interface via digital elements
    //

    internal interface IIconic
    {
        /// <summary>
        /// Internal and distinct from CyteRel.WinApp.IIconic, even though the members match.
        /// </summary>
        Image Icon { get; set; }
        bool Iconic { get; }
    }

    internal interface IValidator
    {
        bool IsSuitableKey(KeyEventArgs keyEvent);
        /// <summary>
        /// Results come back through the ref strings, not through a return value.
        /// </summary>
        void UpdateValue(string valueText, ref string error, ref string warning);
    }


}
