/*
 * Builds a comma-separated list of address entries, one entry per Add call, each kept in a
 * StringCollection in the order it was added. Count and List read that collection and never change
 * it.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace PME12Wrapper
{
  class CCdoFormatedListOfStrs
  {
    StringCollection m_coslstr;
    public CCdoFormatedListOfStrs()
    {
      m_coslstr = new StringCollection();
    }
    public void Add(string strDisplayName, string strAddress)
    {
      // A display name that is null or empty adds no quoted prefix. Add("D", "A") stores "\"D\"
      // <A>", while Add("", "A") stores "<A>".
      string strEntry = "";
      if (!string.IsNullOrEmpty(strDisplayName))
        strEntry = "\"" + strDisplayName + "\" ";

      strEntry = strEntry + "<" + strAddress + ">";
      m_coslstr.Add(strEntry);
    }

    public int Count
    {
      get { return m_coslstr.Count; }
    }

    public string List
    {
      get
      {
        int iCount = m_coslstr.Count;
        string[] astrEntries = new string[iCount];

        for (int iIndex = 0; iIndex < iCount; iIndex++)
        {
          astrEntries[iIndex] = m_coslstr[iIndex];
        }
        // Entries are joined with commas and no spaces. An empty list gives "".
        return string.Join(",", astrEntries);
      }
    }
  }
}
