/*
 * Defines an internal value type fixed at 32 bytes in memory.
 */
using System.Runtime.InteropServices;

namespace cutlib
{
    /// <summary>
    /// Only the first 8 bytes hold the double; the rest is padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct Segment
    {
        private double bpg;
    }
}
