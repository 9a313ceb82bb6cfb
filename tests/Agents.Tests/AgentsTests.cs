// The Exchange agents' jobs (E1-E5) through the agents as the transport host (stubs/ExchangeHost) joins them,
// on a temporary install folder holding a copy of the repo's defaultconfig/.
using System;
using System.IO;
using System.Linq;
using System.Text;
using ExchangeHost;
using MailSendingLib;
using ServiceStubs;
using Xunit;

public class AgentsTests : IDisposable
{
    /// <summary>
    /// Delivering to this recipient makes the agents swap the message for the oldest record queued
    /// by Enqueue, as the E5 tests check, and once the queue is empty such a message is deleted
    /// instead.
    /// </summary>
    private const string Trigger = "PureMessage.Trigger@95B5EF1C.A6B4.483e.B662.9BF25F4DB9E7";
    /// <summary>
    /// The standard antivirus test string, queued as a plain-text body by
    /// QueuedGenericMessageIsNotScannedAgain to show that queued records skip the scan.
    /// </summary>
    private const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
    private static readonly string Repo = TestInstall.Root;
    /// <summary>
    /// xUnit creates a new instance of this class for every test, so each test gets its own
    /// TestInstall, disposed in Dispose, and config edits, queued records and log counters start
    /// fresh.
    /// </summary>
    private readonly TestInstall m_testInstall = new TestInstall();

    public void Dispose()
    {
        m_testInstall.Dispose();
    }

    private static byte[] Sample(string name) { return File.ReadAllBytes(Path.Combine(Repo, "stubs", "ExchangeHost", "samples", name)); }

    private static Delivery Deliver(byte[] mime, string ip = "127.0.0.1", string from = "alice@example.com", params string[] to)
    {
        using (TransportHost host = new TransportHost())
            return host.Deliver(new MemoryStream(mime), ip, from, to.Length > 0 ? to : new[] { "bob@example.org" });
    }

    /// <summary>
    /// Code page 28591 (ISO-8859-1) maps each byte to one char, so the delivered MIME compares byte
    /// for byte with the sample, as E3 does with the clean message.
    /// </summary>
    private static string Delivered(Delivery d)
    {
        using (Stream s = d.MailItem.GetMimeReadStream())
            return new StreamReader(s, Encoding.GetEncoding(28591)).ReadToEnd();
    }

    /// <summary>
    /// Loads the saved SMTPConfig XML into the config object, lets edit change its block list, and
    /// writes the XML back; the next Deliver starts a new host that sees the change.
    /// </summary>
    private static void EditBlockList(Action<autoconfigLib.IBlockList> edit)
    {
        autoconfigLib.SMTPConfigClass smtp = new autoconfigLib.SMTPConfigClass();
        smtp.XML = ServiceData.LoadConfig("SMTPConfig");
        edit(smtp.BlockList);
        ServiceData.SaveConfig("SMTPConfig", smtp.XML);
    }

    /// <summary>
    /// The record goes to the ExchTransportVsi queue that a later trigger delivery takes; the
    /// sender travels as a transport property rather than in the blob, and scl may be null, as in
    /// the second record of E5.
    /// </summary>
    private static void Enqueue(string body, string scl, params string[] to)
    {
        MailPropertyClass from = new MailPropertyClass();
        from.SetProperty("Evtenia.PureMessage.MessageProperties.FromAddress", "queue@example.com");
        new MailSenderClass("ExchTransportVsi").PushBackItem(new MailRecordClass
        {
            MessageBlob = Encoding.ASCII.GetBytes("Subject: queued\r\nMessage-ID: <q@example.com>\r\n\r\n" + body + "\r\n"),
            EnvelopeRecipients = Array.ConvertAll(to, a => (object)new MailRecipientClass { Address = a }),
            TransportProperties = new object[] { from },
            SCL = scl
        });
    }

    [Fact]
    public void E1_BlockedHostIsRejectedWithTheConfiguredResponse()
    {
        Delivery d = Deliver(Sample("clean.eml"), "192.0.2.10");
        Assert.Equal("554 Access denied", d.Rejected.ToString());
        Assert.True(d.ConnectCompleted);
        Assert.Null(d.MailItem);
    }

    [Fact]
    public void E1_DropActionDisconnects()
    {
        // With action 1 the host is dropped without a reply: the connection is closed and Rejected
        // stays null.
        EditBlockList(b => b.BlockedHostAction = 1);
        Delivery d = Deliver(Sample("clean.eml"), "192.0.2.10");
        Assert.True(d.Disconnected);
        Assert.Null(d.Rejected);
        Assert.True(d.ConnectCompleted);
    }

    [Fact]
    public void E1_AStartThatFailedIsMadeAgainOnceTheConfigurationReads()
    {
        string saved = Path.Combine(ServiceData.DataPath, "config", "SMTPConfig.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(saved));
        // An unreadable saved configuration makes the agents' start fail, so this first delivery
        // from the blocked host passes unrejected.
        File.WriteAllText(saved, "unreadable");
        using (TransportHost host = new TransportHost())
        {
            Assert.Null(host.Deliver(new MemoryStream(Sample("clean.eml")), "192.0.2.10", "alice@example.com", new[] { "bob@example.org" }).Rejected);
            File.Delete(saved);
            Delivery d = null;
            // Once the file is gone, up to three more connections are tried on the same host until
            // one is rejected, leaving the agents room to start again on the default
            // configuration.
            for (int connection = 0; connection < 3 && (d == null || d.Rejected == null); connection++)
                d = host.Deliver(new MemoryStream(Sample("clean.eml")), "192.0.2.10", "alice@example.com", new[] { "bob@example.org" });
            Assert.Equal("554 Access denied", d.Rejected?.ToString());
        }
    }

    [Theory]
    [InlineData("192.0.2.0", true)]
    [InlineData("192.0.2.255", true)]
    [InlineData("192.0.3.0", false)]
    [InlineData("192.0.1.255", false)]
    [InlineData("::ffff:192.0.2.7", true)]
    [InlineData("2001:db8::1", false)]
    public void HostRangesIncludeBothEnds(string ip, bool blocked)
    {
        Delivery d = Deliver(Sample("clean.eml"), ip);
        Assert.Equal(blocked, d.Rejected != null);
        Assert.True(d.ConnectCompleted);
    }

    [Fact]
    public void E2_ClientIpIsRecordedForTheRoutingAgent()
    {
        Delivery d = Deliver(Sample("clean.eml"), "127.0.0.1");
        // The connecting address is stored as a message property under this key, where the routing
        // agent reads it.
        Assert.Equal("127.0.0.1", d.MailItem.Properties["Evtenia.PureMessage.MessageProperties.IPAddress"]);
    }

    [Fact]
    public void E3_BlockedSenderLosesAllRecipientsOthersPass()
    {
        Delivery blocked = Deliver(Sample("clean.eml"), from: "Spammer@Example.net", to: new[] { "bob@example.org", "carol@example.org" });
        Assert.Equal(new[] { "bob@example.org", "carol@example.org" }, blocked.DroppedRecipients);
        Assert.Equal(0, blocked.MailItem.Recipients.Count);
        Assert.False(blocked.Routed);

        Delivery clean = Deliver(Sample("clean.eml"));
        Assert.Empty(clean.DroppedRecipients);
        // A message that passes every agent must arrive exactly as sent.
        Assert.Equal(Encoding.ASCII.GetString(Sample("clean.eml")), Delivered(clean));
    }

    [Fact]
    public void E4_EicarPartIsReplacedSclKeptAndLoopStamped()
    {
        Delivery d = Deliver(Sample("eicar.eml"));
        string mime = Delivered(d);
        // The infected part's encoded body must be gone, replaced by a UTF-8 text part saved as
        // replacement.txt, while the text part and SCL header stay and the loop property holds
        // this host's fully qualified name.
        Assert.DoesNotContain("WDVPIVAlQEFQWzRc", mime);
        Assert.Contains("Content-Type: text/plain; name=\"eicar.com\"; charset=\"utf-8\"", mime);
        Assert.Contains("filename=\"replacement.txt\"", mime);
        Assert.Contains("Hello Bob, the test file is attached.", mime);
        Assert.Contains("X-MS-Exchange-Organization-SCL: 1\r\n", mime);
        Assert.Equal(Evtenia.Utils.DNS.GetFullyQualifiedDnsHostName(), d.MailItem.Properties["EX2007MESSAGELOOPINGDETECTION"]);
        // The newest log entry is the detection, and the inbound infected counter reads 1 because
        // each test starts from its own install.
        MessageLogEntry last = MessageLog.Read().FindLast(e => true);
        Assert.Equal("Virus", last.Category);
        Assert.Equal(1, MessageLog.GetCounters("SMTP")[(int)SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_INFECTED_MSG_COUNT]);
    }

    [Fact]
    public void MessageBetweenInternalDomainsIsReportedInternalNotInbound()
    {
        // With both example.com and example.org internal, the same infected sample counts as
        // internal rather than inbound.
        autoconfigLib.SMTPConfigClass smtp = new autoconfigLib.SMTPConfigClass();
        smtp.XML = ServiceData.LoadConfig("SMTPConfig");
        smtp.InternalDomainsArray = new object[] { "example.com", "example.org" };
        ServiceData.SaveConfig("SMTPConfig", smtp.XML);
        Deliver(Sample("eicar.eml"));

        Func<int, int> messages = direction =>
        {
            // Sums entry [1, r] over every r of the second dimension of the table that report 4
            // returns for today, giving one message count for the direction passed in.
            object[,] volumes = (object[,])new ReportManagerLib.RprtManagerClass().GetReportData(4, DateTime.Today, DateTime.Today.AddDays(1),
                ReportManagerLib.RprtManagerClass.FormatTable, ReportManagerLib.RprtManagerClass.ServersAll, "", null, ReportManagerLib.RprtManagerClass.JobAll,
                direction, ReportManagerLib.RprtManagerClass.AggregateDay, 0, 0);
            return Enumerable.Range(0, volumes.GetLength(1)).Sum(r => (int)volumes[1, r]);
        };
        Assert.Equal(1, messages(ReportManagerLib.RprtManagerClass.DirectionInternal));
        Assert.Equal(0, messages(ReportManagerLib.RprtManagerClass.DirectionInbound));
        Assert.Equal(1, MessageLog.GetCounters("SMTP")[(int)SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_INFECTED_MSG_COUNT]);
    }

    [Fact]
    public void SpamSclIsRewrittenOnce()
    {
        string mime = Delivered(Deliver(Sample("spam.eml")));
        Assert.Contains("X-MS-Exchange-Organization-SCL: 9\r\n", mime);
        // Equal first and last positions mean the header occurs once, so the agent rewrote it to 9
        // instead of adding a second one.
        Assert.Equal(mime.IndexOf("X-MS-Exchange-Organization-SCL", StringComparison.Ordinal), mime.LastIndexOf("X-MS-Exchange-Organization-SCL", StringComparison.Ordinal));
    }

    [Fact]
    public void E5_TriggerTakesTheOldestQueuedRecordThenAnEmptyQueueDeletes()
    {
        // The first record has SCL 7 and two recipients; the second has no SCL and one recipient.
        Enqueue("first", "7", "dave@example.org", "erin@example.org");
        Enqueue("second", null, "frank@example.org");

        // The first trigger takes the older record: its recipients, sender, body and SCL replace
        // the trigger's.
        Delivery first = Deliver(Sample("clean.eml"), to: Trigger);
        Assert.True(first.Replaced);
        Assert.Equal(new[] { "dave@example.org", "erin@example.org" }, Array.ConvertAll(new System.Collections.Generic.List<Microsoft.Exchange.Data.Transport.EnvelopeRecipient>(first.MailItem.Recipients).ToArray(), r => r.Address.ToString()));
        Assert.Equal("queue@example.com", first.MailItem.FromAddress.ToString());
        string mime = Delivered(first);
        Assert.Contains("first", mime);
        Assert.Contains("X-MS-Exchange-Organization-SCL: 7", mime);
        Assert.Contains("Message-ID: <clean-sample@example.com>", mime); // the trigger's Message-ID is kept

        Assert.Contains("second", Delivered(Deliver(Sample("clean.eml"), to: Trigger)));
        // Both records are taken, so the third trigger finds the queue empty and its message is
        // deleted.
        Delivery empty = Deliver(Sample("clean.eml"), to: Trigger);
        Assert.True(empty.Deleted);
    }

    [Fact]
    public void QueuedGenericMessageIsNotScannedAgain()
    {
        // The queued body carries the test string in plain text; it must pass unchanged, so
        // records taken from the queue are routed without a scan.
        Enqueue(Eicar, null, "dave@example.org");
        Delivery d = Deliver(Sample("clean.eml"), to: Trigger);
        Assert.True(d.Routed);
        Assert.Contains(Eicar, Delivered(d));
    }

    [Fact]
    public void StoppedJobNeitherRejectsNorScans()
    {
        // With the SMTP job stopped, the blocked host is not refused and the infected sample
        // arrives with its encoded part intact.
        new SavexSrvcLib.SavexMgrClass().StopJob("SMTP");
        Delivery d = Deliver(Sample("eicar.eml"), "192.0.2.10");
        Assert.Null(d.Rejected);
        Assert.True(d.ConnectCompleted);
        Assert.Contains("WDVPIVAlQEFQWzRc", Delivered(d));
    }
}
