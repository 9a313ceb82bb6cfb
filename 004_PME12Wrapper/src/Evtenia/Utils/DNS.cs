using System.Net;

namespace Evtenia.Utils
{
	/// <summary>
	/// A simple class to resolve hostnames
	/// </summary>
	public class DNS
	{
		/// <summary>
		/// Return this host's FQDN
		/// </summary>
		/// <returns>the current host machine's DNS entry name</returns>
    public static string GetFullyQualifiedDnsHostName()
    {
      return Dns.GetHostEntry(Dns.GetHostName()).HostName;
    }
  }
}
