// Stand-in for the Exchange transport service's part: it loads the agents' factories by class name (as the
// transport service does from its agent configuration), and for one message from a client raises the receive
// agent's OnConnect and OnEndOfData, then the routing agent's OnSubmittedMessage and OnRoutedMessage, recording
// what the agents did.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using Microsoft.Exchange.Data.Transport.Smtp;

[assembly: InternalsVisibleTo("Agents.Tests")]

namespace ExchangeHost
{
    /// <summary>What happened to one message.</summary>
    internal class Delivery
    {
        public bool ConnectCompleted;        // the receive agent completed its async context
        public SmtpResponse? Rejected;       // the connection was rejected with this response
        public bool Disconnected;            // the connection was dropped
        public MailItem MailItem;            // null when the connection did not get through
        public bool Deleted;                 // an agent deleted the message
        public bool Replaced;                // the message was replaced by another with other recipients
        public List<string> DroppedRecipients = new List<string>();
        public bool Routed;                  // the message reached the routed stage
    }

    internal class TransportHost : IDisposable
    {
        private readonly SmtpReceiveAgentFactory m_receiveFactory;
        private readonly RoutingAgentFactory m_routingFactory;
        private readonly SmtpReceiveAgent m_receiveAgent;
        private readonly RoutingAgent m_routingAgent;

        public TransportHost()
        {
            Assembly agents = Assembly.Load(SavexDefs.Exchange2007.E2K7_AGENT);
            m_receiveFactory = (SmtpReceiveAgentFactory)Activator.CreateInstance(agents.GetType(SavexDefs.Exchange2007.E2K7_PROTOCOLFACTORY, true), true);
            m_routingFactory = (RoutingAgentFactory)Activator.CreateInstance(agents.GetType(SavexDefs.Exchange2007.E2K7_FACTORY, true), true);
            SmtpServer server = new SmtpServer();
            m_receiveAgent = m_receiveFactory.CreateAgent(server);
            m_routingAgent = m_routingFactory.CreateAgent(server);
        }

        public Delivery Deliver(Stream mime, string clientIp, string from, IEnumerable<string> recipients)
        {
            Delivery d = new Delivery();
            SmtpSession session = new SmtpSession(IPAddress.Parse(clientIp));

            ConnectEventSource connect = new ConnectEventSource();
            m_receiveAgent.AsyncContext = null;
            m_receiveAgent.RaiseConnect(connect, new ConnectEventArgs(session));
            d.ConnectCompleted = m_receiveAgent.AsyncContext == null || m_receiveAgent.AsyncContext.Completed;
            d.Rejected = connect.Rejected;
            d.Disconnected = connect.Disconnected;
            if (d.Rejected != null || d.Disconnected) return d;

            d.MailItem = new MailItem(mime, from, recipients);
            m_receiveAgent.RaiseEndOfData(new ReceiveMessageEventSource(), new EndOfDataEventArgs(session, d.MailItem));

            List<string> before = Addresses(d.MailItem);
            SubmittedMessageEventSource submitted = new SubmittedMessageEventSource();
            m_routingAgent.RaiseSubmittedMessage(submitted, new QueuedMessageEventArgs(d.MailItem));
            List<string> after = Addresses(d.MailItem);
            d.Replaced = after.Exists(a => !before.Contains(a));  // the submitted stage put a queued message in its place
            if (!d.Replaced) d.DroppedRecipients.AddRange(before.FindAll(a => !after.Contains(a)));
            d.Deleted = submitted.Deleted;
            if (d.Deleted || after.Count == 0) return d;

            RoutedMessageEventSource routed = new RoutedMessageEventSource();
            m_routingAgent.RaiseRoutedMessage(routed, new QueuedMessageEventArgs(d.MailItem));
            d.Routed = true;
            d.Deleted = routed.Deleted;
            d.DroppedRecipients.AddRange(after.FindAll(a => !Addresses(d.MailItem).Contains(a)));
            return d;
        }

        private static List<string> Addresses(MailItem item)
        {
            List<string> list = new List<string>();
            foreach (EnvelopeRecipient r in item.Recipients) list.Add(r.Address.ToString());
            return list;
        }

        public void Dispose()
        {
            m_receiveFactory.Close();
            m_routingFactory.Close();
        }
    }
}
