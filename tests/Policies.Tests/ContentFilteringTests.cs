/*
 * UI tests of the content-filtering pane built on ConsoleFixture. Each test shows the pane and
 * calls its private event handlers by name through Call. Every handler that opens a modal dialog
 * is preceded by callbacks queued with Dialogs, which answer the dialogs in the order they appear;
 * a callback may queue further answers for dialogs opened inside it. The test then calls
 * SaveAndRestart and checks both the reloaded pane and the backend objects under
 * BackEnd.SmtpConfig.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls;
using PMAdminControls.CustomControls;
using Xunit;

/// <summary>C25-C28: the content-filtering pane, its exception rows and dialogs, the attachment and phrase pages.</summary>
public class ContentFilteringTests : ConsoleFixture
{
    /// <summary>
    /// Evaluated on every access, so after SaveAndRestart it reads through whatever BackEnd holds
    /// at that point.
    /// </summary>
    private IContentPolicy Inbound
    {
        get { return (IContentPolicy)((IInboundPolicies)BackEnd.SmtpConfig.InboundPolicies).ContentPolicy; }
    }

    private static PolicyRuleExceptionRow AddRow(PolicyExpandoChk rule)
    {
        // Invokes the rule's add-link handler with null sender and arguments; the new row is
        // expected to be the last one in Rows.
        Call(rule, "linklabelAdd_LinkClicked", null, null);
        return (PolicyRuleExceptionRow)rule.Rows[rule.Rows.Count - 1];
    }

    private static string[] Phrases(BlockedPhrasesPage page)
    {
        // Takes column 0 of every grid row and sorts it, so comparisons do not depend on the order
        // of the grid.
        return Get<DataGridView>(page, "listViewStringPhrases").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(p => p).ToArray();
    }

    [Fact]
    public void C25_EnabledDirectionCategoryAndDefaultActionAreSavedAndShownAgain()
    {
        ContentFilteringPane pane = ShowPane<ContentFilteringPane>();
        // Only the indicator is clicked for the internal direction; the checks after the reload
        // expect its IntlOnSuspAtt rule to come back ticked as well.
        Click(Get<StatusIndicator>(pane, "InternalMsgsEnabledIndicator"));
        PolicyExpandoChk phrases = Get<PolicyExpandoChk>(pane, "InbOnBlkdPhrase");
        phrases.TitleRowTickedState = true;
        phrases.TitleRowActionSelectedMappedValue = 5;

        SaveAndRestart();

        // The pane is fetched again because the earlier reference belongs to the session before
        // the restart.
        pane = ShowPane<ContentFilteringPane>();
        Assert.True(Get<StatusIndicator>(pane, "InternalMsgsEnabledIndicator").Status);
        Assert.True(Get<PolicyExpandoChk>(pane, "IntlOnSuspAtt").TitleRowTickedState);
        phrases = Get<PolicyExpandoChk>(pane, "InbOnBlkdPhrase");
        Assert.True(phrases.TitleRowTickedState);
        Assert.Equal(5, phrases.TitleRowActionSelectedMappedValue);
    }

    [Fact]
    public void C26_ExceptionsWithUsersReplacementTextAndAlertsKeepTheirOrderAcrossSaveAndLoad()
    {
        // The users must exist so that ChooseUser can pick them in the user dialog.
        CreateUser("alice");
        CreateUser("bob");
        CreateUser("carol");
        ContentFilteringPane pane = ShowPane<ContentFilteringPane>();
        PolicyExpandoChk rule = Get<PolicyExpandoChk>(pane, "InbOnSuspAtt");
        // All three rows are added first; the three queued answers are then used, in order, by the
        // three title clicks that follow.
        PolicyRuleExceptionRow alice = AddRow(rule), bob = AddRow(rule), carol = AddRow(rule);
        Dialogs(ChooseUser("alice"), ChooseUser("bob"), ChooseUser("carol"));
        foreach (PolicyRuleExceptionRow row in new[] { alice, bob, carol })
            Call(pane, "InbOnSuspAtt_OnPolicyRowTitleClicked", row, EventArgs.Empty);
        // The action is set before the action-property click, and the queued callback expects that
        // click to open a ReplacementTextPage.
        bob.RowActionSelectedMappedValue = 4;
        Dialogs(form => { Get<TextBox>(Find<ReplacementTextPage>(form), "txtReplacementText").Text = "Removed for bob"; OK(form); });
        Call(pane, "InbOnSuspAtt_OnPolicyRowActionPropertyClicked", bob, EventArgs.Empty);
        // Only the sender box is left ticked; after the reload, bob's stored action is expected to
        // carry Alert 4.
        Dialogs(form =>
        {
            AlertConfigurationPage page = Find<AlertConfigurationPage>(form);
            Get<CheckBox>(page, "checkBoxAdministrators").Checked = false;
            Get<CheckBox>(page, "checkBoxRecipients").Checked = false;
            Get<CheckBox>(page, "checkBoxSender").Checked = true;
            OK(form);
        });
        Call(pane, "InbOnSuspAtt_OnPolicyRowAlertButtonClicked", bob, EventArgs.Empty);
        // Selects bob's row and moves it above alice, then selects carol's row and removes it, so
        // the expected order is bob, alice.
        Call(bob, "radioButton1_Click", null, EventArgs.Empty);
        Call(rule, "linklabelMoveUp_LinkClicked", null, null);
        Call(carol, "radioButton1_Click", null, EventArgs.Empty);
        Call(rule, "linklabelRemove_LinkClicked", null, null);

        SaveAndRestart();

        pane = ShowPane<ContentFilteringPane>();
        rule = Get<PolicyExpandoChk>(pane, "InbOnSuspAtt");
        Assert.Equal(new[] { "bob", "alice" }, rule.Rows.Cast<PolicyRuleExceptionRow>().Select(r => r.RowTitle));
        Assert.Equal(4, ((PolicyRuleExceptionRow)rule.Rows[0]).RowActionSelectedMappedValue);
        // The first action has no users; bob's exception is found by its replacement text, and
        // Single also proves that exactly one action carries it.
        object[] actions = (object[])((IOnGenericBlockedAttachment)Inbound.OnSuspectedAttachment).ActionsArray;
        Assert.Empty((object[])((IAction)actions[0]).AppliesToArray);
        IAction bobs = actions.Cast<IAction>().Single(a => a.ReplacementText.Equals("Removed for bob"));
        Assert.Equal(4, bobs.Alert);
    }

    [Fact]
    public void C27_BlockedAttachmentTypesAndNamesAreSavedAndShownAgain()
    {
        ContentFilteringPane pane = ShowPane<ContentFilteringPane>();
        Dialogs(form =>
        {
            BlockedAttachmentTypesPage types = Find<BlockedAttachmentTypesPage>(form);
            // the shown grid keeps its tick, type and threat-level columns
            Assert.Equal(4, Get<DataGridView>(types, "listViewAttachmentTypes").Columns.Cast<DataGridViewColumn>().Count(c => c.Visible));
            DataTable catalogue = Get<DataTable>(types, "m_dtAttachments");
            // Ticks the type in the catalogue table behind the grid by its hidden type column; the
            // [0] index requires that exactly this entry exists.
            catalogue.Select("Attachment_type_hidden='Visual Basic script (VBS)'")[0]["Selected"] = true;
            Find<TabControl>(form).SelectedIndex = 1;
            // Processes the tab switch before the names page is searched for in the form.
            Application.DoEvents();
            BlockedAttachmentNamesPage names = Find<BlockedAttachmentNamesPage>(form);
            // The add button appends a row, and the name is written into the first cell of that
            // last row.
            Call(names, "btnAddAttachmentName_Click", null, EventArgs.Empty);
            DataGridView grid = Get<DataGridView>(names, "listViewAttachmentNames");
            grid[0, grid.RowCount - 1].Value = "invoice*.zip";
            Get<CheckBox>(names, "chkBlockMultiExtension").Checked = true;
            OK(form);
        });
        // Opens the blocked-attachments dialog that the callback above handles.
        Call(pane, "InbOnSuspAtt_OnTitleRowTitlePropertyClicked", null, EventArgs.Empty);

        SaveAndRestart();

        // After the restart both the type list and the name list have to contain the new entries.
        IOnGenericBlockedAttachment blocked = (IOnGenericBlockedAttachment)Inbound.OnSuspectedAttachment;
        Assert.Contains("Visual Basic script (VBS)", ((object[])blocked.BlockedAttachmentsByType.BlockedAttachmentsArray).Cast<IBlockedAttachmentType>().Select(t => t.AttachmentType));
        Assert.Contains("invoice*.zip", ((object[])blocked.BlockedAttachmentsByName.BlockedAttachmentsArray).Cast<IBlockedAttachmentName>().Select(n => n.AttachmentName));
        pane = ShowPane<ContentFilteringPane>();
        bool shown = false;
        Dialogs(form =>
        {
            DataTable catalogue = Get<DataTable>(Find<BlockedAttachmentTypesPage>(form), "m_dtAttachments");
            Assert.True((bool)catalogue.Select("Attachment_type_hidden='Visual Basic script (VBS)'")[0]["Selected"]);
            DataGridView grid = Get<DataGridView>(Find<BlockedAttachmentNamesPage>(form), "listViewAttachmentNames");
            Assert.Contains("invoice*.zip", grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            Assert.True(Get<CheckBox>(Find<BlockedAttachmentNamesPage>(form), "chkBlockMultiExtension").Checked);
            shown = true;
            // Cancel closes the dialog without changing anything; shown proves that the callback
            // really ran, and DialogsDone comes before that check.
            form.DialogResult = DialogResult.Cancel;
        });
        Call(pane, "InbOnSuspAtt_OnTitleRowTitlePropertyClicked", null, EventArgs.Empty);
        DialogsDone();
        Assert.True(shown);
    }

    [Fact]
    public void C28_BlockedPhrasesExportAndImportAndSearchInsideArchives()
    {
        // The exported file lives in the fixture's install folder, so the later import in this
        // test reads it back.
        string file = Path.Combine(m_install, "phrases.txt");
        ContentFilteringPane pane = ShowPane<ContentFilteringPane>();
        Dialogs(form =>
        {
            BlockedPhrasesPage page = Find<BlockedPhrasesPage>(form);
            Call(page, "btnAdd_Click", null, EventArgs.Empty);
            DataGridView grid = Get<DataGridView>(page, "listViewStringPhrases");
            // Text typed into the editing control only reaches the cell once EndEdit commits it.
            grid.EditingControl.Text = "free money";
            grid.EndEdit();
            // The save-file answer is queued inside the dialog callback, just before the export
            // that opens it.
            Dialogs(ChooseFile(Get<SaveFileDialog>(page, "saveFileDlg"), file));
            Call(page, "btnExport_Click", null, EventArgs.Empty);
            OK(form);
        });
        Call(pane, "InbOnBlkdPhrase_OnTitleRowTitlePropertyClicked", null, EventArgs.Empty);
        // The settings change is checked below through ContentScanSettings.SearchInsideArchives
        // being false.
        Dialogs(form => { Get<CheckBox>(Find<ContentFilteringSettings>(form), "chkSearchForPhrases").Checked = false; OK(form); });
        Call(pane, "taskItemChangeContentFilterSettings_Click", null, EventArgs.Empty);
        Dialogs(form =>
        {
            BlockedPhrasesPage page = Find<BlockedPhrasesPage>(form);
            Dialogs(ChooseFile(Get<OpenFileDialog>(page, "openFileDialog"), file));
            Call(page, "btnImport_Click", null, EventArgs.Empty);
            OK(form);
        });
        // Importing on the outbound offensive-language page makes the phrase exported from the
        // inbound page appear in a second policy.
        Call(pane, "OutbOnOffensiveLang_OnTitleRowTitlePropertyClicked", null, EventArgs.Empty);

        SaveAndRestart();

        IOnGenericBlockedPhrase offensive = (IOnGenericBlockedPhrase)((IContentPolicy)((IOutboundPolicies)BackEnd.SmtpConfig.OutboundPolicies).ContentPolicy).OnOffensiveLanguage;
        Assert.Contains("free money", ((object[])offensive.BlockedPhrasesArray).Cast<IBlockedPhrase>().Select(p => p.Phrase));
        Assert.Contains("free money", ((object[])((IOnGenericBlockedPhrase)Inbound.OnBlockedPhrase).BlockedPhrasesArray).Cast<IBlockedPhrase>().Select(p => p.Phrase));
        Assert.False(((IContentScanSettings)BackEnd.SmtpConfig.ContentScanSettings).SearchInsideArchives);
    }

    [Theory]
    [InlineData(DialogResult.Yes, new[] { "cheap pills", "free money" })]
    [InlineData(DialogResult.No, new[] { "free money" })]
    public void ImportAddsToOrReplacesThePhrasesAlreadyListed(DialogResult addOrReplace, string[] expected)
    {
        string file = Path.Combine(m_install, "phrases.txt");
        // A single line holding three tab-separated flags and then the phrase.
        File.WriteAllText(file, "False\tTrue\tTrue\tfree money\n");
        IBlockedPhrase existing = new BlockedPhraseClass { Phrase = "cheap pills", SearchScope = 3 };
        ((IOnGenericBlockedPhrase)Inbound.OnBlockedPhrase).BlockedPhrasesArray = new object[] { existing };
        ContentFilteringPane pane = ShowPane<ContentFilteringPane>();
        string[] shown = null;
        Dialogs(form =>
        {
            BlockedPhrasesPage page = Find<BlockedPhrasesPage>(form);
            // Two answers: the file to open, then the add-or-replace question, where Yes keeps the
            // existing phrase and No drops it, as the InlineData rows expect.
            Dialogs(ChooseFile(Get<OpenFileDialog>(page, "openFileDialog"), file),
                    ask => { ask.DialogResult = addOrReplace; });
            Call(page, "btnImport_Click", null, EventArgs.Empty);
            // Reads the grid before OK, while the dialog still shows the imported result.
            shown = Phrases(page);
            OK(form);
        });
        Call(pane, "InbOnBlkdPhrase_OnTitleRowTitlePropertyClicked", null, EventArgs.Empty);

        Assert.Equal(expected, shown);
        // No SaveAndRestart happens here, so the backend array is already updated when the
        // dialog's OK returns.
        Assert.Equal(expected, ((object[])((IOnGenericBlockedPhrase)Inbound.OnBlockedPhrase).BlockedPhrasesArray).Cast<IBlockedPhrase>().Select(p => p.Phrase).OrderBy(p => p));
    }

    [Fact]
    public void AStoredActionTheComboDoesNotOfferLeavesThePaneDisabled()
    {
        ((IAction)((object[])((IOnGenericBlockedAttachment)Inbound.OnSuspectedAttachment).ActionsArray)[0]).ActionType = 2;

        // The first action's type was set in the backend before the pane loads, and every
        // top-level control of the pane must then be disabled.
        ContentFilteringPane pane = ShowPane<ContentFilteringPane>();

        Assert.All(pane.Controls.Cast<Control>(), c => Assert.False(c.Enabled));
    }
}
