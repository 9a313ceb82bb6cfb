/*
 * Wraps an Exchange transport MIME document so the policy engine can read and change a message
 * through the IPMMessage COM interface. InitialiseMessage must run first: it stores the
 * MimeDocument and builds an EmailMessage over it, and most other members throw
 * ArgumentNullException while the document is still null. The address properties read one header
 * from the root part and flatten its recipients and groups into a CDO-style string, while Subject
 * goes through the EmailMessage. GetContents serialises the root part to bytes and PutContents
 * swaps in a freshly loaded document, and NewInstance chains the two to produce an independent
 * copy.
 */
using System;
using PMPolicyEngineLib;
using Microsoft.Exchange.Data.Mime;
using System.Runtime.InteropServices;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;



namespace PME12Wrapper
{
    /// <summary>
    /// COM entry point that hands the wrapper its Exchange document; the parameter is typed object
    /// and is cast back to MimeDocument in the implementation.
    /// </summary>
    [Guid("AFB5E970-0389-4024-9605-500F7C8D87CD")]
    public interface IE12Message
    {
        [DispId(1)]void InitialiseMessage(object oMimeDocument);
    }

    /// <summary>
    /// Implements IPMMessage explicitly, so its members are reached only through the interface; the
    /// two fields must stay in step, with m_EmailMessage always built over the current
    /// m_MimeDocument.
    /// </summary>
    [Guid("F2A74800-4E4F-41d3-A995-6B652C16D6B1")]
    public class E12Message : IPMMessage, IE12Message
    {
        /// <summary>
        /// Source for headers, body part and serialised contents; null until InitialiseMessage
        /// runs.
        /// </summary>
        private MimeDocument m_MimeDocument;
        /// <summary>
        /// View over m_MimeDocument used only by Subject; rebuilt whenever the document is
        /// replaced.
        /// </summary>
        private EmailMessage m_EmailMessage;

        void IE12Message.InitialiseMessage(Object oMimeDocument)
        {
            // Null is rejected here; an object of any other type fails the cast below with
            // InvalidCastException.
            if (oMimeDocument == null)
            {
                throw new ArgumentException("Passed MIME object is null");
            }

            m_MimeDocument = (MimeDocument)oMimeDocument;
            // Built after the field is set so that the email view wraps this same document.
            m_EmailMessage = EmailMessage.Create(m_MimeDocument);
        }



        #region "Utility routines"

        /// <summary>
        /// Converts an Exchange 
        /// EmailRecipientCollection to a string representation which 
        /// is CDO 1.2.1 compatible.
        /// </summary>
        /// <param name="erc">EmailRecipientCollection - the collection to convert.</param>
        /// <returns>string - Resulting string.</returns>
        private string EmailRcptCol2CommaSeparatedString(EmailRecipientCollection erc)
        {
            // One slot per recipient; an empty collection gives an empty array, and Join then
            // returns an empty string.
            string[] arrAddrs = new string[erc.Count];

            for (int cnt = 0; cnt < erc.Count; cnt++)
            {
                arrAddrs[cnt] = EmailRcpt2CDOStringFormat(erc[cnt]);
            }

            // Entries are joined with a bare comma and no space, e.g. two recipients give "A"
            // <x>,"B" <y>.
            return String.Join(",", arrAddrs);
        }

        /// <summary>
        /// Formats a given email address to the string representation that 
        /// would be acceptable by using CDO 1.2.1.
        /// </summary>
        /// <param name="er">EmailRecipient - email address to format to CDO 1.2.1 acceptable representation.</param>
        /// <returns>string - The formatted string.</returns>
        private string EmailRcpt2CDOStringFormat(EmailRecipient er)
        {
            // Display name goes in double quotes followed by a space, then the SMTP address in
            // angle brackets; a null display name concatenates as empty quotes.
            string strResult = "\"" + er.DisplayName + "\" ";
            strResult = strResult + "<" + er.SmtpAddress + ">";
            return strResult;
        }

        /// <summary>
        /// Returns a CDO string representtion of a list of addresses - 
        /// i.e. addresses that can be passed to the SDK which the SDK
        /// will use unchanged for processing purposes.
        /// </summary>
        /// <param name="hdr">Header</param>
        /// <returns>string - The list.</returns>
        private string ExtractCdoStrFormatedAddrsFrom(Header hdr)
        {
            // Stays empty when the header is missing or has no child nodes.
            string strResult = "";
            if (hdr != null)
            {
                // Recipients and groups of an address header are its child nodes; a header with
                // none is logged and gives an empty string.
                if (hdr.HasChildren)
                {
                    MimeNode child = hdr.FirstChild;

                    // Collects display name and address pairs; its List property supplies the
                    // final string.
                    CCdoFormatedListOfStrs listEmailsFrom = new CCdoFormatedListOfStrs();
                    // do-while relies on HasChildren meaning FirstChild is not null, so the first
                    // pass has a node.
                    do
                    {
                        if (child is MimeRecipient)
                        {
                            MimeRecipient rcpt = (MimeRecipient)child;
                            listEmailsFrom.Add(rcpt.DisplayName, rcpt.Email);
                        }
                        else if (child is MimeGroup)
                        {
                            // Groups are flattened one level: each direct MimeRecipient member is
                            // added as if listed on its own, and other member nodes are skipped.
                            for (MimeNode member = child.FirstChild; member != null; member = member.NextSibling)
                            {
                                MimeRecipient groupRcpt = member as MimeRecipient;
                                if (groupRcpt != null)
                                {
                                    listEmailsFrom.Add(groupRcpt.DisplayName, groupRcpt.Email);
                                }
                            }
                        }
                        else
                        {
                            // Other node kinds add nothing; they are logged and the walk moves on
                            // to the next sibling.
                            Evtenia.Utils.Trace.LogInf("Non-recipient mime part found!");
                        }

                        child = child.NextSibling;

                    } while (child != null);
                    strResult = listEmailsFrom.List;
                }
                else
                {
                    Evtenia.Utils.Trace.LogInf("From header doesn't contain any children!");
                }
            }
            return strResult;
        }


        #endregion
        #region "IPMMessage implementation"


        /// <summary>
        /// Each read creates a new E12BodyPart bound to the root MIME part, so two reads return
        /// distinct wrappers over the same part.
        /// </summary>
        IPMBodyPart IPMMessage.BodyPart
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {

                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    IE12BodyPart bp = new E12BodyPart();

                    bp.AttachInnerObject(m_MimeDocument.RootPart);

                    // E12BodyPart must implement IPMBodyPart or this cast throws
                    // InvalidCastException.
                    return (IPMBodyPart)bp;
                }
            }
        }

        string /*CDO string format*/ IPMMessage.Cc
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {

                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    // Only the first Cc header is read; any further Cc headers are ignored.
                    Header hdr = m_MimeDocument.RootPart.Headers.FindFirst(HeaderId.Cc);

                    string strMails = ExtractCdoStrFormatedAddrsFrom(hdr);
                    return strMails;
                }
            }
        }

        string /*CDO string format*/ IPMMessage.From
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {
                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    // Same rule as Cc: first From header only, and an empty string when it is
                    // absent.
                    Header hdr = m_MimeDocument.RootPart.Headers.FindFirst(HeaderId.From);

                    string strMails = ExtractCdoStrFormatedAddrsFrom(hdr);
                    return strMails;
                }
            }
        }

        /// <summary>
        /// Returns at most length bytes of the serialised root part as a byte array; a negative
        /// length means the whole message, and 0 gives an empty array.
        /// </summary>
        Object IPMMessage.GetContents(int length)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {
                if (m_MimeDocument == null)
                {
                    throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                }

                using (System.IO.Stream mimeStream = new System.IO.MemoryStream())
                {
                    // The root part is written with its headers into memory, and Position is reset
                    // so the read starts at the first byte.
                    m_MimeDocument.RootPart.WriteTo(mimeStream);
                    mimeStream.Flush();
                    mimeStream.Position = 0;

                    long bytesToRead = 0;

                    if (length < 0)
                    {
                        //return everything in the stream
                        bytesToRead = mimeStream.Length;
                    }
                    else
                    {
                        // e.g. length 100 on a 4,000-byte message reads 100 bytes; length 10,000
                        // reads all 4,000.
                        bytesToRead = Math.Min(length, mimeStream.Length);
                    }

                    byte[] buffer = new byte[bytesToRead];

                    mimeStream.Read(buffer, 0, (int)bytesToRead);

                    return buffer;
                }
            }

        }

        /// <summary>
        /// Expects a byte array of a full MIME message; any other type fails the cast.
        /// </summary>
        void IPMMessage.PutContents(object contents)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {
                // Required even though the document is about to be replaced, so PutContents cannot
                // stand in for InitialiseMessage.
                if (m_MimeDocument == null)
                {
                    throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                }

                byte[] contentBytes = (byte[])contents;
                System.IO.Stream strm = new System.IO.MemoryStream(contentBytes);
                using (strm)
                {
                    // A new document replaces the old one rather than reloading it, so the
                    // document passed to InitialiseMessage and any BodyPart wrappers already
                    // attached to its root part keep the old content.
                    m_MimeDocument = new MimeDocument();
                    // CachingMode.Copy copies the stream data into the document, so disposing the
                    // memory stream afterwards leaves the loaded message intact.
                    m_MimeDocument.Load(strm, CachingMode.Copy);
                    strm.Flush();

                    // The email view is rebuilt over the new document so Subject reflects the
                    // loaded content.
                    m_EmailMessage = EmailMessage.Create(m_MimeDocument);
                }

            }
        }

        string IPMMessage.MessageId
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {
                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    Header hdr = m_MimeDocument.RootPart.Headers.FindFirst(HeaderId.MessageId);

                    // Raw value of the first Message-ID header, or an empty string when there is
                    // none.
                    string strMsgId = (hdr != null) ? hdr.Value : "";

                    return strMsgId;
                }
            }
        }

        IPMMessage /*IPMMessage*/ IPMMessage.NewInstance()
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {

                if (m_MimeDocument == null)
                {
                    throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                }

                // Changes to the returned message, such as Subject or set_header, do not touch
                // this one, because its document is loaded from a byte snapshot of this message
                // taken now.
                IE12Message pmmsg = new E12Message();
                pmmsg.InitialiseMessage(m_MimeDocument /*Initially is the original message*/);
                ((IPMMessage)pmmsg).PutContents(((IPMMessage)this).GetContents(-1));   // then a copy of it, with a document of its own
                return (IPMMessage)pmmsg;
            }

        }

        string /*CDO string format*/ IPMMessage.Sender
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {

                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    // Reads the Sender header, which is separate from From; a message without one
                    // gives an empty string.
                    Header hdr = m_MimeDocument.RootPart.Headers.FindFirst(HeaderId.Sender);

                    string strMails = ExtractCdoStrFormatedAddrsFrom(hdr);
                    return strMails;
                }
            }
        }

        string IPMMessage.Subject
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {
                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    // Both accessors need the email view as well as the document, because the
                    // subject is read and written through EmailMessage.
                    if (m_EmailMessage == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_EmailMessage is null!");
                    }

                    return m_EmailMessage.Subject;
                }
            }
            set
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {

                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    if (m_EmailMessage == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_EmailMessage is null!");
                    }

                    m_EmailMessage.Subject = value;
                }
            }
        }

        string /*CDO string format*/ IPMMessage.To
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {
                    if (m_MimeDocument == null)
                    {
                        throw new System.ArgumentNullException("Object not initialised, m_MimeDocument is null!");
                    }

                    Header hdr = m_MimeDocument.RootPart.Headers.FindFirst(HeaderId.To);

                    string strMails = ExtractCdoStrFormatedAddrsFrom(hdr);
                    return strMails;
                }
            }
        }

        /// <summary>
        /// Always appends a new header, so calling it twice with the same name leaves two headers
        /// rather than replacing the first.
        /// </summary>
        void IPMMessage.set_header(string strHeader, string strVal)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {
                if (strHeader == null)
                {
                    throw new System.ArgumentNullException("Invalid argument - passed header string object is null!");
                }

                if (strVal == null)
                {
                    throw new System.ArgumentNullException("Invalid argument - passed value string object is null!");
                }

                Header hdr = Header.Create(strHeader);
                hdr.Value = strVal;

                m_MimeDocument.RootPart.Headers.AppendChild(hdr);
            }
        }

        /// <summary>
        /// Fixed answer: every wrapped message is reported as SMTP, whatever its content.
        /// </summary>
        PM_MESSAGE_TYPE IPMMessage.Type
        {
            get
            {
                using (new Evtenia.Utils.Trace.LogFuncScope())
                {

                    PM_MESSAGE_TYPE res = PM_MESSAGE_TYPE.PM_MESSAGE_TYPE_SMTP;

                    return res;
                }
            }
        }
        #endregion
    }
}
