// Stand-in for the service's scanning engine (PMPolicyEngineLib). It reads the saved SMTP configuration and
// - on an envelope scan, drops a message whose sender is on the block list's senders (DoNotDeliver);
// - on a content scan, replaces each body part holding the EICAR test string with a replacement text, and stamps
//   a message holding the GTUBE spam test string with the top SCL (9);
// and adds each scanned message to the service's counters and message log, in its direction from the saved internal
// domains. The message it scans is handed to it as IPMMessage / IPMBodyPart, which the agents' wrappers
// (004 E12Message, E12BodyPart) implement.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ServiceStubs;
using SMTP_COUNTER = SavexDefs.Counter.SVX_SMTP_COUNTER;

namespace PMPolicyEngineLib
{
    public enum PM_MESSAGE_TYPE { PM_MESSAGE_TYPE_SMTP = 0 }

    public enum ENVELOPE_TYPE { EE_MAIL_FROM = 0 }

    public enum PROTOCOL_TREAT_AS { PROTOCOL_SMTP = 0 }

    [Flags]
    public enum PMSMTP_UPDATE_FLAGS { EE_SU_MESSAGE = 1, EE_SU_SCL = 4 }  // 2: recipients changed

    public interface IPMMessage
    {
        IPMBodyPart BodyPart { get; }
        string Cc { get; }
        string From { get; }
        object GetContents(int length);
        void PutContents(object contents);
        string MessageId { get; }
        IPMMessage NewInstance();
        string Sender { get; }
        string Subject { get; set; }
        string To { get; }
        void set_header(string strHeader, string strVal);
        PM_MESSAGE_TYPE Type { get; }
    }

    public interface IPMBodyPart
    {
        IPMBodyParts BodyParts { get; }
        string Charset { get; set; }
        string DecodedCharset { get; }
        string ContentMediaType { get; }
        string FileName { get; }
        object GetDecodedContents();
        IPMMessage GetEmbeddedMessage();
        void SaveEmbeddedMessage();
        IPMMessage GetTnefMessage();
        bool IsAttachment { get; }
        void PutDecodedContents(object contents);
        void PutReplacementText(string text);
        void PutEmbeddedMsgReplacementText(string text);
        void SaveTnefMessage();
        object get_HeaderParameters([In, MarshalAs(UnmanagedType.LPWStr)] string Header);
        string BodyText { get; set; }
    }

    public interface IPMBodyParts
    {
        int Count { get; }
        IPMBodyPart this[int index] { get; }
    }

    public interface IPMSmtpSender
    {
        string EnvelopeAddress { get; set; }
        ENVELOPE_TYPE EnvelopeType { get; set; }
    }

    public interface IPMSmtpRecipient
    {
        string EnvelopeAddress { get; set; }
        object TransportProperties { get; set; }
        bool Drop { get; set; }
    }

    [CoClass(typeof(PMSmtpRecipientClass))]
    public interface PMSmtpRecipient : IPMSmtpRecipient { }

    public class PMSmtpRecipientClass : IPMSmtpRecipient, PMSmtpRecipient
    {
        private object m_transportProperties;
        public string EnvelopeAddress { get; set; }
        public object TransportProperties { get { return m_transportProperties; } set { m_transportProperties = PMSmtpEmailClass.Unwrap(value); } }
        public bool Drop { get; set; }
    }

    public interface IPMSmtpRecipients
    {
        void Add(PMSmtpRecipient recipient);
        int Count { get; }
        IPMSmtpRecipient this[int index] { get; }
    }

    public interface IPMSmtpEmail
    {
        IPMMessage Message { get; set; }
        IPMSmtpRecipients Recipients { get; }
        IPMSmtpSender Sender { get; }
        int MessageType { get; set; }
        bool IsChangeable { get; set; }
        string IPAddress { get; set; }
        PROTOCOL_TREAT_AS ProtocolTreatAs { get; set; }
        int SCL { get; set; }
        object TransportProperties { get; set; }
        bool DoNotDeliver { get; set; }
        int Changed { get; set; }
    }

    [CoClass(typeof(PMSmtpEmailClass))]
    public interface PMSmtpEmail : IPMSmtpEmail { }

    public class PMSmtpEmailClass : IPMSmtpEmail, PMSmtpEmail
    {
        private class SenderImpl : IPMSmtpSender
        {
            public string EnvelopeAddress { get; set; }
            public ENVELOPE_TYPE EnvelopeType { get; set; }
        }

        private class RecipientList : IPMSmtpRecipients
        {
            private readonly List<IPMSmtpRecipient> m_list = new List<IPMSmtpRecipient>();
            public void Add(PMSmtpRecipient recipient) { m_list.Add(recipient); }
            public int Count { get { return m_list.Count; } }
            public IPMSmtpRecipient this[int index] { get { return m_list[index]; } }
        }

        private readonly RecipientList m_recipients = new RecipientList();
        private readonly SenderImpl m_sender = new SenderImpl();
        private object m_transportProperties;

        public PMSmtpEmailClass() { SCL = -1; }

        public IPMMessage Message { get; set; }
        public IPMSmtpRecipients Recipients { get { return m_recipients; } }
        public IPMSmtpSender Sender { get { return m_sender; } }
        public int MessageType { get; set; }
        public bool IsChangeable { get; set; }
        public string IPAddress { get; set; }
        public PROTOCOL_TREAT_AS ProtocolTreatAs { get; set; }
        /// <summary>-1 while the message has none.</summary>
        public int SCL { get; set; }
        public object TransportProperties { get { return m_transportProperties; } set { m_transportProperties = Unwrap(value); } }
        public bool DoNotDeliver { get; set; }
        public int Changed { get; set; }

        /// <summary>An array of DispatchWrapper arrives as the objects it wraps, as COM passes it.</summary>
        internal static object Unwrap(object value)
        {
            Array array = value as Array;
            if (array == null) return value;
            object[] items = new object[array.Length];
            for (int i = 0; i < items.Length; i++)
            {
                object item = array.GetValue(i);
                items[i] = item is DispatchWrapper ? ((DispatchWrapper)item).WrappedObject : item;
            }
            return items;
        }
    }

    public interface IPMSmtpScanner
    {
        void Initialise(string strInstance);
        void Scan(PMSmtpEmail email, bool scanEnvelope, bool scanMessage);
        void StartUpdate();
        void StopUpdate();
        void UpdateConfig();
    }

    [CoClass(typeof(PMSmtpScannerClass))]
    public interface PMSmtpScanner : IPMSmtpScanner { }

    public class PMSmtpScannerClass : IPMSmtpScanner, PMSmtpScanner
    {
        private const string c_Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        private const string c_Gtube = "XJS*C4JDBQADN1.NSBN3*2IDNEN*GTUBE-STANDARD-ANTI-UBE-TEST-EMAIL*C.34X";
        private const string c_ReplacementText = "This attachment ({0}) contained the EICAR-Test-File threat and was replaced.";
        private const int c_SpamScl = 9;

        private autoconfigLib.SMTPConfigClass m_config;

        public void Initialise(string strInstance)
        {
            UpdateConfig();
        }

        public void UpdateConfig()
        {
            autoconfigLib.SMTPConfigClass config = new autoconfigLib.SMTPConfigClass();
            config.XML = ServiceData.LoadConfig(ServiceData.SMTPConfig);
            m_config = config;
        }

        public void StartUpdate() { }

        public void StopUpdate() { }

        public void Scan(PMSmtpEmail email, bool scanEnvelope, bool scanMessage)
        {
            MessageLogEntry entry = new MessageLogEntry
            {
                Time = DateTime.UtcNow, Server = Environment.MachineName, Job = SavexDefs.JobName.SAVEX_SMTP_JOBNAME,
                Sender = email.Sender.EnvelopeAddress ?? "", Subject = email.Message.Subject ?? ""
            };
            List<string> recipients = new List<string>();
            for (int i = 0; i < email.Recipients.Count; i++) recipients.Add(email.Recipients[i].EnvelopeAddress);
            entry.Recipients = string.Join(";", recipients.ToArray());
            entry.Direction = DirectionOf(entry.Sender, recipients);

            if (scanEnvelope && IsBlockedSender(entry.Sender))
            {
                email.DoNotDeliver = true;
                entry.Category = "BlockedSender";
                entry.Action = "Dropped";
                Count(SMTP_COUNTER.SVX_SMTP_BLOCKED_SENDERS_COUNT, 1);
                MessageLog.Append(entry);
                return;
            }
            if (!scanMessage) return;

            int replaced = 0;
            bool spam = false;
            ScanPart(email.Message.BodyPart, email.IsChangeable, ref replaced, ref spam);
            Count(SMTP_COUNTER.SVX_SMTP_RECEIVED_MSG_COUNT, 1);
            if (replaced > 0)
            {
                email.Changed |= (int)PMSMTP_UPDATE_FLAGS.EE_SU_MESSAGE;
                entry.Category = "Virus";
                entry.ThreatName = "EICAR-Test-File";
                entry.Action = "Replaced";
                Count(entry.Direction, "INFECTED_MSG_COUNT", 1);
                Count(entry.Direction, "REPLACED_ATTACH_COUNT", replaced);
            }
            else
            {
                entry.Category = spam ? "Spam" : "Clean";
                entry.Action = "Delivered";
            }
            if (spam)
            {
                Count(entry.Direction, "SPAM_MSG_COUNT", 1);
                if (email.IsChangeable && email.SCL < c_SpamScl)
                {
                    email.SCL = c_SpamScl;
                    email.Changed |= (int)PMSMTP_UPDATE_FLAGS.EE_SU_SCL;
                }
            }
            Count(entry.Direction, "DELIVERED_MSG_COUNT", 1);
            MessageLog.Append(entry);
        }

        /// <summary>Internal when the sender and every recipient are in the saved internal domains, Outbound when the
        /// sender alone is, else Inbound.</summary>
        private string DirectionOf(string sender, List<string> recipients)
        {
            object[] domains = (object[])m_config.InternalDomainsArray;
            Func<string, bool> isInternal = address => domains.Any(d => (address ?? "").EndsWith("@" + d, StringComparison.OrdinalIgnoreCase));
            return !isInternal(sender) ? "Inbound" : recipients.All(isInternal) ? "Internal" : "Outbound";
        }

        private bool IsBlockedSender(string sender)
        {
            foreach (autoconfigLib.IEmailAddressInfo blocked in (object[])m_config.BlockList.BlockedSendersListArray)
            {
                string address = blocked.EmailAddress.Trim();
                if (address.StartsWith("*@", StringComparison.Ordinal)) address = address.Substring(1);
                if (address.StartsWith("@", StringComparison.Ordinal)
                    ? sender.EndsWith(address, StringComparison.OrdinalIgnoreCase)
                    : string.Equals(sender, address, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>Scans the leaf parts under <paramref name="part"/>.</summary>
        private static void ScanPart(IPMBodyPart part, bool changeable, ref int replaced, ref bool spam)
        {
            IPMBodyParts children = part.BodyParts;
            if (children.Count > 0)
            {
                for (int i = 0; i < children.Count; i++) ScanPart(children[i], changeable, ref replaced, ref spam);
                return;
            }
            byte[] contents = part.GetDecodedContents() as byte[];
            string text = contents == null ? "" : Encoding.GetEncoding(28591).GetString(contents);
            if (text.Contains(c_Gtube)) spam = true;
            if (text.Contains(c_Eicar) && changeable)
            {
                string name = part.FileName;
                part.PutReplacementText(string.Format(c_ReplacementText, name.Length > 0 ? name : part.ContentMediaType));
                replaced++;
            }
        }

        /// <summary>Adds to the counter of that name in the direction's set ("Inbound", "Outbound", "Internal").</summary>
        private static void Count(string direction, string counter, int delta)
        {
            Count((SMTP_COUNTER)Enum.Parse(typeof(SMTP_COUNTER), "SVX_SMTP_" + direction.ToUpperInvariant() + "_" + counter), delta);
        }

        private static void Count(SMTP_COUNTER counter, int delta)
        {
            MessageLog.AddToCounter(SavexDefs.JobName.SAVEX_SMTP_JOBNAME, (int)counter, delta);
        }
    }
}
