// Stand-in for autoconfigLib (see ConfigView.cs): the general configuration document (master server,
// directory servers, alerts, quarantine and reporting housekeeping) and the local configuration document.
using System.Runtime.InteropServices;
using System.Xml;

namespace autoconfigLib
{
    public partial interface IGeneralConfig
    {
        string XML { get; set; }
        string MasterServer { get; set; }
        /// <summary>DirectoryServerConfig objects (the console uses the first).</summary>
        object DirectoryServerConfigArray { get; set; }
        IAlertConfig AlertConfig { get; }
        IQuarConfig QuarConfig { get; }
        IReportingConfig ReportingConfig { get; }
        bool CustomerFeedbackEnabled { get; set; }
        IOutbreakConfig OutbreakConfig { get; }
    }

    [CoClass(typeof(GeneralConfigClass))]
    public partial interface GeneralConfig : IGeneralConfig { }

    public partial class GeneralConfigClass : ConfigDocument, IGeneralConfig, GeneralConfig
    {
        public GeneralConfigClass() : base("GeneralConfig") { }
        public string MasterServer { get { return GetString("MasterServer"); } set { SetString("MasterServer", value); } }
        public object DirectoryServerConfigArray { get { return GetArray("DirectoryServers", e => new DirectoryServerConfigClass(e)); } set { SetArray("DirectoryServers", value); } }
        public IAlertConfig AlertConfig { get { return Child("AlertConfig", e => new AlertConfigClass(e)); } }
        public IQuarConfig QuarConfig { get { return Child("QuarConfig", e => new QuarConfigClass(e)); } }
        public IReportingConfig ReportingConfig { get { return Child("ReportingConfig", e => new ReportingConfigClass(e)); } }
        public bool CustomerFeedbackEnabled { get { return GetBool("CustomerFeedbackEnabled"); } set { SetBool("CustomerFeedbackEnabled", value); } }
        public IOutbreakConfig OutbreakConfig { get { return Child("OutbreakConfig", e => new OutbreakConfigClass(e)); } }
    }

    public partial interface IDirectoryServerConfig
    {
        string XML { get; set; }
        string ServerName { get; set; }
        int Port { get; set; }
        string BaseDN { get; set; }
        string AccountAttribute { get; set; }
        string EmailAttribute { get; set; }
        string EmailAliasAttribute { get; set; }
        string DescriptionAttribute { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        int SyncType { get; set; }
        int SyncTimePeriod { get; set; }
    }

    [CoClass(typeof(DirectoryServerConfigClass))]
    public partial interface DirectoryServerConfig : IDirectoryServerConfig { }

    public partial class DirectoryServerConfigClass : ConfigView, IDirectoryServerConfig, DirectoryServerConfig
    {
        public DirectoryServerConfigClass() : base("DirectoryServerConfig") { }
        internal DirectoryServerConfigClass(XmlElement e) : base(e) { }
        public string XML { get { return ElementXml; } set { ElementXml = value; } }
        public string ServerName { get { return GetString("ServerName"); } set { SetString("ServerName", value); } }
        public int Port { get { return GetInt("Port"); } set { SetInt("Port", value); } }
        public string BaseDN { get { return GetString("BaseDN"); } set { SetString("BaseDN", value); } }
        public string AccountAttribute { get { return GetString("AccountAttribute"); } set { SetString("AccountAttribute", value); } }
        public string EmailAttribute { get { return GetString("EmailAttribute"); } set { SetString("EmailAttribute", value); } }
        public string EmailAliasAttribute { get { return GetString("EmailAliasAttribute"); } set { SetString("EmailAliasAttribute", value); } }
        public string DescriptionAttribute { get { return GetString("DescriptionAttribute"); } set { SetString("DescriptionAttribute", value); } }
        public string UserName { get { return GetString("UserName"); } set { SetString("UserName", value); } }
        public string Password { get { return GetString("Password"); } set { SetString("Password", value); } }
        public int SyncType { get { return GetInt("SyncType"); } set { SetInt("SyncType", value); } }
        public int SyncTimePeriod { get { return GetInt("SyncTimePeriod"); } set { SetInt("SyncTimePeriod", value); } }
    }

    public partial interface IAlertConfig
    {
        IAlertTemplate AlertTemplate { get; }
        /// <summary>Strings: the administrators alerts are sent to.</summary>
        object AdministratorEmailAddressesArray { get; set; }
    }

    public partial class AlertConfigClass : ConfigView, IAlertConfig
    {
        internal AlertConfigClass(XmlElement e) : base(e) { }
        public IAlertTemplate AlertTemplate { get { return Child("AlertTemplate", e => new AlertTemplateClass(e)); } }
        public object AdministratorEmailAddressesArray { get { return GetStrings("AdministratorEmailAddresses"); } set { SetStrings("AdministratorEmailAddresses", value); } }
    }

    public partial interface IAlertTemplate
    {
        string AlertSubject { get; set; }
        string AlertBody { get; set; }
        string PerIncidentText { get; set; }
    }

    public partial class AlertTemplateClass : ConfigView, IAlertTemplate
    {
        internal AlertTemplateClass(XmlElement e) : base(e) { }
        public string AlertSubject { get { return GetString("AlertSubject"); } set { SetString("AlertSubject", value); } }
        public string AlertBody { get { return GetString("AlertBody"); } set { SetString("AlertBody", value); } }
        public string PerIncidentText { get { return GetString("PerIncidentText"); } set { SetString("PerIncidentText", value); } }
    }

    public partial interface IQuarConfig
    {
        /// <summary>Days a quarantined message is kept.</summary>
        int QuarMessageExpiry { get; set; }
    }

    public partial class QuarConfigClass : ConfigView, IQuarConfig
    {
        internal QuarConfigClass(XmlElement e) : base(e) { }
        public int QuarMessageExpiry { get { return GetInt("QuarMessageExpiry"); } set { SetInt("QuarMessageExpiry", value); } }
    }

    public partial interface IReportingConfig
    {
        /// <summary>Days report data is kept.</summary>
        int DataExpiry { get; set; }
        bool EnableDataCollection { get; set; }
    }

    public partial class ReportingConfigClass : ConfigView, IReportingConfig
    {
        internal ReportingConfigClass(XmlElement e) : base(e) { }
        public int DataExpiry { get { return GetInt("DataExpiry"); } set { SetInt("DataExpiry", value); } }
        public bool EnableDataCollection { get { return GetBool("EnableDataCollection"); } set { SetBool("EnableDataCollection", value); } }
    }

    public partial interface IOutbreakConfig
    {
        bool OutbreakDetectionEnabled { get; set; }
        /// <summary>An outbreak is declared once this many infected messages arrive within TimePeriod minutes.</summary>
        int VirusThreshold { get; set; }
        int TimePeriod { get; set; }
    }

    public partial class OutbreakConfigClass : ConfigView, IOutbreakConfig
    {
        internal OutbreakConfigClass(XmlElement e) : base(e) { }
        public bool OutbreakDetectionEnabled { get { return GetBool("OutbreakDetectionEnabled"); } set { SetBool("OutbreakDetectionEnabled", value); } }
        public int VirusThreshold { get { return GetInt("VirusThreshold"); } set { SetInt("VirusThreshold", value); } }
        public int TimePeriod { get { return GetInt("TimePeriod"); } set { SetInt("TimePeriod", value); } }
    }

    public partial interface ILocalConfig
    {
        string XML { get; set; }
        /// <summary>A SellaDex.SL_LOG_LEVEL value: how much the service writes to its job logs.</summary>
        int LogLevel { get; set; }
    }

    [CoClass(typeof(LocalConfigClass))]
    public partial interface LocalConfig : ILocalConfig { }

    public partial class LocalConfigClass : ConfigDocument, ILocalConfig, LocalConfig
    {
        public LocalConfigClass() : base("LocalConfig") { }
        public int LogLevel { get { return GetInt("LogLevel"); } set { SetInt("LogLevel", value); } }
    }
}
