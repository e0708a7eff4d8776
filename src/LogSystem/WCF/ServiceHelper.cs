/*
 * Builds a NetTcpBinding with default settings, except that all four timeouts are set to one day.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace LogSystem.WCF
{
    public static class ServiceHelper
    {
        public static Binding GetDefaultBinding()
        {
            NetTcpBinding tcpBinding = new NetTcpBinding();

            // TimeSpan(1, 0, 0, 0) is one day. The long ReceiveTimeout lets sessions stay idle
            // that long before WCF drops them.
            tcpBinding.CloseTimeout = new TimeSpan(1, 0, 0, 0);
            tcpBinding.ReceiveTimeout = new TimeSpan(1, 0, 0, 0);
            tcpBinding.OpenTimeout = new TimeSpan(1, 0, 0, 0);
            tcpBinding.SendTimeout = new TimeSpan(1, 0, 0, 0);

            return tcpBinding;
        }
    }
}
