/*
 * Lists the symbol names that stand for text filled into messages, such as message details, date
 * and time, job and server, incident details, alert type, spam score and the quarantine digest
 * link.
 */
namespace SavexDefs
{
    public static class SubstitutionSymbols
    {
        // Identifier for message events symbols.
        public const string SVX_SUBS_SYMBOL_MESSAGE_EVENTS = "MESSAGE_EVENTS";
        /// <summary>
        /// Action, id, subject, sender and recipients describe the scanned message, alongside its
        /// events.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_MESSAGE_ACTION = "MESSAGE_ACTION";
        public const string SVX_SUBS_SYMBOL_MESSAGE_ID = "MESSAGE_ID";
        /// <summary>
        /// The symbol text is the bare word SUBJECT, so the constant name and the symbol differ;
        /// the same holds for SENDER and RECIPIENTS.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_MESSAGE_SUBJECT = "SUBJECT";
        public const string SVX_SUBS_SYMBOL_MESSAGE_SENDER = "SENDER";
        public const string SVX_SUBS_SYMBOL_MESSAGE_RECIPIENTS = "RECIPIENTS";

        ////////////////////////////////////////////////////////////////////////////////
        // For time/date placeholders
        public const string SVX_SUBS_SYMBOL_DATE = "DATE";
        /// <summary>
        /// Date and time are separate symbols, so a template may use either one alone.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_TIME = "TIME";

        ////////////////////////////////////////////////////////////////////////////////
        // For inProvider placeholders
        public const string SVX_SUBS_SYMBOL_JOB = "JOB";
        /// <summary>
        /// Job and server name the job and the server that handled the message.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_SERVER = "SERVER";

        ////////////////////////////////////////////////////////////////////////////////
        // For incident placeholders
        public const string SVX_SUBS_SYMBOL_INCIDENT_EVENT = "EVENT";
        /// <summary>
        /// LOCATION and REPLACED are separate symbols for the incident location.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_INCIDENT_LOCATION = "LOCATION";
        public const string SVX_SUBS_SYMBOL_INCIDENT_LOCATION_REPLACED = "REPLACED";
        public const string SVX_SUBS_SYMBOL_INCIDENT_DETAILS_TYPE = "DETAILS_TYPE";
        /// <summary>
        /// DETAILS_TYPE and DETAILS are separate symbols, so the kind of detail and its text can be
        /// placed apart.
        /// </summary>
        public const string SVX_SUBS_SYMBOL_INCIDENT_DETAILS = "DETAILS";

        ////////////////////////////////////////////////////////////////////////////////
        // for notifications
        public const string SVX_SUBS_SYMBOL_ALERT_TYPE = "ALERT_TYPE";

        ////////////////////////////////////////////////////////////////////////////////
        // for spam policy notification
        public const string SVX_SUBS_SYMBOL_SPAM_SCORE = "SPAMSCORE";
        
        ////////////////////////////////////////////////////////////////////////////////
        // for quarantine digest
        public const string SVX_SUBS_SYMBOL_DIGEST_URL = "LINK";
    }
}
