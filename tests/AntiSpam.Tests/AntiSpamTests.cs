/*
 * Drives the console's anti-spam pane and the settings dialogs it opens, then checks what the back
 * end saved in its SMTP configuration and, for the block list, how the agents' host treats a
 * message. Each dialog is handled by a step queued with Dialogs before the private click handler
 * or PageManager method that opens it is called, and nested Dialogs calls handle dialogs opened
 * from inside others. Steps are built by HostRange, HostOrSender and Refusable so they can be
 * queued and run later. Changes reach the back end through SaveAndRestart or ApplyChanges, and C31
 * then runs ExchangeHost.exe under mono as a separate process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls;
using PMAdminControls.CustomControls;
using Xunit;

/// <summary>C29-C31: the anti-spam pane, its settings, trusted relays, block list and allowed senders.</summary>
public class AntiSpamTests : ConsoleFixture
{
    /// <summary>
    /// Evaluated on each access, so after SaveAndRestart it is read from the restarted back end
    /// rather than from a copy taken earlier.
    /// </summary>
    private IAntiSpamPolicy Policy
    {
        get { return (IAntiSpamPolicy)((IInboundPolicies)BackEnd.SmtpConfig.InboundPolicies).AntiSpamPolicy; }
    }

    /// <summary>In HostIPAddressesDialog: the range and comment, then OK.</summary>
    private static Action<Form> HostRange(string from, string to, string comment)
    {
        // Returns a step instead of acting at once, so it can be queued with Dialogs and run only
        // when the dialog shows.
        return form =>
        {
            HostIPAddressesDialog dialog = (HostIPAddressesDialog)form;
            dialog.IPAddressFrom = from;
            dialog.IPAddressTo = to;
            dialog.StrComments = comment;
            Click(Get<Button>(dialog, "btnOK"));
        };
    }

    /// <summary>In HostIPAddressesOrSenderDialog: a host or a sender and a comment, then OK.</summary>
    private static Action<Form> HostOrSender(bool host, string value, string comment)
    {
        return form =>
        {
            HostIPAddressesOrSenderDialog dialog = (HostIPAddressesOrSenderDialog)form;
            dialog.IsIPAddress = host;
            // host picks the field that receives value: IPAddressFrom for a host, StrSender for a
            // sender.
            if (host)
                dialog.IPAddressFrom = value;
            else
                dialog.StrSender = value;
            dialog.StrComments = comment;
            Click(Get<Button>(dialog, "btnOK"));
        };
    }

    /// <summary>A dialog step after which a dialog that refused its entry (and is still open) is cancelled.</summary>
    private static Action<Form> Refusable(Action<Form> step)
    {
        return form =>
        {
            step(form);
            // A dialog that accepts its entry ends with DialogResult OK; any other result means it
            // refused and is still open, so closing it lets the add handler that opened it return
            // and the test go on.
            if (form.DialogResult != DialogResult.OK)
                form.Close();
        };
    }

    /// <summary>A settings dialog of PageManager on this console's configuration.</summary>
    private void ShowPage(string pageManagerMethod)
    {
        // GetMethod gives null for a misspelt name, and the Invoke then throws a
        // NullReferenceException rather than failing the assert.
        typeof(PageManager).GetMethod(pageManagerMethod, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { m_admin.GetAdminConfigProvider() });
    }

    private static string[] Listed(Control page, string list)
    {
        // Ordinal sorting puts '*' before digits and digits before letters, the order the import
        // test's expected arrays use.
        return Get<ListView>(page, list).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t, StringComparer.Ordinal).ToArray();
    }

    /// <summary>The agents' host (stubs/ExchangeHost) on the saved configuration, for one message.</summary>
    private static string RunExchangeHost(string clientIp, string sender)
    {
        // Arguments are the host executable, the clean sample, the client address, the sender and
        // one recipient; MONO_REGISTRY_PATH points mono at s_registry, where the host reads the
        // configuration just applied.
        ProcessStartInfo start = new ProcessStartInfo("mono")
        {
            Arguments = string.Join(" ", Path.Combine(s_root, "bin", "ExchangeHost.exe"),
                Path.Combine(s_root, "stubs", "ExchangeHost", "samples", "clean.eml"), clientIp, sender, "bob@example.org"),
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = s_registry;
        using (Process p = Process.Start(start))
        {
            // The output is read to the end before WaitForExit, so the child never blocks on a
            // full output pipe while the test waits for it to exit.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void C29_EnableActionsExceptionsAndThresholdsAreSavedAndShownAgain()
    {
        AntiSpamPane pane = ShowPane<AntiSpamPane>();
        // Clicking the indicator turns inbound anti-spam off, saved as Enabled false.
        Click(Get<StatusIndicator>(pane, "InboundMsgsEnabledIndicator"));
        PolicyExpandoLbl spam = Get<PolicyExpandoLbl>(pane, "InboundMsgsOnSpam");
        // Action value 5 is saved as the first entry of OnSpamArray, and the add link adds the
        // second, giving the length 2 checked below.
        spam.TitleRowActionSelectedMappedValue = 5;
        Call(spam, "linklabelAdd_LinkClicked", null, null);
        Dialogs(form =>
        {
            AntiSpamSettingsPage page = Find<AntiSpamSettingsPage>(form);
            Get<TrackBar>(page, "trackBarSpam").Value = 70;
            // the suspected-spam cut-off never exceeds the spam cut-off: this drags spam up to 75
            Get<TrackBar>(page, "trackBarSuspectedSpam").Value = 75;
            Get<CheckBox>(page, "chkAddSCLRating").Checked = false;
            Get<CheckBox>(page, "chkMessageRelays").Checked = false;
            OK(form);
        });
        // taskItem3_Click opens the settings dialog handled by the step queued above.
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);

        // Saves and restarts the back end, so the asserts read stored values and the reopened pane
        // must rebuild them from the configuration.
        SaveAndRestart();

        Assert.False(Policy.Enabled);
        object[] onSpam = (object[])Policy.OnSpamArray;
        Assert.Equal(2, onSpam.Length);
        Assert.Equal(5, ((IAction)onSpam[0]).ActionType);
        IAntiSpamSettings settings = BackEnd.SmtpConfig.AntiSpamSettings;
        Assert.Equal(new[] { 75, 75 }, new[] { settings.SpamCutOff, settings.SuspectedSpamCutOff });
        Assert.False(settings.AddSCLStamp);
        // Unchecking chkMessageRelays is saved as EnableDNSBL false.
        Assert.False(settings.EnableDNSBL);
        pane = ShowPane<AntiSpamPane>();
        Assert.False(Get<StatusIndicator>(pane, "InboundMsgsEnabledIndicator").Status);
        Assert.Equal(5, Get<PolicyExpandoLbl>(pane, "InboundMsgsOnSpam").TitleRowActionSelectedMappedValue);
    }

    [Fact]
    public void C30_TrustedRelayAddedFromTheSettingsPageIsSaved()
    {
        AntiSpamPane pane = ShowPane<AntiSpamPane>();
        // Three levels: the settings dialog opens the trusted-relays dialog, which opens the range
        // dialog; each level queues its step before the click that opens the next.
        Dialogs(settings =>
        {
            Dialogs(relays =>
            {
                Dialogs(HostRange("10.0.0.5", "10.0.0.20", "relays"));
                Call(Find<TrustedRelaysPage>(relays), "btnAdd_Click", null, EventArgs.Empty);
                OK(relays);
            });
            Call(Find<AntiSpamSettingsPage>(settings), "btnTrustedRelays_Click", null, EventArgs.Empty);
            OK(settings);
        });
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);

        SaveAndRestart();

        // Single fails unless exactly one relay was saved, so a duplicate add would also fail the
        // test.
        IIPAddressRange relay = (IIPAddressRange)((object[])((ITrustedRelays)BackEnd.SmtpConfig.TrustedRelays).TrustedRelaysListArray).Single();
        Assert.Equal(new[] { "10.0.0.5", "10.0.0.20", "relays" }, new[] { relay.StartIPAddress, relay.EndIPAddress, relay.Comment });
    }

    [Fact]
    public void C31_HostAndSenderBlockedInTheConsoleAreRejectedAndDroppedByTheAgents()
    {
        AntiSpamPane pane = ShowPane<AntiSpamPane>();
        Dialogs(form =>
        {
            BlockListPage page = Find<BlockListPage>(form);
            // A host and a sender are added, then the advanced page sets the blocked-host reply to
            // 550 Blocked by policy.
            Dialogs(HostOrSender(true, "203.0.113.7", "open relay"));
            Call(page, "btnAdd_Click", null, EventArgs.Empty);
            Dialogs(HostOrSender(false, "bad@spam.test", ""));
            Call(page, "btnAdd_Click", null, EventArgs.Empty);
            Dialogs(advanced =>
            {
                BlockListAdvancedPage response = Find<BlockListAdvancedPage>(advanced);
                Get<TextBox>(response, "txtBlockedHostSMTPCode").Text = "550";
                Get<TextBox>(response, "txtBlockedHostSMTPResponse").Text = "Blocked by policy";
                OK(advanced);
            });
            Call(page, "btnAdvanced_Click", null, EventArgs.Empty);
            OK(form);
        });
        Call(pane, "taskItem9_Click", null, EventArgs.Empty);
        Dialogs(form =>
        {
            // The allowed-senders dialog also uses BlockListPage; the sender added here is saved
            // in AllowedSendersListArray.
            Dialogs(HostOrSender(false, "friend@partner.test", "partner"));
            Call(Find<BlockListPage>(form), "btnAdd_Click", null, EventArgs.Empty);
            OK(form);
        });
        Call(pane, "taskItem11_Click", null, EventArgs.Empty);
        // Applied before the host process runs, since that process reads only the saved
        // configuration.
        m_admin.ApplyChanges();

        // The blocked host gets the configured reply, the blocked sender loses its recipient, and
        // an unlisted sender from an unlisted host is delivered.
        Assert.Contains("rejected: 550 Blocked by policy", RunExchangeHost("203.0.113.7", "alice@example.com"));
        Assert.Contains("recipient dropped: bob@example.org", RunExchangeHost("127.0.0.1", "bad@spam.test"));
        Assert.Contains("delivered to: bob@example.org", RunExchangeHost("127.0.0.1", "alice@example.com"));
        IEmailAddressInfo allowed = (IEmailAddressInfo)((object[])BackEnd.SmtpConfig.AntiSpamSettings.AllowedSendersListArray).Single();
        Assert.Equal("friend@partner.test", allowed.EmailAddress);
    }

    [Theory]
    [InlineData("10.0.0.5", "10.0.0.20", true)]
    [InlineData("10.0.0.5", "", true)]
    [InlineData("10.0.0.20", "10.0.0.5", false)]
    [InlineData("10.0.0", "", false)]
    [InlineData("10.0.0.5", "::1", false)]
    public void TrustedRelayDialogRefusesAnInvalidAddressOrABackwardsRange(string from, string to, bool added)
    {
        Dialogs(relays =>
        {
            Dialogs(Refusable(HostRange(from, to, "")));
            Call(Find<TrustedRelaysPage>(relays), "btnAdd_Click", null, EventArgs.Empty);
            OK(relays);
        });
        // Opens the trusted-relays dialog directly; the steps queued above run inside it.
        ShowPage("ShowTrustedRelaysPage");

        Assert.Equal(added ? 1 : 0, ((object[])((ITrustedRelays)BackEnd.SmtpConfig.TrustedRelays).TrustedRelaysListArray).Length);
        Assert.Equal(added ? 0 : 1, m_closed.Count);
    }

    [Theory]
    [InlineData(true, "198.51.100.300")]
    [InlineData(false, "not an address")]
    public void BlockListDialogRefusesAnInvalidHostOrSender(bool host, string value)
    {
        Dialogs(form =>
        {
            Dialogs(Refusable(HostOrSender(host, value, "")));
            Call(Find<BlockListPage>(form), "btnAdd_Click", null, EventArgs.Empty);
            // The default block list holds two entries, and a refused add must leave it at two.
            Assert.Equal(2, Get<ListView>(Find<BlockListPage>(form), "listHostSender").Items.Count);
            OK(form);
        });
        ShowPage("ShowBlockListPage");

        Assert.Single(m_closed);
    }

    [Theory]
    [InlineData(DialogResult.Yes, new[] { "*@junk.test", "192.0.2.0-192.0.2.255", "198.51.100.1-198.51.100.9", "spammer@example.net" })]
    [InlineData(DialogResult.No, new[] { "*@junk.test", "198.51.100.1-198.51.100.9" })]
    public void BlockListImportAddsToOrReplacesTheListedEntries(DialogResult addOrReplace, string[] expected)
    {
        string file = Path.Combine(m_install, "blocklist.txt");
        // Tab-separated lines: entry, comment, then a number; one address range and one wildcard
        // sender.
        File.WriteAllText(file, "198.51.100.1-198.51.100.9\timported range\t1\n*@junk.test\t\t2\n");
        string[] shown = null;
        Dialogs(form =>
        {
            BlockListPage page = Find<BlockListPage>(form);
            FileDialog open = Get<OpenFileDialog>(page, "openFileDialog");
            Dialogs(chooser =>
            {
                // Fills the open-file dialog's own combo boxes and clicks its open button; the
                // second step answers the add-or-replace question, where Yes keeps the two default
                // entries beside the imported two and No leaves only the imported ones.
                Get<ComboBox>(open, "fileTypeComboBox").SelectedIndex = 0;
                Get<ComboBox>(open, "fileNameComboBox").Text = file;
                Click(Get<Button>(open, "openSaveButton"));
            }, ask => ask.DialogResult = addOrReplace);
            Call(page, "btnImport_Click", null, EventArgs.Empty);
            shown = Listed(page, "listHostSender");
            OK(form);
        });
        ShowPage("ShowBlockListPage");

        Assert.Equal(expected, shown);
        IBlockList blockList = BackEnd.SmtpConfig.BlockList;
        // The back end keeps hosts and senders in separate lists, whose total must match the count
        // the page showed.
        Assert.Equal(expected.Length, ((object[])blockList.BlockedHostsListArray).Length + ((object[])blockList.BlockedSendersListArray).Length);
    }

    [Fact]
    public void BlockedHostResponseCodeMustHaveThreeDigitsAndDropNeedsNone()
    {
        Dialogs(form =>
        {
            BlockListAdvancedPage page = Find<BlockListAdvancedPage>(form);
            // A two-digit code is refused, so the dialog is still visible after OK.
            Get<TextBox>(page, "txtBlockedHostSMTPCode").Text = "55";
            OK(form);
            Assert.True(form.Visible);
            Get<TextBox>(page, "txtBlockedHostSMTPCode").Text = "421";
            // Choosing no response disables the code box; the dialog then saves action 1 and keeps
            // 421, the code typed before.
            Get<RadioButton>(page, "rdBlockedHostWithoutResponse").Checked = true;
            Assert.False(Get<TextBox>(page, "txtBlockedHostSMTPCode").Enabled);
            OK(form);
        });
        ShowPage("ShowBlockListAdvancedPage");

        Assert.Single(m_closed);
        Assert.Equal(new[] { 1, 421 }, new[] { BackEnd.SmtpConfig.BlockList.BlockedHostAction, BackEnd.SmtpConfig.BlockList.BlockedHostResponseCode });
    }
}
