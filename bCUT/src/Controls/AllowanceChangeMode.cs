/*
 * Auto or fixed mode passed to SetDetailsAllowance.
 */
namespace CyteRel.bCUT.Controls
{
    internal enum AllowanceChangeMode
    {
        Auto = 0,
        Fixed = 1,
    }
}
