/*
 * Connects an Exchange transport agent to a PureMessage SMTP scanner. The SubmitScan and
 * PostCatScan events pass each queued mail item to InternalScanWrapper. That method copies the
 * item's MIME content, envelope recipients, sender and transport properties into a PureMessage
 * email object and runs the scanner. It then applies the verdict to the mail item by removing
 * recipients, rewriting the MIME content or reporting that delivery is aborted. A reader-writer
 * lock guards the scanning-enabled flag, which starts from the Savex "SMTP" job setting during
 * PreInitialise and PostInitialise and is then switched by Start and Stop. PreInitialise must run
 * first, since it creates the scanner object that the scan, update and configuration calls all
 * use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;
using Microsoft.Exchange.Data.Transport.Routing;

using PMPolicyEngineLib;
using PureMessage;

using Evtenia.Utils;

using PME12Wrapper;
using SavexSrvcLib;

namespace RoutingProcessor
{
    /// <summary>
    /// The fixed Guid gives this class a stable COM identity, so it can be created by its CLSID as
    /// both a transport processor and a Savex job. One instance keeps the enable state and the
    /// scanner object for every message it scans.
    /// </summary>
    [Guid("0FE63485-EDAF-4418-8DA4-A1DB37390DF7")]
    public class PMTransportAgentProcessor : ITransportProcessor, ISavexJob
    {
        /// <summary>
        /// Key names for the message-level transport properties. InternalScanWrapper writes the
        /// same strings as literals when it builds the six message property objects, so a change
        /// here must be made there too.
        /// </summary>
        public struct MessageProperties
        {
            public const string DeliveryPriority = "Evtenia.PureMessage.MessageProperties.DeliveryPriority";
            public const string DsnFormatRequested = "Evtenia.PureMessage.MessageProperties.DsnFormatRequested";
            public const string EnvelopeId = "Evtenia.PureMessage.MessageProperties.EnvelopeId";
            public const string FromAddress = "Evtenia.PureMessage.MessageProperties.FromAddress";
            public const string OriginalAuthenticator = "Evtenia.PureMessage.MessageProperties.OriginalAuthenticator";
            public const string MustDeliver = "Evtenia.PureMessage.MessageProperties.MustDeliver";
        };

        /// <summary>
        /// Key names for the three per-recipient transport properties, attached to each envelope
        /// recipient in the same order as declared here.
        /// </summary>
        public struct RecipientProperties
        {
            public const string Address = "Evtenia.PureMessage.RecipeintProperties.Address";
            public const string OriginalRecipient = "Evtenia.PureMessage.RecipeintProperties.OriginalRecipient";
            public const string RequestedReport = "Evtenia.PureMessage.RecipeintProperties.RequestedReport";
        };

        /// <summary>
        /// Mail item property holding the message type of resubmitted messages. Its value is cast
        /// to EMessageType to decide whether a message is scanned at all.
        /// </summary>
        public const String strCustomPropertyKey = "Evtenia.PureMessage.CustomProperty";
        public const String strContentFilteringPropertyKey = "Evtenia.PureMessage.Content.Filtering.Property";
        /// <summary>
        /// Mail item property whose string value, if present, is copied to the email's IPAddress
        /// before scanning.
        /// </summary>
        public const String strIPAddressPropertyKey = "Evtenia.PureMessage.MessageProperties.IPAddress";
        /// <summary>
        /// Exchange header carrying the spam confidence level. It is read before the scan and
        /// overwritten or appended when the scanner changes the SCL.
        /// </summary>
        private const string c_SCLHeaderName = "X-MS-Exchange-Organization-SCL";

        /// <summary>
        /// Guards m_bScanningEnabled and m_bHadStartOrStop, and is used to take a snapshot of
        /// m_SmtpScanner. Each method here takes it with an infinite timeout (-1), so callers block
        /// until the lock is free.
        /// </summary>
        private System.Threading.ReaderWriterLock RWLock;
        /// <summary>
        /// Set by Start and Stop. Once true, PostInitialise no longer overwrites the enable flag
        /// with the Savex job setting, so an explicit start or stop wins.
        /// </summary>
        private bool m_bHadStartOrStop;
        private bool m_bScanningEnabled;
        /// <summary>
        /// Created once in PreInitialise and shared by all scans and by the update and
        /// configuration calls. It stays null until PreInitialise succeeds.
        /// </summary>
        private IPMSmtpScanner m_SmtpScanner;
        private E12Factory m_WrapperFactory;
        /// <summary>
        /// Static, so one mail sender is shared by every instance. GetMailProperty sets it to null
        /// after any failure, so the next call builds it again.
        /// </summary>
        private static MailSendingLib.IMailSender oMailSender;

        public PMTransportAgentProcessor()
        {
            RWLock = new System.Threading.ReaderWriterLock();
            m_bHadStartOrStop = false;
            m_bScanningEnabled = false;
            m_SmtpScanner = null;
            m_WrapperFactory = null;
        }

        /// <summary>
        /// Returns a fresh MailProperty from the cached mail sender, creating the sender first if
        /// needed. Example: the first attempt throws, so iCount is 1, the sender is cleared and the
        /// loop tries again with a new sender. If that attempt also throws, iCount is 2 and the
        /// exception is rethrown to the caller.
        /// </summary>
        public MailSendingLib.MailProperty GetMailProperty()
        {
            MailSendingLib.MailProperty objMailProperty;

            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                objMailProperty = null;

                // Normally the loop will either run once (success) or
                // twice (first time the connection to PureMessage got
                // broken)
                int iCount = 0;
                while (objMailProperty == null)
                {
                    iCount++;
                    Trace.LogInf("iCount: " + iCount.ToString());

                    try
                    {
                        if (oMailSender == null)
                        {
                            // The mail sender is fetched through the Savex manager under the name
                            // "ExchTransportVsi" and kept in the static field for later calls.
                            var savexMgr = new SavexSrvcLib.SavexMgrClass();
                            var iMailSenderMgr = (MailSendingLib.IMailSenderMgr)savexMgr.GetMailSenderMgr();
                            oMailSender = iMailSenderMgr.GetMailSender("ExchTransportVsi");
                        }

                        objMailProperty = (MailSendingLib.MailProperty) oMailSender.GetMailProperty();
                    }
                    catch (Exception e)
                    {
                        Trace.LogException(e);
                        // Clearing the cached sender makes the next loop iteration rebuild the
                        // connection instead of reusing a broken one.
                        oMailSender = null;
                        // Any further failure means it's not working, shouldn't run this for than a few times
                        // so use a smaller number
                        if (iCount >= 2)
                        {
                            Trace.LogErr("Repeated failure, give up");
                            throw;
                        }
                    }
                }
            }
            return objMailProperty;
        }

        /// <summary>
        /// Writes the current enable state as the integer value of PureMessage.State (eEnabled or
        /// eDisabled), read under the reader lock. The State property gives the same value.
        /// </summary>
        public void GetState(out int pState) // 64BitProblem: change to native int may cause problem for 32bit migration
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                Trace.LogInf("Read lock outer scope");
                RWLock.AcquireReaderLock(-1);
                Trace.LogInf("Read lock inner scope");
                pState = (m_bScanningEnabled ? (int)PureMessage.State.eEnabled : (int)PureMessage.State.eDisabled);
                try
                {
                }
                finally
                {
                    RWLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Turns scanning on under the writer lock. It also marks that an explicit start happened,
        /// so a later PostInitialise keeps this setting.
        /// </summary>
        public void Start()
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                Trace.LogInf("Write lock outer scope");
                RWLock.AcquireWriterLock(-1);
                Trace.LogInf("Write lock inner scope");
                m_bScanningEnabled = true;
                m_bHadStartOrStop = true;
                //If we got the writer lock, there are no readers at this thread
                //Hence we do not need to lock using another reader lock else it results in deadlock
                try
                {
                }
                finally
                {
                    RWLock.ReleaseWriterLock();
                }
            }
        }

        /// <summary>
        /// Copies the scanner reference under the reader lock and calls the scanner outside it, so
        /// a slow update does not keep Start or Stop waiting for the writer lock.
        /// </summary>
        public void StartUpdate()
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                Trace.LogInf("Read lock outer scope");
                RWLock.AcquireReaderLock(-1);
                Trace.LogInf("Read lock inner scope");
                IPMSmtpScanner temp = m_SmtpScanner;
                try
                {
                }
                finally
                {
                    RWLock.ReleaseReaderLock();
                }
                temp.StartUpdate();
            }
        }

        /// <summary>
        /// Turns scanning off under the writer lock and records the explicit stop. The marker
        /// blocks PostInitialise from turning scanning back on from the Savex job setting.
        /// </summary>
        public void Stop()
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                Trace.LogInf("Write lock outer scope");
                RWLock.AcquireWriterLock(-1);
                Trace.LogInf("Write lock inner scope");
                m_bScanningEnabled = false;
                m_bHadStartOrStop = true;
                //If we got the writer lock, there are no readers at this thread
                //Hence we do not need to lock using another reader lock else it results in deadlock
                try
                {
                }
                finally
                {
                    RWLock.ReleaseWriterLock();
                }
            }
        }

        /// <summary>
        /// Uses the same snapshot pattern as StartUpdate: the scanner reference is read under the
        /// lock and StopUpdate is called after the lock is released.
        /// </summary>
        public void StopUpdate()
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                Trace.LogInf("Read lock outer scope");
                RWLock.AcquireReaderLock(-1);
                Trace.LogInf("Read lock inner scope");
                IPMSmtpScanner temp = m_SmtpScanner;
                try
                {
                }
                finally
                {
                    RWLock.ReleaseReaderLock();
                }
                temp.StopUpdate();
            }
        }

        /// <summary>
        /// Forwards a configuration reload to the scanner, which it reads under the reader lock and
        /// calls after releasing it.
        /// </summary>
        public void UpdateConfig()
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                Trace.LogInf("Read lock outer scope");
                RWLock.AcquireReaderLock(-1);
                Trace.LogInf("Read lock inner scope");
                IPMSmtpScanner temp = m_SmtpScanner;
                try
                {
                }
                finally
                {
                    RWLock.ReleaseReaderLock();
                }
                temp.UpdateConfig();
            }
        }

        /// <summary>
        /// Same mapping as GetState, returned as a property value and written to the trace.
        /// </summary>
        public int State
        {
            get
            {
                using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
                {
                    int eState = 0;
                    Trace.LogInf("Read lock outer scope");
                    RWLock.AcquireReaderLock(-1);
                    Trace.LogInf("Read lock inner scope");
                    eState = (m_bScanningEnabled ? (int)PureMessage.State.eEnabled : (int)PureMessage.State.eDisabled);
                    Trace.LogInf("State = " + eState.ToString());
                    RWLock.ReleaseReaderLock();
                    return eState;
                }
            }
        }

        #region ITransportProcessor Members

        /// <summary>
        /// Seeds the enable flag from the Savex "SMTP" job and creates and initialises the scanner
        /// for the given instance name, but only if no scanner exists yet. Every exception,
        /// including the null-argument one thrown below, is caught and logged, so on failure the
        /// method returns without a scanner.
        /// </summary>
        void ITransportProcessor.PreInitialise(string strInstance)
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                
                try
                {
                    if (strInstance == null)
                    {
                        throw new ArgumentNullException("Invalid argument - passed string object is null!");
                    }

                    ISavex iSavex = new SavexMgrClass();

                    bool bJobEnabled = iSavex.IsJobEnabled("SMTP");
                    Trace.LogInf("bJobEnabled = " + bJobEnabled.ToString());
                    m_bScanningEnabled = bJobEnabled;
                    Trace.LogInf("m_bScanningEnabled = " + m_bScanningEnabled.ToString());

                    // Creating the scanner only when the field is null makes repeated
                    // PreInitialise calls reuse the existing scanner and skip initialising it
                    // again.
                    if (m_SmtpScanner == null)
                    {
                        m_SmtpScanner = new PMSmtpScannerClass();
                        m_SmtpScanner.Initialise(strInstance);
                    }

                    if (m_WrapperFactory != null)
                    {
                        m_WrapperFactory = new E12Factory();
                    }

                }
                catch (Exception objException)
                {
                    Trace.LogException(objException);
                }
            }
            
        }

        /// <summary>
        /// Reads the Savex "SMTP" job setting again once initialisation is complete. It applies the
        /// setting only if neither Start nor Stop has run, so an explicit state change made during
        /// start-up is kept.
        /// </summary>
        void ITransportProcessor.PostInitialise()
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                ISavex iSavex = new SavexMgrClass();

                bool bJobEnabled = iSavex.IsJobEnabled("SMTP");
                Trace.LogInf("bJobEnabled = " + bJobEnabled.ToString());

                Trace.LogInf("Write lock outer scope");
                RWLock.AcquireWriterLock(-1);
                Trace.LogInf("Write lock inner scope");
                if (m_bHadStartOrStop == false)
                {
                    m_bScanningEnabled = bJobEnabled;
                    Trace.LogInf("m_bScanningEnabled = " + m_bScanningEnabled.ToString());
                }
                RWLock.ReleaseWriterLock();
            }
        }
        #endregion

        /// <summary>
        /// Scans one queued mail item with the given scanner and applies the result. Returns true
        /// only when the scanner sets DoNotDeliver. On a disabled scanner, a skipped message type
        /// or any exception, it returns false and the mail item is left as it was, apart from any
        /// changes already made.
        /// </summary>
        private bool InternalScanWrapper<T>(IPMSmtpScanner coreScanner,
                                    bool scanEnvelope, bool scanMessage, T source, QueuedMessageEventArgs e) where T : QueuedMessageEventSource
        {            
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                bool bAbort = false;
                bool bScanningEnabled;
                Trace.LogInf("Read lock outer scope");
                RWLock.AcquireReaderLock(-1);
                Trace.LogInf("Read lock inner scope");
                // Reads the enable flag once under the lock and uses that snapshot, so a Stop
                // during the scan does not affect a message already being processed.
                bScanningEnabled = m_bScanningEnabled;
                RWLock.ReleaseReaderLock();
                if (!bScanningEnabled)
                {
                    Trace.LogInf("Scanning is disabled, skip scanning");
                    return bAbort;
                }
                MimeDocument mimeDocument = null;
                try
                {
                    object objMessageType = null;
                    //Default message type is unknown
                    MailSendingLib.EMessageType eMessageType = MailSendingLib.EMessageType.eVirUnknown;

                    //Try to get the scan type property - would only be set for resubmitted messages
                    Trace.LogInf("Find property");
                    // A message without the custom property is treated as eVirUnknown, which falls
                    // into the scanned group below.
                    if (e.MailItem.Properties.TryGetValue(strCustomPropertyKey, out objMessageType))
                    {
                        //This is a resubmitted type of message
                        eMessageType = (MailSendingLib.EMessageType)(objMessageType);
                        Trace.LogInf("Custom property found, message type = " + eMessageType);
                    }
                    else
                    {
                        Trace.LogInf("Custom property not found. Treating message as unknown one.");
                    }

                    bool bScan = true;

                    // Only messages resubmitted after quarantine skip the scan. Every other type,
                    // listed or not, is scanned.
                    switch (eMessageType)
                    {
                        case MailSendingLib.EMessageType.eVirSmtpResubmittedAfterQuarantine:
                            Trace.LogInf("No need to scan resubmitted messages");
                            bScan = false;
                            break;

                        case MailSendingLib.EMessageType.eVirUnknown:
                        case MailSendingLib.EMessageType.eVirSmtpOnGateway:
                        case MailSendingLib.EMessageType.eVirSmtpSpimSpamEmail:
                        case MailSendingLib.EMessageType.eVirWmsSmtpReport:
                        case MailSendingLib.EMessageType.eVirSmtpCommand:
                        case MailSendingLib.EMessageType.eVirSmtpThreat:
                        case MailSendingLib.EMessageType.eVirSmtpNotification:
                        case MailSendingLib.EMessageType.eVirImBounceEmail:
                            Trace.LogInf("Message type needs to be scanned.");
                            bScan = true;
                            break;

                        default:
                            Trace.LogInf("Unknown type needs to be scanned.");
                            bScan = true;
                            break;
                    }

                    if (bScan)
                    {
                        // The MIME content is loaded with CachingMode.Copy into a separate
                        // MimeDocument. The scanner works on that copy, and changes reach the mail
                        // item only when it is written back through GetMimeWriteStream further
                        // down.
                        IE12Factory wrapperFactory = new E12Factory();
                        mimeDocument = new MimeDocument();

                        using (Stream mimeStream = e.MailItem.GetMimeReadStream())
                        {
                            mimeDocument.Load(mimeStream, CachingMode.Copy);
                        }

                        IPMMessage message;
                        wrapperFactory.GetWrapper(mimeDocument, out message);

                        PMSmtpEmail email = new PMSmtpEmailClass();
                        email.Message = message;

                        Trace.LogInf("SMTPEmail envelope recipients:");

                        IPMSmtpRecipients recipients = email.Recipients;

                        // Each envelope recipient becomes a PureMessage recipient carrying three
                        // transport properties: address, original recipient and requested reports
                        // as an int. Each property is a separate MailProperty object.
                        foreach (EnvelopeRecipient recipient in e.MailItem.Recipients)
                        {
                            PMSmtpRecipient objRecipient =
                                new PMSmtpRecipientClass {EnvelopeAddress = recipient.Address.ToString()};
                            Trace.LogInf("Adding envelope recipient: " + objRecipient.EnvelopeAddress);

                            MailSendingLib.MailProperty objProp1 = GetMailProperty();
                            MailSendingLib.MailProperty objProp2 = GetMailProperty();
                            MailSendingLib.MailProperty objProp3 = GetMailProperty();

                            objProp1.SetProperty("Evtenia.PureMessage.RecipeintProperties.Address",
                                                 recipient.Address.ToString());
                            objProp2.SetProperty(
                                "Evtenia.PureMessage.RecipeintProperties.OriginalRecipient",
                                recipient.OriginalRecipient);
                            objProp3.SetProperty(
                                "Evtenia.PureMessage.RecipeintProperties.RequestedReport",
                                (int) recipient.RequestedReports);

                            // DispatchWrapper makes COM interop pass each MailProperty as an
                            // IDispatch inside the array given to the scanner.
                            DispatchWrapper dw1 = new DispatchWrapper(objProp1);
                            DispatchWrapper dw2 = new DispatchWrapper(objProp2);
                            DispatchWrapper dw3 = new DispatchWrapper(objProp3);

                            objRecipient.TransportProperties = new DispatchWrapper[] {dw1, dw2, dw3};
                            recipients.Add(objRecipient);
                        }

                        {
                            // The envelope sender is set from the MAIL FROM address of the mail
                            // item.
                            IPMSmtpSender sender = email.Sender;
                            sender.EnvelopeAddress = e.MailItem.FromAddress.ToString();
                            sender.EnvelopeType = ENVELOPE_TYPE.EE_MAIL_FROM;
                        }

                        email.MessageType = (int) eMessageType;
                        email.IsChangeable = true;

                        //Try to get the IP Address Property
                        object objIPAddress = null;

                        if (e.MailItem.Properties.TryGetValue(strIPAddressPropertyKey, out objIPAddress))
                        {
                            email.IPAddress = (string) objIPAddress;
                            Trace.LogInf("IPAddress property found = " + (string) objIPAddress);
                        }
                        else
                        {
                            Trace.LogInf("IP Address property doesn't exist.");
                        }

                        //The type of protocol being treated as
                        //SMTP and BLAT
                        email.ProtocolTreatAs = PROTOCOL_TREAT_AS.PROTOCOL_SMTP;

                        //Get the original SCL header value
                        //Exchange 2007 only code
                        {
                            // The original SCL comes from the mail item's own MIME headers, not
                            // the local copy. A missing header or a value int.Parse rejects leaves
                            // email.SCL unset, and the scan still goes on.
                            HeaderList list = e.MailItem.Message.MimeDocument.RootPart.Headers;
                            Header header = list.FindFirst(c_SCLHeaderName);
                            if (header != null)
                            {
                                Trace.LogInf("Found SCL header");
                                string strOriginalSclValue;
                                if (header.TryGetValue(out strOriginalSclValue))
                                {
                                    Trace.LogInf("strOriginalSclValue=" + strOriginalSclValue);

                                    try
                                    {
                                        int iOriginalSclValue = int.Parse(strOriginalSclValue);
                                        Trace.LogInf("iOriginalSclValue=" + iOriginalSclValue);

                                        //set the obtained original Scl value
                                        email.SCL = iOriginalSclValue;
                                    }
                                    catch(Exception)
                                    {
                                        Trace.LogInf("Failed to convert original SCL value");
                                    }
                                }
                            }
                        }


                        // Six message-level properties are built the same way as the recipient
                        // ones, one MailProperty per value, in the order declared in
                        // MessageProperties.
                        MailSendingLib.MailProperty objProp4 = GetMailProperty();
                        MailSendingLib.MailProperty objProp5 = GetMailProperty();
                        MailSendingLib.MailProperty objProp6 = GetMailProperty();
                        MailSendingLib.MailProperty objProp7 = GetMailProperty();
                        MailSendingLib.MailProperty objProp8 = GetMailProperty();
                        MailSendingLib.MailProperty objProp9 = GetMailProperty();

                        objProp4.SetProperty("Evtenia.PureMessage.MessageProperties.DeliveryPriority",
                                             e.MailItem.DeliveryPriority);
                        objProp5.SetProperty("Evtenia.PureMessage.MessageProperties.DsnFormatRequested",
                                             e.MailItem.DsnFormatRequested);
                        objProp6.SetProperty("Evtenia.PureMessage.MessageProperties.EnvelopeId",
                                             e.MailItem.EnvelopeId);
                        objProp7.SetProperty("Evtenia.PureMessage.MessageProperties.FromAddress",
                                             e.MailItem.FromAddress.ToString());
                        objProp8.SetProperty(
                            "Evtenia.PureMessage.MessageProperties.OriginalAuthenticator",
                            e.MailItem.OriginalAuthenticator);
                        objProp9.SetProperty("Evtenia.PureMessage.MessageProperties.MustDeliver",
                                             e.MailItem.MustDeliver);

                        DispatchWrapper dw4 = new DispatchWrapper(objProp4);
                        DispatchWrapper dw5 = new DispatchWrapper(objProp5);
                        DispatchWrapper dw6 = new DispatchWrapper(objProp6);
                        DispatchWrapper dw7 = new DispatchWrapper(objProp7);
                        DispatchWrapper dw8 = new DispatchWrapper(objProp8);
                        DispatchWrapper dw9 = new DispatchWrapper(objProp9);

                        email.TransportProperties = new DispatchWrapper[]
                                                        {dw4, dw5, dw6, dw7, dw8, dw9};

                        // scanEnvelope and scanMessage come from the caller: SubmitScan asks for
                        // the envelope only and PostCatScan for the message only.
                        coreScanner.Scan(email, scanEnvelope, scanMessage);

                        // When delivery is aborted, every recipient the scanner still lists is
                        // removed from the mail item, if it is present there. Addresses the
                        // scanner added that the item does not hold are only logged.
                        if (email.DoNotDeliver) // Delivery to be aborted
                        {
                            Trace.LogInf("Delivery needs to be aborted!");

                            IPMSmtpRecipients PMModifiedRecipients = email.Recipients;

                            for (int i = 0; i < PMModifiedRecipients.Count; i++)
                            {
                                IPMSmtpRecipient PMModifiedRecipient = PMModifiedRecipients[i];

                                RoutingAddress ra =
                                    new RoutingAddress(PMModifiedRecipient.EnvelopeAddress);
                                if (e.MailItem.Recipients.Contains(ra))
                                {
                                    Trace.LogInf("Dropped recipient: " +
                                        ra.ToString());
                                    e.MailItem.Recipients.Remove(
                                        ra);
                                }
                                else
                                {
                                    Trace.LogInf("Cannot drop recipient, original list doesn't contain: " +
                                        ra.ToString());
                                }
                            }
                            bAbort = true;
                        }
                        else // Attempt to deliver email
                        {
                            Trace.LogInf("Delivery is not to be aborted. Changes: " + email.Changed);

                            // The MIME content is written back when either the message flag or the
                            // SCL flag is set in Changed. Example: if Changed has only the SCL
                            // bit, the SCL header in the local copy is overwritten or appended,
                            // and then the whole copy replaces the item's content.
                            if (((email.Changed & (int) PMSMTP_UPDATE_FLAGS.EE_SU_MESSAGE) != 0) ||
                                ((email.Changed & (int) PMSMTP_UPDATE_FLAGS.EE_SU_SCL) != 0))
                            {
                                if ((email.Changed & (int) PMSMTP_UPDATE_FLAGS.EE_SU_SCL) != 0)
                                {
                                    Trace.LogInf("SCL has been changed.");
                                    string strNewSclValue = email.SCL.ToString();
                                    Trace.LogInf("strNewSclValue=" + strNewSclValue);

                                    //Overwrite or append if not there
                                    ExchangeUtils.AppendHeader(mimeDocument.RootPart.Headers, c_SCLHeaderName,
                                        strNewSclValue, true);
                                }

                                Trace.LogInf("Message has been changed.");
                                // The whole local MimeDocument, including the scanner's edits,
                                // replaces the mail item's content through its write stream.
                                using (Stream stream = e.MailItem.GetMimeWriteStream())
                                {
                                    mimeDocument.WriteTo(stream);
                                    stream.Flush();
                                }
                            }
                            // This branch runs when bit 0x2 of Changed is set. Only recipients
                            // with Drop set are removed from the mail item, and the others stay as
                            // they were.
                            if ((email.Changed & 0x00000002) != 0)
                            {
                                Trace.LogInf("Recipients have been changed.");
                                IPMSmtpRecipients PMModifiedRecipients = email.Recipients;

                                for (int i = 0; i < PMModifiedRecipients.Count; i++)
                                {
                                    IPMSmtpRecipient PMModifiedRecipient = PMModifiedRecipients[i];

                                    if (PMModifiedRecipient.Drop)
                                    {
                                        RoutingAddress ra =
                                            new RoutingAddress(PMModifiedRecipient.EnvelopeAddress);
                                        if (e.MailItem.Recipients.Contains(ra))
                                        {
                                            Trace.LogInf("Dropped recipient: " +
                                                ra.ToString());
                                            e.MailItem.Recipients.Remove(
                                                ra);
                                        }
                                        else
                                        {
                                            Trace.LogInf(
                                                "Cannot drop recipient, original list doesn't contain: " +
                                                ra.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception objException)
                {
                    Trace.LogException(objException);
                }
                finally
                {
                    // The local copy is disposed on every path once it has been created, including
                    // after an exception.
                    if (mimeDocument != null)
                    {
                        mimeDocument.Dispose();
                    }
                }
                Trace.LogInf("Message is aborted: " + bAbort);
                return bAbort;
            }
        }

        /// <summary>
        /// Scans the message content after categorisation, unless the mail item already carries
        /// this host's fully qualified DNS name under the looping-detection property. After
        /// scanning, it stamps that property, so the same message passing this host again is not
        /// scanned a second time.
        /// </summary>
        bool ITransportProcessor.PostCatScan(RoutedMessageEventSource source, QueuedMessageEventArgs e)
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                bool bAbort = false;
                if (!ExchangeUtils.EmailPropertyValueExists(e.MailItem, "EX2007MESSAGELOOPINGDETECTION",
                    DNS.GetFullyQualifiedDnsHostName()))
                {
                    bAbort = InternalScanWrapper(m_SmtpScanner, false, true, source, e);                    
                    ExchangeUtils.SetEmailProperty(e.MailItem, "EX2007MESSAGELOOPINGDETECTION",
                    Evtenia.Utils.DNS.GetFullyQualifiedDnsHostName());  
                }
                else
                    Trace.LogInf("Email contains the looping stamp. Skipped scanning.");
                 return bAbort;
            }
        }

        /// <summary>
        /// Scans the envelope at submission, with the same looping check as PostCatScan. It does
        /// not set the stamp, so a message submitted on this host is still content-scanned later by
        /// PostCatScan.
        /// </summary>
        bool ITransportProcessor.SubmitScan(SubmittedMessageEventSource source, QueuedMessageEventArgs e)
        {
            using (Trace.LogFuncScope objLogFunc = new Trace.LogFuncScope())
            {
                bool bAbort = false;
                if (!ExchangeUtils.EmailPropertyValueExists(e.MailItem, "EX2007MESSAGELOOPINGDETECTION",
                    DNS.GetFullyQualifiedDnsHostName()))
                {
                    bAbort = InternalScanWrapper(m_SmtpScanner, true, false, source, e);
                }
                else
                    Trace.LogInf("Email contains the looping stamp. Skipped scanning.");
                
                return bAbort;
            }
        }
    }
}
