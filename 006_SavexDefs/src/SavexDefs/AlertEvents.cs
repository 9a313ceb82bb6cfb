/*
 * Alert event codes, each a distinct single bit from 0x1 to 0x80, unlike the sequential detail
 * type codes.
 */
namespace SavexDefs
{
  public static class AlertEvents
  {
    // ***************************************************************************
    // ***     !!!!! Any changes here must be co-ordinated with VC++ code. !!!!!
    public enum SVX_ALERT_EVENTS
    {
      /// <summary>
      /// No member is zero, so the enum's default value 0 names no event.
      /// </summary>
      SVX_ALERT_EVENT_INFECTION = 0x00000001,
      SVX_ALERT_EVENT_ENCRYPTED_MESSAGE = 0x00000002,
      SVX_ALERT_EVENT_ENCRYPTED_ATTACHMENT = 0x00000004,
      SVX_ALERT_EVENT_SUSPECTED_ATTACHMENT = 0x00000008,
      SVX_ALERT_EVENT_RESTRICTED_ATTACHMENT = 0x00000010,
      SVX_ALERT_EVENT_BLOCKED_PHRASE = 0x00000020,
      SVX_ALERT_EVENT_OFFENSIVE_LANGUAGE = 0x00000040,
      SVX_ALERT_EVENT_UNSCANNABLE = 0x00000080
    };
  }
}
