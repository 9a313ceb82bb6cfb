/*
 * Alert action codes, each a distinct single bit from 0x1 to 0x40.
 */
namespace SavexDefs
{
  public static class AlertActions
  {
    // ***************************************************************************
    // ***     !!!!! Any changes here must be co-ordinated with VC++ code. !!!!!
    public enum SVX_ALERT_ACTIONS
    {
      /// <summary>
      /// No action is bit 0x1, not zero, so the enum's default value 0 names no action.
      /// </summary>
      SVX_ALERT_ACTION_NO_ACTION = 0x00000001,
      SVX_ALERT_ACTION_QUAR_MSG_AND_DELIVER = 0x00000002,
      SVX_ALERT_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT = 0x00000004,
      SVX_ALERT_ACTION_QUAR_MSG = 0x00000008,
      SVX_ALERT_ACTION_REPLACE_WITH_TXT = 0x00000010,
      SVX_ALERT_ACTION_DELETE_MSG = 0x00000020,
      SVX_ALERT_ACTION_DELIVER_MSG = 0x00000040
    }
  }
}
