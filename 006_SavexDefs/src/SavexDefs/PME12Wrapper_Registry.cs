namespace SavexDefs
{
    /// <summary>
    /// Defines keys for reading the registry
    /// </summary>
    public static class Registry
    {
        public const string SAVEX_ROOT_REGKEY = @"SOFTWARE\Evtenia\MMEx"; //Base PureMessage keypath
        public const string SAVEX_ROOT_REGKEY_WOW64 = @"SOFTWARE\Wow6432Node\Evtenia\MMEx"; //Base PureMessage keypath - WOW64 version

        /// <summary>
        /// Defines the keyname of value to obtain path to install directory
        /// </summary>
        public const string SAVEX_INSTALL_PATH_VALUE = @"InstallPath";

        /// <summary>
        /// Defines the keyname of value to obtain path to Configuration directory
        /// </summary>
        public const string SAVEX_CONFIG_PATH_VALUE = @"ConfigPath";

        /// <summary>
        /// Defines the keyname of value to obtain path to Temporary directory
        /// </summary>
        public const string SAVEX_TEMP_PATH_VALUE = @"TempPath";

        /// <summary>
        /// Defines the keyname of value to obtain the website port
        /// </summary>
        public const string SAVEX_WEBSITE_PORT_VALUE = "WebsitePort";

        /// <summary>
        /// Defines the keyname of value to obtain the instance ID of the website
        /// </summary>
        public const string SAVEX_WEBSITE_ID_VALUE = "WebsiteID";

        public const string SAVEX_SMTP_SCAN_ENABLED_VALUE = @"SMTPScanEnabled";

        /// <summary>
        /// Defines the keyname of value checking if store scanning is enabled
        /// </summary>
        public const string SAVEX_STORE_SCAN_ENABLED_VALUE = @"StoreScanEnabled";

        /// <summary>
        /// Defines the keyname of value needed for StoreScan registry
        /// </summary>
        public const string SAVEX_STORE_SCAN_VERSION_VALUE = @"StoreScannerVersion";

        public const string SAVEX_EVTENIA_USER_NAME_VALUE = @"EvteniaUserName";

        public const string SAVEX_ENABLE_SMC_REGISTRATION_VALUE = @"EnableSmcRegistration";

        /// <summary>
        /// Defines the key to the Exchange store service
        /// </summary>
        public const string SAVEX_EXCHANGE_INFOSTORE_REGKEY = @"SYSTEM\CurrentControlSet\Services\MSExchangeIS";

        public const string SAVEX_VSAPI_REGKEY = @"SYSTEM\CurrentControlSet\Services\MSExchangeIS\VirusScan";

        public const string SAVEX_VSAPI_RELOAD_VALUE = @"ReloadNow";

        public const string SAVEX_VSAPI_ENABLED_VALUE = "Enabled";

        public const string SAVEX_VSAPI_ON_ACCESS_SCAN_ENABLED_VALUE = "VirusScanEnabled";

        public const string SAVEX_VSAPI_BACKGROUND_SCAN_ENABLED_VALUE = "VirusScanBackgroundScanning";

        public const string SAVEX_VSAPI_PROACTIVE_SCAN_ENABLED_VALUE = "VirusScanProactiveScanning";

        /// <summary>
        /// Defines the key to the IIS InetStp service
        /// </summary>
        public const string SAVEX_IIS_REGKEY = @"Software\Microsoft\InetStp";

        /// <summary>
        /// Defines the keyname of the IIS InetStp service MajorVersion value
        /// </summary>
        public const string SAVEX_IIS_MAJOR_VERSION_VALUE = @"MajorVersion";

        /// <summary>
        /// Defines the keyname of the IIS InetStp service MinorVersion value
        /// </summary>
        public const string SAVEX_IIS_MINOR_VERSION_VALUE = @"MinorVersion";

        /// <summary>
        /// Defines the key storing IMC-related info
        /// </summary>
        public const string SAVEX_IMC_REGISTRY_KEY = @"IMC";

		/// <summary>
        /// Defines the location of the instance GUID which is provided at the time of registration of the product instance with the SMC
        /// </summary>
		public const string SAVEX_IMC_PM_INSTANCE_GUID = @"PMInstanceGuid";
        
		/// <summary>
        /// Defines the name of the port through which products will register with the SMC
        /// </summary>
        public const string SAVEX_IMC_REG_WEBSVC_PORT_VALUE = @"PMRegWebSvcPort";

        /// <summary>
        /// Defines the value in the registry in which the PM base-64 encoded public key certificate is stored
        /// </summary>
        public const string SAVEX_IMC_PM_PUBLIC_KEY_CERT_VALUE = @"PMPublicKeyCert";

        /// <summary>
        /// Defines the value in the registry in which the PM base-64 encoded private key is stored
        /// </summary>
        public const string SAVEX_IMC_PM_PRIVATE_KEY_VALUE = @"PMPrivateKey";

        /// <summary>
        /// Defines the value in the registry in which the SMC dashboard service location URL is stored
        /// </summary>
        public const string SAVEX_IMC_DASHBOARD_SVC_LOCATION_VALUE = @"IMCDashboardSvcLocation";

        /// <summary>
        /// Defines the value in the registry in which the SMC service locator URLs are stored
        /// </summary>
        public const string SAVEX_IMC_SERVICELOCATORS_VALUE = @"AppServerServiceLocators";

        /// <summary>
        /// Defines the value in the registry in which the SMC (or EAS) dashboard service public certificate is stored
        /// </summary>
        public const string SAVEX_IMC_APP_SERVER_PUBLIC_KEY_CERT_VALUE = @"AppServerPublicKeyCert";
    }

	public static class ScheduledTaskName
	{
		
        public const string SAVEX_QUAR_DIGEST_TASKNAME =                @"Evtenia-PureMessage-QuarDigestTask";
        public const string SAVEX_QUAR_PURGE_TASKNAME =                 @"Evtenia-PureMessage-QuarPurgeTask";
        public const string SAVEX_QUAR_RESUBMIT_TASKNAME =              @"Evtenia-PureMessage-QuarResubmitTask";
        public const string SAVEX_REPORT_DATA_PURGE_TASKNAME =          @"Evtenia-PureMessage-ReportDataPurgeTask";
        public const string SAVEX_REPORT_DATA_DUMP_TASKNAME =           @"Evtenia-PureMessage-ReportDataDumpTask";
        public const string SAVEX_RTINFO_COLLATOR_TASKNAME =            @"Evtenia-PureMessage-RealtimeInfoCollatorTask";
        public const string SAVEX_MAILSENDER_MONITOR_TASKNAME =         @"Evtenia-PureMessage-MailsenderMonitorTask";
        public const string SAVEX_STORE_BACKGROUND_SCAN_CONTROL_TASKNAME =
                                                                    @"Evtenia-PureMessage-StoreBackgroundScanControlTask";
        public const string SAVEX_SEND_CUSTOMER_FEEDBACK_TASKNAME =     @"Evtenia-PureMessage-SendCustomerFeedbackTask";
        public const string SAVEX_STORE_MONITOR_HEALTH_CHECK_TASKNAME = @"Evtenia-PureMessage-StoreMonitorHealthCheckTask";
        public const string SAVEX_REPLICATION_CHECK_TASKNAME =          @"Evtenia-PureMessage-ReplicationCheckTask";
        public const string SAVEX_SCAN_DATA_HEALTH_CHECK_TASKNAME =     @"Evtenia-PureMessage-ScanDataHealthCheckTask";
        
	}

    /// <summary>
    /// Used for describing the status of the Command Tasks in PureMessage
    /// </summary>
    public static class ServerStatus
    {
        public enum SVX_SERVER_STATUS : int
        {
            SVX_SERVER_STATE_ERROR = 0,
            SVX_SERVER_STATE_WARNING,
            SVX_SERVER_STATE_NORMAL,
            SVX_SERVER_STATUS_IDLE
        }
    }

    /// <summary>
    /// Used for describing the status of updating in PureMessage
    /// </summary>
    public static class UpdateStatus
    {
        public enum SVX_UPDATE_STATUS : int
        {
            SVX_UPDATE_STATE_SUCCESS = 0,
            SVX_UPDATE_STATE_UNKNOWN,
            SVX_UPDATE_STATE_CANCELLED,
            SVX_UPDATE_STATE_FAILED,
            SVX_UPDATE_STATUS_IDLE
        }
    }

    /// <summary>
    /// Used for holding the substitution symbols in PureMessage
    /// </summary>
    public static class SubstitutionSymbols
    {
        public const string SVX_SUBS_SYMBOL_MESSAGE_EVENTS      = @"MESSAGE_EVENTS";
        public const string SVX_SUBS_SYMBOL_MESSAGE_ACTION      = @"MESSAGE_ACTION";
        public const string SVX_SUBS_SYMBOL_MESSAGE_ID          = @"MESSAGE_ID";
        public const string SVX_SUBS_SYMBOL_MESSAGE_SUBJECT     = @"SUBJECT";
        public const string SVX_SUBS_SYMBOL_MESSAGE_SENDER      = @"SENDER";
        public const string SVX_SUBS_SYMBOL_MESSAGE_RECIPIENTS  = @"RECIPIENTS";
        public const string SVX_SUBS_SYMBOL_DATE                = @"DATE";
        public const string SVX_SUBS_SYMBOL_TIME                = @"TIME";
        public const string SVX_SUBS_SYMBOL_JOB                 = @"JOB";
        public const string SVX_SUBS_SYMBOL_SERVER              = @"SERVER";
        public const string SVX_SUBS_SYMBOL_INCIDENT_EVENT      = @"EVENT";
        public const string SVX_SUBS_SYMBOL_INCIDENT_LOCATION   = @"LOCATION";
        public const string SVX_SUBS_SYMBOL_INCIDENT_LOCATION_REPLACED = @"REPLACED";
        public const string SVX_SUBS_SYMBOL_INCIDENT_DETAILS_TYPE = @"DETAILS_TYPE";
        public const string SVX_SUBS_SYMBOL_INCIDENT_DETAILS    = @"DETAILS";
        public const string SVX_SUBS_SYMBOL_ALERT_TYPE          = @"ALERT_TYPE";
        public const string SVX_SUBS_SYMBOL_SPAM_SCORE          = @"SPAMSCORE";
        public const string SVX_SUBS_SYMBOL_DIGEST_URL          = @"LINK";
    }

    /// <summary>
    /// Used for holding the user and admin groups
    /// </summary>
    public static class UsersAndGroups
    {
        public const string SAVEX_SERVICE_USER = @"EvteniaPureMessage";
        public const string SAVEX_ADMINISTRATOR_GROUP = @"Evtenia PureMessage Administrators";
    }
}
