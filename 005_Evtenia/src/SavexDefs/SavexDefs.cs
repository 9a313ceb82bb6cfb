/*
 * Groups shared constants and enums under small static classes that act as name scopes: counter
 * indices, job and task identifiers, registry paths and value names, error codes, file names,
 * alert event and action bits, and status values. Nothing here has behaviour or state. Every const
 * is compiled into the code that uses it, so changing a value takes effect only where callers are
 * rebuilt.
 */
namespace SavexDefs
{
    /// <summary>
    /// The enums are nested in a static class, so they are named Counter.SVX_SMTP_COUNTER and
    /// Counter.SVX_STORE_COUNTER.
    /// </summary>
    public static class Counter
    {
        /// <summary>
        ///  Identifies the type of message that was processed.
        /// </summary>
        public enum SVX_SMTP_COUNTER
        {
            /// <summary>
            /// Only the first member has an explicit value, and each later one is its predecessor
            /// plus one, so the values run 0 to 43 by position. For example, RECEIVED_MSG_COUNT is
            /// 4 and INTERNAL_UNSCANNABLE_MSG_COUNT is 43, and inserting or moving a member shifts
            /// every value after it.
            /// </summary>
            SVX_SMTP_BLOCKED_HOSTS_COUNT = 0,
            SVX_SMTP_BLOCKED_SENDERS_COUNT,
            SVX_SMTP_REJECTED_RECIPIENTS_COUNT,
            SVX_SMTP_DHA_ATTACKS_COUNT,
            SVX_SMTP_RECEIVED_MSG_COUNT,
            /// <summary>
            /// The inbound (5 to 17) and outbound (18 to 30) blocks list the same thirteen kinds in
            /// the same order, so each outbound counter is its inbound counterpart plus 13:
            /// infected is 5 and 18, spam is 8 and 21.
            /// </summary>
            SVX_SMTP_INBOUND_INFECTED_MSG_COUNT,
            SVX_SMTP_INBOUND_ENCRYPTED_MSG_COUNT,
            SVX_SMTP_INBOUND_ENCRYPTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INBOUND_SPAM_MSG_COUNT,
            SVX_SMTP_INBOUND_SUSPECTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INBOUND_RESTRICTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INBOUND_BLOCKED_PHRASE_MSG_COUNT,
            SVX_SMTP_INBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT,
            SVX_SMTP_INBOUND_QUAR_MSG_COUNT,
            SVX_SMTP_INBOUND_DELETED_MSG_COUNT,
            SVX_SMTP_INBOUND_REPLACED_ATTACH_COUNT,
            SVX_SMTP_INBOUND_DELIVERED_MSG_COUNT,
            SVX_SMTP_INBOUND_UNSCANNABLE_MSG_COUNT,
            SVX_SMTP_OUTBOUND_INFECTED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_ENCRYPTED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_ENCRYPTED_ATTACH_MSG_COUNT,
            SVX_SMTP_OUTBOUND_SPAM_MSG_COUNT,
            SVX_SMTP_OUTBOUND_SUSPECTED_ATTACH_MSG_COUNT,
            SVX_SMTP_OUTBOUND_RESTRICTED_ATTACH_MSG_COUNT,
            SVX_SMTP_OUTBOUND_BLOCKED_PHRASE_MSG_COUNT,
            SVX_SMTP_OUTBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT,
            SVX_SMTP_OUTBOUND_QUAR_MSG_COUNT,
            SVX_SMTP_OUTBOUND_DELETED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_REPLACED_ATTACH_COUNT,
            SVX_SMTP_OUTBOUND_DELIVERED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_UNSCANNABLE_MSG_COUNT,
            /// <summary>
            /// The internal block (31 to 43) puts SPAM second, so it does not keep that offset:
            /// internal spam is 32 and internal encrypted is 33, against inbound encrypted 6 and
            /// inbound spam 8.
            /// </summary>
            SVX_SMTP_INTERNAL_INFECTED_MSG_COUNT,
            SVX_SMTP_INTERNAL_SPAM_MSG_COUNT,
            SVX_SMTP_INTERNAL_ENCRYPTED_MSG_COUNT,
            SVX_SMTP_INTERNAL_ENCRYPTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INTERNAL_SUSPECTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INTERNAL_RESTRICTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INTERNAL_BLOCKED_PHRASE_MSG_COUNT,
            SVX_SMTP_INTERNAL_OFFENSIVE_LANGUAGE_MSG_COUNT,
            SVX_SMTP_INTERNAL_QUAR_MSG_COUNT,
            SVX_SMTP_INTERNAL_DELETED_MSG_COUNT,
            SVX_SMTP_INTERNAL_REPLACED_ATTACH_COUNT,
            SVX_SMTP_INTERNAL_DELIVERED_MSG_COUNT,
            SVX_SMTP_INTERNAL_UNSCANNABLE_MSG_COUNT
        }

        public enum SVX_STORE_COUNTER
        {
            /// <summary>
            /// Store counters are likewise positional, running 0 to 5.
            /// </summary>
            SVX_STORE_PROCESSED_ATTACH_COUNT = 0,
            SVX_STORE_INFECTED_ATTACH_COUNT,
            SVX_STORE_QUARANTINED_ATTACH_COUNT,
            SVX_STORE_REPLACED_ATTACH_COUNT,
            SVX_STORE_UNSCANNABLE_ATTACH_COUNT,
            SVX_STORE_ENCRYPTED_ATTACH_COUNT
        }
    }

    public static class JobName
    {
        /// <summary>
        /// Matching against these names depends on the exact text, including the space in "Realtime
        /// Store".
        /// </summary>
        public const string SAVEX_SMTP_JOBNAME = "SMTP";
        public const string SAVEX_RTSTORE_JOBNAME = "Realtime Store";
    }

    public static class Registry
    {
        /// <summary>
        /// This is the same path as ProductSpecific.PRODUCT_ROOT_REGKEY. The WOW64 form is where
        /// 64-bit Windows keeps the 32-bit view of that key, so it can be opened directly by path.
        /// </summary>
        public const string SAVEX_ROOT_REGKEY = @"SOFTWARE\Evtenia\MMEx";
        public const string SAVEX_ROOT_REGKEY_WOW64 = @"SOFTWARE\Wow6432Node\Evtenia\MMEx";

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
        /// Unlike the value names around them, these are full key paths under
        /// SYSTEM\CurrentControlSet, plus one under Software. Registry key names are
        /// case-insensitive, so the different casing of Software does not matter.
        /// </summary>
        public const string SAVEX_EXCHANGE_INFOSTORE_REGKEY = @"SYSTEM\CurrentControlSet\Services\MSExchangeIS";
        public const string SAVEX_VSAPI_REGKEY = @"SYSTEM\CurrentControlSet\Services\MSExchangeIS\VirusScan";
        public const string SAVEX_VSAPI_RELOAD_VALUE = "ReloadNow";
        public const string SAVEX_VSAPI_ENABLED_VALUE = "Enabled";
        public const string SAVEX_VSAPI_ON_ACCESS_SCAN_ENABLED_VALUE = "VirusScanEnabled";
        public const string SAVEX_VSAPI_BACKGROUND_SCAN_ENABLED_VALUE = "VirusScanBackgroundScanning";
        public const string SAVEX_VSAPI_PROACTIVE_SCAN_ENABLED_VALUE = "VirusScanProactiveScanning";
        public const string SAVEX_IIS_REGKEY = @"Software\Microsoft\InetStp";
        public const string SAVEX_IIS_MAJOR_VERSION_VALUE = "MajorVersion";
        public const string SAVEX_IIS_MINOR_VERSION_VALUE = "MinorVersion";
        /// <summary>
        /// These eight strings equal the PRODUCT_IMC_ names in ProductSpecific, so a change to one
        /// set has to be repeated in the other.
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

    public static class IMC
    {
        /// <summary>
        /// Same two values as ProductSpecific's default port and product type; the port is kept as
        /// a string.
        /// </summary>
        public const string SAVEX_IMC_REG_WEBSVC_PORT_DEFAULT_VALUE = "8081";
        public const string SAVEX_IMC_PM_PRODUCT_TYPE = "PME";
    }

    public static class ErrorCodes
    {
        /// <summary>
        /// unchecked keeps the 32-bit pattern above int.MaxValue, which gives negative ints:
        /// 0x80040300 is -2147220736 and 0x80040301 is -2147220735. The second equals
        /// ProductSpecific.PRODUCT_IMC_E_IMCNOTRECOVERED.
        /// </summary>
        public const int E_NOREMOTESERVERS = unchecked((int)0x80040300);
        public const int E_IMCNOTRECOVERED = unchecked((int)0x80040301);
    }

    public static class Exchange2007
    {
        /// <summary>
        /// Agent and factory types are named by full strings, so the compiler does not check them
        /// if those types are renamed.
        /// </summary>
        public const string E2K7_AGENT = "PmE12Transport";
        public const string E2K7_FACTORY = "PmE12Transport.PMTransportAgentFactory";
        public const string E2K7_PROTOCOLAGENT = "PmE12Protocol";
        public const string E2K7_PROTOCOLFACTORY = "PmE12Protocol.PMProtocolAgentFactory";
        public const string E2K7_CONFIG_EXE = "Ex2007Config.exe";
        public const string E2K7_INSTALL = "install";
        public const string E2K7_UNINSTALL = "uninstall";
        public const string E2K7_GETINFO = "getinfo";
        public const string E2K7_TESTSERVER = "testserver";
        public const string E2K7_INFO_SECTION = "EX2007SETTINGS";
        public const string E2K7_MESSAGE_LOOPING_DETECTION = "EX2007MESSAGELOOPINGDETECTION";
    }

    public static class CustomProtocolSinkCmds
    {
        public const string SVX_CONNECT_COMMAND = "PMCONNECT";
    }

    public static class MailSending
    {
        public const string SAVEX_MAILSENDER_EXCH_TRANSPORT_VSI = "ExchTransportVsi";
    }

    public static class MailAddress
    {
        /// <summary>
        /// "&lt;&gt;" is the empty sender form used in SMTP envelopes.
        /// </summary>
        public const string SAVEX_SENDER_ADDRESS = "<>";
        public const string SAVEX_TRIGGER_RECIPIENT_ADDRESS = "PureMessage.Trigger@95B5EF1C.A6B4.483e.B662.9BF25F4DB9E7";
    }

    public static class ClusterProperties
    {
        public const string SAVEX_CLUSPROP_NETNAME = "NetworkName";
    }

    public static class FileName
    {
        /// <summary>
        /// These are bare file and folder names with no directory part, so each has to be joined to
        /// a base path before use.
        /// </summary>
        public const string SAVEX_BIN_FOLDER = "bin";
        public const string SAVEX_FEEDBACK_FOLDER = "ProductFeedback";
        public const string SAVEX_SPAM_STATS_FOLDER = "SpamStats";
        public const string SAVEX_DEFAULT_CONFIG_FOLDER = "defaultconfig";
        public const string SAVEX_MSG_DLL = "PMResources.dll";
        public const string SAVEX_SMTP_LOG_FILE = "SMTPScan.log";
        public const string SAVEX_STORE_LOG_FILE = "ExchangeStoreScan.log";
        public const string SAVEX_FIREJOB_EXE = "FireJob.exe";
        public const string SAVEX_SPAM_ENGINE_DLL = "pmx_engine.dll";
        public const string SAVEX_SPAM_DATA_DIR = "datadir";
        public const string SAVEX_CONTENT_SCANNER_DLL = "SavexContent.dll";
        public const string SAVEX_QUAR_DIGEST_WEB_PAGE = "quardigest.asp";
        public const string LOCAL_CONFIG_FILENAME = "LocalConfig.xml";
        public const string GENERAL_CONFIG_FILENAME = "GeneralConfig.xml";
        public const string SMTP_CONFIG_FILENAME = "SMTPConfig.xml";
        public const string STORE_CONFIG_FILENAME = "StoreConfig.xml";
        public const string FEEDBACK_SIZES_FILENAME = "Sizes.txt";
        public const string FEEDBACK_INDUSTRIES_FILENAME = "Industries.txt";
        public const string FEEDBACK_COUNTRIES_FILENAME = "Countries.txt";
        public const string SAVEX_REPORTS_FOLDER = "ReportsConfig";
        public const string SAVEX_REPORTS_DEFINITION_FILENAME = "ReportsDef.xml";
        public const string E2K7_GETINFO_FILENAME = "Ex2007ServerInfo.txt";
    }

    public static class AlertDetailsType
    {
        public enum SVX_ALERT_DETAILS_TYPE
        {
            /// <summary>
            /// Plain sequential values 0 to 7 with NONE as 0, so default(SVX_ALERT_DETAILS_TYPE) is
            /// NONE. Unlike the two enums below, these are not bit values.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_NONE = 0,
            SVX_ALERT_DETAILS_TYPE_VIRUS_NAMES,
            SVX_ALERT_DETAILS_TYPE_ATTACHMENT_NAMES,
            SVX_ALERT_DETAILS_TYPE_MULT_EXTENSION_NAMES,
            SVX_ALERT_DETAILS_TYPE_ATTACHMENT_TYPES,
            SVX_ALERT_DETAILS_TYPE_PUA_NAMES,
            SVX_ALERT_DETAILS_TYPE_PHRASES,
            SVX_ALERT_DETAILS_TYPE_ADDITIONAL_INFO,
        }
    }

    public static class AlertEvents
    {
        public enum SVX_ALERT_EVENTS
        {
            /// <summary>
            /// Each event is a distinct bit from 0x01 to 0x80, so several fit in one value; for
            /// example, INFECTION | UNSCANNABLE is 0x81 (129). Without [Flags], ToString on such a
            /// combination prints the number instead of member names.
            /// </summary>
            SVX_ALERT_EVENT_INFECTION = 0x01,
            SVX_ALERT_EVENT_ENCRYPTED_MESSAGE = 0x02,
            SVX_ALERT_EVENT_ENCRYPTED_ATTACHMENT = 0x04,
            SVX_ALERT_EVENT_SUSPECTED_ATTACHMENT = 0x08,
            SVX_ALERT_EVENT_RESTRICTED_ATTACHMENT = 0x10,
            SVX_ALERT_EVENT_BLOCKED_PHRASE = 0x20,
            SVX_ALERT_EVENT_OFFENSIVE_LANGUAGE = 0x40,
            SVX_ALERT_EVENT_UNSCANNABLE = 0x80,
        }
    }

    public static class AlertActions
    {
        public enum SVX_ALERT_ACTIONS
        {
            /// <summary>
            /// Actions are also single bits, 0x01 to 0x40, and no member is 0, so a zeroed value
            /// matches no action.
            /// </summary>
            SVX_ALERT_ACTION_NO_ACTION = 0x01,
            SVX_ALERT_ACTION_QUAR_MSG_AND_DELIVER = 0x02,
            SVX_ALERT_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT = 0x04,
            SVX_ALERT_ACTION_QUAR_MSG = 0x08,
            SVX_ALERT_ACTION_REPLACE_WITH_TXT = 0x10,
            SVX_ALERT_ACTION_DELETE_MSG = 0x20,
            SVX_ALERT_ACTION_DELIVER_MSG = 0x40,
        }
    }

    public static class OutbreakStatus
    {
        public enum SVX_OUTBREAK_STATUS
        {
            /// <summary>
            /// Values run 0 to 2 in order, so OUTBREAK_NOT_PRESENT is the default value.
            /// </summary>
            OUTBREAK_NOT_PRESENT = 0,
            OUTBREAK_PRESENT,
            OUTBREAK_CHECK_DISABLED
        }
    }

    public static class FireJobIdentifier
    {
        /// <summary>
        /// Task identifiers are numeric strings with no "9". Because they are strings they compare
        /// as text, so "10" sorts before "2" in an ordinal ordering.
        /// </summary>
        public const string SAVEX_FIREJOB_QUAR_PURGE_TASKNAME = "1";
        public const string SAVEX_FIREJOB_QUAR_DIGEST_TASKNAME = "2";
        public const string SAVEX_FIREJOB_RTINFO_COLLATOR_TASKNAME = "3";
        public const string SAVEX_FIREJOB_REPORT_DATA_DUMP_TASKNAME = "4";
        public const string SAVEX_FIREJOB_REPORT_DATA_PURGE_TASKNAME = "5";
        public const string SAVEX_FIREJOB_MAILSENDER_MONITOR_TASKNAME = "6";
        public const string SAVEX_FIREJOB_STORE_BACKGROUND_SCAN_CONTROL_TASKNAME = "7";
        public const string SAVEX_FIREJOB_QUAR_RESUBMIT_TASKNAME = "8";
        public const string SAVEX_FIREJOB_SEND_CUSTOMER_FEEDBACK_TASKNAME = "10";
        public const string SAVEX_FIREJOB_STORE_MONITOR_HEALTH_CHECK_TASKNAME = "11";
        public const string SAVEX_FIREJOB_REPLICATION_CHECK_TASKNAME = "12";
        public const string SAVEX_FIREJOB_SCAN_DATA_HEALTH_CHECK_TASKNAME = "13";
    }

    public static class JobStatus
    {
        public enum SVX_JOB_STATUS
        {
            /// <summary>
            /// Zero is SVX_JOB_STATE_UNAVAILABLE, so a status left at its default reads as
            /// unavailable.
            /// </summary>
            SVX_JOB_STATE_UNAVAILABLE = 0,
            SVX_JOB_STATE_STOPPED,
            SVX_JOB_STATE_RUNNING
        }
    }
}
