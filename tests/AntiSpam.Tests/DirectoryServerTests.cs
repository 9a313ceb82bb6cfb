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

/// <summary>C19: the directory server page against an OpenLDAP slapd started on loopback with a base DN, two users and a group.</summary>
public class DirectoryServerTests : ConsoleFixture
{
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
";

    private static void Run(string file, string args)
    {
        using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
        {
            System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync(), errors = p.StandardError.ReadToEndAsync();
            if (!p.WaitForExit(30000)) p.Kill();
            Assert.True(p.WaitForExit(5000) && p.ExitCode == 0, file + " " + args + ": " + output.Result + errors.Result);
        }
    }

    [Fact]
    public void C19_DirectoryServerIsVerifiedAndItsUsersAndGroupSynchronised()
    {
        // slapd must be installed (.ci/run installs slapd and ldap-utils): a missing one fails the test
        Assert.True(File.Exists("/usr/sbin/slapd"), "slapd is not installed (apt-get install slapd ldap-utils)");
        string dir = Path.Combine(Path.GetTempPath(), "slapd-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "db"));
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        File.WriteAllText(Path.Combine(dir, "slapd.conf"), string.Join("\n",
            "include /etc/ldap/schema/core.schema", "include /etc/ldap/schema/cosine.schema", "include /etc/ldap/schema/inetorgperson.schema",
            "pidfile " + dir + "/slapd.pid", "modulepath /usr/lib/ldap", "moduleload back_mdb",
            "database mdb", "maxsize 10485760", "suffix \"dc=example,dc=com\"", "rootdn \"cn=admin,dc=example,dc=com\"", "directory " + dir + "/db", ""));
        File.WriteAllText(Path.Combine(dir, "entries.ldif"), c_Ldif);
        Process slapd = null;
        try
        {
            Run("/usr/sbin/slapadd", "-f " + dir + "/slapd.conf -l " + dir + "/entries.ldif");
            slapd = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", "-d 0 -f " + dir + "/slapd.conf -h ldap://127.0.0.1:" + port + "/") { UseShellExecute = false });
            for (DateTime until = DateTime.Now.AddSeconds(20); ; System.Threading.Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Assert.True(DateTime.Now < until && !slapd.HasExited, "slapd did not start"); }
            }

            DirectoryServerPage page = new DirectoryServerPage();
            page.InitialiseData(m_admin);
            Get<TextBox>(page, "txtServerName").Text = "127.0.0.1";
            Get<TextBox>(page, "txtServerPort").Text = port.ToString();
            Get<TextBox>(page, "txtBaseDN").Text = "dc=example,dc=com";
            Get<TextBox>(page, "txtAccountAttribute").Text = "cn";
            Get<TextBox>(page, "txtEmailAttribute").Text = "mail";
            Get<TextBox>(page, "txtEmailAlias").Text = "mail";
            Get<TextBox>(page, "txtDescription").Text = "description";
            Assert.True((bool)Call(page, "VerifySettings"), string.Join("; ", m_closed));
            // "Sync now": saves the settings (the confirmation is answered by closing it) and synchronises
            Assert.True((bool)Call(page, "SyncNow", true), string.Join("; ", m_closed));
        }
        finally
        {
            if (slapd != null)
            {
                if (!slapd.HasExited) slapd.Kill();
                slapd.WaitForExit(10000);
                slapd.Dispose();
            }
            Directory.Delete(dir, true);
        }

        IPMDirectoryObjects found = (IPMDirectoryObjects)new PMDirectoryClass().GetObjects("", "", false);
        IPMDirectoryObject[] objects = Enumerable.Range(0, found.Count).Select(i => (IPMDirectoryObject)found.Object(i)).OrderBy(o => o.Name).ToArray();
        Assert.Equal(new[] { "Alice Ldap:alice@example.com:user", "Bob Ldap:bob@example.com:user", "Staff::group" },
            objects.Select(o => o.Name + ":" + o.EmailAddress + ":" + (o.Type == EObjectTypes.EGroup ? "group" : o.Type == EObjectTypes.EUser ? "user" : "other")));
        Assert.Contains("a.ldap@example.com", objects[0].EmailAliases);
    }
}
