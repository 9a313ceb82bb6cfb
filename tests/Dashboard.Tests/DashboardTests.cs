/*
 * Hosts each pane in one Form sized like the console and pumps window messages with WaitFor until
 * the pane's refresh shows the expected values. The assembly attribute below runs all tests of the
 * assembly one at a time, since they share OpenForms, the static MessageLog, job states and
 * MONO_HELP_VIEWER. Scanned writes test data into MessageLog before or while a pane is shown.
 * Private controls and fields are reached by name through reflection, and clicks are raised
 * through the protected OnClick and OnLinkClicked. The help pane's browser gets a BrowserEngine
 * before it is shown so the generated HTML can be read, and help links hand their target to a
 * script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PMAdminControls;
using ServiceStubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The dashboard, activity monitor and help-and-information jobs (C7-C11, C24) through the panes as the
/// snap-in hosts them (Initialise with a connected AdminManager, OnShow), on a temporary install folder
/// whose message log and counters the scanner stand-in's records fill. Message boxes are closed by a timer.
/// </summary>
public class DashboardTests : IDisposable, PMSnapinLib.IPMSnapin
{
    private readonly TestInstall m_testInstall = new TestInstall();
    private readonly string m_install;
    private readonly Timer m_closer = new Timer { Interval = 200 };
    private readonly List<string> m_dialogs = new List<string>();
    private readonly IAdminManager m_admin;
    /// <summary>
    /// Host window for the panes; the closer timer leaves it open.
    /// </summary>
    private readonly Form m_host = new Form { Size = new System.Drawing.Size(1100, 760) };

    public DashboardTests()
    {
        m_install = m_testInstall.Folder;

        m_closer.Tick += (o, e) =>
        {
            // Every form but the host is recorded and closed; C11 counts the recorded titles to
            // see that an error was shown.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != m_host).ToList())
            {
                m_dialogs.Add(form.Text);
                form.Close();
            }
        };
        m_closer.Start();

        m_admin = new AdminManager();
        m_admin.Initialise(this);
        m_admin.ConnectToServer(true, "");
    }

    public void Dispose()
    {
        m_closer.Dispose();
        m_host.Dispose();
        m_testInstall.Dispose();
    }

    void PMSnapinLib.IPMSnapin.RemoveNodes() { }
    void PMSnapinLib.IPMSnapin.ShowContextHelp() { }

    private static T Field<T>(object owner, string name)
    {
        // Reads an instance field, public or not, by name through reflection; for a wrong name
        // GetField returns null and the call throws.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    /// <summary>Shows the pane in the host window as the snap-in does.</summary>
    private T Show<T>() where T : UserControl, IResultPane, new()
    {
        // The pane is added to the host, and the host shown, before Initialise and OnShow.
        T pane = new T { Dock = DockStyle.Fill };
        m_host.Controls.Add(pane);
        m_host.Show();
        ((IResultPane)pane).Initialise(m_admin);
        ((IResultPane)pane).OnShow();
        return pane;
    }

    /// <summary>Pumps window messages until the condition holds (or 20 s pass).</summary>
    private static bool WaitFor(Func<bool> condition)
    {
        // The condition is evaluated once more after the loop, so a condition that turns true at
        // the deadline still passes.
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < end)
        {
            // DoEvents runs timers and pending window messages on this thread; the sleep keeps the
            // loop from spinning.
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }
        return condition();
    }

    /// <summary>A message the scanner stand-in logs, and the counters it adds to.</summary>
    private static void Scanned(string category, string threat, string action, params int[] counters)
    {
        // A log entry for this machine's inbound SMTP job, with a fixed sender, recipient and
        // subject.
        MessageLog.Append(new MessageLogEntry
        {
            Time = DateTime.UtcNow, Server = Environment.MachineName, Job = "SMTP", Direction = "Inbound",
            Category = category, Sender = "alice@example.com", Recipients = "bob@example.org", Subject = "s", ThreatName = threat, Action = action,
        });
        // Each listed counter of the SMTP job goes up by one; with no counters given, only the log
        // grows.
        foreach (int counter in counters)
            MessageLog.AddToCounter("SMTP", counter, 1);
    }

    [Fact]
    public void C7_DashboardShowsTheServersMessageCountsAndTopVirus()
    {
        // One clean message and one virus: message volume 2, virus volume 1, and EICAR-Test-File
        // as the top virus.
        Scanned("Clean", "", "Delivered");
        Scanned("Virus", "EICAR-Test-File", "Replaced");

        DashboardPane pane = Show<DashboardPane>();
        TextBox volume = Field<TextBox>(pane, "lblMessageVolume");
        // the first refresh may run before the server's capabilities are known, and shows 0 until the next
        Assert.True(WaitFor(() => volume.Text == "2"), "message volume " + volume.Text);
        Assert.Equal("1", Field<TextBox>(pane, "lblVirusVolume").Text);
        Assert.Equal("EICAR-Test-File", Field<TextBox>(pane, "lnkVirus1").Text);
    }

    /// <summary>Hands the pane's WebBrowser a recording engine (Mono's has none and drops the HTML it is given):
    /// the document's element keeps the HTML set into it, and each interface it is asked for is one more such proxy.</summary>
    private class BrowserEngine : System.Runtime.Remoting.Proxies.RealProxy
    {
        /// <summary>
        /// The first proxy built; every proxy created from it points here, so the HTML is kept in
        /// one place.
        /// </summary>
        private readonly BrowserEngine m_root;
        /// <summary>
        /// The HTML last set through any proxy in this tree.
        /// </summary>
        public string Html;

        private BrowserEngine(Type type, BrowserEngine root) : base(type)
        {
            m_root = root ?? this;
        }

        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            Type ret = ((MethodInfo)call.MethodBase).ReturnType;
            // The default result depends on the return type: a new proxy sharing the root for an
            // interface, a zeroed value for a non-void value type, and null for void, strings and
            // classes.
            object result = ret.IsInterface ? new BrowserEngine(ret, m_root).GetTransparentProxy()
                : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
            // OuterHTML set on any element is stored on the root, and reading it from any element
            // returns the stored text.
            if (call.MethodName == "set_OuterHTML")
                m_root.Html = (string)call.Args[0];
            else if (call.MethodName == "get_OuterHTML")
                result = m_root.Html;
            // The reply carries the result and no out arguments.
            return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        public static BrowserEngine Into(WebBrowser browser)
        {
            // The private webHost field of WebBrowserBase; the proxy is made for the field's
            // declared type so that it can be assigned to it.
            FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
            BrowserEngine engine = new BrowserEngine(host.FieldType, null);
            // From here on, the browser's calls to its host go to the proxy.
            host.SetValue(browser, engine.GetTransparentProxy());
            return engine;
        }
    }

    private HelpAndInformationPane ShowHelpPane(out BrowserEngine engine)
    {
        HelpAndInformationPane pane = new HelpAndInformationPane { Dock = DockStyle.Fill };
        m_host.Controls.Add(pane);
        m_host.Show();
        // Installed before Initialise and OnShow, so the HTML written when the pane is shown lands
        // in the engine.
        engine = BrowserEngine.Into(Field<WebBrowser>(pane, "webBrowser1"));
        ((IResultPane)pane).Initialise(m_admin);
        ((IResultPane)pane).OnShow();
        return pane;
    }

    [Fact]
    public void C7_AServerThatDoesNotAnswerIsShownUnreachable()
    {
        // Adds a host in the reserved .invalid domain, which never resolves, to the manager's
        // private list of managed servers.
        Field<List<string>>(m_admin, "m_ManagedServers").Add("unreachable.invalid");
        DashboardPane pane = Show<DashboardPane>();
        DataGridView grid = (DataGridView)Find(pane, "dataGridView1");
        Func<string, DataGridViewRow> row = name => grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["colServerGroup"].Value == name);
        // Waits until the local row shows a real SMTP scanning status and the unreachable row
        // exists.
        Assert.True(WaitFor(() => row(Environment.MachineName) != null && (string)row(Environment.MachineName).Cells["colSmtpScanning"].Value != "---"
                                  && row("unreachable.invalid") != null), "the servers are not listed");

        // The unreachable server shows "---" in the columns where the local server has values.
        Assert.Equal("---", row("unreachable.invalid").Cells["colSmtpScanning"].Value);
        Assert.Equal("---", row("unreachable.invalid").Cells["colOutbreak"].Value);
        Assert.NotEqual("---", row(Environment.MachineName).Cells["colOutbreak"].Value);
    }

    [Fact]
    public void C24_SystemInformationOfEachServer()
    {
        BrowserEngine engine;
        ShowHelpPane(out engine);

        // The expected OS and processor strings come from SavexSrvcLib's VersionInfoClass.
        SavexSrvcLib.IVersionInfo info = new SavexSrvcLib.VersionInfoClass();
        Assert.Contains(Environment.MachineName, engine.Html);
        Assert.Contains(info.GetOSVersion(), engine.Html);
        Assert.Contains(info.GetProcessorName(), engine.Html);
        // The processor count appears in a table cell, with a space after the opening <td>.
        Assert.Contains("<td> " + Environment.ProcessorCount + "</td>", engine.Html);
    }

    [Fact]
    public void C24_AServerThatDoesNotAnswerGetsNoInformationAndMemoryIsFreeOfTotal()
    {
        Field<List<string>>(m_admin, "m_ManagedServers").Add("unreachable.invalid");
        BrowserEngine engine;
        ShowHelpPane(out engine);

        // A regex whose dots match any character; the unreachable server's entry ends right after
        // its link, with no information after it.
        Assert.Matches("unreachable.invalid</a></p></div>", engine.Html);
        // The expected id of the local machine's section.
        Assert.Contains("myvar_" + Environment.MachineName, engine.Html);
        // The first line of /proc/meminfo is MemTotal in kB; its number is the expected total.
        ulong total = ulong.Parse(File.ReadAllLines("/proc/meminfo")[0].Split(':')[1].Replace("kB", "").Trim());
        // Group 1 captures the free amount and group 2 the total.
        System.Text.RegularExpressions.Match memory = System.Text.RegularExpressions.Regex.Match(engine.Html, @"(\d+) KB free of (\d+) KB");
        Assert.Equal(total, ulong.Parse(memory.Groups[2].Value));
        Assert.True(ulong.Parse(memory.Groups[1].Value) < total);
    }

    private Control Find(Control pane, string name)
    {
        // Searches all descendants; Single fails on no match and on more than one.
        return pane.Controls.Find(name, true).Single();
    }

    private static void Click(Control button)
    {
        // Raises the Click event through the protected OnClick, with no mouse input.
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
    }

    /// <summary>The activity monitor once it shows the SMTP job's counters.</summary>
    private UserControl ShowActivityMonitor()
    {
        UserControl pane = Show<PMAdminControls.ResultPanes.ActivityMonitorPane>();
        Control received = Find(pane, "lblMessageRecieved");
        // Waits until the label has left its placeholder states: "-", empty, or its own control
        // name.
        Assert.True(WaitFor(() => received.Text != "-" && received.Text != "" && received.Text != "lblMessageRecieved"), "no counters shown: " + received.Text);
        return pane;
    }

    [Fact]
    public void C8_ActivityMonitorShowsLiveCountersAndLogLines()
    {
        // Adding to counter 4 once is expected to make the received label read 1.
        Scanned("Clean", "", "Delivered", 4);
        UserControl pane = ShowActivityMonitor();
        Control received = Find(pane, "lblMessageRecieved");
        Assert.True(WaitFor(() => received.Text == "1"), "received " + received.Text);

        // Counters 4 and 5: received is expected at 2 and the inbound infected label at 1.
        Scanned("Virus", "EICAR-Test-File", "Replaced", 4, 5);
        ListBox log = (ListBox)Find(pane, "listSMTPLog");
        // A single log line is expected, and it is the virus message's.
        Assert.True(WaitFor(() => received.Text == "2" && log.Items.Count == 1), "received " + received.Text + ", log lines " + log.Items.Count);
        Assert.Contains("EICAR-Test-File", (string)log.Items[0]);
        Assert.Equal("1", Find(pane, "lblInboundInfectedMessages").Text);
    }

    [Fact]
    public void C9_StopAndStartTheSmtpJob()
    {
        UserControl pane = ShowActivityMonitor();
        DataGridView grid = (DataGridView)Find(pane, "dataGridView1");
        Control start = Find(pane, "btnStart"), stop = Find(pane, "btnStop");
        // Resource strings are read by name from the internal Resources class, so the status texts
        // are not copied into the test.
        Func<string, object> text = key => typeof(AdminManager).Assembly.GetType("PMAdminControls.Properties.Resources")
            .GetProperty(key, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Click(stop);
        // Only the SMTP job stops; the store job keeps running.
        Assert.Equal(SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_STOPPED, SavexSrvcLib.Jobs.GetState("SMTP"));
        Assert.Equal(SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_RUNNING, SavexSrvcLib.Jobs.GetState("Realtime Store"));
        // The third cell of row 0 shows the job's status.
        Assert.Equal(text("STOPPED"), grid.Rows[0].Cells[2].Value);
        Assert.True(start.Enabled && !stop.Enabled, "the buttons still show a running job");
        Click(start);
        Assert.Equal(SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_RUNNING, SavexSrvcLib.Jobs.GetState("SMTP"));
        Assert.Equal(text("RUNNING"), grid.Rows[0].Cells[2].Value);
        Assert.True(!start.Enabled && stop.Enabled, "the buttons still show a stopped job");
    }

    [Fact]
    public void C10_ResetCountersZeroesTheServiceAndTheLog()
    {
        Scanned("Virus", "EICAR-Test-File", "Replaced", 4, 5);
        UserControl pane = ShowActivityMonitor();
        Control received = Find(pane, "lblMessageRecieved");
        Assert.True(WaitFor(() => received.Text == "1"), "received " + received.Text);

        // The reset must zero the label, every counter in MessageLog and the log list.
        Click(Find(pane, "btnReset"));
        Assert.True(WaitFor(() => received.Text == "0"), "received " + received.Text);
        Assert.True(MessageLog.GetCounters("SMTP").Values.All(v => v == 0));
        Assert.Equal(0, ((ListBox)Find(pane, "listSMTPLog")).Items.Count);
    }

    [Fact]
    public void C11_ForceAStoreRescanAskedOfTheStoreJob()
    {
        UserControl pane = ShowActivityMonitor();
        // btnExchange is clicked before the rescan button.
        Click(Find(pane, "btnExchange"));
        Click(Find(pane, "btnForceRescan"));
        // While the store job runs, the request is written as data/storescan/rescan.txt and no
        // dialog is shown.
        Assert.True(File.Exists(Path.Combine(m_install, "data", "storescan", "rescan.txt")));
        Assert.Empty(m_dialogs);

        // With the store job stopped, the same click must show exactly one error.
        SavexSrvcLib.Jobs.SetState("Realtime Store", SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_STOPPED);
        Click(Find(pane, "btnForceRescan"));
        Assert.True(WaitFor(() => m_dialogs.Count == 1), "no error shown for a stopped store job");
    }

    /// <summary>Clicks a link as the user does; Mono's Help.ShowHelp hands the URL or help file and topic to
    /// MONO_HELP_VIEWER, here a script that writes what it is given.</summary>
    private string HelpViewerGets(LinkLabel link)
    {
        string script = Path.Combine(m_install, "viewer.sh"), got = Path.Combine(m_install, "viewer.txt");
        // The script writes all its arguments into viewer.txt.
        File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + got + "'\n");
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
        // Output from an earlier click is removed, so WaitFor sees only the file this click
        // produces.
        File.Delete(got);
        // The old value is restored in finally, even when the wait fails.
        string old = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", script);
        try
        {
            // Raises LinkClicked for the label's first link through the protected OnLinkClicked.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Assert.True(WaitFor(() => File.Exists(got) && File.ReadAllText(got).Length > 0), "the help viewer was not started");
            // Trimmed to drop the newline that echo adds.
            return File.ReadAllText(got).Trim();
        }
        finally
        {
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", old);
        }
    }

    [Fact]
    public void C24_HelpTopicsAndWebLinksHandOverTheirTopicAndUrl()
    {
        BrowserEngine engine;
        HelpAndInformationPane pane = ShowHelpPane(out engine);

        // The web link hands over a URL.
        string url = HelpViewerGets((LinkLabel)Find(pane, "lnkLink1"));
        Assert.StartsWith("http", url);
        // The table-of-contents item's only link hands over a help file under the install's bin
        // folder and its topic, joined by ::/.
        string topic = HelpViewerGets(Field<Control>(pane, "tocPanelItem1").Controls.OfType<LinkLabel>().Single());
        Assert.StartsWith(Path.Combine(m_install, "bin"), topic);
        Assert.EndsWith("::/WelcomeHelpPage.htm", topic);
    }
}
