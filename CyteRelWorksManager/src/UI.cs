namespace CyteRel.Works.Manager
{
    /// <summary>
    /// The manager's name for the length helpers of drarebex.ui.UI (default unit, editors in
    /// millimetres); the pages reach them as UI or Works.Manager.UI.
    /// </summary>
    internal class UI : drarebex.ui.UI
    {
    }
}
