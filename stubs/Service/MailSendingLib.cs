// Stand-in for the service's MailSendingLib: named mail-sender queues of messages for the transport agents to
// inject (quarantine releases, notifications). Each queue is a folder data/mailsender/<name>/ of record files
// (oldest first); PushBackItem adds one, PopFrontItem takes the oldest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;

namespace MailSendingLib
{
    public enum EMessageType
    {
        EMSGTYPE_GENERIC = 0,
        eVirUnknown,
        eVirSmtpOnGateway,
        eVirSmtpSpimSpamEmail,
        eVirWmsSmtpReport,
        eVirSmtpCommand,
        eVirSmtpThreat,
        eVirSmtpNotification,
        eVirImBounceEmail,
        eVirSmtpResubmittedAfterQuarantine
    }

    public interface IMailProperty
    {
        void SetProperty(string key, object value);
        void Getproperty(ref object key, ref object value);
    }

    [CoClass(typeof(MailPropertyClass))]
    public interface MailProperty : IMailProperty { }

    /// <summary>A key and a value; values are kept as COM would pass them (enums as their number).</summary>
    public class MailPropertyClass : IMailProperty, MailProperty
    {
        private string m_key;
        private object m_value;

        public void SetProperty(string key, object value)
        {
            m_key = key;
            m_value = value is Enum ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : value;
        }

        public void Getproperty(ref object key, ref object value)
        {
            key = m_key;
            value = m_value;
        }
    }

    public interface IMailRecipient
    {
        string Address { get; set; }
        object TransportProperties { get; set; }
    }

    public class MailRecipientClass : IMailRecipient
    {
        public string Address { get; set; }
        public object TransportProperties { get; set; }
    }

    public interface IMailRecord
    {
        EMessageType MessageType { get; set; }
        object EnvelopeRecipients { get; set; }
        object MessageBlob { get; set; }
        object TransportProperties { get; set; }
        object SCL { get; set; }
    }

    public class MailRecordClass : IMailRecord
    {
        public EMessageType MessageType { get; set; }
        public object EnvelopeRecipients { get; set; }
        public object MessageBlob { get; set; }
        public object TransportProperties { get; set; }
        public object SCL { get; set; }
    }

    public interface IMailSender
    {
        object GetMailProperty();
        IMailRecord PopFrontItem();
    }

    public class MailSenderClass : IMailSender
    {
        private static int s_sequence;
        private readonly string m_name;

        public MailSenderClass(string name) { m_name = name; }

        private string QueueFolder
        {
            get { return Directory.CreateDirectory(Path.Combine(ServiceStubs.ServiceData.DataPath, "mailsender", m_name)).FullName; }
        }

        public object GetMailProperty()
        {
            return new MailPropertyClass();
        }

        /// <summary>The oldest record of the queue, removed from it; null when the queue is empty.</summary>
        public IMailRecord PopFrontItem()
        {
            List<string> files = new List<string>(Directory.GetFiles(QueueFolder, "*.xml"));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                string claimed = file + ".taken";
                try
                {
                    File.Move(file, claimed); // another process may take it first
                }
                catch (IOException)
                {
                    continue;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(claimed);
                File.Delete(claimed);
                return ReadRecord(doc.DocumentElement);
            }
            return null;
        }

        /// <summary>Adds a record at the back of the queue.</summary>
        public void PushBackItem(IMailRecord record)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("MailRecord");
            doc.AppendChild(root);
            root.SetAttribute("MessageType", record.MessageType.ToString());
            if (record.SCL != null) root.SetAttribute("SCL", Convert.ToString(record.SCL, CultureInfo.InvariantCulture));
            foreach (IMailRecipient r in (object[])record.EnvelopeRecipients ?? new object[0])
            {
                XmlElement e = (XmlElement)root.AppendChild(doc.CreateElement("Recipient"));
                e.SetAttribute("Address", r.Address);
                WriteProperties(e, r.TransportProperties);
            }
            WriteProperties(root, record.TransportProperties);
            root.AppendChild(doc.CreateElement("MessageBlob")).InnerText = Convert.ToBase64String((byte[])record.MessageBlob);
            string name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfffffff", CultureInfo.InvariantCulture) + "-"
                + Interlocked.Increment(ref s_sequence).ToString("D6", CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N");
            string path = Path.Combine(QueueFolder, name);
            doc.Save(path + ".tmp");
            File.Move(path + ".tmp", path + ".xml");
        }

        private static void WriteProperties(XmlElement parent, object properties)
        {
            foreach (object p in (object[])properties ?? new object[0])
            {
                object key = null, value = null;
                ((IMailProperty)p).Getproperty(ref key, ref value);
                XmlElement e = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement("Property"));
                e.SetAttribute("Key", (string)key);
                if (value != null)
                {
                    e.SetAttribute("Type", Type.GetTypeCode(value.GetType()).ToString());
                    e.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
        }

        private static object[] ReadProperties(XmlElement parent)
        {
            List<object> properties = new List<object>();
            foreach (XmlElement e in parent.SelectNodes("Property"))
            {
                MailPropertyClass p = new MailPropertyClass();
                object value = e.HasAttribute("Type")
                    ? Convert.ChangeType(e.InnerText, (TypeCode)Enum.Parse(typeof(TypeCode), e.GetAttribute("Type")), CultureInfo.InvariantCulture)
                    : null;
                p.SetProperty(e.GetAttribute("Key"), value);
                properties.Add(p);
            }
            return properties.ToArray();
        }

        private static IMailRecord ReadRecord(XmlElement root)
        {
            MailRecordClass record = new MailRecordClass();
            record.MessageType = (EMessageType)Enum.Parse(typeof(EMessageType), root.GetAttribute("MessageType"));
            if (root.HasAttribute("SCL")) record.SCL = int.Parse(root.GetAttribute("SCL"), CultureInfo.InvariantCulture);
            List<object> recipients = new List<object>();
            foreach (XmlElement e in root.SelectNodes("Recipient"))
                recipients.Add(new MailRecipientClass { Address = e.GetAttribute("Address"), TransportProperties = ReadProperties(e) });
            record.EnvelopeRecipients = recipients.ToArray();
            record.TransportProperties = ReadProperties(root);
            record.MessageBlob = Convert.FromBase64String(root["MessageBlob"].InnerText);
            return record;
        }
    }

    public interface IMailSenderMgr
    {
        IMailSender GetMailSender(string name);
    }

    public class MailSenderMgrClass : IMailSenderMgr
    {
        public IMailSender GetMailSender(string name)
        {
            return new MailSenderClass(name);
        }
    }
}
