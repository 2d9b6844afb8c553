/*
 * Checks whether a host answers ICMP echo, using one shared Ping instance and a per-ping timeout.
 * The single-shot overloads return the reply status or compare it with Success. The retry
 * overloads ping repeatedly with a pause after each failure and stop at the first success.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace BRILELIN.Communication.Utils
{
    public static class PingUtil
    {
        private static Ping ping = new Ping();
        private static PingOptions options = new PingOptions();


        /// <summary>
        /// Per-ping timeout in milliseconds, shared by every overload and changeable at runtime.
        /// </summary>
        public static int TIMEOUT = 120;

        public static IPStatus CheckPing(IPAddress ipaddress)
        {
            PingReply reply = ping.Send(ipaddress, TIMEOUT);
            return reply.Status;
        }

        public static IPStatus CheckPing(string ipaddress)
        {
            // IPAddress.Parse throws FormatException for text that is not an IP address.
            PingReply reply = ping.Send(IPAddress.Parse(ipaddress), TIMEOUT);
            return reply.Status;
        }

        /// <summary>
        /// Example: retryCount 3 and retryInterval 500 ping up to three times and sleep 500 ms
        /// after each failure, including the last. The result is Success or the status of the final
        /// attempt.
        /// </summary>
        public static IPStatus CheckPing(string ipaddress, int retryCount, int retryInterval = 500)
        {
            IPStatus reply = IPStatus.Success;
            for (int i = 0; i < retryCount; i++)
            {
                reply = CheckPing(ipaddress);
                if (reply == IPStatus.Success)
                {
                    break;
                }
                Thread.Sleep(retryInterval);
            }
            return reply;
        }

        public static bool PingSucess(IPAddress ipaddress)
        {
            return CheckPing(ipaddress) == IPStatus.Success;
        }

        public static bool PingSucess(string ipaddress)
        {
            return CheckPing(ipaddress) == IPStatus.Success;
        }

        public static bool PingSucess(string ipaddress, int retryCount, int retryInterval)
        {
            IPStatus reply = IPStatus.Success;
            for (int i = 0; i < retryCount; i++)
            {
                reply = CheckPing(ipaddress);
                if (reply == IPStatus.Success)
                {
                    break;
                }
                Thread.Sleep(retryInterval);
            }
            return reply == IPStatus.Success;
        }
    }
}
