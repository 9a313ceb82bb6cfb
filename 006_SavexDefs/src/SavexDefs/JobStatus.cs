namespace SavexDefs
{
  public static class JobStatus
  {
    // ***************************************************************************
    // ***     !!!!! Any changes here must be co-ordinated with VC++ code. !!!!!
    public enum SVX_JOB_STATUS
    {
      SVX_JOB_STATE_UNAVAILABLE = 0,
      SVX_JOB_STATE_STOPPED = 1,
      SVX_JOB_STATE_RUNNING = 2
    }
  }
}
