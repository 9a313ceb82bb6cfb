namespace SavexDefs
{
    public static class ScheduledTaskName
    {
        // Name of the scheduled quarantined digest transmission task.
		public const string SAVEX_QUAR_DIGEST_TASKNAME = @"Evtenia-PureMessage-QuarDigestTask";

        // Name of the scheduled quarantine cannister purge task.
		public const string SAVEX_QUAR_PURGE_TASKNAME = @"Evtenia-PureMessage-QuarPurgeTask";

		// Name of the scheduled quarantined resubmission task.
		public const string SAVEX_QUAR_RESUBMIT_TASKNAME = @"Evtenia-PureMessage-QuarResubmitTask";

        // This is the name the report data purge scheduled task that's created when this job is enabled.
        public const string SAVEX_REPORT_DATA_PURGE_TASKNAME = @"Evtenia-PureMessage-ReportDataPurgeTask";

        // This is the name the report data dump scheduled task that's created when this job is enabled.
        public const string SAVEX_REPORT_DATA_DUMP_TASKNAME = @"Evtenia-PureMessage-ReportDataDumpTask";

        // This is the name of the Realtime Information Collator scheduled task that's created when this job is enabled.
        public const string SAVEX_RTINFO_COLLATOR_TASKNAME = @"Evtenia-PureMessage-RealtimeInfoCollatorTask";

        // This is the name of the Mailsender Monitor scheduled task that's created when this job is enabled.
        public const string SAVEX_MAILSENDER_MONITOR_TASKNAME = "Evtenia-PureMessage-MailsenderMonitorTask";

        // This is the name of the Store Background Scan Control scheduled task that's created when this job is enabled.
        public const string SAVEX_STORE_BACKGROUND_SCAN_CONTROL_TASKNAME = "Evtenia-PureMessage-StoreBackgroundScanControlTask";
        
        // This is the name of the Uploader scheduled task that's created when this job is enabled.
        public const string SAVEX_SEND_CUSTOMER_FEEDBACK_TASKNAME = "Evtenia-PureMessage-SendCustomerFeedbackTask";

        // This is the name of the Store Monitor Health Check scheduled task that's created when this job is enabled.
        public const string SAVEX_STORE_MONITOR_HEALTH_CHECK_TASKNAME = "Evtenia-PureMessage-StoreMonitorHealthCheckTask";

        // This is the name of the Replication Check Health Check scheduled task that's created when this job is enabled.
        public const string SAVEX_REPLICATION_CHECK_TASKNAME = "Evtenia-PureMessage-ReplicationCheckTask";

        // This is the name of the Scan Data Health Check scheduled task that's created when this job is enabled.
        public const string SAVEX_SCAN_DATA_HEALTH_CHECK_TASKNAME = "Evtenia-PureMessage-ScanDataHealthCheckTask";
    }
}
