/*
 * Bit flags for map and details views; Both equals Map | Details.
 */
using System;

namespace CyteRel.bCUT.Controls
{
    [Flags]
    internal enum DisplayMode : short
    {
        Map = 1,
        Details = 2,
        Both = 3,
    }
}
