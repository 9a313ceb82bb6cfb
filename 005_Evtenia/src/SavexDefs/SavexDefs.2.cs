/*
 * Groups shared string constants and status enums into static classes: scheduled task names,
 * update mutex and event names, message substitution symbols, and the service user and
 * administrator group names. Every string here is a const, so its value is copied into each
 * assembly that uses it when that assembly is compiled. A changed value therefore reaches only
 * callers that are rebuilt.
 */
namespace SavexDefs
{
    /// <summary>
    /// All twelve values start with the Evtenia-PureMessage- prefix, followed by a distinct suffix
    /// that ends in Task.
    /// </summary>
    public static class ScheduledTaskName
    {
        public const string SAVEX_QUAR_DIGEST_TASKNAME = "Evtenia-PureMessage-QuarDigestTask";
        public const string SAVEX_QUAR_PURGE_TASKNAME = "Evtenia-PureMessage-QuarPurgeTask";
        public const string SAVEX_QUAR_RESUBMIT_TASKNAME = "Evtenia-PureMessage-QuarResubmitTask";
        public const string SAVEX_REPORT_DATA_PURGE_TASKNAME = "Evtenia-PureMessage-ReportDataPurgeTask";
        public const string SAVEX_REPORT_DATA_DUMP_TASKNAME = "Evtenia-PureMessage-ReportDataDumpTask";
        public const string SAVEX_RTINFO_COLLATOR_TASKNAME = "Evtenia-PureMessage-RealtimeInfoCollatorTask";
        public const string SAVEX_MAILSENDER_MONITOR_TASKNAME = "Evtenia-PureMessage-MailsenderMonitorTask";
        public const string SAVEX_STORE_BACKGROUND_SCAN_CONTROL_TASKNAME = "Evtenia-PureMessage-StoreBackgroundScanControlTask";
        public const string SAVEX_SEND_CUSTOMER_FEEDBACK_TASKNAME = "Evtenia-PureMessage-SendCustomerFeedbackTask";
        public const string SAVEX_STORE_MONITOR_HEALTH_CHECK_TASKNAME = "Evtenia-PureMessage-StoreMonitorHealthCheckTask";
        public const string SAVEX_REPLICATION_CHECK_TASKNAME = "Evtenia-PureMessage-ReplicationCheckTask";
        public const string SAVEX_SCAN_DATA_HEALTH_CHECK_TASKNAME = "Evtenia-PureMessage-ScanDataHealthCheckTask";
    }

    public static class ServerStatus
    {
        /// <summary>
        /// No values are given, so ERROR is 0, WARNING is 1 and NORMAL is 2. Inserting or
        /// reordering members shifts the number of every later member.
        /// </summary>
        public enum SVX_SERVER_STATUS
        {
            SVX_SERVER_STATE_ERROR,
            SVX_SERVER_STATE_WARNING,
            SVX_SERVER_STATE_NORMAL
        };
    }

    public static class SetupDLL
    {
        /// <summary>
        /// The four names differ only after the shared EVTENIA_PUREMESSAGE_ prefix, so code that
        /// looks these objects up by name must match each string exactly.
        /// </summary>
        public const string PMSR_UPDATE_MUTEX_NAME = "EVTENIA_PUREMESSAGE_PMSR_UPDATE";
        public const string PMSR_UPDATE_MUTEX_ACQUIRED_EVENT_NAME = "EVTENIA_PUREMESSAGE_ACQUIRED_EVENT";
        public const string PMSR_UPDATE_MUTEX_COMPLETED_EVENT_NAME = "EVTENIA_PUREMESSAGE_COMPLETED_EVENT";
        public const string PMSR_UPDATE_MUTEX_RELEASED_EVENT_NAME = "EVTENIA_PUREMESSAGE_RELEASED_EVENT";
    }

    public static class SubstitutionSymbols
    {
        /// <summary>
        /// Values are bare token names, and several differ from their constant names. For example,
        /// SVX_SUBS_SYMBOL_DIGEST_URL holds LINK and SVX_SUBS_SYMBOL_MESSAGE_SENDER holds SENDER.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_MESSAGE_EVENTS = "MESSAGE_EVENTS";
        public const string SVX_SUBS_SYMBOL_MESSAGE_ACTION = "MESSAGE_ACTION";
        public const string SVX_SUBS_SYMBOL_MESSAGE_ID = "MESSAGE_ID";
        public const string SVX_SUBS_SYMBOL_MESSAGE_SUBJECT = "SUBJECT";
        public const string SVX_SUBS_SYMBOL_MESSAGE_SENDER = "SENDER";
        public const string SVX_SUBS_SYMBOL_MESSAGE_RECIPIENTS = "RECIPIENTS";
        public const string SVX_SUBS_SYMBOL_DATE = "DATE";
        public const string SVX_SUBS_SYMBOL_TIME = "TIME";
        public const string SVX_SUBS_SYMBOL_JOB = "JOB";
        public const string SVX_SUBS_SYMBOL_SERVER = "SERVER";
        public const string SVX_SUBS_SYMBOL_INCIDENT_EVENT = "EVENT";
        public const string SVX_SUBS_SYMBOL_INCIDENT_LOCATION = "LOCATION";
        public const string SVX_SUBS_SYMBOL_INCIDENT_LOCATION_REPLACED = "REPLACED";
        public const string SVX_SUBS_SYMBOL_INCIDENT_DETAILS_TYPE = "DETAILS_TYPE";
        public const string SVX_SUBS_SYMBOL_INCIDENT_DETAILS = "DETAILS";
        public const string SVX_SUBS_SYMBOL_ALERT_TYPE = "ALERT_TYPE";
        public const string SVX_SUBS_SYMBOL_SPAM_SCORE = "SPAMSCORE";
        public const string SVX_SUBS_SYMBOL_DIGEST_URL = "LINK";
    }

    public static class UpdateStatus
    {
        /// <summary>
        /// Each value is set explicitly, so SUCCESS stays 0 and FAILED stays 3 even if the members
        /// are reordered.
        /// </summary>
        public enum SVX_UPDATE_STATUS
        {
            SVX_UPDATE_STATE_SUCCESS = 0,
            SVX_UPDATE_STATE_UNKNOWN = 1,
            SVX_UPDATE_STATE_CANCELLED = 2,
            SVX_UPDATE_STATE_FAILED = 3
        }
    }

    public static class UsersAndGroups
    {
        /// <summary>
        /// SAVEX_SERVICE_USER holds an account name and SAVEX_ADMINISTRATOR_GROUP holds a group
        /// name. Only the group name contains spaces.
        /// </summary>
        public const string SAVEX_SERVICE_USER = "EvteniaPureMessage";
        public const string SAVEX_ADMINISTRATOR_GROUP = "Evtenia PureMessage Administrators";
    }
}
