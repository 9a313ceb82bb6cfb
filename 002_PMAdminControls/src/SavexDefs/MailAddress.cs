namespace SavexDefs
{
    /// <summary>
    /// These are the strings of PureMessage specific email addresses.
    /// </summary>
    public static class MailAddress
    {
        //Empty sender. Used as sender of bounce messages.
        public const string SAVEX_SENDER_ADDRESS = "<>";

        /// <summary>
        /// This is address we assume the trigger message will send to.  If we are
        /// intercept it with a transport event sink, we can then inject that message
        /// to the internal store and avoid messing up external message tracking tools.
        /// </summary>
        public const string SAVEX_TRIGGER_RECIPIENT_ADDRESS = @"PureMessage.Trigger@95B5EF1C.A6B4.483e.B662.9BF25F4DB9E7";
    }
}
