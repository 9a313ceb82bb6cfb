namespace SavexDefs
{
    public static class JobStatus
    {
        public enum SVX_JOB_STATUS
        {
            SVX_JOB_STATE_UNAVAILABLE = 0, //No status retrieved
            SVX_JOB_STATE_STOPPED = 1,     //Job is not running
            SVX_JOB_STATE_RUNNING = 2      //Job is running
        }
    }
}
