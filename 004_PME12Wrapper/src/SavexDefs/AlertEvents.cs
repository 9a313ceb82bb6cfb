/*
 * Alert trigger events, each a distinct power of two from 1 to 128, so every event has its own bit
 * and several can be combined in one integer.
 */
namespace SavexDefs
{
    public static class AlertEvents
    {
        public enum SVX_ALERT_EVENTS
        {
            SVX_ALERT_EVENT_INFECTION = 1,
            SVX_ALERT_EVENT_ENCRYPTED_MESSAGE = 2,
            SVX_ALERT_EVENT_ENCRYPTED_ATTACHMENT = 4,
            SVX_ALERT_EVENT_SUSPECTED_ATTACHMENT = 8,
            SVX_ALERT_EVENT_RESTRICTED_ATTACHMENT = 16,
            SVX_ALERT_EVENT_BLOCKED_PHRASE = 32,
            SVX_ALERT_EVENT_OFFENSIVE_LANGUAGE = 64,
            SVX_ALERT_EVENT_UNSCANNABLE = 128
        };
    }

}
