/*
 * Wraps one MimePart as an IPMBodyPart, so the policy engine can read and change its headers, its
 * content and any message nested inside it. AttachInnerObject must run first. Most members check
 * m_BodyPart and throw ArgumentNullException while it is still null. Header parameters are read
 * and written through two helpers that walk a header's children and match names without regard to
 * case. Nested messages use a get/save pair: GetEmbeddedMessage or GetTnefMessage caches a wrapper
 * in a field. The matching save writes that wrapper back into the part and clears the field, and a
 * second get before the save throws a COMException.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using PMPolicyEngineLib;
using Microsoft.Exchange.Data.Mime;
using static Evtenia.Utils.Trace;
using Microsoft.Exchange.Data.Transport; 

namespace PME12Wrapper
{
  [Guid("B0EE8002-F96A-4c23-A2A1-DF285C57F8E1")]
  public class E12BodyPart : PMPolicyEngineLib.IPMBodyPart, IE12BodyPart
  {
    #region COM Visible methods for DLL interfacing

    /// <summary>
    /// The object must be a MimePart, or the cast throws. Only m_PMMessage is cleared, so after
    /// this call SaveEmbeddedMessage throws until GetEmbeddedMessage has run for the new part.
    /// </summary>
    void IE12BodyPart.AttachInnerObject(System.Object oInnerBodyPart)
    {
      using (new LogFuncScope())
      {
        if (oInnerBodyPart == null)
          throw new System.ArgumentException("Passed body part object is null");

        m_BodyPart = (MimePart) oInnerBodyPart;
        m_PMMessage = null;
      }
    }

    /// <summary>
    /// Returns the value of the header's parameter whose name matches strName regardless of case. A
    /// null header, a header with no children, or no matching name gives "".
    /// </summary>
    private string GetValueFromChildNamed(string strName, Microsoft.Exchange.Data.Mime.Header hdr)
    { //Retrieves the named Header's parameter's value (e.g. 'charset' is a parameter of Content-Type)
      using (new LogFuncScope())
      {
        MimeParameter prm;

        if (hdr != null && hdr.HasChildren)
        {
          prm = hdr.FirstChild as MimeParameter;
          do
          {
            if (prm.Name.ToLower() == strName.ToLower())
              return prm.Value;
            else
              prm = prm.NextSibling as MimeParameter;
          }
          while (prm != null);
        }

        return "";
      }
    }


    /// <summary>
    /// Overwrites the first parameter whose name matches regardless of case, or else appends a new
    /// parameter. If hdr is null it does nothing, so callers whose header is missing see no change.
    /// </summary>
    private void PutValueToChildNamed(string strValue, string strName, Microsoft.Exchange.Data.Mime.Header hdr)
    { //Sets the named Header's parameter's value (e.g. 'charset' is a parameter of Content-Type)
      using (new LogFuncScope())
      {
        MimeParameter prm;

        if (hdr != null)
        {
          if (hdr.HasChildren)
          {
            prm = hdr.FirstChild as MimeParameter;
            do
            {
              if (prm.Name.ToLower() == strName.ToLower())
              {
                prm.Value = strValue;
                return;
              }
              else
                prm = prm.NextSibling as MimeParameter;
            }
            while (prm != null);
          }
            // This is reached only when no existing parameter matched. For example, a Content-Type
            // of "text/plain" with charset "utf-8" becomes "text/plain; charset=utf-8".
            hdr.AppendChild(new MimeParameter(strName, strValue));
        }
      }
    }

    #endregion

    #region IPMBodyPart IMPLEMENTATION

    #region IPMBodyPart PROPERTIES

    IPMBodyParts PMPolicyEngineLib.IPMBodyPart.BodyParts 
    {
      get
      {
        using (new LogFuncScope())
        {
          if (m_BodyPart == null)
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          // Each read returns a new collection wrapper over this same MimePart. Its child count is
          // taken when the wrapper attaches.
          IE12BodyParts bp = new E12BodyParts();
          bp.AttachInnerObject(m_BodyPart);
          return (IPMBodyParts) bp;
        }
      }
    }

    string PMPolicyEngineLib.IPMBodyPart.Charset
    { //Mime Only
      get
      {
        using (new LogFuncScope())
        {
          Microsoft.Exchange.Data.Mime.Header hdr;

          if (m_BodyPart == null)
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          // Only the first Content-Type header is used. If it is missing, the getter returns ""
          // and the setter changes nothing.
          hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentType);
          return GetValueFromChildNamed("charset", hdr);
        }
      }

      set
      {
        using (new LogFuncScope())
        {
          Microsoft.Exchange.Data.Mime.Header hdr;

          if (m_BodyPart == null)
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentType);
          PutValueToChildNamed(value, "charset", hdr);
        }
      }
    }

    string PMPolicyEngineLib.IPMBodyPart.DecodedCharset
    {
      get
      {
        using (new LogFuncScope())
        {
          // Returns exactly the same value as Charset. No further decoding is done here.
          return ((PMPolicyEngineLib.IPMBodyPart)this).Charset;
        }
      }
    }

    string PMPolicyEngineLib.IPMBodyPart.ContentMediaType
    { //Mime Only
      get
      {
      using (new LogFuncScope())
        {
          Microsoft.Exchange.Data.Mime.Header hdr;

          if (m_BodyPart == null)
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentType);
          // Gives the Content-Type header's value, or "" when the part has no Content-Type header.
          return (hdr == null)? "" : hdr.Value;
        }
      }
    }

    string PMPolicyEngineLib.IPMBodyPart.FileName
    {
      get
      {
        using (new LogFuncScope())
        {
          string filename;
          Header hdr;

          if (m_BodyPart == null)
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          filename = "";
          // The "filename" parameter of Content-Disposition is tried first. If it is empty or
          // absent, the "name" parameter of Content-Type is used, and "" results when neither
          // exists.
          hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentDisposition);
          filename = GetValueFromChildNamed("filename", hdr);
          if (filename == "")
          {
            hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentType);
            return GetValueFromChildNamed("name", hdr);
          }
          else
            return filename;
        }
      }
    }

    #endregion

    #region IPMBodyPart METHODS

    object PMPolicyEngineLib.IPMBodyPart.GetDecodedContents()
    { //Returns a variant array of Bytes - remember that this is the 'decoded' contents
      using (new LogFuncScope())
      {
        int i;
        Stream sbody;
        byte[] contents;

        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        // With an unknown transfer encoding, the raw stream is read undecoded; any other encoding
        // is read through the decoding stream.
        if (m_BodyPart.ContentTransferEncoding == Microsoft.Exchange.Data.Mime.ContentTransferEncoding.Unknown)
          sbody = m_BodyPart.GetRawContentReadStream();
        else
          sbody = m_BodyPart.GetContentReadStream();
        using (sbody)
        {
          i = (int) sbody.Length;
          // An empty body returns null rather than an empty array. GetTnefMessage relies on that
          // null to return no message.
          if (i == 0)
            return null;

          contents = new byte[i];
          int read = 0, n;
          // Read may return fewer bytes than asked for, so the loop keeps reading until the buffer
          // is full or the stream returns 0.
          while (read < i && (n = sbody.Read(contents, read, i - read)) > 0)
            read += n;

          return contents;
        }
      }
    }

    IPMMessage PMPolicyEngineLib.IPMBodyPart.GetEmbeddedMessage()
    {
      using (new LogFuncScope())
      {
        MimeDocument mimeDoc;
        IE12Factory  factory;

        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        // The last embedded wrapper must first be written back with SaveEmbeddedMessage, which
        // clears this field.
        if (m_PMMessage != null)
          throw new System.Runtime.InteropServices.COMException("Member already initialised - save the message first.");

        // The part's raw content is loaded into a separate MimeDocument with CachingMode.Copy, and
        // E12Factory wraps that document. If the part is not an embedded message, null is returned
        // and nothing is cached.
        if (m_BodyPart.IsEmbeddedMessage)
        {
          mimeDoc = new MimeDocument();
          mimeDoc.Load(m_BodyPart.GetRawContentReadStream(), CachingMode.Copy);
          factory = new E12Factory();
          factory.GetWrapper(mimeDoc, out m_PMMessage);
        }
        return m_PMMessage;
      }
    }


    void PMPolicyEngineLib.IPMBodyPart.SaveEmbeddedMessage()
    {
      using (new LogFuncScope())
      {
        byte[] contents;
        int len;

        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        if (m_PMMessage == null)
          throw new System.Runtime.InteropServices.COMException("Member not initialised - get the message first.");

        // The whole message is fetched as bytes and replaces the part's raw content. Clearing the
        // field afterwards lets GetEmbeddedMessage be called again.
        contents = (byte[]) m_PMMessage.GetContents(-1);
        len   = contents.Length;
        using (Stream sbody = m_BodyPart.GetRawContentWriteStream())
        {
          sbody.Write(contents, 0, len);
          sbody.Flush();
        }
        m_PMMessage = null;
      }
    }


    IPMMessage PMPolicyEngineLib.IPMBodyPart.GetTnefMessage()
    {
      using (new LogFuncScope())
      {
        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        if (m_PMTnefMessage != null)
          throw new System.Runtime.InteropServices.COMException("Member already initialised - save the message first.");

        PMTnefWrapper2Lib.ITnefFactory factory = new PMTnefWrapper2Lib.TnefFactoryClass();
        PMTnefWrapper2Lib.IPMMessage   tnefMsg = null;
        // The TNEF factory gets the decoded bytes. An empty part yields null from
        // GetDecodedContents, and then no wrapper is created.
        System.Object contents = ((PMPolicyEngineLib.IPMBodyPart)this).GetDecodedContents();

        if (contents == null)
          return null;

        tnefMsg = factory.GetWrapper(contents);
        if (tnefMsg != null)
        {
          // The wrapper is cached until SaveTnefMessage writes it back. A null from the factory
          // leaves the field null.
          m_PMTnefMessage = (PMPolicyEngineLib.IPMMessage) tnefMsg;
          return m_PMTnefMessage;
        }
        else
          return null;
      }
    }

    bool PMPolicyEngineLib.IPMBodyPart.IsAttachment
    {
      get
      {
        using (new LogFuncScope())
        {
          Header hdr;

          if (m_BodyPart == null)
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          // The comparison ignores case, so "Attachment" counts, but "inline" or a missing
          // Content-Disposition header gives false.
          hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentDisposition);
          if (hdr != null)
            return (hdr.Value.ToLower() == "attachment");
          else
            return false;
        }
      }
    }


    void PMPolicyEngineLib.IPMBodyPart.PutDecodedContents(object contents)
    {
      using (new LogFuncScope())
      {
        byte[] bcontents;
        Stream sbody;

        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        if (contents == null)
          throw new System.ArgumentException("Passed object is null.");

        // The object must be a byte array, or the cast throws. The bytes are written through a
        // Base64 content write stream, which replaces the part's content.
        bcontents = (byte[]) contents;
        sbody = m_BodyPart.GetContentWriteStream(Microsoft.Exchange.Data.Mime.ContentTransferEncoding.Base64);
        using (sbody)
        {
          sbody.Write(bcontents, 0, bcontents.Length);
          sbody.Flush();
        }
      }
    }

    void PMPolicyEngineLib.IPMBodyPart.PutReplacementText(string text)
    { //The body part is stored independently as plain text: a "text/plain; charset=utf-8"
      //header along with a utf-8 encoded body.

      using (new LogFuncScope())
      {
        Stream sbody;
        Microsoft.Exchange.Data.Mime.Header hdr;

        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        if (text == null)
          throw new System.ArgumentNullException("Passed string is null!");

        // The first, empty write replaces the existing content before the headers are changed.
        using (sbody = m_BodyPart.GetContentWriteStream(Microsoft.Exchange.Data.Mime.ContentTransferEncoding.Base64))
          sbody.Flush();
        hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentType);
        // A part without a Content-Type header gets a new one, so the charset below always has a
        // header to go on.
        if (hdr == null)
        {
          Microsoft.Exchange.Data.Mime.Header h = Microsoft.Exchange.Data.Mime.Header.Create(Microsoft.Exchange.Data.Mime.HeaderId.ContentType);
          m_BodyPart.Headers.AppendChild(h);
          hdr = h;
        }
        hdr.Value = "text/plain";
        // Only the media type and charset are set here. Any other Content-Type parameters stay as
        // they were.
        PutValueToChildNamed("utf-8", "charset", hdr);
        using (sbody = m_BodyPart.GetContentWriteStream(Microsoft.Exchange.Data.Mime.ContentTransferEncoding.Base64))
        {
          System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
          byte[] bcontent = enc.GetBytes(text);
          sbody.Write(bcontent, 0, bcontent.Length);
          sbody.Flush();
        }

        // An existing Content-Disposition gets its filename parameter set. A part without that
        // header gets no new one.
        hdr = m_BodyPart.Headers.FindFirst(Microsoft.Exchange.Data.Mime.HeaderId.ContentDisposition);
        if (hdr != null)
          PutValueToChildNamed("replacement.txt", "filename", hdr);
      }
    }

    void PMPolicyEngineLib.IPMBodyPart.PutEmbeddedMsgReplacementText(string text)
    {
      using (new LogFuncScope())
      {
        ((PMPolicyEngineLib.IPMBodyPart)this).PutReplacementText(text);
      }
    }

    void PMPolicyEngineLib.IPMBodyPart.SaveTnefMessage()
    {
      using (new LogFuncScope())
      {
        System.Object contents;

        if (m_BodyPart == null)
          throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

        if (m_PMTnefMessage == null)
          throw new System.Runtime.InteropServices.COMException("Member not initialised - get the message first.");

        try
        {
          // The finally block clears the cached wrapper even when writing fails, so GetTnefMessage
          // can be called again either way.
          contents = m_PMTnefMessage.GetContents(-1);
          ((PMPolicyEngineLib.IPMBodyPart)this).PutDecodedContents(contents);
        }
        finally
        {
          m_PMTnefMessage = null;
        }
      }
    }

    System.Object PMPolicyEngineLib.IPMBodyPart.get_HeaderParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.LPWStr)] string Header)
    {
      using (new LogFuncScope())
      {
        Header hdr;
        int paramCount;
        MimeNode param;

        if (Header == null)
          throw new System.ArgumentNullException("Invalid argument - passed header string object is null!");

        // The header is looked up by the name the caller passes. A part without that header
        // returns null.
        hdr = m_BodyPart.Headers.FindFirst(Header);
        if (hdr != null)
        {
          paramCount = 0;
          param = hdr.FirstChild;
          while (param != null)
          {
            paramCount += 1;
            param = param.NextSibling;
          }
          //Construct array of 1 + number of children, (for value & children)
          object[,] headerParams = new object[paramCount + 1,2];
          headerParams[0,0] = null;
          headerParams[0,1] = hdr.Value;
          param = hdr.FirstChild;
          int i = 1;
          while (param != null)
          {
            // Every child is cast to MimeParameter, because the array holds parameter names and
            // values.
            headerParams[i,0] = ((MimeParameter)param).Name;
            headerParams[i,1] = ((MimeParameter)param).Value;
            i++;
            param = param.NextSibling;
          }
          return headerParams;
        }
        else
        {
          return null;
        }
      }
    }

    #endregion

    #region IPMBodyPart PROPERTIES (Continued)

    string PMPolicyEngineLib.IPMBodyPart.BodyText
    {
      get
      {
        using (new LogFuncScope())
        {
          byte[] bybuff;

          if (m_BodyPart == null )
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          Stream sbody = m_BodyPart.GetContentReadStream();
          using (sbody)
          {
            bybuff = new byte[sbody.Length];
            int read = 0, n;
            while (read < bybuff.Length && (n = sbody.Read(bybuff, read, bybuff.Length - read)) > 0)
              read += n;
            // The decoded bytes are turned into text with the part's charset. An empty charset
            // means us-ascii, and CharsetEncoding also falls back to ASCII for a label this
            // runtime does not know.
            string strCharset = ((PMPolicyEngineLib.IPMBodyPart)this).Charset;
            if (strCharset.Length == 0)
              strCharset = "us-ascii";

            return CharsetEncoding(strCharset).GetString(bybuff);
          }
        }
      }

      set
      {
        using (new LogFuncScope())
        {
          byte[] bybuff;

          if (m_BodyPart == null )
            throw new System.ArgumentNullException("Object not initialised, m_BodyPart is null!");

          Stream sbody = m_BodyPart.GetContentWriteStream(Microsoft.Exchange.Data.Mime.ContentTransferEncoding.Base64);
          using (sbody)
          {
            // The text is encoded with the same charset rules the getter uses. The Content-Type
            // header is left unchanged, so reading the text back uses the same encoding.
            string strCharset = ((PMPolicyEngineLib.IPMBodyPart)this).Charset;
            if (strCharset.Length == 0)
              strCharset = "us-ascii";

            bybuff = CharsetEncoding(strCharset).GetBytes(value);
            sbody.Write(bybuff, 0, bybuff.Length);
            sbody.Flush();
          }
        }
      }
    }

    #endregion

    #endregion

    /// <summary>The encoding a charset label names; us-ascii, as for a part that names none, where this runtime has no such encoding.</summary>
    static System.Text.Encoding CharsetEncoding(string strCharset)
    {
      try
      {
        // Encoding.GetEncoding throws ArgumentException for a name it does not know, and that case
        // maps to ASCII.
        return System.Text.Encoding.GetEncoding(strCharset);
      }
      catch (ArgumentException)
      {
        return System.Text.Encoding.ASCII;
      }
    }

    #region private fields

    Microsoft.Exchange.Data.Mime.MimePart m_BodyPart;
    /// <summary>
    /// Holds the embedded message from GetEmbeddedMessage until SaveEmbeddedMessage writes it back.
    /// It is non-null only between those two calls.
    /// </summary>
    PMPolicyEngineLib.IPMMessage          m_PMMessage;
    /// <summary>
    /// Holds the TNEF message from GetTnefMessage until SaveTnefMessage writes it back.
    /// </summary>
    PMPolicyEngineLib.IPMMessage          m_PMTnefMessage;

    #endregion
  }
}
