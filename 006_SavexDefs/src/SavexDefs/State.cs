namespace PureMessage
{
  /// <summary>
  /// A job's run-time state (ISavexJob.State); the values are those of SavexDefs.JobStatus.SVX_JOB_STATUS
  /// and SavexSrvcLib.FilterSrvcState.
  /// </summary>
  public enum State
  {
    eDisabled = 1,
    eEnabled = 2
  }
}
