/*
 * Declares the one-way Log message the service sends to clients.
 */
using System.ServiceModel;

namespace LogSystem.WCF
{
    interface IWCFLoggerOutputCallback
    {
        [OperationContract(IsOneWay = true)]
        void Log(byte[] message);
    }
}
