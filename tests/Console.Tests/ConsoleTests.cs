/*
 * Each test builds a fresh instance. The closer timer starts before AdminManager is created and
 * connected, so a message box raised while connecting is closed as well, and Dispose disposes the
 * timer and the install. The registry path is set once, in the static constructor, before any
 * AdminManager exists. The class passes itself to Initialise as the snap-in, with both callbacks
 * doing nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PMAdminControls;
using Xunit;

/// <summary>
/// The console's connection and configuration jobs (C1-C5) through AdminManager as the snap-in
/// joins it (Initialise, ConnectToServer(true, "")), on a temporary install folder named in a
/// private registry (MONO_REGISTRY_PATH), so the shared install folder is left alone. The console's
/// message boxes are answered by a timer that closes every open window.
/// </summary>
public class ConsoleTests : IDisposable, PMSnapinLib.IPMSnapin
{
    /// <summary>
    /// Static, so it is one registry folder for the whole test run, shared by every test of the
    /// class.
    /// </summary>
    private static readonly string s_registry = Path.Combine(Path.GetTempPath(), "consoletests-registry-" + Guid.NewGuid().ToString("N"));
    private readonly TestInstall m_testInstall = new TestInstall();
    private readonly string m_install;
    private readonly Timer m_closer = new Timer { Interval = 200 };
    private readonly List<string> m_dialogs = new List<string>();
    private readonly IAdminManager m_admin;

    static ConsoleTests()
    {
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_registry);
    }

    public ConsoleTests()
    {
        m_install = m_testInstall.Folder;

        // Fires on the UI thread only while messages are pumped; it records each open window's
        // title, then closes the window.
        m_closer.Tick += (o, e) =>
        {
            // Copied to a list first, because closing a form removes it from OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                m_dialogs.Add(form.Text);
                form.Close();
            }
        };
        m_closer.Start();

        m_admin = new AdminManager();
        m_admin.Initialise(this);
        // Connects to the local machine, as C1 checks.
        m_admin.ConnectToServer(true, "");
    }

    public void Dispose()
    {
        m_closer.Dispose();
        m_testInstall.Dispose();
    }

    void PMSnapinLib.IPMSnapin.RemoveNodes() { }
    void PMSnapinLib.IPMSnapin.ShowContextHelp() { }

    private IConfig BackEnd
    {
        // Read through the provider on each use, so it follows whatever configuration the manager
        // holds at that moment.
        get { return m_admin.GetAdminConfigProvider().BackEndConfig; }
    }

    private string SavedGeneralConfig()
    {
        // The general config as saved under the install folder's data/config.
        return File.ReadAllText(Path.Combine(m_install, "data", "config", "GeneralConfig.xml"));
    }

    private static int QuarExpiry(string generalConfigXml)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(generalConfigXml);
        // SelectSingleNode returns null when the node is missing, so this then throws.
        return int.Parse(doc.SelectSingleNode("/GeneralConfig/QuarConfig/QuarMessageExpiry").InnerText);
    }

    [Fact]
    public void C1_ConnectLoadsBackEndAndDefaultConfiguration()
    {
        Assert.Equal(Environment.MachineName, m_admin.ConnectedServerName);
        Assert.Contains(Environment.MachineName, m_admin.GetServerList().Cast<string>());
        Assert.Equal(30, BackEnd.GeneralConfig.QuarConfig.QuarMessageExpiry);
        Assert.Equal(30, m_admin.GetAdminConfigProvider().DefaultConfig.GeneralConfig.QuarConfig.QuarMessageExpiry);
        // Right after connecting, nothing has been edited yet.
        Assert.False(m_admin.IsConfigChanged());
    }

    [Fact]
    public void ImportKeepsTheMasterServerUnlessTheNewOneIsManaged()
    {
        // Two XML snapshots taken from the live config: one naming an outside master, and one
        // naming this machine, which C1 finds among the managed servers. The master is then
        // cleared.
        BackEnd.GeneralConfig.MasterServer = "elsewhere";
        string foreign = BackEnd.GeneralConfig.XML;
        BackEnd.GeneralConfig.MasterServer = Environment.MachineName;
        string managed = BackEnd.GeneralConfig.XML;
        BackEnd.GeneralConfig.MasterServer = "";

        m_admin.ImportNonLocalConfig(foreign, "", "");
        // A master that is not managed is not taken over: the master stays empty.
        Assert.Equal("", BackEnd.GeneralConfig.MasterServer);

        m_admin.ImportNonLocalConfig(managed, "", "");
        Assert.Equal(Environment.MachineName, BackEnd.GeneralConfig.MasterServer);
    }
}
