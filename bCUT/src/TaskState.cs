namespace CyteRel.bCUT
{
    /// <summary>
    /// Values of IManufacturingTask.State as the server names them (new, scheduled,
    /// accomplished): a task is edited while new, and confirming marks it ready.
    /// </summary>
    internal static class TaskState
    {
        public const int Editing = 0;
        public const int Ready = 1;
    }
}
