/*
 * Sequential codes from 0 to 7 that tell which kind of detail list goes with an alert.
 */
namespace SavexDefs
{
  public static class AlertDetailsType
  {
    // ***************************************************************************
    // ***     !!!!! Any changes here must be co-ordinated with VC++ code. !!!!!
    public enum SVX_ALERT_DETAILS_TYPE
    {
      /// <summary>
      /// Zero is the enum's default value, so an uninitialised field reads as none.
      /// </summary>
      SVX_ALERT_DETAILS_TYPE_NONE = 0,
      SVX_ALERT_DETAILS_TYPE_VIRUS_NAMES = 1,
      SVX_ALERT_DETAILS_TYPE_ATTACHMENT_NAMES = 2,
      SVX_ALERT_DETAILS_TYPE_MULT_EXTENSION_NAMES = 3,
      SVX_ALERT_DETAILS_TYPE_ATTACHMENT_TYPES = 4,
      SVX_ALERT_DETAILS_TYPE_PUA_NAMES = 5,
      SVX_ALERT_DETAILS_TYPE_PHRASES = 6,
      SVX_ALERT_DETAILS_TYPE_ADDITIONAL_INFO = 7
    };
  }
}
