/*
 * Finds a free TCP port by drawing random ports from one shared generator and checking each
 * against the machine's active TCP listeners and connections.
 */
using System;
using System.Net.NetworkInformation;

namespace Fennetor.IO.Network
{
    public class ServerUtils
    {
        static Random random;
        /// <summary>
        /// The seed is the current millisecond, 0 to 999, so at most a thousand distinct sequences
        /// can occur.
        /// </summary>
        static ServerUtils()
        {
            var now = DateTime.Now;
            random = new Random(now.Millisecond);
        }
        /// <summary>
        /// Checks active TCP connections and TCP listeners.
        /// </summary>
        public static bool IsPortUsed(int port)
        {
            var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            var tcpListenerArray = ipGlobalProperties.GetActiveTcpListeners();
            for (int i = 0; i < tcpListenerArray.Length; ++i)
            {
                if (tcpListenerArray[i].Port == port)
                {
                    return true;
                }
            }
            var tcpConnectionInformationArray = ipGlobalProperties.GetActiveTcpConnections();
            for (int i = 0; i < tcpConnectionInformationArray.Length; ++i)
            {
                // Only the local end of each connection is compared, so a port seen only as a
                // remote port does not count as used.
                if (tcpConnectionInformationArray[i].LocalEndPoint.Port == port)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Retries with no limit on attempts until a drawn port is free; the check says nothing
        /// about the port staying free afterwards.
        /// </summary>
        public static int GetAvailablePort()
        {
            int port;
            do
            {
                port = GetRandomPort();
            } while (IsPortUsed(port));
            return port;
        }
        public static int GetRandomPort()
        {
            // The upper bound is exclusive, so ports run from 100 to 65534.
            return random.Next(100, 65535);
        }
    }
}
