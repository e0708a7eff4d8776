/*
 * Lazily creates one shared Logger wired to the WCF output under double-checked locking, and on
 * every call stores the caller's user context in Logger's static Context.
 */
using CyteRel.Works;

namespace LogSystem
{
    public static class LoggerFactory
    {
        public static ILogger GetLogger(CyteRel.Works.Communication.IUserContext context)
        {
            if (_logger == null)
            {
                lock (_lock)
                {
                    if (_logger == null)
                    {
                        _logger = new Logger(GetOutputSolution());
                    }
                }
            }
            // This runs on every call, not only the first, so Logger.Context holds whichever
            // context was passed most recently.
            Logger.Context = context;
            return _logger;
        }

        private static IOutput GetOutputSolution()
        {
            return LogSystem.WCF.Server.WCFOutput.GetOutput();
        }


        private static object _lock = new object();
        private static Logger _logger;


    }
}
