/*
 * Builds the network or the local ICommunicator implementation, depending on the flag.
 */
using CyteRel.Works.Communication;

namespace Communicator
{
    public static class CommunicatorManager
    {
        public static ICommunicator CreateCommunicator(bool net)
        {
            if (net)
            {
                return new NetCommunicator();
            }
            return new Communicator();
        }
    }
}
