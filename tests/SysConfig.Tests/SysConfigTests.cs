/*
 * Drives SystemConfigurationTocPane inside a shown host form, with two 100 ms Windows Forms timers
 * acting as the user while modal loops run. The m_user timer hands the single pending action in
 * m_onDialog to the open SettingsDialog. The m_answerer timer logs the title of every other modal
 * form and clicks its button labelled m_answer, or closes it. Each test sets that action through
 * OnPage or clicks task buttons, then checks the admin manager's in-memory back-end config, the
 * XML files saved under data/config of the temporary install, and the logged titles. The class is
 * also the snapin handed to AdminManager, and it counts help requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PMAdminControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The system-configuration jobs (C2-C6, C15-C18) through SystemConfigurationTocPane as the console hosts
/// it: its links open the pages in SettingsDialog, its task items save, revert, export, import and ask for
/// help. A timer plays the user: it works the settings dialog that is open and answers message boxes.
/// </summary>
public class SysConfigTests : IDisposable, PMSnapinLib.IPMSnapin
{
    /// <summary>
    /// A field initializer runs before the constructor body, so the registry already points at the
    /// temporary folder when AdminManager connects.
    /// </summary>
    private readonly TestInstall m_testInstall = new TestInstall();
    private readonly string m_install;
    /// <summary>
    /// These are Windows Forms timers: they tick on the UI thread, so they act only while a message
    /// loop is pumping, such as the loop of a modal dialog or message box.
    /// </summary>
    private readonly Timer m_user = new Timer { Interval = 100 };
    private readonly Timer m_answerer = new Timer { Interval = 100 };   // a timer does not tick again inside its own tick
    /// <summary>
    /// Titles of the non-settings modal forms in the order they were seen; tests count them.
    /// </summary>
    private readonly List<string> m_messages = new List<string>();
    private readonly IAdminManager m_admin;
    private readonly Form m_host = new Form();
    private readonly SystemConfigurationTocPane m_pane = new SystemConfigurationTocPane();
    /// <summary>
    /// Consumed before it runs; an action may set a new one to continue on a later tick with the
    /// same dialog.
    /// </summary>
    private Action<Form> m_onDialog;
    /// <summary>
    /// Holds the exception an action threw so that OnPage can rethrow it after the dialog has
    /// closed.
    /// </summary>
    private Exception m_failure;
    /// <summary>
    /// The caption of the button to click on each message box; tests set "Yes" to confirm prompts.
    /// </summary>
    private string m_answer = "OK";
    private int m_helpShown;

    public SysConfigTests()
    {
        m_install = m_testInstall.Folder;

        m_user.Tick += (o, e) => WorkSettingsDialog();
        // Both timers start before the connection is made, so a message box shown while connecting
        // is answered instead of waiting for input.
        m_user.Start();
        m_answerer.Tick += (o, e) => AnswerMessages();
        m_answerer.Start();

        m_admin = new AdminManager();
        m_admin.Initialise(this);
        m_admin.ConnectToServer(true, "");

        m_pane.Dock = DockStyle.Fill;
        m_host.Controls.Add(m_pane);
        m_host.Show();
        ((IResultPane)m_pane).Initialise(m_admin);
        // Drops any titles logged during connection and initialisation, so each test counts only
        // its own messages.
        m_messages.Clear();
    }

    public void Dispose()
    {
        // Timers go first so no tick touches forms that are being torn down; the install goes
        // last, putting the registry value back and deleting the folder.
        m_user.Dispose();
        m_answerer.Dispose();
        m_host.Dispose();
        m_testInstall.Dispose();
    }

    void PMSnapinLib.IPMSnapin.RemoveNodes() { }
    /// <summary>
    /// The help task ends up here; C6 checks the count.
    /// </summary>
    void PMSnapinLib.IPMSnapin.ShowContextHelp() { m_helpShown++; }

    private static List<Form> ModalForms(bool settingsDialogs)
    {
        // Compares only the simple type name, so true gives settings dialogs and false gives every
        // other modal form, such as message boxes.
        return Application.OpenForms.Cast<Form>().Where(f => f.Modal && (f.GetType().Name == "SettingsDialog") == settingsDialogs).ToList();
    }

    /// <summary>Works the open settings dialog with the pending action.</summary>
    private void WorkSettingsDialog()
    {
        // The last match in Application.OpenForms, which is the most recently opened settings
        // dialog.
        Form form = ModalForms(true).LastOrDefault();
        Action<Form> act = m_onDialog;
        // Until a dialog is open, the action stays pending for a later tick.
        if (form == null || act == null)
            return;
        // Cleared before the call so a throwing action does not run again, and so OnPage can see
        // that it was taken.
        m_onDialog = null;
        try
        {
            act(form);
        }
        catch (Exception ex)
        {
            m_failure = ex;
            // Closing the dialog ends its modal loop, so the click that opened it returns and the
            // failure can be reported.
            form.Close();
        }
    }

    /// <summary>Answers the message boxes and other windows the console shows.</summary>
    private void AnswerMessages()
    {
        foreach (Form form in ModalForms(false))
        {
            m_messages.Add(form.Text);
            // Mnemonic ampersands are removed, so "&Yes" matches "Yes"; a form without such a
            // button is closed.
            Button answer = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == m_answer);
            if (answer != null)
                answer.PerformClick();
            else
                form.Close();
        }
    }

    /// <summary>Clicks a link of the pane and works the dialog it opens with <paramref name="act"/>.</summary>
    private void OnPage(string link, Action<Form> act)
    {
        m_onDialog = act;
        Control item = m_pane.Controls.Find(link, true).Single();
        // Calls the item's private click handler directly, with the item as sender; this returns
        // only once the page dialog it opens has closed.
        item.GetType().GetMethod("Link_Clicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { item, EventArgs.Empty });
        // Still set means no settings dialog was open while the action waited.
        Assert.Null(m_onDialog);
        if (m_failure != null)
            throw new Exception("on the page", m_failure);
    }

    private void ClickTask(string taskItem)
    {
        ((Button)m_pane.Controls.Find(taskItem, true).Single()).PerformClick();
    }

    private static T Find<T>(Control root, string name) where T : Control
    {
        // Searches all nested controls; Single fails if the name matches none or several.
        return (T)root.Controls.Find(name, true).Single();
    }

    private static void Click(Form dialog, string button)
    {
        Find<Button>(dialog, button).PerformClick();
    }

    private IConfig BackEnd
    {
        // The in-memory configuration that pages edit and that the save task writes.
        get { return m_admin.GetAdminConfigProvider().BackEndConfig; }
    }

    private string Saved(string document, string path)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(m_install, "data", "config", document + ".xml"));
        // For example, ("GeneralConfig", "QuarConfig/QuarMessageExpiry") reads
        // /GeneralConfig/QuarConfig/QuarMessageExpiry from data/config/GeneralConfig.xml.
        return doc.SelectSingleNode("/" + document + "/" + path).InnerText;
    }

    /// <summary>The folder the user picks in the folder browser.</summary>
    private class PickedFolder : Shell32.ShellClass, Shell32.Folder2, Shell32.FolderItem
    {
        private readonly string m_path;
        public PickedFolder(string path) { m_path = path; }
        /// <summary>
        /// Returns itself as folder, and Self returns itself as item, so the pane reads m_path
        /// without showing any browser window.
        /// </summary>
        public override Shell32.Folder BrowseForFolder(int Hwnd, string Title, int Options, object RootFolder) { return this; }
        public Shell32.FolderItem Self { get { return this; } }
        public string Path { get { return m_path; } }
    }

    [Fact]
    public void C2_SaveStoresWhatAPageChanged()
    {
        OnPage("tocPanelQuarantine", dlg =>
        {
            Find<NumericUpDown>(dlg, "numDaysToKeepMail").Value = 7;
            Click(dlg, "buttonOK");
        });
        // OK alone updates the back end and marks it changed; nothing is on disk yet.
        Assert.Equal(7, BackEnd.GeneralConfig.QuarConfig.QuarMessageExpiry);
        Assert.True(m_admin.IsConfigChanged());

        ClickTask("taskItemSave");

        Assert.Equal("7", Saved("GeneralConfig", "QuarConfig/QuarMessageExpiry"));
        Assert.False(m_admin.IsConfigChanged());
        Assert.NotEmpty(m_messages);   // "saved"
    }

    [Fact]
    public void C3_RevertDropsTheUnsavedChanges()
    {
        OnPage("tocPanelRouting", dlg =>
        {
            Find<ListView>(dlg, "listForEmail").Items.Add("example.com");
            Click(dlg, "buttonOK");
        });
        // Exactly one entry, the domain just added.
        Assert.Single((object[])BackEnd.SmtpConfig.InternalDomainsArray);

        // Confirms the revert prompt.
        m_answer = "Yes";
        ClickTask("taskItemRevert");

        Assert.Empty((object[])BackEnd.SmtpConfig.InternalDomainsArray);
        Assert.False(m_admin.IsConfigChanged());
    }

    [Fact]
    public void C4_C5_ExportedFilesImportBackAndAreSaved()
    {
        string folder = Directory.CreateDirectory(Path.Combine(m_install, "export")).FullName;
        // The export folder lies inside the install, so it is removed on dispose; reflection
        // replaces the pane's folder browser.
        typeof(SystemConfigurationTocPane).GetField("folderBrowserDialog1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_pane, new PickedFolder(folder));
        // A change made straight on the back end, not through a page, still goes into the export.
        BackEnd.GeneralConfig.QuarConfig.QuarMessageExpiry = 12;

        ClickTask("taskItemExport");

        // Ordinal sort makes the comparison independent of the order GetFiles returns.
        Assert.Equal(new[] { "GeneralConfig.xml", "LocalConfig.xml", "SMTPConfig.xml", "StoreConfig.xml" },
            Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
        m_admin.RevertChanges();
        // Reverting reloads the value on disk, 30, so the import must bring 12 back.
        Assert.Equal(30, BackEnd.GeneralConfig.QuarConfig.QuarMessageExpiry);

        m_answer = "Yes";
        ClickTask("taskItemImport");

        // Import both loads the exported files and saves them.
        Assert.Equal(12, BackEnd.GeneralConfig.QuarConfig.QuarMessageExpiry);
        Assert.Equal("12", Saved("GeneralConfig", "QuarConfig/QuarMessageExpiry"));

        // a folder with the local configuration alone holds nothing to import
        foreach (string file in new[] { "GeneralConfig.xml", "SMTPConfig.xml", "StoreConfig.xml" })
            File.Delete(Path.Combine(folder, file));
        m_messages.Clear();
        ClickTask("taskItemImport");

        // The single message is the refusal, and the saved value stays 12.
        Assert.Single(m_messages);
        Assert.Equal("12", Saved("GeneralConfig", "QuarConfig/QuarMessageExpiry"));
    }

    [Fact]
    public void C6_LeavingThePaneWithUnsavedChangesRemindsAndHelpIsHandedToTheSnapin()
    {
        ((IResultPane)m_pane).OnHide();
        // No pending change, so hiding shows nothing.
        Assert.Empty(m_messages);

        // Flipping the flag counts as a change whatever its starting value.
        BackEnd.GeneralConfig.CustomerFeedbackEnabled = !BackEnd.GeneralConfig.CustomerFeedbackEnabled;
        ((IResultPane)m_pane).OnHide();
        Assert.Single(m_messages);

        ClickTask("taskItemGetHelp");
        Assert.Equal(1, m_helpShown);
    }

    [Fact]
    public void C15_PurgeNowRemovesOlderQuarantinedItemsAndCancelKeepsTheExpiry()
    {
        string quarantine = Directory.CreateDirectory(Path.Combine(m_install, "data", "quarantine")).FullName;
        File.WriteAllText(Path.Combine(quarantine, "old.eml"), "old");
        // Twenty days old: older than the 14-day limit set below. The new file, written now, is
        // kept.
        File.SetLastWriteTimeUtc(Path.Combine(quarantine, "old.eml"), DateTime.UtcNow.AddDays(-20));
        File.WriteAllText(Path.Combine(quarantine, "new.eml"), "new");

        // Confirms the purge prompt.
        m_answer = "Yes";
        OnPage("tocPanelQuarantine", dlg =>
        {
            Find<NumericUpDown>(dlg, "numDaysToKeepMail").Value = 14;
            Click(dlg, "btnPurgeNow");
            Click(dlg, "buttonCancel");
        });

        Assert.Equal(new[] { "new.eml" }, Directory.GetFiles(quarantine).Select(Path.GetFileName));
        // Cancel discards the 14 typed in the dialog even though the purge used it.
        Assert.Equal(30, BackEnd.GeneralConfig.QuarConfig.QuarMessageExpiry);
    }

    [Fact]
    public void C16_AlertRecipientsAndTemplateAreSaved()
    {
        OnPage("tocPanelAlertConfig", dlg =>
        {
            Find<ListView>(dlg, "listForEmail").Items.Add("admin@example.com");
            Find<TextBox>(dlg, "txtAlertSubject").Text = "Alert on %SERVER%";
            Click(dlg, "buttonOK");
        });
        ClickTask("taskItemSave");

        Assert.Equal("admin@example.com", Saved("GeneralConfig", "AlertConfig/AdministratorEmailAddresses"));
        Assert.Equal("Alert on %SERVER%", Saved("GeneralConfig", "AlertConfig/AlertTemplate/AlertSubject"));
    }

    [Fact]
    public void EnterInTheAlertBodyAddsALineInsteadOfClosingTheDialog()
    {
        // Captured first so the check can show that Cancel left it untouched.
        string body = BackEnd.GeneralConfig.AlertConfig.AlertTemplate.AlertBody;
        string edited = null;
        OnPage("tocPanelAlertConfig", dlg =>
        {
            // Selects the tab holding the template fields, so the body box can take focus.
            dlg.Controls.OfType<TabControl>().Single().SelectedIndex = 1;
            Find<TextBox>(dlg, "txtAlertBody").Focus();
            // Sends Enter through the form's dialog-key processing, where it could otherwise
            // trigger the dialog's accept button.
            typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { Keys.Enter });
            // still open on the next tick
            m_onDialog = open =>
            {
                edited = Find<TextBox>(open, "txtAlertBody").Text;
                Click(open, "buttonCancel");
            };
        });

        // A longer body shows the Enter became a new line in the text.
        Assert.True(edited.Length > body.Length);
        Assert.Equal(body, BackEnd.GeneralConfig.AlertConfig.AlertTemplate.AlertBody);
    }

    [Fact]
    public void RightClickInTheAlertSubjectOpensItsFieldMenu()
    {
        string subject = null;
        OnPage("tocPanelAlertConfig", dlg =>
        {
            dlg.Controls.OfType<TabControl>().Single().SelectedIndex = 1;
            TextBox box = Find<TextBox>(dlg, "txtAlertSubject");
            box.Text = "";
            // Mono's own text box menu runs a modal loop: a guard closes it, so the test fails instead of hanging
            ContextMenu own = (ContextMenu)typeof(TextBox).GetField("menu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            // After 2000 ms the guard hides that menu, ending its loop.
            Timer guard = new Timer { Interval = 2000 };
            guard.Tick += (o, e) => { guard.Stop(); typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(own, null); };
            guard.Start();
            // lParam packs the point as y in the high word and x in the low word, here (20, 20).
            Message rightClick = Message.Create(box.Handle, 0x7B /* WM_CONTEXTMENU */, box.Handle, (IntPtr)((20 << 16) | 20));
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { rightClick });
            guard.Dispose();
            Assert.True(box.ContextMenuStrip.Visible, "the field menu did not open");
            // The first field item puts its token into the emptied box, so the text is the token
            // alone.
            box.ContextMenuStrip.Items[0].PerformClick();
            subject = box.Text;
            Click(dlg, "buttonCancel");
        });
        Assert.Equal("%MESSAGE_EVENTS%", subject);
    }

    [Fact]
    public void C17_SubjectTagsAndXHeadersAreSaved()
    {
        OnPage("tocPanelSubjectTag", dlg =>
        {
            Find<ComboBox>(dlg, "cmbSubTagLocation").SelectedIndex = 1;
            Find<TextBox>(dlg, "txtClean").Text = "[DISINFECTED]";
            Find<CheckBox>(dlg, "chkNoInfectionXHdr").Checked = true;
            Click(dlg, "buttonOK");
        });
        ClickTask("taskItemSave");

        // Combo index 1 and a checked box are both stored as "1".
        Assert.Equal("1", Saved("SMTPConfig", "MessageTaggingConfig/SubjectTagLocation"));
        Assert.Equal("[DISINFECTED]", Saved("SMTPConfig", "MessageTaggingConfig/CleanedTag/SubjectTag"));
        Assert.Equal("1", Saved("SMTPConfig", "MessageTaggingConfig/NoInfectionTag/XHeaderEnabled"));
    }

    [Fact]
    public void RestoreDefaultsPutsThePageBackToTheDefaultConfiguration()
    {
        // Set before the page opens, so the page must show the back-end value.
        BackEnd.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTag = "[X]";
        OnPage("tocPanelSubjectTag", dlg =>
        {
            Assert.Equal("[X]", Find<TextBox>(dlg, "txtClean").Text);
            Click(dlg, "buttonRestoreDefaults");
            Click(dlg, "buttonOK");
        });

        // Restore defaults followed by OK leaves the back end equal to the default configuration's
        // tag.
        Assert.Equal(m_admin.GetAdminConfigProvider().DefaultConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTag,
            BackEnd.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTag);
    }

    [Fact]
    public void C18_RoutingOutbreakLogFeedbackAndRecipientValidationSurviveARestart()
    {
        // The opposite of the current value, so saving it always changes something.
        bool feedback = !BackEnd.GeneralConfig.CustomerFeedbackEnabled;
        OnPage("tocPanelRouting", dlg => { Find<ListView>(dlg, "listForEmail").Items.Add("example.com"); Click(dlg, "buttonOK"); });
        OnPage("tocPanelOutbreakSettings", dlg => { Find<NumericUpDown>(dlg, "numVirusThreshold").Value = 33; Click(dlg, "buttonOK"); });
        OnPage("tocPanelCustomerFeedback", dlg => { Find<CheckBox>(dlg, "chkCustomerFeedback").Checked = feedback; Click(dlg, "buttonOK"); });
        OnPage("tocPanelRecipientValidation", dlg =>
        {
            Find<CheckBox>(dlg, "chkRecipientValidation").Checked = true;
            Find<CheckBox>(dlg, "chkDhaProtection").Checked = true;
            Find<NumericUpDown>(dlg, "numDhaThreshold").Value = 5;
            Click(dlg, "buttonOK");
        });
        OnPage("tocPanelLogSettings", dlg => { Find<ComboBox>(dlg, "cmbLogLevel").SelectedIndex = 2; Click(dlg, "buttonOK"); });
        ClickTask("taskItemSave");

        // A fresh manager loads only what was saved to disk, so each check below proves the value
        // survived.
        IAdminManager restarted = new AdminManager();
        restarted.Initialise(this);
        restarted.ConnectToServer(true, "");
        IConfig saved = restarted.GetAdminConfigProvider().BackEndConfig;
        Assert.Equal(new object[] { "example.com" }, (object[])saved.SmtpConfig.InternalDomainsArray);
        Assert.Equal(33, saved.GeneralConfig.OutbreakConfig.VirusThreshold);
        Assert.Equal(feedback, saved.GeneralConfig.CustomerFeedbackEnabled);
        Assert.True(saved.SmtpConfig.RecipientValidationConfig.DHAProtectionEnabled);
        Assert.Equal(5, saved.SmtpConfig.RecipientValidationConfig.DHAThreshold);
        Assert.Equal(2, saved.LocalConfig.LogLevel);
    }
}
