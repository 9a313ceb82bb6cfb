/*
 * Validates IP address text: single addresses, one- or two-part hyphenated ranges, and whether a
 * from/to pair is strictly ascending.
 */
using IPUtils;

namespace Evtenia.Utils
{
    static class EmailUtils
	{
        public static bool IsValidIP(string ipAddress)
        {
            IPAddress ip;
            return IPAddress.TryParse(ipAddress, out ip);
        }

        public static bool IsIPRangeFormat(string s, out string[] ary)
        {
		    string[] range = s.Split('-');

		    for(int i = 0;i<range.Length; i++)
		    {
			    range[i] = range[i].Trim();
		    }
		    // One part is a single address and two parts are a range, and each part must parse;
		    // "a-b-c" gives three parts and is rejected with ary set to null.
		    if(range.Length == 0 || range.Length > 2 || (range.Length>0 && !IsValidIP(range[0])) || (range.Length>1 && !IsValidIP(range[1])))
            {
			    ary = null; 
			    return false;
		    }

		    ary = range;
		    return true;

	    }
        
        public static bool CheckIPRange(string ipFrom, string ipTo)
        {
            IPAddress from;
            if(!IPAddress.TryParse(ipFrom, out from)) { return false; }
            
            IPAddress to;
            if(!IPAddress.TryParse(ipTo, out to)) { return false; }

            // Addresses of different Type are never ordered, and equal addresses return false
            // because the comparison is strict.
            if (from.Type != to.Type) { return false; }
            return from.CompareTo(to) < 0;
        }

	}
}
