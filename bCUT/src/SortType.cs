namespace CyteRel.bCUT
{
    /// <summary>
    /// Values of the SortingBillets and SortingMaps settings as ISawingInfoDoc.SortResult reads
    /// them: 0 scrap maps first, 1 scrap maps last, 2 no sorting.
    /// </summary>
    internal static class SortType
    {
        public const int None = 2;
    }
}
