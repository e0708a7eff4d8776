namespace CyteRel.bCUT
{
    /// <summary>
    /// Values of DetailSet.State: a set is cut only while it is included; a set whose parts are
    /// partly cut already and none are left stays partial. New and added sets are included (1).
    /// </summary>
    internal static class SetState
    {
        public const int Excluded = 0;
        public const int Included = 1;
        public const int Partial = 2;
    }
}
