/*
 * Drives the custom users and groups pages and the quarantine digest page through the shared
 * console fixture, with no directory server. Each test registers Dialogs handlers that fill in and
 * close the windows, then opens the top page through ShowPage. The handlers store what they see in
 * locals, which the test checks after ShowPage returns. Nested handlers are registered before the
 * call that opens the matching dialog. C22 creates a user straight in the directory, and C23 reads
 * the saved settings from the back end after SaveAndRestart.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls;
using PMDirectoryLib;
using Xunit;

/// <summary>C20-C23: custom users and groups, group members, the end-user quarantine digest (no directory server).</summary>
public class UsersAndGroupsTests : ConsoleFixture
{
    /// <summary>
    /// Calls a static non-public PageManager method by name with a single argument; for a wrong
    /// name GetMethod returns null and the call throws.
    /// </summary>
    private void ShowPage(string pageManagerMethod, object arg)
    {
        typeof(PageManager).GetMethod(pageManagerMethod, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] { arg });
    }

    private static string[] Listed(CustomUsersAndGroupsPage page)
    {
        // The second column of every row, sorted ordinally, so the comparison ignores the list's
        // order.
        return Get<ListView>(page, "listCustomUsersAndGroups").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(t => t, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void C20_C21_C22_CustomUserAndGroupWithAMemberAreCreatedListedAndDeleted()
    {
        // Snapshots are taken inside the handler, before OK closes the page, and checked once
        // ShowPage returns.
        string[] afterCreate = null, afterDelete = null;
        Dialogs(form =>
        {
            CustomUsersAndGroupsPage page = Find<CustomUsersAndGroupsPage>(form);
            // The user handler is registered before btnNewUser_Click, which opens that dialog.
            Dialogs(user =>
            {
                CustomUserPage details = Find<CustomUserPage>(user);
                Get<TextBox>(details, "txtDisplayName").Text = "Carol Custom";
                Get<TextBox>(details, "txtPrimaryEmailAddress").Text = "carol@example.com";
                OK(user);
            });
            Call(page, "btnNewUser_Click", null, EventArgs.Empty);
            Dialogs(group =>
            {
                CustomGroupPage details = Find<CustomGroupPage>(group);
                Get<TextBox>(details, "txtGroupName").Text = "Partners";
                // The find dialog searches custom objects only for "Carol", selects the first hit
                // and confirms it, which adds Carol to the group.
                Dialogs(find =>
                {
                    Get<TextBox>(find, "txtName").Text = "Carol";
                    Get<CheckBox>(find, "chkCustomOnly").Checked = true;
                    Call(find, "btnFindNow_Click", null, EventArgs.Empty);
                    Get<ListView>(find, "lstResults").Items[0].Selected = true;
                    Click(Get<Button>(find, "btnOK"));
                });
                Call(details, "btnAdd_Click", null, EventArgs.Empty);
                Assert.Single(Get<ListView>(details, "lstviewUsersAndGroups").Items);
                OK(group);
            });
            Call(page, "btnNewGroup_Click", null, EventArgs.Empty);
            afterCreate = Listed(page);
            ListView list = Get<ListView>(page, "listCustomUsersAndGroups");
            // Single also fails the test if Partners is missing or listed twice.
            list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Partners").Selected = true;
            // Only the group is selected, so only the group is removed and Carol stays.
            Call(page, "btnRemove_Click", null, EventArgs.Empty);
            afterDelete = Listed(page);
            Click(Get<Button>(form, "buttonOK"));
        });
        ShowPage("ShowCustomUsersAndGroupsPage", m_admin);

        Assert.Equal(new[] { "Carol Custom", "Partners" }, afterCreate);
        Assert.Equal(new[] { "Carol Custom" }, afterDelete);
    }

    [Fact]
    public void C22_GroupMembersAreImportedFromAFileAndExported()
    {
        // Dave is created directly in the directory with one alias, so the import has a known user
        // whose primary address and alias both resolve to him.
        IPMDirectoryObject dave = (IPMDirectoryObject)new PMDirectoryClass().CreateObject(EObjectTypes.OBJTYPE_USER);
        dave.Name = "Dave Custom";
        dave.EmailAddress = "dave@example.com";
        dave.EmailAliases = new[] { "d.custom@example.com" };
        dave.SaveChanges();
        // Both files sit in the fixture's install folder.
        string import = Path.Combine(m_install, "members.txt"), export = Path.Combine(m_install, "exported.txt");
        // a known address, an unknown one, the known one again (refused) and a blank line
        File.WriteAllLines(import, new[] { "dave@example.com", " erin@example.com ", "d.custom@example.com", "" });
        string[] members = null;
        Dialogs(form =>
        {
            CustomUsersAndGroupsPage page = Find<CustomUsersAndGroupsPage>(form);
            Dialogs(group =>
            {
                CustomGroupPage details = Find<CustomGroupPage>(group);
                Get<TextBox>(details, "txtGroupName").Text = "Importers";
                Dialogs(ChooseFile(Get<FileDialog>(details, "openFileDialog1"), import));
                Call(details, "btnImport_Click", null, EventArgs.Empty);
                // Members as listed after the import: Dave once, by name, and erin by its trimmed
                // address. The alias line matched Dave again and was left out, and the blank line
                // added nothing.
                members = Get<ListView>(details, "lstviewUsersAndGroups").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                // The same file-chooser pattern for the save dialog, registered before
                // btnExport_Click opens it.
                Dialogs(ChooseFile(Get<FileDialog>(details, "saveFileDialog1"), export));
                Call(details, "btnExport_Click", null, EventArgs.Empty);
                OK(group);
            });
            Call(page, "btnNewGroup_Click", null, EventArgs.Empty);
            Click(Get<Button>(form, "buttonOK"));
        });
        ShowPage("ShowCustomUsersAndGroupsPage", m_admin);

        Assert.Equal(new[] { "Dave Custom", "erin@example.com" }, members);
        Assert.Single(m_closed); // the warning that a duplicate was left out
        // The export writes every address of each member: Dave's primary address and his alias,
        // then erin's single address.
        Assert.Equal(new[] { "dave@example.com", "d.custom@example.com", "erin@example.com" }, File.ReadAllLines(export));
        // The group saved by OK is found by name, and its members are read back from the
        // directory.
        IPMDirectoryObjects found = (IPMDirectoryObjects)new PMDirectoryClass().GetObjects("Importers", "", true);
        IPMDirectoryObjects saved = (IPMDirectoryObjects)((IPMDirectoryObject)found.Object(0)).Members;
        Assert.Equal(new[] { "Dave Custom", "erin@example.com" },
            Enumerable.Range(0, saved.Count).Select(i => ((IPMDirectoryObject)saved.Object(i)).Name).OrderBy(n => n, StringComparer.Ordinal));
    }

    [Fact]
    public void C23_QuarantineDigestSettingsAreSavedAndShownAgain()
    {
        Dialogs(form =>
        {
            QuarantineMessageSourcePage page = Find<QuarantineMessageSourcePage>(form);
            // Edits four settings; the days value is left as it is.
            Get<CheckBox>(page, "chkEnableQuarantineDigest").Checked = true;
            Get<RadioButton>(page, "rdTwice").Checked = true;
            Get<CheckBox>(page, "chkFri").Checked = false;
            Get<TextBox>(page, "txtDigestSubjct").Text = "Digest subject";
            OK(form);
        });
        // This page takes the admin config provider, not the admin manager.
        ShowPage("ShowQuarantineMessageSourcePage", m_admin.GetAdminConfigProvider());

        SaveAndRestart();

        // The digest values are read after SaveAndRestart, from the back end's SMTP config.
        IEndUserQuarConfig digest = BackEnd.SmtpConfig.EndUserQuarConfig;
        Assert.True(digest.QuarDigestEnabled);
        // The twice option is expected to be stored as frequency 1.
        Assert.Equal(1, digest.QuarDigestFrequency);
        Assert.Equal("Digest subject", digest.QuarDigestSubject);
        // The untouched days value is expected to read 30.
        Assert.Equal(30, digest.QuarDigestDays);
    }
}
