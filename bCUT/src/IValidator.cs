/*
 * Contract for checking keys and cell values; UpdateValue reports error and warning text through
 * ref strings.
 */
using System.Windows.Forms;

namespace CyteRel.bCUT
{
    internal interface IValidator
    {
        bool IsSuitableKey(KeyEventArgs keyEvent);
        void UpdateValue(string valueText, ref string error, ref string warning, int row, int column);
    }
}
