/*
 * Numbers the console shares with the service's report and quarantine managers.
 * EReport: the report formats, jobs, directions and server modes are bits, tested with '&' against
 * the masks the report manager lists for each report (its report information) and handed to it as
 * a report's options; EReport_Param: the aggregations, tested the same way (3 = by day or by month).
 * EQuarantineReason, EPolicyType: the reason and job recorded with a quarantined message.
 */
namespace PMAdminControls
{
    public enum EQuarantineReason
    {
        QR_VIRUS = 0,
        QR_ENCRYPTED = 1,
        QR_BADATTACHMENT = 2,
        QR_SUSPECT = 3,
        QR_BLOCKPHRASE = 4,
        QR_OFFENSIVE = 5,
        QR_SPAM = 6,
        QR_SUSPECT_SPAM = 7,
        QR_FAILED = 8,
        QR_ERROR = 9
    }

    public enum EPolicyType
    {
        POLICY_SMTP = 0,
        POLICY_REALTIME = 1
    }

    public enum EReport
    {
        REPORT_ZI_FORMAT_PIE = 0x01,
        REPORT_ZI_FORMAT_BAR = 0x02,
        REPORT_ZI_FORMAT_TABLE = 0x04,
        REPORT_ZI_FORMAT_LINE = 0x08,
        REPORT_ZI_FORMAT_RIBBON = 0x10,

        // the dashboard asks for 1 (all jobs), 64 (SMTP) and 256 (store)
        REPORT_JOB_MASK_EMAIL = 0x001,
        REPORT_JOB_MASK_SMTP = 0x040,
        REPORT_JOB_MASK_RTSTORE = 0x100,

        REPORT_DIRECTION_MASK_ALL = 0x01,
        REPORT_DIRECTION_MASK_INTERNAL = 0x02,
        REPORT_DIRECTION_MASK_INBOUND = 0x04,
        REPORT_DIRECTION_MASK_OUTBOUND = 0x08,

        // the dashboard asks for 2 (one server)
        REPORT_SERVER_MASK_ALL_SERVERS = 0x01,
        REPORT_SERVER_MASK_EACH_SERVER_SEPERATELY = 0x02,
        REPORT_SERVER_MASK_EACH_SERVER = 0x04
    }

    public enum EReport_Param
    {
        eReportParam_Aggregate_Day = 0x01,
        eReportParam_Aggregate_Month = 0x02
    }
}
