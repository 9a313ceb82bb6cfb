// Stand-in for the service's ConfigManagerLib: reads and saves the four configuration documents (ServiceData:
// data/config/ over defaultconfig/, or the folder given to Initialize), upgrades imported documents to the
// current form, and describes this machine's group (this machine as its one server).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using ServiceStubs;

namespace ConfigManagerLib
{
    /// <summary>Which documents a call reads or writes.</summary>
    [Flags]
    public enum CONFIG_TYPE
    {
        /// <summary>GeneralConfig.</summary>
        SED_MGR_INT = 1,
        /// <summary>StoreConfig.</summary>
        SED_QUAR_INT = 2,
        /// <summary>SMTPConfig.</summary>
        SED_SMTP_INT = 4,
        /// <summary>LocalConfig.</summary>
        SED_LOCALCONFIG_INT = 8
    }

    /// <summary>Bits of IConfigServer.Capabilities: the service's capability bits (autoconfigLib.PMX_CAPS).</summary>
    public enum ServerConfigDef
    {
        BLOCKSPAM_ENABLED = 2,
        SMTPMonitoringEnabled = 4,
        StoreMonitoringEnabled = 16
    }

    public enum GROUP_TYPE
    {
        PM_GROUP_SERVERS = 1
    }

    public partial interface IConfigData
    {
        string SMTPConfig { get; set; }
        string StoreConfig { get; set; }
        string GeneralConfig { get; set; }
        string LocalConfig { get; set; }
    }

    [CoClass(typeof(ConfigDataClass))]
    public partial interface ConfigData : IConfigData { }

    public partial class ConfigDataClass : IConfigData, ConfigData
    {
        public ConfigDataClass() { }
        public string SMTPConfig { get; set; } = "";
        public string StoreConfig { get; set; } = "";
        public string GeneralConfig { get; set; } = "";
        public string LocalConfig { get; set; } = "";

        internal string this[string name]
        {
            get
            {
                switch (name)
                {
                    case ServiceData.SMTPConfig: return SMTPConfig;
                    case ServiceData.StoreConfig: return StoreConfig;
                    case ServiceData.GeneralConfig: return GeneralConfig;
                    default: return LocalConfig;
                }
            }
            set
            {
                switch (name)
                {
                    case ServiceData.SMTPConfig: SMTPConfig = value; break;
                    case ServiceData.StoreConfig: StoreConfig = value; break;
                    case ServiceData.GeneralConfig: GeneralConfig = value; break;
                    default: LocalConfig = value; break;
                }
            }
        }

        /// <summary>The documents named by <paramref name="types"/>.</summary>
        internal static IEnumerable<string> Names(CONFIG_TYPE types)
        {
            if ((types & CONFIG_TYPE.SED_MGR_INT) != 0) yield return ServiceData.GeneralConfig;
            if ((types & CONFIG_TYPE.SED_QUAR_INT) != 0) yield return ServiceData.StoreConfig;
            if ((types & CONFIG_TYPE.SED_SMTP_INT) != 0) yield return ServiceData.SMTPConfig;
            if ((types & CONFIG_TYPE.SED_LOCALCONFIG_INT) != 0) yield return ServiceData.LocalConfig;
        }

        internal static ConfigDataClass From(IConfigData data)
        {
            ConfigDataClass copy = data as ConfigDataClass;
            if (copy == null)
                copy = new ConfigDataClass { SMTPConfig = data.SMTPConfig, StoreConfig = data.StoreConfig, GeneralConfig = data.GeneralConfig, LocalConfig = data.LocalConfig };
            return copy;
        }
    }

    public partial interface IConfigGenerator
    {
        /// <summary>Brings each non-empty document up to the current form: elements of the default
        /// configuration (installPath\..\defaultconfig) that the document lacks are added with their defaults.</summary>
        void UpgradeConfigData(IConfigData iConfigData, string installPath);
    }

    [CoClass(typeof(ConfigGeneratorClass))]
    public partial interface ConfigGenerator : IConfigGenerator { }

    public partial class ConfigGeneratorClass : IConfigGenerator, ConfigGenerator
    {
        public ConfigGeneratorClass() { }

        public void UpgradeConfigData(IConfigData iConfigData, string installPath)
        {
            string folder = Path.Combine(Path.Combine(installPath, ".."), "defaultconfig");
            if (!Directory.Exists(folder))
                folder = Path.Combine(installPath, "defaultconfig");
            ConfigDataClass data = ConfigDataClass.From(iConfigData);
            foreach (string name in ConfigDataClass.Names((CONFIG_TYPE)15))
            {
                string xml = data[name];
                if (string.IsNullOrEmpty(xml))
                    continue;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlDocument def = new XmlDocument();
                def.Load(Path.Combine(folder, name + ".xml"));
                Fill(doc.DocumentElement, def.DocumentElement);
                foreach (XmlAttribute attribute in def.DocumentElement.Attributes)
                    doc.DocumentElement.SetAttribute(attribute.Name, attribute.Value);
                data[name] = doc.OuterXml;
            }
            if (data != iConfigData)
            {
                iConfigData.SMTPConfig = data.SMTPConfig;
                iConfigData.StoreConfig = data.StoreConfig;
                iConfigData.GeneralConfig = data.GeneralConfig;
                iConfigData.LocalConfig = data.LocalConfig;
            }
        }

        /// <summary>Adds the default's child elements missing from <paramref name="target"/> and fills the
        /// matching ones the same way. In a list (children of one name holding fields, or plain Items) every item
        /// is filled from the default's first item and no item is added, so an emptied list stays empty.</summary>
        private static void Fill(XmlElement target, XmlElement template)
        {
            List<XmlElement> children = new List<XmlElement>();
            foreach (XmlNode node in template.ChildNodes)
                if (node is XmlElement)
                    children.Add((XmlElement)node);
            bool list = children.Count > 0 && children.TrueForAll(c => c.Name == children[0].Name)
                && (children[0].Name == "Item" || children[0].FirstChild is XmlElement);
            foreach (XmlElement child in list ? children.GetRange(0, 1) : children)
            {
                bool found = false;
                foreach (XmlNode existing in target.ChildNodes)
                {
                    if (existing is XmlElement && existing.Name == child.Name)
                    {
                        found = true;
                        if (child.FirstChild is XmlElement)
                            Fill((XmlElement)existing, child);
                    }
                }
                if (!found && !list)
                    target.AppendChild(target.OwnerDocument.ImportNode(child, true));
            }
        }
    }

    public partial interface IConfigServer
    {
        string Name { get; }
        /// <summary>ServerConfigDef bits (the service's capabilities).</summary>
        int Capabilities { get; }
    }

    public partial class ConfigServerClass : IConfigServer
    {
        internal ConfigServerClass(string name, int capabilities)
        {
            Name = name;
            Capabilities = capabilities;
        }

        public string Name { get; private set; }
        public int Capabilities { get; private set; }
    }

    public partial interface IConfigGroup
    {
        string Name { get; }
        /// <summary>IConfigServer objects.</summary>
        Array GetServers();
    }

    public partial class ConfigGroupClass : IConfigGroup
    {
        internal ConfigGroupClass(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public Array GetServers()
        {
            return new object[] { new ConfigServerClass(Environment.MachineName, ConfigMgrClass.ServiceCapabilities) };
        }
    }

    public partial interface IConfigGroupMgr
    {
        IConfigGroup GetCurrentGroup(string clusterName);
        string GetDatabaseVersion();
    }

    public partial class ConfigGroupMgrClass : IConfigGroupMgr
    {
        public IConfigGroup GetCurrentGroup(string clusterName)
        {
            return new ConfigGroupClass(string.IsNullOrEmpty(clusterName) ? Environment.MachineName : clusterName);
        }

        /// <summary>The version of the stored configuration (the GeneralConfig document's version attribute).</summary>
        public string GetDatabaseVersion()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ServiceData.LoadConfig(ServiceData.GeneralConfig));
            return doc.DocumentElement.GetAttribute("version");
        }
    }

    public partial interface IConfigMgr
    {
        IConfigGroupMgr GetGroupManager();
        IConfigData GetNewConfigDataContainer();
        /// <summary>Works on the documents in <paramref name="xmlFilePath"/> instead of the service's.</summary>
        void Initialize(string serverName, string xmlFilePath);
        IConfigData RetrieveConfig(CONFIG_TYPE configTypes, bool p1, bool p2, bool p3);
        void SaveConfig(CONFIG_TYPE configTypes, bool p1, ConfigData configData);
    }

    [CoClass(typeof(ConfigMgrClass))]
    public partial interface ConfigMgr : IConfigMgr { }

    public partial class ConfigMgrClass : IConfigMgr, ConfigMgr
    {
        private string m_xmlFilePath;

        public ConfigMgrClass() { }

        /// <summary>The service's capability bits (ISavex.GetCapablities).</summary>
        internal static int ServiceCapabilities
        {
            get { return (int)new SavexSrvcLib.SavexMgrClass().GetCapablities(); }
        }

        public IConfigGroupMgr GetGroupManager()
        {
            return new ConfigGroupMgrClass();
        }

        public IConfigData GetNewConfigDataContainer()
        {
            return new ConfigDataClass();
        }

        public void Initialize(string serverName, string xmlFilePath)
        {
            m_xmlFilePath = xmlFilePath;
        }

        public IConfigData RetrieveConfig(CONFIG_TYPE configTypes, bool p1, bool p2, bool p3)
        {
            ConfigDataClass data = new ConfigDataClass();
            foreach (string name in ConfigDataClass.Names(configTypes))
                data[name] = m_xmlFilePath == null ? ServiceData.LoadConfig(name) : File.ReadAllText(Path.Combine(m_xmlFilePath, name + ".xml"));
            return data;
        }

        public void SaveConfig(CONFIG_TYPE configTypes, bool p1, ConfigData configData)
        {
            ConfigDataClass data = ConfigDataClass.From(configData);
            foreach (string name in ConfigDataClass.Names(configTypes))
            {
                if (m_xmlFilePath == null)
                    ServiceData.SaveConfig(name, data[name]);
                else
                    File.WriteAllText(Path.Combine(m_xmlFilePath, name + ".xml"), data[name]);
            }
        }
    }
}
