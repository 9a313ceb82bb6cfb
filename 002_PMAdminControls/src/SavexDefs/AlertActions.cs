namespace SavexDefs
{
    public static class AlertActions
    {
        /// <summary>
        /// These are the actions to be configured for an Alert.
        /// </summary>
        public enum SVX_ALERT_ACTIONS
        {
            SVX_ALERT_ACTION_NO_ACTION = 1,                             // 1 - no action
            SVX_ALERT_ACTION_QUAR_MSG_AND_DELIVER = 2,                  // 2 - quarantine msg and deliver
            SVX_ALERT_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT = 4,      // 4 - quarantine offensive attachment and replace with txt
            SVX_ALERT_ACTION_QUAR_MSG = 8,                              // 8 - quarantine msg
            SVX_ALERT_ACTION_REPLACE_WITH_TXT = 16,                     // 16 - replace with txt
            SVX_ALERT_ACTION_DELETE_MSG = 32,                           // 32 - delete msg
            SVX_ALERT_ACTION_DELIVER_MSG = 64,                          // 64 - deliver msg
        }
    }
}
