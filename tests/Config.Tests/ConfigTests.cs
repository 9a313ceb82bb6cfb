/*
 * Checks configuration rules straight against ConfigManagerLib and autoconfigLib, without the
 * console's panes. xUnit builds a new instance for each test, so each test gets its own temporary
 * install folder from TestInstall, and Dispose disposes it. The tests cover saving and reading
 * back through ConfigMgrClass, upgrading partial XML with ConfigGeneratorClass, and config objects
 * that are edited after assignment still writing into the XML they were read from.
 */
using System;
using System.IO;
using System.Xml;
using autoconfigLib;
using ConfigManagerLib;
using ServiceStubs;
using Xunit;
using Action = autoconfigLib.Action;

/// <summary>The rules the console's configuration jobs (C1-C5) rest on, on a temporary install folder.</summary>
public class ConfigTests : IDisposable
{
    /// <summary>
    /// The three non-local config types, combined as flags; the first read also adds the local
    /// type.
    /// </summary>
    private const CONFIG_TYPE NonLocal = CONFIG_TYPE.SED_MGR_INT | CONFIG_TYPE.SED_QUAR_INT | CONFIG_TYPE.SED_SMTP_INT;
    private readonly TestInstall m_testInstall = new TestInstall();
    private readonly string m_install;

    public ConfigTests()
    {
        m_install = m_testInstall.Folder;
    }

    public void Dispose()
    {
        m_testInstall.Dispose();
    }

    /// <summary>
    /// Loads a container's GeneralConfig XML into a GeneralConfigClass for typed access.
    /// </summary>
    private static GeneralConfigClass General(IConfigData data)
    {
        GeneralConfigClass general = new GeneralConfigClass();
        general.XML = data.GeneralConfig;
        return general;
    }

    [Fact]
    public void SavedConfigurationIsRetrievedAndRevertReadsIt()
    {
        IConfigMgr mgr = new ConfigMgrClass();
        // Before any save, the quarantine expiry is expected to be 30.
        GeneralConfigClass general = General(mgr.RetrieveConfig(NonLocal | CONFIG_TYPE.SED_LOCALCONFIG_INT, false, true, false));
        Assert.Equal(30, general.QuarConfig.QuarMessageExpiry);

        general.QuarConfig.QuarMessageExpiry = 7;
        IConfigData data = mgr.GetNewConfigDataContainer();
        data.GeneralConfig = general.XML;
        // Only this save reaches the store; the later edit to 12 exists on the object alone.
        mgr.SaveConfig(NonLocal, true, (ConfigData)data);
        general.QuarConfig.QuarMessageExpiry = 12;   // an unsaved change, dropped by revert

        // A new manager reads 7, not 12.
        Assert.Equal(7, General(new ConfigMgrClass().RetrieveConfig(NonLocal, false, true, false)).QuarConfig.QuarMessageExpiry);
        IConfigMgr defaults = new ConfigMgrClass();
        // Initialised with the install's defaultconfig folder, this manager reads the default
        // values, which are still 30 after the save.
        defaults.Initialize("", Path.Combine(m_install, "defaultconfig"));
        Assert.Equal(30, General(defaults.RetrieveConfig(NonLocal, false, false, false)).QuarConfig.QuarMessageExpiry);
    }

    [Fact]
    public void UpgradeFillsMissingSectionsAndKeepsValues()
    {
        IConfigData data = new ConfigDataClass();
        // Partial XML with only a master server and an expiry; the upgrade must keep both and add
        // the sections that are missing.
        data.GeneralConfig = "<GeneralConfig><MasterServer>m1</MasterServer><QuarConfig><QuarMessageExpiry>5</QuarMessageExpiry></QuarConfig></GeneralConfig>";
        data.SMTPConfig = "<SMTPConfig><BlockList><BlockedHostsList /></BlockList></SMTPConfig>";

        // Upgrades the container in place, using the install's bin folder.
        new ConfigGeneratorClass().UpgradeConfigData(data, Path.Combine(m_install, "bin"));

        GeneralConfigClass general = General(data);
        Assert.Equal("m1", general.MasterServer);
        Assert.Equal(5, general.QuarConfig.QuarMessageExpiry);
        Assert.Equal(90, general.ReportingConfig.DataExpiry);
        SMTPConfigClass smtp = new SMTPConfigClass { XML = data.SMTPConfig };
        // An empty list that is present in the input stays empty.
        Assert.Empty((object[])smtp.BlockList.BlockedHostsListArray);
        Assert.Equal(554, smtp.BlockList.BlockedHostResponseCode);
        Assert.Equal(3, ((IAction)((object[])((IAntiSpamPolicy)smtp.InboundPolicies.AntiSpamPolicy).OnSpamArray)[0]).ActionType);
        // StoreConfig, which was never set, is still an empty string after the upgrade.
        Assert.Equal("", data.StoreConfig);
    }

    [Fact]
    public void ObjectsStayBoundToTheDocument()
    {
        SMTPConfigClass smtp = new SMTPConfigClass { XML = ServiceData.LoadDefaultConfig(ServiceData.SMTPConfig) };
        // Each get returns the same object, so edits made through one reference are seen through
        // the next.
        Assert.Same(smtp.InboundPolicies.ContentPolicy, smtp.InboundPolicies.ContentPolicy);

        IOnGenericBlockedPhrase phrases = smtp.OutboundPolicies.ContentPolicy.OnBlockedPhrase;
        Action held = (Action)((object[])phrases.ActionsArray)[0];
        Action added = new ActionClass();
        added.AppliesToArray = new object[] { new UserInfoClass { ID = "u1" } };
        // The held action is reused in the new array, next to a fresh action that carries a user.
        phrases.ActionsArray = new object[] { held, added };
        held.Alert = 4;              // the alert dialog edits a held action after the array was set
        added.ActionType = 5;

        // Parsing the XML into a new object shows that the edits made after the array was set
        // reached the XML.
        SMTPConfigClass copy = new SMTPConfigClass { XML = smtp.XML };
        object[] actions = (object[])copy.OutboundPolicies.ContentPolicy.OnBlockedPhrase.ActionsArray;
        Assert.Equal(4, ((IAction)actions[0]).Alert);
        Assert.Equal(5, ((IAction)actions[1]).ActionType);
        Assert.Equal("u1", ((IUserInfo)((object[])((IAction)actions[1]).AppliesToArray)[0]).ID);
        // Writing the copy back out gives the same XML as the source.
        Assert.Equal(smtp.XML, copy.XML);
    }
}
