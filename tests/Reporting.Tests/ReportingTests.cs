/*
 * Exercises the reporting pane end to end on a temporary install. Entries appended to the message
 * log feed the reports; Generate picks combo items by their value field and presses Generate, and
 * Rows or the chart read the result back. A WinForms timer polls every 200 ms for visible forms
 * other than the host. It lets m_handler act on each one first, and otherwise records its text and
 * answers Yes, so modal message boxes and Mono's file dialogs do not block a test. BrowserEngine
 * swaps the WebBrowser's host for a proxy that records the HTML handed to it, which the print test
 * inspects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using PMAdminControls;
using ServiceStubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The reporting jobs (C12-C14) through ReportingPane as the snap-in hosts it (Initialise with a connected AdminManager,
/// OnShow) and the report manager stand-in, on a temporary install folder whose message log the tests fill.
/// Message boxes are closed by a timer and their texts kept.
/// </summary>
public class ReportingTests : IDisposable, PMSnapinLib.IPMSnapin
{
    private readonly TestInstall m_testInstall = new TestInstall();
    private readonly string m_install;
    private readonly Timer m_closer = new Timer { Interval = 200 };
    private readonly List<string> m_dialogs = new List<string>();
    private Func<Form, bool> m_handler;   // handles a dialog (true: leave it open) before the closer answers it
    private readonly IAdminManager m_admin;
    private readonly Form m_host = new Form { Size = new System.Drawing.Size(1100, 760) };

    public ReportingTests()
    {
        m_install = m_testInstall.Folder;

        // The tick runs on the UI thread's message loop, which a modal dialog keeps pumping, so it
        // can answer dialogs opened from inside a button click.
        m_closer.Tick += (o, e) =>
        {
            // ToList copies the open forms first, because answering a dialog closes it and changes
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != m_host && f.Visible).ToList())
            {
                if (m_handler != null && m_handler(form))
                    continue;
                // A form with a private msgbox_text field is recorded by that text; any other form
                // is recorded by its caption.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                m_dialogs.Add(text != null ? (string)text.GetValue(form) : form.Text);
                form.DialogResult = DialogResult.Yes; // message boxes: the user answers yes
            }
        };
        m_closer.Start();

        m_admin = new AdminManager();
        // The test class itself is the IPMSnapin host, and its two members do nothing.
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
        // Private fields declared on a base type are not found, and an unknown name ends in a
        // NullReferenceException from GetValue.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    private static void Logged(DateTime localTime, string server, string category, string threat = "", string sender = "alice@example.com", string recipients = "bob@example.org")
    {
        // The local time is converted to UTC before appending, so tests can place entries relative
        // to DateTime.Today.
        MessageLog.Append(new MessageLogEntry
        {
            Time = localTime.ToUniversalTime(), Server = server, Job = "SMTP", Direction = "Inbound", Category = category,
            Sender = sender, Recipients = recipients, Subject = "s", ThreatName = threat, Action = "Delivered",
        });
    }

    private ReportingPane Show(params string[] servers)
    {
        // With no servers the manager's managed-server list stays as loaded; otherwise its private
        // list is replaced in place.
        if (servers.Length > 0)
        {
            List<string> managed = Field<List<string>>(m_admin, "m_ManagedServers");
            managed.Clear();
            managed.AddRange(servers);
        }
        ReportingPane pane = new ReportingPane { Dock = DockStyle.Fill };
        // All panes go into the one host form, so each Show adds another pane to it.
        m_host.Controls.Add(pane);
        m_host.Show();
        ((IResultPane)pane).Initialise(m_admin);
        ((IResultPane)pane).OnShow();
        return pane;
    }

    private static void Choose(ComboBox combo, int value)
    {
        // Matches each item's public int field named value. No match gives index -1, which the
        // next line turns into a failed assertion.
        combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(i => (int)i.GetType().GetField("value").GetValue(i) == value);
        Assert.NotEqual(-1, combo.SelectedIndex);
    }

    /// <summary>Chooses a report (ids, option masks: ReportManagerLib.RprtManagerClass), its servers, format and
    /// dates as the user does in the pane, and generates it.</summary>
    private void Generate(ReportingPane pane, int category, int report, int servers, int format, DateTime from, DateTime to)
    {
        Choose(Field<ComboBox>(pane, "cmbCategory"), category);
        Choose(Field<ComboBox>(pane, "cmbReport"), report);
        Choose(Field<ComboBox>(pane, "cmbServers"), servers);
        Choose(Field<ComboBox>(pane, "cmbFormat"), format);
        Field<DateTimePicker>(pane, "dateTimePickerTo").Value = to;
        Field<DateTimePicker>(pane, "dateTimePickerFrom").Value = from;
        Field<Button>(pane, "btnGenerateReport").PerformClick();
    }

    private static string[] Rows(ReportingPane pane)
    {
        // Produces one string per row, made of the item text and its sub-item texts joined with
        // commas, e.g. "V3,3".
        return Field<ListView>(pane, "listViewReport").Items.Cast<ListViewItem>()
            .Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray();
    }

    /// <summary>A text of the console's resources.</summary>
    private static string Text(string name)
    {
        // Reads the property by name from the generated Resources class, so expected labels match
        // what the pane itself reads.
        return (string)typeof(ReportingPane).Assembly.GetType("PMAdminControls.Properties.Resources")
            .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
    }

    [Fact]
    public void C12_ReportOfThePeriodAndServersAsChartAndTable()
    {
        DateTime today = DateTime.Today;
        // Within the last seven days the managed servers log two viruses and one clean message.
        // The MAIL3 spam and the nine-day-old spam are left out.
        Logged(today.AddHours(9), Environment.MachineName, "Clean");
        Logged(today.AddHours(9), Environment.MachineName, "Virus", "EICAR-Test-File");
        Logged(today.AddDays(-1).AddHours(9), "MAIL2", "Virus", "W32/Other");
        Logged(today.AddDays(-1).AddHours(9), "MAIL3", "Spam");           // not a managed server
        Logged(today.AddDays(-9), Environment.MachineName, "Spam");       // before the period
        ReportingPane pane = Show(Environment.MachineName, "MAIL2");

        Generate(pane, 2, 1, 1, 1, today.AddDays(-7), today);            // message categories, all servers, pie
        Chart chart = Field<Chart>(pane, "chart1");
        Assert.True(chart.Visible);
        // Pie points: two viral messages (this machine and MAIL2), then one clean.
        Assert.Equal(new[] { 2.0, 1.0 }, chart.Series[0].Points.Select(p => p.YValues[0]));
        Assert.StartsWith(Text("REPORT_META_CAT_VIRAL"), chart.Series[0].Points[0].AxisLabel);

        Generate(pane, 2, 1, 4, 4, today.AddDays(-7), today);            // each server, table
        Assert.True(Field<ListView>(pane, "listViewReport").Visible);
        // Per server and category: MAIL2 has one viral; this machine has one clean and one viral,
        // in that order.
        Assert.Equal(new[] { "MAIL2," + Text("REPORT_META_CAT_VIRAL") + ",1", Environment.MachineName + "," + Text("REPORT_META_CAT_CLEAN") + ",1", Environment.MachineName + "," + Text("REPORT_META_CAT_VIRAL") + ",1" }, Rows(pane));
        // No message box appeared during either generation.
        Assert.Empty(m_dialogs);
    }

    [Fact]
    public void PeriodRunsFromTheFirstDaysMidnightToTheEndOfTheLastDay()
    {
        DateTime yesterday = DateTime.Today.AddDays(-1);
        // Four entries sit around yesterday's bounds. Only yesterday 00:00 and the tick before
        // today's midnight fall inside the one-day period, so the single row counts 2.
        Logged(yesterday.AddTicks(-1), Environment.MachineName, "Clean");
        Logged(yesterday, Environment.MachineName, "Clean");
        Logged(DateTime.Today.AddTicks(-1), Environment.MachineName, "Clean");
        Logged(DateTime.Today, Environment.MachineName, "Clean");
        ReportingPane pane = Show();

        Generate(pane, 1, 4, 2, 4, yesterday, yesterday);                 // message volumes of yesterday, table
        Assert.Equal(new[] { yesterday.ToShortDateString() + ",2" }, Rows(pane));
    }

    [Fact]
    public void TopNReportKeepsTheNMostFrequentKeysUpTo100()
    {
        // Virus Vi is logged i times: V1 once, V2 twice, V3 three times.
        for (int i = 1; i <= 3; i++)
            for (int n = 0; n < i; n++)
                Logged(DateTime.Now, Environment.MachineName, "Virus", "V" + i);
        ReportingPane pane = Show();
        ComboBox top = Field<ComboBox>(pane, "cmbTop");

        Generate(pane, 3, 6, 2, 4, DateTime.Today, DateTime.Today);       // top viruses, table, top 10
        Assert.Equal(new[] { "V3,3", "V2,2", "V1,1" }, Rows(pane));
        // Changing the top count and regenerating with the same selections trims the table to the
        // two most frequent.
        top.Text = "2";
        Field<Button>(pane, "btnGenerateReport").PerformClick();
        Assert.Equal(new[] { "V3,3", "V2,2" }, Rows(pane));
        // A count above the maximum is pulled back to 100 in the box when generating.
        top.Text = "500";
        Field<Button>(pane, "btnGenerateReport").PerformClick();
        Assert.Equal("100", top.Text);
    }

    [Fact]
    public void C13_ExportAsHtmlAndCsvAndPrint()
    {
        Logged(DateTime.Now, Environment.MachineName, "Virus", "EICAR-Test-File");
        // A threat name holding a comma and quotes exercises CSV quoting.
        Logged(DateTime.Now, Environment.MachineName, "Virus", "W32/Bad, \"B\"");
        ReportingPane pane = Show();
        Generate(pane, 3, 6, 2, 4, DateTime.Today, DateTime.Today);       // top viruses, table
        SaveFileDialog save = Field<SaveFileDialog>(pane, "saveFileDlg");
        string html = Path.Combine(m_install, "report.htm"), csv = Path.Combine(m_install, "report.csv");

        save.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;   // Mono's dialog starts in, and remembers, a folder that exists
        // Reads FileDialog's private controls by name; they exist on Mono's managed dialog, which
        // the handler drives.
        Func<string, object> part = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(save);
        foreach (string file in new[] { html, csv })
        {
            // Takes the save dialog before the timer's default answer; returning true stops the
            // timer from also recording and answering it. The file type index is 0 for the HTML
            // file and 1 for the CSV file.
            m_handler = form =>   // the user picks the file type and name in Mono's dialog and presses Save
            {
                ((ComboBox)part("fileTypeComboBox")).SelectedIndex = file == html ? 0 : 1;
                ((ComboBox)part("fileNameComboBox")).Text = file;
                ((Button)part("openSaveButton")).PerformClick();
                return true;
            };
            Field<Button>(pane, "btnExport").PerformClick();
        }
        Assert.Contains("<td>EICAR-Test-File</td><td align=\"right\">1</td>", File.ReadAllText(html));
        Assert.Contains(Environment.NewLine + "EICAR-Test-File,1" + Environment.NewLine, File.ReadAllText(csv));
        // The quoted field is wrapped in quotes with each inner quote doubled, so W32/Bad, "B"
        // becomes "W32/Bad, ""B""".
        Assert.EndsWith(Environment.NewLine + "\"W32/Bad, \"\"B\"\"\",1", File.ReadAllText(csv).Trim());   // a comma or quote stays in its field

        File.WriteAllText(csv, "kept");   // an export whose dialog is cancelled writes nothing
        m_handler = form => { ((Button)part("cancelButton")).PerformClick(); return true; };
        Field<Button>(pane, "btnExport").PerformClick();
        // Cleared so later dialogs go back to the timer's default handling.
        m_handler = null;
        Assert.Equal("kept", File.ReadAllText(csv));

        // Installed before Print so the HTML the pane writes to the browser is recorded; Html
        // returns the last one seen.
        BrowserEngine engine = BrowserEngine.Into(Field<WebBrowser>(pane, "webBrowser"));
        Field<Button>(pane, "btnPrint").PerformClick();
        Assert.Contains("<td>EICAR-Test-File</td><td align=\"right\">1</td>", engine.Html);
    }

    [Fact]
    public void C14_HousekeepingSavesExpiryAndCollectionAndPurgesNow()
    {
        // Entries six and four days old, on either side of the five-day expiry set below.
        Logged(DateTime.Now.AddDays(-6), Environment.MachineName, "Clean", "", "old@example.com");
        Logged(DateTime.Now.AddDays(-4), Environment.MachineName, "Clean", "", "new@example.com");
        ReportingPane pane = Show();
        m_handler = form =>
        {
            // Returns false for any other form, such as a message box, so the timer records it and
            // answers Yes.
            Control page = form.Controls.Find("ReportSettingsHousekeepingPage", true).FirstOrDefault();
            if (page == null)
                return false;
            // Clears itself so the housekeeping dialog is handled only once, even though it stays
            // open across several ticks.
            m_handler = null;
            // The edits run after this tick returns, on the form's thread, while the timer keeps
            // answering any message box they raise.
            form.BeginInvoke((MethodInvoker)delegate
            {
                Field<NumericUpDown>(page, "numDaysToKeepData").Value = 5;
                Field<CheckBox>(page, "chkEnableDataCollection").Checked = false;
                Field<Button>(page, "btnPurgeNow").PerformClick();
                Field<Button>(form, "buttonOK").PerformClick();
            });
            return true;
        };
        // Once the dialog has closed, only the four-day-old entry remains.
        Field<Button>(pane, "taskItem3").PerformClick();
        Assert.Equal(new[] { "new@example.com" }, MessageLog.Read().Select(e => e.Sender));

        Field<Button>(pane, "taskItemSave").PerformClick();
        // Reads the saved general configuration straight from the service data rather than through
        // the console.
        autoconfigLib.IReportingConfig saved = new autoconfigLib.GeneralConfigClass { XML = ServiceData.LoadConfig(ServiceData.GeneralConfig) }.ReportingConfig;
        Assert.Equal(5, saved.DataExpiry);
        Assert.False(saved.EnableDataCollection);
        Logged(DateTime.Now, Environment.MachineName, "Clean");           // collection is off: not logged
        Assert.Single(MessageLog.Read());
    }

    [Fact]
    public void LoggingExpiresWhatIsOlderThanTheDataExpiryDays()
    {
        // Expiry is set in the stored configuration, which appending consults. Each append drops
        // entries older than three days, so the entry a minute past that limit is gone and the one
        // a minute short of it stays.
        autoconfigLib.GeneralConfigClass config = new autoconfigLib.GeneralConfigClass { XML = ServiceData.LoadConfig(ServiceData.GeneralConfig) };
        config.ReportingConfig.DataExpiry = 3;
        ServiceData.SaveConfig(ServiceData.GeneralConfig, config.XML);
        Logged(DateTime.Now.AddDays(-3).AddMinutes(-1), Environment.MachineName, "Clean", "", "old@example.com");
        Logged(DateTime.Now.AddDays(-3).AddMinutes(1), Environment.MachineName, "Clean", "", "new@example.com");
        Logged(DateTime.Now, Environment.MachineName, "Clean", "", "now@example.com");
        Assert.Equal(new[] { "new@example.com", "now@example.com" }, MessageLog.Read().Select(e => e.Sender));
    }

    /// <summary>Hands the pane's WebBrowser a recording engine (Mono's has none and drops the HTML it is given): the
    /// document it hands out keeps the HTML the page sets.</summary>
    private class BrowserEngine : System.Runtime.Remoting.Proxies.RealProxy
    {
        /// <summary>
        /// Shared by this proxy and every nested proxy it hands out, so HTML set on any object in
        /// the chain lands in one list.
        /// </summary>
        private readonly List<string> m_html;

        private BrowserEngine(Type type, List<string> html) : base(type) { m_html = html; }

        public string Html { get { return m_html.LastOrDefault(); } }

        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            // The first argument of Render or of the OuterHTML setter is recorded as the page's
            // HTML.
            if (call.MethodName == "Render" || call.MethodName == "set_OuterHTML")
                m_html.Add((string)call.Args[0]);
            Type ret = ((MethodInfo)call.MethodBase).ReturnType;
            // Interface-typed getters return a new proxy over the same list, so calls can chain
            // from one object to the next. Value types get their default value, and everything
            // else, void included, gets null.
            object result = ret.IsInterface && call.MethodName.StartsWith("get_") ? new BrowserEngine(ret, m_html).GetTransparentProxy()
                : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
            // Returns without out arguments, echoing the call's logical context.
            return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        public static BrowserEngine Into(WebBrowser browser)
        {
            // Replaces WebBrowserBase's private webHost field with a transparent proxy of that
            // field's own type, so the browser's calls reach Invoke.
            FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
            BrowserEngine engine = new BrowserEngine(host.FieldType, new List<string>());
            host.SetValue(browser, engine.GetTransparentProxy());
            return engine;
        }
    }
}
