namespace CyteRel.Works.Server
{
    /// <summary>
    /// Values of DetailSet.State: a new set is ready to be cut; a processed set has all its details
    /// cut and counts no more towards the unprocessed ones.
    /// </summary>
    static class DetailSetState
    {
        public const int Ready = 0;
        public const int Processed = 1;
    }
}
