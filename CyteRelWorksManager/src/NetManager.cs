namespace CyteRel.Works.Manager
{
    /// <summary>
    /// Codes of the notices the server's logger sends to network clients (the first character of
    /// each message, see LogSystem.Logger.NotifyClientsLock); the manager's timer applies them.
    /// </summary>
    internal static class NetManager
    {
        public enum ErrorCode
        {
            SHEET_EDIT = 3,             // "<billet id> <locked count>"
            SHEET_STATISTIC_LOCK = 4,   // "<scrap set id>"
            SHEET_STATISTIC_UNLOCK = 5, // "<scrap set id><free> <reserved>"
            EDIT_LOCK = 6,              // "<id> <user>": main lock
            EDIT_UNLOCK = 7,            // "<id> <user>": modifying user
            EDIT_END = 8,               // "<id> <type>": changes committed
            DELETE = 9                  // "<id>"
        }
    }
}
