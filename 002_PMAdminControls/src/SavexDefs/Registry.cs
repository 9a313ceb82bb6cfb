/*
 * Holds registry key paths and value names for the product's settings, for the Exchange
 * information store and its virus scan interface, and for the IIS version.
 */
namespace SavexDefs
{
    public static class Registry
    {
        // Registry Key where the Savex specific values reside.
        public const string SAVEX_ROOT_REGKEY = @"SOFTWARE\Evtenia\MMEx";    // on 64-bit Windows we need to use this key for 64-bit apps
        /// <summary>
        /// Points at the same settings as SAVEX_ROOT_REGKEY through the 32-bit registry view, so
        /// the choice depends on the bitness of the reading process.
        /// </summary>
        public const string SAVEX_ROOT_REGKEY_WOW64 = @"SOFTWARE\Wow6432Node\Evtenia\MMEx";    // on 64-bit windows we need to use this key for 32-bit apps.

        /// <summary>
        /// These are value names read under the product root key rather than key paths.
        /// </summary>
        public const string SAVEX_INSTALL_PATH_VALUE = "InstallPath";
        public const string SAVEX_CONFIG_PATH_VALUE = "ConfigPath";
        public const string SAVEX_TEMP_PATH_VALUE = "TempPath";
        public const string SAVEX_WEBSITE_ID_VALUE = "WebsiteID";
        public const string SAVEX_WEBSITE_PORT_VALUE = "WebsitePort";
        public const string SAVEX_SMTP_SCAN_ENABLED_VALUE = "SMTPScanEnabled";
        public const string SAVEX_STORE_SCAN_ENABLED_VALUE = "StoreScanEnabled";
        public const string SAVEX_STORE_SCAN_VERSION_VALUE = "StoreScannerVersion";
        public const string SAVEX_EVTENIA_USER_NAME_VALUE = "EvteniaUserName";
        public const string SAVEX_ENABLE_SMC_REGISTRATION_VALUE = "EnableSmcRegistration";

        /// <summary>
        /// The Exchange information store service key; SAVEX_VSAPI_REGKEY is its VirusScan subkey.
        /// </summary>
        public const string SAVEX_EXCHANGE_INFOSTORE_REGKEY = @"SYSTEM\CurrentControlSet\Services\MSExchangeIS";

        public const string SAVEX_VSAPI_REGKEY = @"SYSTEM\CurrentControlSet\Services\MSExchangeIS\VirusScan";
        /// <summary>
        /// The value names below are read or written under SAVEX_VSAPI_REGKEY.
        /// </summary>
        public const string SAVEX_VSAPI_RELOAD_VALUE = "ReloadNow";
        public const string SAVEX_VSAPI_ENABLED_VALUE = "Enabled";
        public const string SAVEX_VSAPI_ON_ACCESS_SCAN_ENABLED_VALUE = "VirusScanEnabled";
        public const string SAVEX_VSAPI_BACKGROUND_SCAN_ENABLED_VALUE = "VirusScanBackgroundScanning";
        public const string SAVEX_VSAPI_PROACTIVE_SCAN_ENABLED_VALUE = "VirusScanProactiveScanning";

        /// <summary>
        /// The IIS version is kept as two separate values, major and minor, under this key.
        /// </summary>
        public const string SAVEX_IIS_REGKEY = @"Software\Microsoft\InetStp";
        public const string SAVEX_IIS_MAJOR_VERSION_VALUE = "MajorVersion";
        public const string SAVEX_IIS_MINOR_VERSION_VALUE = "MinorVersion";

        /// <summary>
        /// A bare key name with no path; the value names that follow belong to this key.
        /// </summary>
        public const string SAVEX_IMC_REGISTRY_KEY = "IMC";
        public const string SAVEX_IMC_PM_INSTANCE_GUID = "PMInstanceGuid";
        public const string SAVEX_IMC_REG_WEBSVC_PORT_VALUE = "PMRegWebSvcPort";
        public const string SAVEX_IMC_PM_PUBLIC_KEY_CERT_VALUE = "PMPublicKeyCert";
        public const string SAVEX_IMC_PM_PRIVATE_KEY_VALUE = "PMPrivateKey";
        public const string SAVEX_IMC_DASHBOARD_SVC_LOCATION_VALUE = "IMCDashboardSvcLocation";
        public const string SAVEX_IMC_SERVICELOCATORS_VALUE = "AppServerServiceLocators";
        public const string SAVEX_IMC_APP_SERVER_PUBLIC_KEY_CERT_VALUE = "AppServerPublicKeyCert";

    }
}
