/*
 * Counter identifiers for SMTP and Exchange store scanning, numbered implicitly from zero. The
 * SMTP enum has 44 members. Host, sender, recipient, harvest and received counters take 0 to 4,
 * followed by inbound (5–17), outbound (18–30) and internal (31–43) blocks of 13 each.
 */
namespace SavexDefs
{
    public static class Counter
    {
        public enum SVX_SMTP_COUNTER
        {
            /// <summary>
            /// Inserting or reordering any member changes the number of every member after it.
            /// </summary>
            SVX_SMTP_BLOCKED_HOSTS_COUNT = 0,                            //Blocked hosts count
            SVX_SMTP_BLOCKED_SENDERS_COUNT,                              //Blocked senders count
            SVX_SMTP_REJECTED_RECIPIENTS_COUNT,                          //Rejected Recipients count
            SVX_SMTP_DHA_ATTACKS_COUNT,                                  //Directory Harvest attacks count
            SVX_SMTP_RECEIVED_MSG_COUNT,                                 //Received messages
            /// <summary>
            /// The inbound block starts at 5, and each outbound entry sits 13 higher; for example,
            /// inbound spam 8 becomes outbound spam 21.
            /// </summary>
            SVX_SMTP_INBOUND_INFECTED_MSG_COUNT,                         //Inbound-Infected
            SVX_SMTP_INBOUND_ENCRYPTED_MSG_COUNT, 
            SVX_SMTP_INBOUND_ENCRYPTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INBOUND_SPAM_MSG_COUNT,
            SVX_SMTP_INBOUND_SUSPECTED_ATTACH_MSG_COUNT, 
            SVX_SMTP_INBOUND_RESTRICTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INBOUND_BLOCKED_PHRASE_MSG_COUNT,
            SVX_SMTP_INBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT,
            SVX_SMTP_INBOUND_QUAR_MSG_COUNT,
            SVX_SMTP_INBOUND_DELETED_MSG_COUNT,
            SVX_SMTP_INBOUND_REPLACED_ATTACH_COUNT,
            SVX_SMTP_INBOUND_DELIVERED_MSG_COUNT,
            SVX_SMTP_INBOUND_UNSCANNABLE_MSG_COUNT,                      //Inbound - Unscannable

            SVX_SMTP_OUTBOUND_INFECTED_MSG_COUNT,                        //Outbound - Infected 
            SVX_SMTP_OUTBOUND_ENCRYPTED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_ENCRYPTED_ATTACH_MSG_COUNT,
            SVX_SMTP_OUTBOUND_SPAM_MSG_COUNT,
            SVX_SMTP_OUTBOUND_SUSPECTED_ATTACH_MSG_COUNT,
            SVX_SMTP_OUTBOUND_RESTRICTED_ATTACH_MSG_COUNT,
            SVX_SMTP_OUTBOUND_BLOCKED_PHRASE_MSG_COUNT,
            SVX_SMTP_OUTBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT,
            SVX_SMTP_OUTBOUND_QUAR_MSG_COUNT,
            SVX_SMTP_OUTBOUND_DELETED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_REPLACED_ATTACH_COUNT,
            SVX_SMTP_OUTBOUND_DELIVERED_MSG_COUNT,
            SVX_SMTP_OUTBOUND_UNSCANNABLE_MSG_COUNT,                     //Outbound - Unscannable

            /// <summary>
            /// The internal block starts at 31 but lists spam before the two encrypted counters, so
            /// internal spam is 32, not 8+26=34. Adding 26 to an inbound value works only for
            /// infected (5→31) and from suspected attachments (9→35) onward.
            /// </summary>
            SVX_SMTP_INTERNAL_INFECTED_MSG_COUNT,                        //Internal - Infected 
            SVX_SMTP_INTERNAL_SPAM_MSG_COUNT,
            SVX_SMTP_INTERNAL_ENCRYPTED_MSG_COUNT,
            SVX_SMTP_INTERNAL_ENCRYPTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INTERNAL_SUSPECTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INTERNAL_RESTRICTED_ATTACH_MSG_COUNT,
            SVX_SMTP_INTERNAL_BLOCKED_PHRASE_MSG_COUNT,
            SVX_SMTP_INTERNAL_OFFENSIVE_LANGUAGE_MSG_COUNT,
            SVX_SMTP_INTERNAL_QUAR_MSG_COUNT,
            SVX_SMTP_INTERNAL_DELETED_MSG_COUNT,
            SVX_SMTP_INTERNAL_REPLACED_ATTACH_COUNT,
            SVX_SMTP_INTERNAL_DELIVERED_MSG_COUNT,
            SVX_SMTP_INTERNAL_UNSCANNABLE_MSG_COUNT                     //Internal - Unscannable
        }

        public enum SVX_STORE_COUNTER
        {
            /// <summary>
            /// The store counters have their own numbering, 0 to 5.
            /// </summary>
            SVX_STORE_PROCESSED_ATTACH_COUNT = 0,                        //Processed attachments
            SVX_STORE_INFECTED_ATTACH_COUNT,                             //Infected attachments
            SVX_STORE_QUARANTINED_ATTACH_COUNT,                          //Quarantined attachments
            SVX_STORE_REPLACED_ATTACH_COUNT,                             //Replaced attachments
            SVX_STORE_UNSCANNABLE_ATTACH_COUNT,                          //Unscannable attachments
            SVX_STORE_ENCRYPTED_ATTACH_COUNT                             //Encrypted attachments       
        };
    }
}
