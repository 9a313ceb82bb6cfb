/*
 * Handles queued mail through two Exchange routing events. On submission, an ordinary message gets
 * a custom property holding a system-message flag and is handed to the factory's processor for
 * SubmitScan. A message addressed to a fixed trigger recipient is instead rewritten from the next
 * record popped off a mail-sending queue, taking that record's MIME content, recipients and
 * transport properties. The trigger's Exchange organization and forest headers and its Message-ID
 * are kept. After routing, each message goes to the same processor's PostCatScan. Each processor
 * call fetches the processor again through the factory reference, and exceptions inside both
 * handlers are logged rather than rethrown.
 */
using RoutingProcessor;

using Evtenia.Utils; using static Evtenia.Utils.Trace;

using System.IO;
using Microsoft.Exchange.Data;
using Microsoft.Exchange.Data.Mime;

using System;
using System.Collections.Generic;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using MailSendingLib;
using System.Collections.ObjectModel;
using System.Collections;


namespace PmE12Transport
{
    public class PMTransportAgent : RoutingAgent
    {
        /// <summary>
        /// The spam confidence level header, appended with the record's SCL value when the record
        /// carries one.
        /// </summary>
        const string c_SCLHeaderName = "X-MS-Exchange-Organization-SCL";
        const string c_MessageIdHeaderName = "Message-ID";
        /// <summary>
        /// Headers whose names start with either prefix (case-insensitively) are copied from the
        /// trigger message before its content is replaced, then put back on the new content.
        /// </summary>
        const string c_ExchangeOrganizationHeaderNamePrefix = "X-MS-Exchange-Organization-";
        const string c_ExchangeForestHeaderNamePrefix = "X-MS-Exchange-Forest-";

        /// <summary>
        /// Every event fetches its processor through this factory, which may rebuild the processor
        /// between calls.
        /// </summary>
        PMTransportAgentFactory m_PMTransportAgentFactoryRef;

        public PMTransportAgent(PMTransportAgentFactory PMTransportAgentFactoryRef)
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                base.OnSubmittedMessage += new SubmittedMessageEventHandler(SubmittedMessage);
                base.OnRoutedMessage += new RoutedMessageEventHandler(RoutedMessage);
            
                m_PMTransportAgentFactoryRef = PMTransportAgentFactoryRef;

               
            }
        }

        /// <summary>
        /// Chooses the trigger path or the ordinary path, then writes a custom property holding a
        /// message-type value on either path. On the trigger path the message content is rewritten
        /// before that property is added, so its value comes from the popped record.
        /// </summary>
        public void SubmittedMessage(SubmittedMessageEventSource source, QueuedMessageEventArgs e)
        {         
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                try
                {
                    
                    
                    
                    #region Test for Trigger Message

                    bool bUsePhaseTwoInterface = false;


                    // Every recipient is checked with no early exit, so one trigger address among
                    // several recipients is enough to switch paths.
                    for (int i = 0; i < e.MailItem.Recipients.Count; i++)
                    {
                        Trace.LogInf(String.Concat("***",e.MailItem.Recipients[i].Address.ToString()));
                        
                        // The recipient's address string must equal the fixed trigger address
                        // exactly; string == is ordinal and case-sensitive.
                        if ("PureMessage.Trigger@95B5EF1C.A6B4.483e.B662.9BF25F4DB9E7" == e.MailItem.Recipients[i].Address.ToString())
                        {
                            Trace.LogInf("Trigger email address detected!");
                            
                            bUsePhaseTwoInterface = true;
                         }
                     }

                    #endregion
                    
                    #region MailSending Message

                    if (false == bUsePhaseTwoInterface)
                    {
                        bool bIsSystem = e.MailItem.Message.IsSystemMessage;

                        Trace.LogInf("Trigger not found. Message type is system: " + bIsSystem.ToString());

                        // Clear down any existing custom property

                        if (((IDictionary<string, object>)e.MailItem.Properties).ContainsKey("Evtenia.PureMessage.CustomProperty"))
                        {
                            ((IDictionary<string, object>)e.MailItem.Properties).Remove("Evtenia.PureMessage.CustomProperty");
                        }
                        
                        // Add below throws if the key already exists, which is why any earlier
                        // value is removed first. The value is a bit set: a system message gives
                        // 8, anything else gives 0.
                        int iMessageType = 0;
                        
                        iMessageType |= ((bIsSystem) ? 8 : 0);


                        ((IDictionary<string, object>)e.MailItem.Properties).Add("Evtenia.PureMessage.CustomProperty", iMessageType);

                        // The return keeps ordinary messages out of the trigger path; a null
                        // processor makes the call throw, and the outer catch logs it.
                        ITransportProcessor Processor = (ITransportProcessor)m_PMTransportAgentFactoryRef.AcquireProcessor();                     
                        Processor.SubmitScan(source, e);
                        return;
                    }
                    #endregion

                    #region mailsending Functionality 

                    Trace.LogInf("Trigger Found!");


                    Trace.LogInf("Create Savex Service");
                    // A new service object is created for every trigger message; the mail sender
                    // comes from its manager under the same queue name the factory passes to
                    // PreInitialise.
                    SavexSrvcLib.ISavex xSavex = new SavexSrvcLib.SavexMgrClass();

                    Trace.LogInf("Get Mailsender Manager");
                    IMailSenderMgr xMailSenderMgr = (IMailSenderMgr)xSavex.GetMailSenderMgr();

                    Trace.LogInf("Get Mailsender");
                    IMailSender xMailSenderClient = xMailSenderMgr.GetMailSender("ExchTransportVsi");

                    Trace.LogInf("Get Front Item from Mailsender");
                    IMailRecord xMailRecord = null;

                    try
                    {

                        // PopFrontItem takes the record off the queue. If the queue is empty or
                        // the pop throws, the trigger message itself is deleted, so it is never
                        // delivered without a replacement.
                        xMailRecord = xMailSenderClient.PopFrontItem();

                        if (null == xMailRecord)
                        {
                            Trace.LogInf("Abort delivery of trigger message on empty mailsending queue");

                            source.Delete();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogException(ex);
                        source.Delete();

                        return;
                    }

                        // Only generic records get the loop-detection property, whose value is
                        // this host's name as returned by the DNS helper.
                        if (EMessageType.EMSGTYPE_GENERIC == xMailRecord.MessageType)
                        {
                                Trace.LogInf("Adding a property to prevent looping of resubmitted messages.");
                                Evtenia.Utils.ExchangeUtils.SetEmailProperty(e.MailItem, "EX2007MESSAGELOOPINGDETECTION", Evtenia.Utils.DNS.GetFullyQualifiedDnsHostName());
                        }

                    Trace.LogInf("Get envelope recipients");

                    // Process the list of recipients from mailsending queue
                    Object[] saRecipients = (Object[])xMailRecord.EnvelopeRecipients;

                    // With no recipient array, the content, recipient and property rewrite is
                    // skipped entirely, yet the message type and SCL below are still applied to
                    // the untouched trigger message.
                    if (null != saRecipients)
                    {
                        #region 'Remove' any 'special' message content if the message is from a trigger

                        // Save the value of any 'interesting' message headers from the trigger message

                        Trace.LogInf("Save 'special' headers from trigger message");

                        // Clones are kept because writing the new MIME stream below replaces the
                        // header list that these headers come from.
                        Collection<Header> saved_headers = new Collection<Header>();
                        Header saved_message_id_header = null;

                        foreach (Header h in e.MailItem.Message.MimeDocument.RootPart.Headers)
                        {
                            Trace.LogInf(String.Format("Testing header: {0}", h.Name));

                            if (h.Name.StartsWith(c_ExchangeOrganizationHeaderNamePrefix, StringComparison.OrdinalIgnoreCase) || h.Name.StartsWith(c_ExchangeForestHeaderNamePrefix, StringComparison.OrdinalIgnoreCase))
                            {

                                Trace.LogInf(String.Format("Saving Exchange x-header from trigger message: {0}: {1}", h.Name, h.Value));

                                saved_headers.Add((Header)h.Clone());
                            }
                            else if (StringComparer.OrdinalIgnoreCase.Compare(h.Name, c_MessageIdHeaderName) == 0)
                            {
                                // Only the first Message-ID is kept; any later one is logged and
                                // dropped, so at most one is restored.
                                if (saved_message_id_header == null)
                                {
                                    Trace.LogInf(String.Format("Saving Message-ID from trigger message: {0}: {1}", h.Name, h.Value));
                                    saved_message_id_header = (Header)h.Clone();
                                }
                                else
                                {
                                    Trace.LogWar("Multiple Message-ID fields in trigger message");
                                    Trace.LogInf(String.Format("Ignoring duplicate Message-ID {0}", h.Value));
                                }
                            }
                        }

                                                
                        Trace.LogInf("Replace message blob");

                        // A blob that is not a byte array makes the cast throw, and the outer
                        // catch logs it before any content has been written.
                        byte[] ByteData = (byte[])xMailRecord.MessageBlob;

                        Trace.LogInf("Cast went ok, getting length.");

                        int iByteLength = ByteData.Length;

                        Trace.LogInf("Message blob length = " + iByteLength.ToString() + "bytes");

                        // The blob is copied byte by byte into a new array of the same length, and
                        // only the copy is written to the stream.
                        byte[] TempData = new byte[iByteLength];

                        Trace.LogInf("Byte array allocated.");
                        for (int i=0;i<iByteLength;i++)
                        {
                            TempData[i]=ByteData[i];
                        }

                        Trace.LogInf("Copied byte array.");

                        Trace.LogInf("Pre-using statement.");
                        // The stream is written and flushed, then disposed when the using block
                        // ends, before any header is restored. The restores below therefore go
                        // onto the new content's root headers.
                        using (Stream s = e.MailItem.GetMimeWriteStream())
                        { 
                            s.Write(TempData, 0, iByteLength);
                            s.Flush();
                        }

                        Trace.LogInf("Post-using statement.");

                        Trace.LogInf("Restore 'special' Exchange x-headers from trigger message");

                        // Saved organization and forest headers pass false to AppendHeader, while
                        // the Message-ID and SCL calls below pass true.
                        foreach (Header saved_header in saved_headers)
                        {

                            Trace.LogInf(String.Format("Restoring header: {0}: {1}", saved_header.Name, saved_header.Value));

                            Evtenia.Utils.ExchangeUtils.AppendHeader(e.MailItem.Message.MimeDocument.RootPart.Headers, saved_header.Name, saved_header.Value, false);
                        }

                        Trace.LogInf("Restore 'special' Message-ID from trigger message");

                        if (null != saved_message_id_header)
                        {

                            Trace.LogInf(String.Format("Restoring Message-ID: {0}: {1}", saved_message_id_header.Name, saved_message_id_header.Value));

                            Evtenia.Utils.ExchangeUtils.AppendHeader(e.MailItem.Message.MimeDocument.RootPart.Headers, saved_message_id_header.Name, saved_message_id_header.Value, true);
                        }
                        else
                        {
                            // When the trigger had no Message-ID, the first Message-ID found in
                            // the new content is removed. FindFirst removes only one, so a second
                            // Message-ID in the blob would stay.
                            Trace.LogWar("No Message-ID field saved from trigger message");

                            // Clean up after MailSending if it re-injected a 'used' Message-ID

                            Trace.LogInf("Ensure MailSending didn't restore a 'used' Message-ID");

                            Header header_to_delete = e.MailItem.Message.MimeDocument.RootPart.Headers.FindFirst(c_MessageIdHeaderName);
                            
                            if (null != header_to_delete)
                            {
                            
                                Trace.LogInf("Remove 'used' Message-ID");
                            
                                header_to_delete.RemoveFromParent();
                            }
                        }

                        #endregion

                        #region Recipient Properties

                        Trace.LogInf("Set recipient-level transport properties");

                        // Add the recipients from MailSending queue
                        e.MailItem.Recipients.Clear();

                        // The recipient list is cleared and rebuilt from the record in record
                        // order; each array element must cast to IMailRecipient, or the outer
                        // catch ends the rewrite.
                        for (int i=0;i<saRecipients.Length;i++)
                        {
                            e.MailItem.Recipients.Add(new RoutingAddress(((IMailRecipient)saRecipients[i]).Address));
                            Trace.LogInf("Added recipient: " + ((IMailRecipient)saRecipients[i]).Address);
                        }

                        // Update recipient transport properties
                        for (int i = 0; i < e.MailItem.Recipients.Count; i++)
                        {
                            // Each rebuilt recipient is compared against every record recipient.
                            // With 2 recipients that is 4 comparisons, and a record that lists the
                            // same address twice has its properties applied once for each match.
                            for (int j = 0; j < saRecipients.Length; j++)
                            {
                                if ((e.MailItem.Recipients[i].Address.CompareTo(new RoutingAddress(((IMailRecipient)saRecipients[j]).Address)) == 0))
                                {
                                    Trace.LogInf("Matching address: " + ((IMailRecipient)saRecipients[j]).Address);

                                    Object[] TransportPropertyArray = (Object[])((IMailRecipient)saRecipients[j]).TransportProperties;

                                    if (null != TransportPropertyArray)
                                    {
                                    
                                        Trace.LogInf("Processing recipients properties");
                                        Object val = null;
                                        Object Key = null;
                                        foreach (MailProperty Property in TransportPropertyArray)
                                        {
                                            // Getproperty fills Key and val through ref
                                            // parameters; each key is then compared as an exact
                                            // string, spelled as it stands.
                                            Property.Getproperty(ref Key, ref val);

                                            if ((string)Key == "Evtenia.PureMessage.RecipeintProperties.Address")
                                            {
                                                // An Address property rewrites the recipient in
                                                // place, so later comparisons in this inner loop use
                                                // the new address.
                                                e.MailItem.Recipients[i].Address = new RoutingAddress((string)val);
                                                Trace.LogInf("Found Address property:" + (string)val);
                                            }
                                            else if ((string)Key == "Evtenia.PureMessage.RecipeintProperties.OriginalRecipient")
                                            {
                                                e.MailItem.Recipients[i].OriginalRecipient = (string)val;

                                                Trace.LogInf("Found OriginalRecipient) property:" + (string)val);
                                            }
                                            else if ((string)Key == "Evtenia.PureMessage.RecipeintProperties.RequestedReport")
                                            {
                                                // The boxed value is unboxed straight into the
                                                // report enum; a value of another type throws, and
                                                // the outer catch ends all remaining processing.
                                                e.MailItem.Recipients[i].RequestedReports = (DsnTypeRequested)val;
                                                Trace.LogInf("Found RequestedReport property:" + ((int)val));
                                            }
                                            else
                                            {
                                                // The (string)val cast throws when the value is not
                                                // a string, for example a boxed enum or int; the
                                                // inner catch only logs it and the loop continues.
                                                try
                                                {
                                                    Trace.LogInf("Unrecognised recipient property passed, key = " + ((string)Key) + " val = " + ((string)val));
                                                }
                                                catch (Exception ex)
                                                {
                                                    //Exception occurs when the enum cannot be cast to correct type.
                                                    Trace.LogInf("Unrecognised recipient property found - exception thrown:");
                                                    Trace.LogInf("Message: " + ex.Message);                                                    
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Trace.LogInf("Recipient property array is null!");
                                    }
                                }
                            }
                        }
                        
                        #endregion

                        #region Message Properties
                        
                        Trace.LogInf("Set message-level transport properties");

                        // Update message transport properties
                        Object[] MsgArray = ((Object[])xMailRecord.TransportProperties);
                        
                        if (MsgArray != null)
                        {
                            Object val = null;
                            Object Key = null;

                            Trace.LogInf("Processing message properties");
                            foreach (MailProperty Property in MsgArray)
                            {
                                // Reset on each pass so a property that fills nothing does not
                                // reuse the previous key and value.
                                val = null;
                                Key = null;

                                Property.Getproperty(ref Key, ref val);

                                // A separate try around each property means a bad cast skips only
                                // that property, not the rest of the array.
                                try
                                {
                                    if ((string)Key == "Evtenia.PureMessage.MessageProperties.DeliveryPriority")
                                    {
                                        e.MailItem.DeliveryPriority = (DeliveryPriority)val;
                                    }
                                    else if ((string)Key == "Evtenia.PureMessage.MessageProperties.DsnFormatRequested")
                                    {
                                        e.MailItem.DsnFormatRequested = (DsnFormatRequested)val;
                                    }
                                    else if ((string)Key == "Evtenia.PureMessage.MessageProperties.EnvelopeId")
                                    {
                                        e.MailItem.EnvelopeId = (string)val;
                                    }
                                    else if ((string)Key == "Evtenia.PureMessage.MessageProperties.FromAddress")
                                    {
                                        // The string value is wrapped in a RoutingAddress before
                                        // it replaces the envelope sender.
                                        RoutingAddress NewFromAddress = new RoutingAddress((string)val);
                                        e.MailItem.FromAddress = NewFromAddress;

                                    }
                                    else if ((string)Key == "Evtenia.PureMessage.MessageProperties.OriginalAuthenticator")
                                    {
                                        e.MailItem.OriginalAuthenticator = (string)val;
                                    }
                                    else if ((string)Key == "Evtenia.PureMessage.MessageProperties.MustDeliver")
                                    {                                                
                                        // Only true calls SetMustDeliver; false leaves the
                                        // message's current setting unchanged.
                                        if((bool)val == true)
                                            e.MailItem.SetMustDeliver();
                                    }
                                    else
                                    {
                                        try
                                        {
                                            Trace.LogInf("Unrecognised message property passed, key = " + ((string)Key) + " val = " + ((string)val));
                                        }
                                        catch (Exception ex)
                                        {
                                            //Exception occurs when the enum cannot be cast to correct type.
                                            Trace.LogInf("Unrecognised message property found - exception thrown:");
                                            Trace.LogInf("Message: " + ex.Message);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                        Trace.LogInf("Exception thrown while adding a message property. Message:");
                                        Trace.LogInf(ex.Message);
                                }
                            }
                        }
                        else
                        {
                            Trace.LogInf("Message property array is null!");
                        }
                        #endregion
                    }
                    else
                    {
                        Trace.LogInf("Recipient array is null!!!");                        
                    }

                    // The record's message type is stored as an int under the same key that the
                    // ordinary path fills with its system flag.
                    Trace.LogInf("Adding messsage type into custom properties.");
                    ((IDictionary<string, object>)e.MailItem.Properties).Add("Evtenia.PureMessage.CustomProperty", (int)xMailRecord.MessageType);

                    // The SCL header is appended only when the record has an SCL value; its
                    // ToString result becomes the header value.
                    if (null != xMailRecord.SCL)
                    {
                        Trace.LogInf("Replacing SCL");

                        HeaderList rootheaders = e.MailItem.Message.MimeDocument.RootPart.Headers;

                        String strReplacementSclValue = xMailRecord.SCL.ToString();
                        Trace.LogInf("strReplacementSclValue="+strReplacementSclValue);

                        Evtenia.Utils.ExchangeUtils.AppendHeader(rootheaders, c_SCLHeaderName, strReplacementSclValue, true);                      
                    }
                    
                    #region Cleanup Mailsender Queue

                    // Only a log line: the record already left the queue when PopFrontItem
                    // returned it.
                    Trace.LogInf("Item removed from mailsender.");
                    


                    #endregion

                    #endregion
                    

                }
                catch (Exception ex)
                {
                    // Edits made before an exception stay on the message; the exception is logged
                    // and the message is not deleted here.
                    Trace.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Every routed message goes to PostCatScan through a processor fetched fresh from the
        /// factory; failures are logged and the message continues.
        /// </summary>
        public void RoutedMessage(RoutedMessageEventSource source, QueuedMessageEventArgs e)
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                try
                {
                    ITransportProcessor Processor = (ITransportProcessor)m_PMTransportAgentFactoryRef.AcquireProcessor();
                    Processor.PostCatScan(source, e);
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex);
                }
            }
        }
    }
}
