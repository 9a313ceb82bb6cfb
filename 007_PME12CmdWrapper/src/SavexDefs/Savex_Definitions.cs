using System;

namespace SavexDefs
{
    /// <summary>
    /// Source file: AlertEvents.h
    /// </summary>
    public static class AlertEvents
    {
        /// <summary>
        /// Events detected in the content being processed.
        /// </summary>
        public enum SVX_ALERT_EVENTS
        {
	        /// <summary>
	        /// Malware infection has been detected in the content being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_INFECTION					= 0x00000001,

	        /// <summary>
	        /// Encrypted content has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_ENCRYPTED_MESSAGE			= 0x00000002,

	        /// <summary>
	        /// Encrypted attachment has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_ENCRYPTED_ATTACHMENT		= 0x00000004,

	        /// <summary>
	        /// Suspected attachment has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_SUSPECTED_ATTACHMENT		= 0x00000008,

	        /// <summary>
	        /// Restricted attachment(MIME Type) has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_RESTRICTED_ATTACHMENT		= 0x00000010,

	        /// <summary>
	        /// Blocked phrase has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_BLOCKED_PHRASE				= 0x00000020,

	        /// <summary>
	        /// Offensive language has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_OFFENSIVE_LANGUAGE			= 0x00000040,

	        /// <summary>
	        /// Unscanable attachment has been detected in the message being processed.
	        /// </summary>
	        SVX_ALERT_EVENT_UNSCANNABLE					= 0x00000080,
        }
    }

    /// <summary>
    /// Source file: AlertActions.h
    /// </summary>
    public static class AlertActions
    {
        /// <summary>
        /// Evtenia Exchange (or domino) actions to handle content.
        /// </summary>
        public enum SVX_ALERT_ACTIONS
        {
            /// <summary>
	        /// Perform no actions.
	        /// </summary>
	        SVX_ALERT_ACTION_NO_ACTION					= 0x00000001,

	        /// <summary>
	        /// Quarantine malware infected message but attachments and deliver rest of the message.
	        /// </summary>
	        SVX_ALERT_ACTION_QUAR_MSG_AND_DELIVER		= 0x00000002,

            /// <summary>
	        /// Quarantine infected attachments, remove the attachments and 
	        /// insert a text attachments stating that such and such attachment has been removed.
	        /// </summary>
	        SVX_ALERT_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT		= 0x00000004,

            /// <summary>
	        /// Quarantine malware infected message only (Quarantines only the message body).
	        /// </summary>
	        SVX_ALERT_ACTION_QUAR_MSG					= 0x00000008,

	        /// <summary>
	        /// Replace the malware infected attachment with a file containing the text stating that such and such attachment has been deleted.
	        /// </summary>
	        SVX_ALERT_ACTION_REPLACE_WITH_TXT			= 0x00000010,

	        /// <summary>
	        /// Delete the whole malware infected message.
	        /// </summary>
	        SVX_ALERT_ACTION_DELETE_MSG					= 0x00000020,

	        /// <summary>
	        /// Deliver the message.
	        /// </summary>
	        SVX_ALERT_ACTION_DELIVER_MSG				= 0x00000040,

        }
    }

    /// <summary>
    /// Source file: AlertDetailsType.h
    /// </summary>
    public static class AlertDetailsType
    {
        /// <summary>
        /// Type of Alert related detailed information (like virus name, attachment name...)
        /// </summary>
        public enum SVX_ALERT_DETAILS_TYPE
        {
            /// <summary>
            /// No Alert related detailed information.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_NONE					= 0,

            /// <summary>
            /// List of detailed information(Virus name) for malware infection.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_VIRUS_NAMES			= 1,

            /// <summary>
            /// List of detailed information(Attachment name) for suspected attachment.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_ATTACHMENT_NAMES		= 2,

            /// <summary>
            /// List of detailed information(Multiple extension name) for suspected attachment.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_MULT_EXTENSION_NAMES = 3,

            /// <summary>
            /// List of detailed information(Attachment type - MIME Type) for restricted attachments.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_ATTACHMENT_TYPES		= 4,

            /// <summary>
            /// List of detailed information(PUA name) for the PUA (Potentially Unwanted Applications) detected in the message.
            /// </summary>
            SVX_ALERT_DETAILS_TYPE_PUA_NAMES			= 5,	

	        /// <summary>
	        /// List of detailed information(Blocked Phrase text) for Blocked phrases detected in the message.
	        /// </summary>
	        SVX_ALERT_DETAILS_TYPE_PHRASES				= 6,		

            /// <summary>
	        /// Additional information
	        /// </summary>
	        SVX_ALERT_DETAILS_TYPE_ADDITIONAL_INFO     = 7,	
        }
    }

    public static class ClusterProperties
    {
        /// <summary>
        /// Cluster property containing the network name resource name for which 
        /// PMG is configured in the Active/Passive cluster or the clustered CMAPI
        /// in the Active/Active cluster or individual machine name in a non clustered environment.
        /// </summary>
        public const string SAVEX_CLUSPROP_NETNAME = "NetworkName";
    }

    /// <summary>
    /// Source file: Counter.h
    /// </summary>
    public static class Counter
    {
        /// <summary>
        /// Counters whole of Evtenia Exchange (or domino).
        /// </summary>
        public enum SVX_SMTP_COUNTER
        {
            /// <summary>
            /// Number of hosts blocked
            /// </summary>
            SVX_SMTP_BLOCKED_HOSTS_COUNT = 0,
            
            /// <summary>
            /// Number of senders blocked
            /// </summary>
            SVX_SMTP_BLOCKED_SENDERS_COUNT = 1,
            
            /// <summary>
            /// Number of rejected recipients
            /// </summary>
            SVX_SMTP_REJECTED_RECIPIENTS_COUNT = 2,
            
            /// <summary>
            /// Number of dictionary harvest attacks
            /// </summary>
            SVX_SMTP_DHA_ATTACKS_COUNT = 3,
            
            /// <summary>
            /// Total number of messages received
            /// </summary>
            SVX_SMTP_RECEIVED_MSG_COUNT = 4,

            /// <summary>
            /// Number of malware infections detected in inbound messages.
            /// </summary>
            SVX_SMTP_INBOUND_INFECTED_MSG_COUNT = 5,

            /// <summary>
            /// Number of inbound encrypted messages.
            /// </summary>
            SVX_SMTP_INBOUND_ENCRYPTED_MSG_COUNT = 6,

            /// <summary>
            /// Number of inbound encrypted attachment messages.
            /// </summary>
            SVX_SMTP_INBOUND_ENCRYPTED_ATTACH_MSG_COUNT = 7,

            /// <summary>
            /// Number of SPAM detections in inbound messages.
            /// </summary>
            SVX_SMTP_INBOUND_SPAM_MSG_COUNT = 8,

            /// <summary>
            /// Number of inbound suspected attachment messages.
            /// </summary>
            SVX_SMTP_INBOUND_SUSPECTED_ATTACH_MSG_COUNT = 9,

            /// <summary>
            /// Number of inbound restricted attachment messages.
            /// </summary>
            SVX_SMTP_INBOUND_RESTRICTED_ATTACH_MSG_COUNT = 10,

            /// <summary>
            /// Number of inbound messages with Blocked phrases.
            /// </summary>
            SVX_SMTP_INBOUND_BLOCKED_PHRASE_MSG_COUNT = 11,

            /// <summary>
            /// Number of inbound messages with Offensive language.
            /// </summary>
            SVX_SMTP_INBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT = 12,

            /// <summary>
            /// Number of Quarantined inbound messages.
            /// </summary>
            SVX_SMTP_INBOUND_QUAR_MSG_COUNT = 13,

            /// <summary>
            /// Number of deleted inbound messages.
            /// </summary>
            SVX_SMTP_INBOUND_DELETED_MSG_COUNT = 14,

            /// <summary>
            /// Total number of attachments replaced in inbound messages.
            /// </summary>
            SVX_SMTP_INBOUND_REPLACED_ATTACH_COUNT = 15,

            /// <summary>
            /// Number of delivered inbound messages.
            /// </summary>
            SVX_SMTP_INBOUND_DELIVERED_MSG_COUNT = 16,

            /// <summary>
            /// Number of inbound messages with unscannable attachments.
            /// </summary>
            SVX_SMTP_INBOUND_UNSCANNABLE_MSG_COUNT = 17,

            /// <summary>
            /// Number of malware infections detected in outbound messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_INFECTED_MSG_COUNT = 18,

            /// <summary>
            /// Number of outbound encrypted messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_ENCRYPTED_MSG_COUNT = 19,

            /// <summary>
            /// Number of outbound encrypted attachment messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_ENCRYPTED_ATTACH_MSG_COUNT = 20,

            /// <summary>
            /// Number of detected SPAM messages in outbound messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_SPAM_MSG_COUNT = 21,

            /// <summary>
            /// Number of outbound suspected attachment messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_SUSPECTED_ATTACH_MSG_COUNT = 22,

            /// <summary>
            /// Number of outbound restricted attachment messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_RESTRICTED_ATTACH_MSG_COUNT = 23,

            /// <summary>
            /// Number of outbound messages with Blocked phrases.
            /// </summary>
            SVX_SMTP_OUTBOUND_BLOCKED_PHRASE_MSG_COUNT = 24,

            /// <summary>
            /// Number of outbound messages with Offensive language.
            /// </summary>
            SVX_SMTP_OUTBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT = 25,

            /// <summary>
            /// Number of Quarantined outbound messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_QUAR_MSG_COUNT = 26,

            /// <summary>
            /// Number of deleted outbound messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_DELETED_MSG_COUNT = 27,

            /// <summary>
            /// Total number of attachments replaced in outbound messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_REPLACED_ATTACH_COUNT = 28,

            /// <summary>
            /// Number of delivered outbound messages.
            /// </summary>
            SVX_SMTP_OUTBOUND_DELIVERED_MSG_COUNT = 29,

            /// <summary>
            /// Number of outbound messages with unscannable attachments.
            /// </summary>
            SVX_SMTP_OUTBOUND_UNSCANNABLE_MSG_COUNT = 30,


            /// <summary>
            /// Number of malware infections detected in internal messages.
            /// </summary>
            SVX_SMTP_INTERNAL_INFECTED_MSG_COUNT = 31,

            /// <summary>
            /// Number of detected SPAM messages in internal messages.
            /// </summary>
            SVX_SMTP_INTERNAL_SPAM_MSG_COUNT = 32,

            /// <summary>
            /// Number of internal encrypted messages.
            /// </summary>
            SVX_SMTP_INTERNAL_ENCRYPTED_MSG_COUNT = 33,

            /// <summary>
            /// Number of internal encrypted attachment messages.
            /// </summary>
            SVX_SMTP_INTERNAL_ENCRYPTED_ATTACH_MSG_COUNT = 34,

            /// <summary>
            /// Number of internal suspected attachment messages.
            /// </summary>
            SVX_SMTP_INTERNAL_SUSPECTED_ATTACH_MSG_COUNT = 35,

            /// <summary>
            /// Number of internal restricted attachment messages.
            /// </summary>
            SVX_SMTP_INTERNAL_RESTRICTED_ATTACH_MSG_COUNT = 36,

            /// <summary>
            /// Number of internal messages with Blocked phrases.
            /// </summary>
            SVX_SMTP_INTERNAL_BLOCKED_PHRASE_MSG_COUNT = 37,

            /// <summary>
            /// Number of internal messages with Offensive language.
            /// </summary>
            SVX_SMTP_INTERNAL_OFFENSIVE_LANGUAGE_MSG_COUNT = 38,

            /// <summary>
            /// Number of Quarantined internal messages.
            /// </summary>
            SVX_SMTP_INTERNAL_QUAR_MSG_COUNT = 39,

            /// <summary>
            /// Number of deleted internal messages.
            /// </summary>
            SVX_SMTP_INTERNAL_DELETED_MSG_COUNT = 40,

            /// <summary>
            /// Total number of attachments replaced in internal messages.
            /// </summary>
            SVX_SMTP_INTERNAL_REPLACED_ATTACH_COUNT = 41,

            /// <summary>
            /// Number of delivered internal messages.
            /// </summary>
            SVX_SMTP_INTERNAL_DELIVERED_MSG_COUNT = 42,

            /// <summary>
            /// Number of internal messages with unscannable attachments.
            /// </summary>
            SVX_SMTP_INTERNAL_UNSCANNABLE_MSG_COUNT = 43,
        }

        /// <summary>
        /// Counters for Savapi or PERL scanning ("attachment scanning") in Exchange (or domino) Store.
        /// </summary>
        public enum SVX_STORE_COUNTER
        {
            /// <summary>
            /// Number of processed attachments in the store.
            /// </summary>
            SVX_STORE_PROCESSED_ATTACH_COUNT  = 0,

            /// <summary>
            /// Number of attachments with malware infection in the store.
            /// </summary>
            SVX_STORE_INFECTED_ATTACH_COUNT   = 1,

            /// <summary>
            /// Number of attachments quarantined in the store.
            /// </summary>
            SVX_STORE_QUARANTINED_ATTACH_COUNT= 2,

            /// <summary>
            /// Number of attachments replaced in the store.
            /// </summary>
            SVX_STORE_REPLACED_ATTACH_COUNT   = 3,

            /// <summary>
            /// Number of unscanable attachments in the store.
            /// </summary>
            SVX_STORE_UNSCANNABLE_ATTACH_COUNT= 4,

            /// <summary>
            /// Number of encrypted attachments in the store.
            /// </summary>
            SVX_STORE_ENCRYPTED_ATTACH_COUNT  = 5,
        }
    }
}
