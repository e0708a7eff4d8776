namespace CyteRel.Works.Server
{
    /// <summary>
    /// Values of DetailSet.State, as bCUT's detail grid writes them (SetState): a ready set is
    /// included in the layout (1, the state the task merge in the log system sets too); a set
    /// left out of processing (0) counts no more towards the unplaced details.
    /// </summary>
    static class DetailSetState
    {
        public const int Ready = 1;
        public const int Processed = 0;
    }
}
