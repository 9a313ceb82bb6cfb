namespace SavexDefs
{
    public static class AlertDetailsType
    {
        /// <summary>
        /// Various types of details that can be configured for an Alert.
        /// </summary>
        public enum SVX_ALERT_DETAILS_TYPE
        {
            SVX_ALERT_DETAILS_TYPE_NONE = 0,                              //0 - no details
            SVX_ALERT_DETAILS_TYPE_VIRUS_NAMES = 1,                       //1 - virus names
            SVX_ALERT_DETAILS_TYPE_ATTACHMENT_NAMES = 2,                  //2 - attachment names
            SVX_ALERT_DETAILS_TYPE_MULT_EXTENSION_NAMES = 3,              //3 - multiple attachment extensions
            SVX_ALERT_DETAILS_TYPE_ATTACHMENT_TYPES = 4,                  //4 - restricted attachment types
            SVX_ALERT_DETAILS_TYPE_PUA_NAMES = 5,                          //5 - potential unwanted applications
            SVX_ALERT_DETAILS_TYPE_PHRASES = 6,                            //6 - blocked phrases
            SVX_ALERT_DETAILS_TYPE_ADDITIONAL_INFO = 7                     //7 - additional information
        }
    }
}
