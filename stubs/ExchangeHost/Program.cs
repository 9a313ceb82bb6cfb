// Stand-in for the Exchange transport service (see TransportHost.cs): a command line that hands one message to
// the agents and prints what happened, or puts a message on the service's "ExchTransportVsi" mail-sender queue.
using System;
using System.IO;
using MailSendingLib;

namespace ExchangeHost
{
    internal static class Program
    {
        private const string c_Usage =
            "usage: ExchangeHost <message-file> <client-ip> <sender> <recipient>[,<recipient>...]\n" +
            "       ExchangeHost --enqueue <message-file> <sender> <recipient>[,<recipient>...] [<scl>]";

        private static int Main(string[] args)
        {
            ServiceStubs.ServiceData.EnsureInstallPath();
            if (args.Length >= 4 && args[0] == "--enqueue")
                return Enqueue(args[1], args[2], args[3].Split(','), args.Length > 4 ? args[4] : null);
            if (args.Length != 4)
            {
                Console.Error.WriteLine(c_Usage);
                return 2;
            }

            Delivery d;
            // This stub reads the message from a file and takes the client IP from the command
            // line, whereas the real transport service gets both from an SMTP connection.
            using (TransportHost host = new TransportHost())
            using (Stream mime = File.OpenRead(args[0]))
                d = host.Deliver(mime, args[1], args[2], args[3].Split(','));

            Console.WriteLine("connect from " + args[1] + ": "
                + (d.Rejected != null ? "rejected: " + d.Rejected : d.Disconnected ? "dropped" : "accepted")
                + (d.ConnectCompleted ? "" : " (the agent did not complete the event)"));
            if (d.MailItem == null) return 1;

            object ip;
            Console.WriteLine("client IP recorded: " + (d.MailItem.Properties.TryGetValue(RoutingProcessor.PMTransportAgentProcessor.strIPAddressPropertyKey, out ip) ? ip : "(none)"));
            if (d.Replaced) Console.WriteLine("message replaced by a queued message from " + d.MailItem.FromAddress);
            foreach (string r in d.DroppedRecipients) Console.WriteLine("recipient dropped: " + r);
            if (d.Deleted)
            {
                Console.WriteLine("message deleted");
                return 1;
            }
            if (d.MailItem.Recipients.Count == 0)
            {
                Console.WriteLine("message not delivered: no recipients left");
                return 1;
            }
            foreach (var r in d.MailItem.Recipients) Console.WriteLine("delivered to: " + r.Address);
            Console.WriteLine("----- message as delivered -----");
            using (Stream s = d.MailItem.GetMimeReadStream())
            using (Stream stdout = Console.OpenStandardOutput())
                s.CopyTo(stdout);
            Console.WriteLine();
            return 0;
        }

        /// <summary>Puts the message on the mail-sender queue the routing agent takes trigger messages' replacements from.</summary>
        private static int Enqueue(string file, string from, string[] recipients, string scl)
        {
            MailRecordClass record = new MailRecordClass { MessageType = EMessageType.EMSGTYPE_GENERIC, MessageBlob = File.ReadAllBytes(file) };
            if (scl != null) record.SCL = int.Parse(scl);
            MailPropertyClass fromProperty = new MailPropertyClass();
            fromProperty.SetProperty(RoutingProcessor.PMTransportAgentProcessor.MessageProperties.FromAddress, from);
            record.TransportProperties = new object[] { fromProperty };
            record.EnvelopeRecipients = Array.ConvertAll(recipients, r => (object)new MailRecipientClass { Address = r });
            IMailSenderMgr mgr = (IMailSenderMgr)new SavexSrvcLib.SavexMgrClass().GetMailSenderMgr();
            ((MailSenderClass)mgr.GetMailSender(SavexDefs.MailSending.SAVEX_MAILSENDER_EXCH_TRANSPORT_VSI)).PushBackItem(record);
            Console.WriteLine("queued on " + SavexDefs.MailSending.SAVEX_MAILSENDER_EXCH_TRANSPORT_VSI + ": " + file + " to " + string.Join(",", recipients));
            return 0;
        }
    }
}
