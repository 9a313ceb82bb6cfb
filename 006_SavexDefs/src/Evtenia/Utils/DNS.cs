/*
 * Returns the host name on the DNS entry found by resolving the local machine's own host name.
 */
using System.Net;

namespace Evtenia.Utils
{
    public class DNS
    {
        public static string GetFullyQualifiedDnsHostName()
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            return hostEntry.HostName;
        }
    }
}
