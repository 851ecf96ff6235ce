/*
 * Sends a single ICMP echo to the given host and returns the reply status. The payload is 32 ASCII
 * bytes, fragmentation is disabled and the timeout is 120 ms.
 */
using System.Net.NetworkInformation;
using System.Text;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class SeriesPingHelper
    {
        public static IPStatus Ping(string ip)
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            options.DontFragment = true;
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            int timeout = 120;

            // An unanswered request comes back as a status such as `TimedOut`, not as an
            // exception. A failure to send the request at all throws `PingException` from this
            // call.
            PingReply reply = pingSender.Send(ip, timeout, buffer, options);
            if (reply.Status == IPStatus.Success)
            {
                return reply.Status;
            }
            else
                return reply.Status;
        }
    }
}
