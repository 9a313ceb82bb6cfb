/*
 * An IPv4 or IPv6 address that can be ordered: EmailUtils checks that the end of a range is not
 * below its start. Type is the address family; CompareTo orders addresses of one family by their
 * bytes, most significant first.
 */
using System;
using System.Net.Sockets;

namespace IPUtils
{
    public class IPAddress : IComparable<IPAddress>
    {
        private readonly byte[] m_bytes;
        private readonly AddressFamily m_family;

        private IPAddress(System.Net.IPAddress address)
        {
            m_bytes = address.GetAddressBytes();
            m_family = address.AddressFamily;
        }

        public AddressFamily Type
        {
            get { return m_family; }
        }

        /// <summary>
        /// Parses a dotted IPv4 address (all four parts) or an IPv6 address.
        /// </summary>
        public static bool TryParse(string s, out IPAddress address)
        {
            address = null;
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            s = s.Trim();
            if (s.IndexOf(':') < 0 && s.Split('.').Length != 4)
            {
                return false;
            }

            System.Net.IPAddress parsed;
            if (!System.Net.IPAddress.TryParse(s, out parsed))
            {
                return false;
            }

            address = new IPAddress(parsed);
            return true;
        }

        public int CompareTo(IPAddress other)
        {
            if (other == null)
            {
                return 1;
            }
            if (m_family != other.m_family)
            {
                return m_family.CompareTo(other.m_family);
            }
            for (int i = 0; i < m_bytes.Length; i++)
            {
                if (m_bytes[i] != other.m_bytes[i])
                {
                    return m_bytes[i].CompareTo(other.m_bytes[i]);
                }
            }
            return 0;
        }

        public override string ToString()
        {
            return new System.Net.IPAddress(m_bytes).ToString();
        }
    }
}
