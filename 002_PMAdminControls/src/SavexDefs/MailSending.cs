namespace SavexDefs
{
    public static class MailSending
    {
        /// <summary>
        /// This Name is the VSI in which the inject the outbreak trigger mail
        /// </summary>
        public const string SAVEX_MAILSENDER_EXCH_TRANSPORT_VSI = "ExchTransportVsi";
    }
}
