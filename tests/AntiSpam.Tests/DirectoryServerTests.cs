/*
 * Starts an OpenLDAP slapd on loopback, loaded from a fixed LDIF, and drives the directory server
 * page against it. Slapd is an xUnit class fixture, so it is built once for DirectoryServerTests
 * and shared by its tests. Its constructor picks a free port, writes slapd.conf and the entries,
 * loads them with slapadd, starts slapd and waits until it accepts TCP connections; Dispose stops
 * it and deletes its temporary folder. Each test fills the page through Page with that port, calls
 * page methods by name, and checks the synchronised directory objects, the progress handler or the
 * error message shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using PMAdminControls;
using PMDirectoryLib;
using Xunit;

/// <summary>An OpenLDAP slapd on loopback with a base DN, two users and a group, for the tests of one class.</summary>
public sealed class Slapd : IDisposable
{
    /// <summary>
    /// Five entries: the base, two inetOrgPerson users (Alice with two mail values) and two groups.
    /// Admins lists Alice by a DN with spaces after its commas, and C19 still expects Alice as its
    /// only member.
    /// </summary>
    private const string c_Ldif = @"dn: dc=example,dc=com
objectClass: dcObject
objectClass: organization
dc: example
o: Example

dn: cn=Alice Ldap,dc=example,dc=com
objectClass: inetOrgPerson
cn: Alice Ldap
sn: Ldap
mail: alice@example.com
mail: a.ldap@example.com
description: first user

dn: cn=Bob Ldap,dc=example,dc=com
objectClass: inetOrgPerson
cn: Bob Ldap
sn: Ldap
mail: bob@example.com
description: second user

dn: cn=Staff,dc=example,dc=com
objectClass: groupOfNames
cn: Staff
member: cn=Alice Ldap,dc=example,dc=com
member: cn=Bob Ldap,dc=example,dc=com
description: both users

dn: cn=Admins,dc=example,dc=com
objectClass: groupOfNames
cn: Admins
member: cn=Alice Ldap, dc=example, dc=com
";

    /// <summary>
    /// Loopback port that slapd listens on, fixed in the constructor; Page types it into the port
    /// box.
    /// </summary>
    public readonly int Port;
    /// <summary>
    /// A fresh folder under the temp path for each fixture, holding the config, the LDIF, the
    /// database and the pid file; Dispose deletes it whole.
    /// </summary>
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "slapd-test-" + Guid.NewGuid().ToString("N"));
    private readonly Process m_slapd;

    /// <summary>
    /// Runs a tool to completion and fails the test unless it exits with code 0.
    /// </summary>
    private static void Run(string file, string args)
    {
        using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
        {
            // Both pipes are read asynchronously before the wait, so a child that writes a lot
            // cannot block on a full pipe; their text goes into the failure message.
            System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync(), errors = p.StandardError.ReadToEndAsync();
            // A hung tool is killed after 30 s, and the assertion then needs it gone within 5 s
            // more with exit code 0.
            if (!p.WaitForExit(30000)) p.Kill();
            Assert.True(p.WaitForExit(5000) && p.ExitCode == 0, file + " " + args + ": " + output.Result + errors.Result);
        }
    }

    public Slapd()
    {
        // slapd must be installed (.ci/run installs slapd and ldap-utils): a missing one fails the tests
        Assert.True(File.Exists("/usr/sbin/slapd"), "slapd is not installed (apt-get install slapd ldap-utils)");
        // The db subfolder must exist before slapadd writes the mdb database into it.
        Directory.CreateDirectory(Path.Combine(m_dir, "db"));
        // Binding port 0 lets the OS pick a free port; the listener is stopped at once so that
        // slapd can bind the same port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // Minimal slapd.conf: the schemas that define the LDIF's object classes, the mdb backend
        // loaded as a module, a 10 MiB map size, the example suffix and a root DN.
        File.WriteAllText(Path.Combine(m_dir, "slapd.conf"), string.Join("\n",
            "include /etc/ldap/schema/core.schema", "include /etc/ldap/schema/cosine.schema", "include /etc/ldap/schema/inetorgperson.schema",
            "pidfile " + m_dir + "/slapd.pid", "modulepath /usr/lib/ldap", "moduleload back_mdb",
            "database mdb", "maxsize 10485760", "suffix \"dc=example,dc=com\"", "rootdn \"cn=admin,dc=example,dc=com\"", "directory " + m_dir + "/db", ""));
        File.WriteAllText(Path.Combine(m_dir, "entries.ldif"), c_Ldif);
        // slapadd loads the entries offline, straight into the database, before slapd is started
        // on it.
        Run("/usr/sbin/slapadd", "-f " + m_dir + "/slapd.conf -l " + m_dir + "/entries.ldif");
        m_slapd = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", "-d 0 -f " + m_dir + "/slapd.conf -h ldap://127.0.0.1:" + Port + "/") { UseShellExecute = false });
        // Polls every 100 ms by opening a TCP connection. The first success breaks out; each
        // failure asserts that 20 s have not passed and that slapd is still running.
        for (DateTime until = DateTime.Now.AddSeconds(20); ; System.Threading.Thread.Sleep(100))
        {
            try { using (new TcpClient("127.0.0.1", Port)) break; }
            catch (SocketException) { Assert.True(DateTime.Now < until && !m_slapd.HasExited, "slapd did not start"); }
        }
    }

    /// <summary>
    /// Kills slapd only if it is still running, waits up to 10 s for it to go, then removes the
    /// folder with the database.
    /// </summary>
    public void Dispose()
    {
        if (!m_slapd.HasExited) m_slapd.Kill();
        m_slapd.WaitForExit(10000);
        m_slapd.Dispose();
        Directory.Delete(m_dir, true);
    }
}

/// <summary>C19: the directory server page against <see cref="Slapd"/>.</summary>
public class DirectoryServerTests : ConsoleFixture, IClassFixture<Slapd>
{
    /// <summary>
    /// The single Slapd that xUnit creates for this class through IClassFixture and passes to every
    /// test's constructor.
    /// </summary>
    private readonly Slapd m_slapd;

    public DirectoryServerTests(Slapd slapd)
    {
        m_slapd = slapd;
    }

    /// <summary>The page filled in as the user does for the test server.</summary>
    private DirectoryServerPage Page()
    {
        DirectoryServerPage page = new DirectoryServerPage();
        page.InitialiseData(m_admin);
        Get<TextBox>(page, "txtServerName").Text = "127.0.0.1";
        Get<TextBox>(page, "txtServerPort").Text = m_slapd.Port.ToString();
        Get<TextBox>(page, "txtBaseDN").Text = "dc=example,dc=com";
        // Account names come from cn, and both the primary address and the aliases come from mail:
        // Alice's first mail value is expected as her address and her second as an alias.
        Get<TextBox>(page, "txtAccountAttribute").Text = "cn";
        Get<TextBox>(page, "txtEmailAttribute").Text = "mail";
        Get<TextBox>(page, "txtEmailAlias").Text = "mail";
        Get<TextBox>(page, "txtDescription").Text = "description";
        return page;
    }

    [Fact]
    public void C19_DirectoryServerIsVerifiedAndItsUsersAndGroupSynchronised()
    {
        DirectoryServerPage page = Page();
        // VerifySettings must return true; the texts of the closed dialogs (m_closed) form the
        // failure message.
        Assert.True((bool)Call(page, "VerifySettings"), string.Join("; ", m_closed));
        // "Sync now": saves the settings (the confirmation is answered by closing it) and synchronises
        Assert.True((bool)Call(page, "SyncNow", true), string.Join("; ", m_closed));

        // Reads the directory objects back with both filters empty; the test expects exactly the
        // four LDAP entries below the base, not the base entry itself.
        IPMDirectoryObjects found = (IPMDirectoryObjects)new PMDirectoryClass().GetObjects("", "", false);
        // Sorted by name, the indexes are fixed: 0 Admins, 1 Alice Ldap, 2 Bob Ldap, 3 Staff.
        IPMDirectoryObject[] objects = Enumerable.Range(0, found.Count).Select(i => (IPMDirectoryObject)found.Object(i)).OrderBy(o => o.Name).ToArray();
        // Groups carry no email address, so the middle part of their string is empty.
        Assert.Equal(new[] { "Admins::group", "Alice Ldap:alice@example.com:user", "Bob Ldap:bob@example.com:user", "Staff::group" },
            objects.Select(o => o.Name + ":" + o.EmailAddress + ":" + (o.Type == EObjectTypes.EGroup ? "group" : o.Type == EObjectTypes.EUser ? "user" : "other")));
        Assert.Contains("a.ldap@example.com", objects[1].EmailAliases);
        // A group's member names, sorted and joined with commas, so the comparison does not depend
        // on the order the directory returns them in.
        Func<IPMDirectoryObject, string> members = group => string.Join(",", Enumerable.Range(0, ((IPMDirectoryObjects)group.Members).Count)
            .Select(i => ((IPMDirectoryObject)((IPMDirectoryObjects)group.Members).Object(i)).Name).OrderBy(n => n));
        Assert.Equal("Alice Ldap", members(objects[0]));
        Assert.Equal("Alice Ldap,Bob Ldap", members(objects[3]));
    }

    [Fact]
    public void SyncProgressStopsAtOnceAndStartsAgainAtItsInterval()
    {
        // the sync stops the progress dialog around its confirmation and starts it again
        ProgressDialogHandler progress = new ProgressDialogHandler { SlowDownFactor = 4 };
        progress.StartProgressDialog();
        System.Threading.Thread.Sleep(700);   // the steps have grown: 400 ms, then 1600 ms
        // Stopping in the middle of a step must not wait out the 1600 ms step: the stop has to
        // return in under 500 ms.
        Stopwatch stopping = Stopwatch.StartNew();
        progress.StopProgressDialog();
        Assert.True(stopping.ElapsedMilliseconds < 500, stopping.ElapsedMilliseconds + " ms");
        // Afterwards the interval is back at its 100 ms base, so the next start begins with the
        // short step again.
        Assert.Equal(100u, progress.Intervalms);
    }

    /// <summary>
    /// Each row breaks one setting the test server would otherwise pass: nothing listens on port 1,
    /// the base DN is not in the database, and no entry has a telephoneNumber attribute to use as
    /// the description.
    /// </summary>
    [Theory]
    [InlineData("txtServerPort", "1", "DIR_SVR_ERR_CONN")]
    [InlineData("txtBaseDN", "dc=nowhere,dc=org", "DIR_SVR_ERR_BASEDN")]
    [InlineData("txtDescription", "telephoneNumber", "DIR_SVR_ERR_DESC_ATT")]
    public void VerifyStopsAtTheStepThatFailsAndSaysWhich(string box, string text, string message)
    {
        DirectoryServerPage page = Page();
        Get<TextBox>(page, box).Text = text;
        string shown = null;
        // The handler records the message the error dialog shows and closes the dialog so that
        // VerifySettings can return.
        Dialogs(details =>
        {
            shown = Get<Label>(details, "lblMessage").Text;
            details.Close();
        });

        Assert.False((bool)Call(page, "VerifySettings"));
        // The expected text is read by name from the assembly's non-public Resources class, so the
        // test follows the resource strings instead of copying them.
        Assert.Equal(typeof(PageManager).Assembly.GetType("PMAdminControls.Properties.Resources")
            .GetProperty(message, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null), shown);
    }
}
