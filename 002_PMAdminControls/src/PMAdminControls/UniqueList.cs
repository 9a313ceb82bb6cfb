/*
 * Keeps a case-insensitive set of strings in a Hashtable whose keys are the strings and whose
 * values are null, and generates template-based names that are not yet in the set. Add and Remove
 * report whether the set changed. GetUniqueName only proposes a name and does not add it, so a
 * caller must Add the name to reserve it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PMAdminControls.Properties;

namespace PMAdminControls
{
    public class UniqueList
    {
        private Hashtable m_ht;

        public UniqueList()
        {
            // With OrdinalIgnoreCase, "Name" and "NAME" count as the same entry.
            m_ht = new Hashtable(StringComparer.OrdinalIgnoreCase);
        }

        public UniqueList Copy()
        {
            UniqueList copy = new UniqueList();
            // The copy gets its own table, so later Adds or Removes on either list do not affect
            // the other.
            foreach (DictionaryEntry entry in this.m_ht)
            {
                copy.m_ht.Add(entry.Key, entry.Value);
            }
            return copy;
        }
        //Returns true if added, false otherwise
        public bool Add(String str)
        {
            try
            {
            // Hashtable.Contains throws on a null key, and the catch turns that into a false
            // result. Remove below behaves the same way.
            if (!m_ht.Contains(str))
            {
                m_ht.Add(str, null);
                return true;
            }
            }
            catch { }
            return false;
        }

        public void Clear()
        {
            m_ht.Clear();
        }

        //Returns true if removed, false otherwise
        public bool Remove(String str)
        {
            try
            {
                if (m_ht.Contains(str))
                {
                    m_ht.Remove(str);
                    return true;
                }
            }
            catch { }
            return false;
        }

        //Generate unique name from strTemplate and a number
        public string GetUniqueName(String strTemplate)
        {
            try
            {
                // Tries counters from 0 upward through the resource format and returns the first
                // formatted name not in the set. A formatting failure, or running out of counters,
                // falls back to a new GUID string.
                for (int iFor = 0; iFor < Int32.MaxValue; iFor++)
                {
                    string strName = string.Format(Resources.UNIQUE_NAME_GENERATION, strTemplate, iFor);
                    if (!m_ht.Contains(strName))
                    {
                        return strName;
                    }
                }
            }
            catch { }

            return Guid.NewGuid().ToString();
        }
    }
}
