/*
 * Tests of the disclaimers pane in the same ConsoleFixture style: handlers are called by name,
 * dialogs are answered by queued callbacks, and after SaveAndRestart the reloaded pane, the
 * outbound disclaimer policy and the disclaimer settings are checked. Helpers add an exception row
 * to the OutboundForAllOutbMsgs list and enter an excluded domain through the same label-edit path
 * the list view uses.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls;
using PMAdminControls.CustomControls;
using Xunit;

/// <summary>C33: the disclaimers pane, a per-user disclaimer with its text (DisclaimerPage), excluded domains.</summary>
public class DisclaimersTests : ConsoleFixture
{
    private IDisclaimerPolicy Policy
    {
        get { return BackEnd.SmtpConfig.OutboundPolicies.DisclaimerPolicy; }
    }

    /// <summary>
    /// Read through BackEnd on every access, so after a restart it sees the reloaded settings.
    /// </summary>
    private object[] ExcludedDomains
    {
        get { return (object[])((IDisclaimerSettings)BackEnd.SmtpConfig.DisclaimerSettings).ExclusionDomainsArray; }
    }

    private static PolicyRuleExceptionRow AddRow(DisclaimersPane pane)
    {
        PolicyExpandoLbl rows = Get<PolicyExpandoLbl>(pane, "OutboundForAllOutbMsgs");
        Call(rows, "linklabelAdd_LinkClicked", null, null);
        return (PolicyRuleExceptionRow)rows.Rows[rows.Rows.Count - 1];
    }

    /// <summary>Add on the excluded-domains page, then the edited text as the list view ends the edit.</summary>
    private static void AddDomain(Form form, string domain)
    {
        EmailControl domains = Get<EmailControl>(Find<DisclaimerSettingsPage>(form), "emailControlDisclaimer");
        Call(domains, "btnAdd_Click", null, EventArgs.Empty);
        ListView list = domains.ListForEmail;
        // Targets the item just appended by btnAdd_Click, which is the last one in the list.
        LabelEditEventArgs edit = new LabelEditEventArgs(list.Items.Count - 1, domain);
        Call(list, "OnAfterLabelEdit", edit);
        // The label is written only when the handler did not cancel the edit, the way ListView
        // keeps the old label after a cancelled edit.
        if (!edit.CancelEdit)
            list.Items[edit.Item].Text = domain;
    }

    [Fact]
    public void C33_DisclaimerForAUserWithItsTextAndAnExcludedDomainAreSavedAndShownAgain()
    {
        CreateUser("alice");
        DisclaimersPane pane = ShowPane<DisclaimersPane>();
        Click(Get<StatusIndicator>(pane, "OutboundMsgsEnabledIndicator"));
        PolicyRuleExceptionRow row = AddRow(pane);
        // Height with the row present, compared once the row is loaded again after the restart.
        int withTheRow = Get<PolicyExpandoLbl>(pane, "OutboundForAllOutbMsgs").Height;
        Dialogs(ChooseUser("alice"));
        Call(pane, "OutboundForAllOutbMsgs_OnPolicyRowTitleClicked", row, EventArgs.Empty);
        Dialogs(form =>
        {
            DisclaimerPage page = Find<DisclaimerPage>(form);
            Get<TextBox>(page, "txtTextVersion").Text = "Alice's disclaimer";
            Get<TextBox>(page, "txtHtmlVersion").Text = "<p>Alice's disclaimer</p>";
            // The top-location radio button is expected to be stored as Location 1.
            Get<RadioButton>(page, "rbLocationTop").Checked = true;
            OK(form);
        });
        Call(pane, "OutboundForAllOutbMsgs_OnPolicyRowActionPropertyClicked", row, EventArgs.Empty);
        Dialogs(form => { AddDomain(form, "partner.example.com"); OK(form); });
        // Opens the settings dialog whose queued callback adds the excluded domain.
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);

        SaveAndRestart();

        pane = ShowPane<DisclaimersPane>();
        Assert.True(Get<StatusIndicator>(pane, "OutboundMsgsEnabledIndicator").Status);
        row = (PolicyRuleExceptionRow)Get<PolicyExpandoLbl>(pane, "OutboundForAllOutbMsgs").Rows.Cast<Control>().Single();
        Assert.Equal("alice", row.RowTitle);
        Assert.Equal(withTheRow, Get<PolicyExpandoLbl>(pane, "OutboundForAllOutbMsgs").Height);   // the loaded row is not covered
        // Index 1 because the first disclaimer action is the default one; alice's exception
        // follows it.
        IDisclaimerAction alice = (IDisclaimerAction)((object[])Policy.OnDisclaimerArray)[1];
        Assert.Equal("Alice's disclaimer", alice.TextVersion);
        Assert.Equal("<p>Alice's disclaimer</p>", alice.HTMLVersion);
        Assert.Equal(1, alice.Location);
        Assert.Equal(new object[] { "partner.example.com" }, ExcludedDomains);
    }

    [Fact]
    public void AMalformedExcludedDomainIsRefused()
    {
        DisclaimersPane pane = ShowPane<DisclaimersPane>();
        // Three entries, of which only example.org is well formed.
        Dialogs(form => { AddDomain(form, "not a domain"); AddDomain(form, "user@example.com"); AddDomain(form, "example.org"); OK(form); });
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);

        Assert.Equal(2, m_dialogs.Count - 1);   // an error for each malformed entry
        Assert.Contains("example.org", (ExcludedDomains).Cast<string>());
        Assert.DoesNotContain("not a domain", (ExcludedDomains).Cast<string>());
    }

    [Fact]
    public void TheDefaultDisclaimerStaysFirstWhenExceptionsAreReordered()
    {
        CreateUser("alice");
        CreateUser("bob");
        DisclaimersPane pane = ShowPane<DisclaimersPane>();
        PolicyRuleExceptionRow first = AddRow(pane), second = AddRow(pane);
        Dialogs(ChooseUser("alice"), ChooseUser("bob"));
        Call(pane, "OutboundForAllOutbMsgs_OnPolicyRowTitleClicked", first, EventArgs.Empty);
        Call(pane, "OutboundForAllOutbMsgs_OnPolicyRowTitleClicked", second, EventArgs.Empty);
        // Selects bob's row and moves it up above alice.
        Call(second, "radioButton1_Click", null, EventArgs.Empty);
        Call(Get<PolicyExpandoLbl>(pane, "OutboundForAllOutbMsgs"), "linklabelMoveUp_LinkClicked", null, null);

        SaveAndRestart();

        object[] actions = (object[])Policy.OnDisclaimerArray;
        // The default action plus the two user exceptions.
        Assert.Equal(3, actions.Length);
        // The default still comes first, with no users, although the exceptions were reordered.
        Assert.Empty((object[])((IDisclaimerAction)actions[0]).AppliesToArray);
        pane = ShowPane<DisclaimersPane>();
        Assert.Equal(new[] { "bob", "alice" }, Get<PolicyExpandoLbl>(pane, "OutboundForAllOutbMsgs").Rows.Cast<PolicyRuleExceptionRow>().Select(r => r.RowTitle));
    }
}
