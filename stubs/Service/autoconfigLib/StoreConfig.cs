// Stand-in for autoconfigLib (see ConfigView.cs): the Exchange store configuration document.
using System.Runtime.InteropServices;
using System.Xml;

namespace autoconfigLib
{
    public partial interface IExchangeStoreConfig
    {
        string XML { get; set; }
        AntiVirusSettings AntiVirusSettings { get; }
        object StoreAntiVirusPolicy { get; }
        IVSAPISettings VSAPISettings { get; }
    }

    [CoClass(typeof(ExchangeStoreConfigClass))]
    public partial interface ExchangeStoreConfig : IExchangeStoreConfig { }

    public partial class ExchangeStoreConfigClass : ConfigDocument, IExchangeStoreConfig, ExchangeStoreConfig
    {
        public ExchangeStoreConfigClass() : base("StoreConfig") { }
        public AntiVirusSettings AntiVirusSettings { get { return Child("AntiVirusSettings", e => new AntiVirusSettingsClass(e)); } }
        public object StoreAntiVirusPolicy { get { return Child("StoreAntiVirusPolicy", e => new StoreAntiVirusPolicyClass(e)); } }
        public IVSAPISettings VSAPISettings { get { return Child("VSAPISettings", e => new VSAPISettingsClass(e)); } }
    }

    public partial interface IStoreAntiVirusPolicy
    {
        bool Enabled { get; set; }
        Action OnInfected { get; }
        Action OnEncryptedAttachment { get; }
    }

    public partial class StoreAntiVirusPolicyClass : ConfigView, IStoreAntiVirusPolicy
    {
        internal StoreAntiVirusPolicyClass(XmlElement e) : base(e) { }
        public bool Enabled { get { return GetBool("Enabled"); } set { SetBool("Enabled", value); } }
        public Action OnInfected { get { return Child("OnInfected", e => new ActionClass(e)); } }
        public Action OnEncryptedAttachment { get { return Child("OnEncryptedAttachment", e => new ActionClass(e)); } }
    }

    public partial interface IVSAPISettings
    {
        bool EnablePrivateStoreOnAccessScanning { get; set; }
        bool EnablePrivateStoreBackgroundScanning { get; set; }
        bool EnablePrivateStoreProactiveScanning { get; set; }
        bool EnablePublicStoreOnAccessScanning { get; set; }
        bool EnablePublicStoreBackgroundScanning { get; set; }
        bool EnablePublicStoreProactiveScanning { get; set; }
        bool EnableBackgroundScanningSchedule { get; set; }
        /// <summary>Bits of the working days (ExchangeStoreSettingsPage).</summary>
        int WorkingDays { get; set; }
        int WorkingHoursStart { get; set; }
        int WorkingHoursEnd { get; set; }
    }

    public partial class VSAPISettingsClass : ConfigView, IVSAPISettings
    {
        internal VSAPISettingsClass(XmlElement e) : base(e) { }
        public bool EnablePrivateStoreOnAccessScanning { get { return GetBool("EnablePrivateStoreOnAccessScanning"); } set { SetBool("EnablePrivateStoreOnAccessScanning", value); } }
        public bool EnablePrivateStoreBackgroundScanning { get { return GetBool("EnablePrivateStoreBackgroundScanning"); } set { SetBool("EnablePrivateStoreBackgroundScanning", value); } }
        public bool EnablePrivateStoreProactiveScanning { get { return GetBool("EnablePrivateStoreProactiveScanning"); } set { SetBool("EnablePrivateStoreProactiveScanning", value); } }
        public bool EnablePublicStoreOnAccessScanning { get { return GetBool("EnablePublicStoreOnAccessScanning"); } set { SetBool("EnablePublicStoreOnAccessScanning", value); } }
        public bool EnablePublicStoreBackgroundScanning { get { return GetBool("EnablePublicStoreBackgroundScanning"); } set { SetBool("EnablePublicStoreBackgroundScanning", value); } }
        public bool EnablePublicStoreProactiveScanning { get { return GetBool("EnablePublicStoreProactiveScanning"); } set { SetBool("EnablePublicStoreProactiveScanning", value); } }
        public bool EnableBackgroundScanningSchedule { get { return GetBool("EnableBackgroundScanningSchedule"); } set { SetBool("EnableBackgroundScanningSchedule", value); } }
        public int WorkingDays { get { return GetInt("WorkingDays"); } set { SetInt("WorkingDays", value); } }
        public int WorkingHoursStart { get { return GetInt("WorkingHoursStart"); } set { SetInt("WorkingHoursStart", value); } }
        public int WorkingHoursEnd { get { return GetInt("WorkingHoursEnd"); } set { SetInt("WorkingHoursEnd", value); } }
    }
}
