namespace SavexDefs
{
    /// <summary>
    /// These are the strings of various PureMessage jo0b names.
    /// </summary>
    public static class JobName
    {
        /// <summary>
        /// SMTP Job
        /// </summary>
        public const string SAVEX_SMTP_JOBNAME = "SMTP";

        /// <summary>
        /// Realtime Store Job
        /// </summary>
        public const string SAVEX_RTSTORE_JOBNAME = "Realtime Store";
    }
}
