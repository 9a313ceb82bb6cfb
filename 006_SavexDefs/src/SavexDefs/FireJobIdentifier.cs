/*
 * Task identifiers written as strings of digits, "1" to "13", with no entry for "9".
 */
using System;

namespace SavexDefs
{
  public static class FireJobIdentifier
  {
    public const String SAVEX_FIREJOB_QUAR_PURGE_TASKNAME = "1";
    public const String SAVEX_FIREJOB_QUAR_DIGEST_TASKNAME = "2";
    public const String SAVEX_FIREJOB_RTINFO_COLLATOR_TASKNAME = "3";
    public const String SAVEX_FIREJOB_REPORT_DATA_DUMP_TASKNAME = "4";
    public const String SAVEX_FIREJOB_REPORT_DATA_PURGE_TASKNAME = "5";
    public const String SAVEX_FIREJOB_MAILSENDER_MONITOR_TASKNAME = "6";
    public const String SAVEX_FIREJOB_STORE_BACKGROUND_SCAN_CONTROL_TASKNAME = "7";
    public const String SAVEX_FIREJOB_QUAR_RESUBMIT_TASKNAME = "8";
    /// <summary>
    /// Because these are strings, "10" to "13" sort before "2" in an ordinal comparison.
    /// </summary>
    public const String SAVEX_FIREJOB_SEND_CUSTOMER_FEEDBACK_TASKNAME = "10";
    public const String SAVEX_FIREJOB_STORE_MONITOR_HEALTH_CHECK_TASKNAME = "11";
    public const String SAVEX_FIREJOB_REPLICATION_CHECK_TASKNAME = "12";
    public const String SAVEX_FIREJOB_SCAN_DATA_HEALTH_CHECK_TASKNAME = "13";    
  }
}
