// Stand-in for Microsoft.Exchange.Data.Transport (and .Email, .Routing, .Smtp): the mail item, its envelope and the
// agent base classes with their events. Exchange's transport service raises the events; here a host does it through
// the internal Raise* methods (visible to ExchangeHost and Agents.Tests) and reads what the agents did through the
// internal Completed / Deleted / Rejected / Disconnected members. Holds only what the agents call (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport.Email;

[assembly: InternalsVisibleTo("ExchangeHost")]
[assembly: InternalsVisibleTo("Agents.Tests")]

namespace Microsoft.Exchange.Data.Transport
{
    /// <summary>An SMTP address; addresses compare without regard to case.</summary>
    public struct RoutingAddress : IComparable<RoutingAddress>
    {
        private readonly string m_address;
        public RoutingAddress(string address) { m_address = address ?? ""; }
        public int CompareTo(RoutingAddress other) { return string.Compare(ToString(), other.ToString(), StringComparison.OrdinalIgnoreCase); }
        public override bool Equals(object obj) { return obj is RoutingAddress && CompareTo((RoutingAddress)obj) == 0; }
        public override int GetHashCode() { return ToString().ToLowerInvariant().GetHashCode(); }
        public static bool operator ==(RoutingAddress a, RoutingAddress b) { return a.Equals(b); }
        public static bool operator !=(RoutingAddress a, RoutingAddress b) { return !a.Equals(b); }
        public override string ToString() { return m_address ?? ""; }
    }

    public enum DeliveryPriority { Normal, High, Low }

    public enum DsnFormatRequested { Default, Full, Headers }

    [Flags]
    public enum DsnTypeRequested { Default = 0, Never = 1, Success = 2, Failure = 4, Delay = 8 }

    public class EnvelopeRecipient
    {
        internal EnvelopeRecipient(RoutingAddress address) { Address = address; }
        public RoutingAddress Address { get; set; }
        public string OriginalRecipient { get; set; }
        public DsnTypeRequested RequestedReports { get; set; }
    }

    public class EnvelopeRecipientCollection : IEnumerable<EnvelopeRecipient>
    {
        private readonly List<EnvelopeRecipient> m_list = new List<EnvelopeRecipient>();
        internal EnvelopeRecipientCollection() { }
        public int Count { get { return m_list.Count; } }
        public EnvelopeRecipient this[int index] { get { return m_list[index]; } }
        public void Add(RoutingAddress address) { m_list.Add(new EnvelopeRecipient(address)); }
        public bool Contains(RoutingAddress address) { return m_list.Exists(r => r.Address == address); }
        public bool Remove(RoutingAddress address) { return m_list.RemoveAll(r => r.Address == address) > 0; }
        public void Clear() { m_list.Clear(); }
        public IEnumerator<EnvelopeRecipient> GetEnumerator() { return new List<EnvelopeRecipient>(m_list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A message in transport: envelope, properties and the MIME message.</summary>
    public class MailItem
    {
        private readonly EmailMessage m_message;

        /// <summary>(host) A mail item for the message in <paramref name="mime"/>.</summary>
        internal MailItem(Stream mime, string from, IEnumerable<string> recipients)
        {
            MimeDocument doc = new MimeDocument();
            doc.Load(mime, CachingMode.Copy);
            m_message = EmailMessage.Create(doc);
            FromAddress = new RoutingAddress(from);
            foreach (string r in recipients) Recipients.Add(new RoutingAddress(r));
        }

        /// <summary>Agents' properties; Add throws on a key already present.</summary>
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        public EnvelopeRecipientCollection Recipients { get; } = new EnvelopeRecipientCollection();
        public EmailMessage Message { get { return m_message; } }
        public RoutingAddress FromAddress { get; set; }
        public DeliveryPriority DeliveryPriority { get; set; }
        public DsnFormatRequested DsnFormatRequested { get; set; }
        public string EnvelopeId { get; set; }
        public string OriginalAuthenticator { get; set; }
        public bool MustDeliver { get; private set; }
        public void SetMustDeliver() { MustDeliver = true; }

        public Stream GetMimeReadStream()
        {
            MemoryStream ms = new MemoryStream();
            m_message.MimeDocument.WriteTo(ms);
            ms.Position = 0;
            return ms;
        }

        /// <summary>What is written replaces the message when the stream is closed.</summary>
        public Stream GetMimeWriteStream()
        {
            return new ClosingStream(data => m_message.MimeDocument.Load(new MemoryStream(data), CachingMode.Copy));
        }
    }

    /// <summary>The transport server handed to agent factories.</summary>
    public class SmtpServer
    {
        /// <summary>
        /// SmtpServer has no members in this stub, so an agent factory gets nothing from it. The
        /// library's SmtpServer exposes server services such as its address book.
        /// </summary>
        internal SmtpServer() { }
    }

    public class AgentAsyncContext
    {
        internal AgentAsyncContext() { }
        internal bool Completed { get; private set; }
        /// <summary>
        /// Complete only sets Completed for the host to read. In Exchange, calling it tells the
        /// transport that the agent's asynchronous work for the event is done, and processing of
        /// that event resumes.
        /// </summary>
        public void Complete() { Completed = true; }
    }

    public abstract class Agent
    {
        /// <summary>(host) The async context the agent took during the last event, if any.</summary>
        internal AgentAsyncContext AsyncContext;

        protected AgentAsyncContext GetAgentAsyncContext()
        {
            AsyncContext = new AgentAsyncContext();
            return AsyncContext;
        }
    }
}

namespace Microsoft.Exchange.Data.Transport.Email
{
    /// <summary>The message of a mail item: a view over its MIME document.</summary>
    public class EmailMessage
    {
        private readonly MimeDocument m_document;
        private EmailMessage(MimeDocument document) { m_document = document; }

        public static EmailMessage Create(MimeDocument document) { return new EmailMessage(document); }

        public MimeDocument MimeDocument { get { return m_document; } }

        /// <summary>A message the transport itself generated: a delivery or disposition report.</summary>
        public bool IsSystemMessage
        {
            get
            {
                Header ct = m_document.RootPart.Headers.FindFirst(HeaderId.ContentType);
                return ct != null && Header.Eq(ct.Value.Trim(), "multipart/report");
            }
        }

        public string Subject
        {
            get
            {
                Header h = m_document.RootPart.Headers.FindFirst("Subject");
                return h == null ? "" : MimeText.DecodeWords(h.Value.Trim());
            }
            set
            {
                Header h = m_document.RootPart.Headers.FindFirst("Subject");
                if (h == null) h = (Header)m_document.RootPart.Headers.AppendChild(new TextHeader("Subject", ""));
                h.Value = MimeText.EncodeWord(value ?? "");
            }
        }
    }

    public class EmailRecipient
    {
        internal EmailRecipient(string displayName, string smtpAddress) { DisplayName = displayName; SmtpAddress = smtpAddress; }
        public string DisplayName { get; private set; }
        public string SmtpAddress { get; private set; }
    }

    /// <summary>
    /// This collection has no way to be filled in the stub, and no EmailMessage member returns one.
    /// Count is therefore always 0 and the indexer always throws. The library's collection holds a
    /// message's recipients and can be added to.
    /// </summary>
    public class EmailRecipientCollection
    {
        private readonly List<EmailRecipient> m_list = new List<EmailRecipient>();
        internal EmailRecipientCollection() { }
        public int Count { get { return m_list.Count; } }
        public EmailRecipient this[int index] { get { return m_list[index]; } }
    }
}

namespace Microsoft.Exchange.Data.Transport.Routing
{
    public abstract class QueuedMessageEventSource
    {
        /// <summary>(host) Whether an agent deleted the message.</summary>
        internal bool Deleted { get; private set; }
        /// <summary>
        /// Delete only records the request in Deleted, and the host decides what follows. In
        /// Exchange, the call removes the message from the transport queue.
        /// </summary>
        public void Delete() { Deleted = true; }
    }

    public class SubmittedMessageEventSource : QueuedMessageEventSource { internal SubmittedMessageEventSource() { } }

    public class RoutedMessageEventSource : QueuedMessageEventSource { internal RoutedMessageEventSource() { } }

    public class QueuedMessageEventArgs : EventArgs
    {
        internal QueuedMessageEventArgs(MailItem mailItem) { MailItem = mailItem; }
        public MailItem MailItem { get; private set; }
    }

    public delegate void SubmittedMessageEventHandler(SubmittedMessageEventSource source, QueuedMessageEventArgs e);

    public delegate void RoutedMessageEventHandler(RoutedMessageEventSource source, QueuedMessageEventArgs e);

    /// <summary>
    /// The library's RoutingAgent also raises OnResolvedMessage and OnCategorizedMessage. Only the
    /// submitted and routed events exist in this stub.
    /// </summary>
    public abstract class RoutingAgent : Agent
    {
        protected event SubmittedMessageEventHandler OnSubmittedMessage;
        protected event RoutedMessageEventHandler OnRoutedMessage;

        internal void RaiseSubmittedMessage(SubmittedMessageEventSource source, QueuedMessageEventArgs e)
        {
            if (OnSubmittedMessage != null) OnSubmittedMessage(source, e);
        }

        internal void RaiseRoutedMessage(RoutedMessageEventSource source, QueuedMessageEventArgs e)
        {
            if (OnRoutedMessage != null) OnRoutedMessage(source, e);
        }
    }

    public abstract class RoutingAgentFactory
    {
        public abstract RoutingAgent CreateAgent(SmtpServer server);
        public virtual void Close() { }
    }
}

namespace Microsoft.Exchange.Data.Transport.Smtp
{
    public struct SmtpResponse
    {
        private readonly string m_statusCode, m_enhancedStatusCode;
        private readonly string[] m_text;

        public SmtpResponse(string statusCode, string enhancedStatusCode, params string[] text)
        {
            m_statusCode = statusCode;
            m_enhancedStatusCode = enhancedStatusCode;
            m_text = text ?? new string[0];
        }

        public override string ToString()
        {
            return string.Join(" ", new[] { m_statusCode, m_enhancedStatusCode, string.Join(" ", m_text) }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }

    public class SmtpSession
    {
        internal SmtpSession(IPAddress address) { LastExternalIPAddress = address; }
        public IPAddress LastExternalIPAddress { get; private set; }
    }

    public abstract class ReceiveEventSource
    {
        /// <summary>(host) Whether an agent dropped the connection.</summary>
        internal bool Disconnected { get; private set; }
        /// <summary>
        /// Disconnect only sets Disconnected for the host to read. In Exchange, the call ends the
        /// SMTP session.
        /// </summary>
        public void Disconnect() { Disconnected = true; }
    }

    public class ConnectEventSource : ReceiveEventSource
    {
        internal ConnectEventSource() { }
        /// <summary>(host) The response an agent rejected the connection with, if it did.</summary>
        internal SmtpResponse? Rejected { get; private set; }
        /// <summary>
        /// RejectConnection only stores the response. A later call overwrites it, and the
        /// connection itself is untouched. In Exchange, the transport sends that response and
        /// refuses the connection.
        /// </summary>
        public void RejectConnection(SmtpResponse response) { Rejected = response; }
    }

    public class ReceiveMessageEventSource : ReceiveEventSource { internal ReceiveMessageEventSource() { } }

    public class ConnectEventArgs : EventArgs
    {
        internal ConnectEventArgs(SmtpSession session) { SmtpSession = session; }
        public SmtpSession SmtpSession { get; private set; }
    }

    public class EndOfDataEventArgs : EventArgs
    {
        internal EndOfDataEventArgs(SmtpSession session, MailItem mailItem) { SmtpSession = session; MailItem = mailItem; }
        public SmtpSession SmtpSession { get; private set; }
        public MailItem MailItem { get; private set; }
    }

    public delegate void ConnectEventHandler(ConnectEventSource source, ConnectEventArgs e);

    public delegate void EndOfDataEventHandler(ReceiveMessageEventSource source, EndOfDataEventArgs e);

    public abstract class SmtpReceiveAgent : Agent
    {
        protected event ConnectEventHandler OnConnect;
        protected event EndOfDataEventHandler OnEndOfData;

        internal void RaiseConnect(ConnectEventSource source, ConnectEventArgs e)
        {
            if (OnConnect != null) OnConnect(source, e);
        }

        internal void RaiseEndOfData(ReceiveMessageEventSource source, EndOfDataEventArgs e)
        {
            if (OnEndOfData != null) OnEndOfData(source, e);
        }
    }

    public abstract class SmtpReceiveAgentFactory
    {
        public abstract SmtpReceiveAgent CreateAgent(SmtpServer server);
        public virtual void Close() { }
    }
}
