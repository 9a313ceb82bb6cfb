namespace SavexDefs
{
    /// <summary>
    /// defines for PMSR update
    /// </summary>
    public static class SetupDLL
    {
        /// <summary>
        /// Defines the name of the PMSR update mutex
        /// </summary>
        public const string PMSR_UPDATE_MUTEX_NAME = @"EVTENIA_PUREMESSAGE_PMSR_UPDATE";

        /// <summary>
        /// Defines the name of the PMSR mutex aqure event
        /// </summary>
        public const string PMSR_UPDATE_MUTEX_ACQUIRED_EVENT_NAME = @"EVTENIA_PUREMESSAGE_ACQUIRED_EVENT";

        /// <summary>
        /// Defines the name of the PMSR mutex released event
        /// </summary>
        public const string PMSR_UPDATE_MUTEX_RELEASED_EVENT_NAME = @"EVTENIA_PUREMESSAGE_RELEASED_EVENT";

        /// <summary>
        /// Defines the name of the PMSR mutex completed event
        /// </summary>
        public const string PMSR_UPDATE_MUTEX_COMPLETED_EVENT_NAME = @"EVTENIA_PUREMESSAGE_COMPLETED_EVENT";
    }
}
