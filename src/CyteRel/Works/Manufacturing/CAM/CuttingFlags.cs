/*
 * Two distinct bit values, one per clear-cut direction.
 */
namespace CyteRel.Works.Manufacturing.CAM
{
    // флаги резки
    internal static class CuttingFlags
    {
        internal const uint alongClearCut = 1;
        /// <summary>
        /// A separate bit from alongClearCut, so OR-ing both gives 3.
        /// </summary>
        internal const uint crossClearCut = 2;
    }
}
