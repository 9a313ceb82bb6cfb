namespace SavexDefs
{
    public static class FireJobIdentifier
    {
        /// <summary>
        /// Task to purge old reports data.
        /// </summary>
        public const string SAVEX_FIREJOB_REPORT_DATA_PURGE_TASKNAME = "5";

        /// <summary>
        /// Quarantine purge task
        /// </summary>
        public const string SAVEX_FIREJOB_QUAR_PURGE_TASKNAME = "1";

        /// <summary>
        /// Quarantine digest task.
        /// </summary>
        public const string SAVEX_FIREJOB_QUAR_DIGEST_TASKNAME = "2";

        /// <summary>
        /// RealTime monitor collator task.
        /// </summary>
        public const string SAVEX_FIREJOB_RTINFO_COLLATOR_TASKNAME = "3";

        /// <summary>
        /// Reports data dump task
        /// </summary>
        public const string SAVEX_FIREJOB_REPORT_DATA_DUMP_TASKNAME = "4";

        /// <summary>
        /// Mail sender monitor task.
        /// </summary>
        public const string SAVEX_FIREJOB_MAILSENDER_MONITOR_TASKNAME = "6";

        /// <summary>
        /// Store control task.
        /// </summary>
        public const string SAVEX_FIREJOB_STORE_BACKGROUND_SCAN_CONTROL_TASKNAME = "7";

        /// <summary>
        /// Quarantine resubmit task.
        /// </summary>
        public const string SAVEX_FIREJOB_QUAR_RESUBMIT_TASKNAME = "8";

        /// <summary>
        /// Spam feedback task
        /// </summary>
        public const string SAVEX_FIREJOB_SEND_CUSTOMER_FEEDBACK_TASKNAME = "10";

        /// <summary>
        /// Store monitor Health Checking task.
        /// </summary>
        public const string SAVEX_FIREJOB_STORE_MONITOR_HEALTH_CHECK_TASKNAME = "11";

        /// <summary>
        /// Check to see if replication is in process.
        /// </summary>
        public const string SAVEX_FIREJOB_REPLICATION_CHECK_TASKNAME = "12";

        /// <summary>
        /// Task to check scan data.
        /// </summary>
        public const string SAVEX_FIREJOB_SCAN_DATA_HEALTH_CHECK_TASKNAME = "13";
    }
}
