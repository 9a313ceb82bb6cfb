/*
 * Presents the direct children of one MimePart as an indexed IPMBodyParts collection.
 * AttachInnerObject fixes the part and counts its children once. Count and the indexer use that
 * stored count, and the indexer wraps each child it returns in a new E12BodyPart.
 */
using System;
using System.Runtime.InteropServices;
using PMPolicyEngineLib;
using Microsoft.Exchange.Data.Mime;
using static Evtenia.Utils.Trace;
using Microsoft.Exchange.Data.Transport; 

namespace PME12Wrapper
{
	[Guid("44C64157-ED42-4659-BD7A-F8D4233DF7BE")]
	public class E12BodyParts : PMPolicyEngineLib.IPMBodyParts, IE12BodyParts
	{
    #region COM visible methods for DLL interfacing
    void IE12BodyParts.AttachInnerObject(System.Object oInnerBodyPart)
    {
      if (oInnerBodyPart == null)
        throw new System.ArgumentException("Passed body part object is null");

      m_BodyPart = (MimePart) oInnerBodyPart;
      // Children are counted once here, so children added or removed later do not change Count or
      // the range the indexer accepts.
      m_iCount = 0;
      foreach(MimePart child in m_BodyPart)
        m_iCount += 1;
    }

    int PMPolicyEngineLib.IPMBodyParts.Count
    {
      get
      {
        // Before AttachInnerObject has run, this is 0.
        return m_iCount;
      }
    }
    #endregion

    #region IPMBodyParts IMPLEMENTATION

    #region IPMBodyParts PROPERTIES

    PMPolicyEngineLib.IPMBodyPart PMPolicyEngineLib.IPMBodyParts.this[int index]
    {
      get
      {
        MimePart child;

        if (m_BodyPart == null )
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");
        // Only 0 through Count - 1 are accepted. Any other index throws ArgumentException.
        if ((index < 0) || (index >= m_iCount))
          throw new System.ArgumentException("Passed index is out of range!");

        child = (MimePart) m_BodyPart.FirstChild;
        // The walk starts at the first child and follows sibling links. Index 2 takes two steps,
        // so reaching a child costs time in proportion to its index.
        while (index-->0)
          child = (MimePart)child.NextSibling;
        if (child != null)
        {
          // Every read returns a new wrapper, so a message cached through one wrapper is not seen
          // by another.
          IE12BodyPart bp = new E12BodyPart();
          bp.AttachInnerObject(child);
          return (PMPolicyEngineLib.IPMBodyPart) bp;
        }
        else
          return (PMPolicyEngineLib.IPMBodyPart)child;
      }
    }

    #endregion

    #endregion

    #region private fields
    Microsoft.Exchange.Data.Mime.MimePart m_BodyPart;
    int                                   m_iCount;
		#endregion
	}
}
