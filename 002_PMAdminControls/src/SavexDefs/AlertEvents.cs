namespace SavexDefs
{
    public static class AlertEvents
    {
        /// <summary>
        /// These are the events of scan result to be configured for an Alert.
        /// </summary>
        public enum SVX_ALERT_EVENTS
        {
            SVX_ALERT_EVENT_INFECTION = 1,                // 1 - msg has virus/trojan infection
            SVX_ALERT_EVENT_ENCRYPTED_MESSAGE = 2,        // 2 - msg body is encrypted
            SVX_ALERT_EVENT_ENCRYPTED_ATTACHMENT = 4,     // 4 - attachment is encrypted
            SVX_ALERT_EVENT_SUSPECTED_ATTACHMENT = 8,     // 8 - suspedcted attachments - double extension
            SVX_ALERT_EVENT_RESTRICTED_ATTACHMENT = 16,   // 16 - restricted attachment
            SVX_ALERT_EVENT_BLOCKED_PHRASE = 32,          // 32 - blocked phrase
            SVX_ALERT_EVENT_OFFENSIVE_LANGUAGE = 64,      // 64 - offensive language
            SVX_ALERT_EVENT_UNSCANNABLE = 128              // 128 - unscannable
        }
    }
}
