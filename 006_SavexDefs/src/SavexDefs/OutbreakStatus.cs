namespace SavexDefs
{
  public static class OutbreakStatus
  {
    // ***************************************************************************
    // ***     !!!!! Any changes here must be co-ordinated with VC++ code. !!!!!
    public enum SVX_OUTBREAK_STATUS
    {
      OUTBREAK_NOT_PRESENT = 0, //No outbreak status files found
      OUTBREAK_PRESENT = 1,     //Outbreak status files found
      OUTBREAK_CHECK_DISABLED = 2, //Outbreak checking should be disabled
      OUTBREAK_UNKNOWN = OUTBREAK_NOT_PRESENT //the console shows it as no outbreak
    };
  }
}
