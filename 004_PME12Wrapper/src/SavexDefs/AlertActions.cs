/*
 * Alert actions as distinct powers of two from 1 to 64, so each value has its own bit and several
 * can be combined in one integer.
 */
namespace SavexDefs
{
    public static class AlertActions
    {
        public enum SVX_ALERT_ACTIONS
        {
            SVX_ALERT_ACTION_NO_ACTION = 1,
            SVX_ALERT_ACTION_QUAR_MSG_AND_DELIVER = 2,
            SVX_ALERT_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT = 4,
            SVX_ALERT_ACTION_QUAR_MSG = 8,
            SVX_ALERT_ACTION_REPLACE_WITH_TXT = 16,
            SVX_ALERT_ACTION_DELETE_MSG = 32,
            SVX_ALERT_ACTION_DELIVER_MSG = 64
        };
    }

}
