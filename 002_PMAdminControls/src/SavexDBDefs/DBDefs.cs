/*
 * Internal enums and constants for the quarantine, report, directory and config databases: return
 * codes, bit-valued direction and config types, zero-based column indexes for item records and
 * their sub-records, category and action codes, interface versions and field length limits.
 * Bit-valued enums can be OR-combined. The index enums depend on member order, so inserting a
 * member renumbers every member after it.
 */
using System;

namespace SavexDBDefs
{
    internal static class DBDefs
    {
        /// <summary>
        /// Success is 0 and the errors follow implicitly as 1 through 6, so any nonzero value is a
        /// failure.
        /// </summary>
        internal enum ReturnValues
        {
            DB_SUCESS = 0,
            DB_ERROR_INVALIDPARAM,
            DB_ERROR_NOTFOUND,
            DB_ERROR_DUPLICATE,
            DB_ERROR_SQL,
            DB_ERROR_XML,
            DB_ERROR_INVALID_STATE
        };

        /// <summary>
        /// Each direction is its own bit, so an OR such as inbound with outbound gives 12 and each
        /// bit can still be tested separately.
        /// </summary>
        internal enum DirectionTypes
        {
            DIRECTION_UNKNOWN = 1,
            DIRECTION_INTERNAL = 2,
            DIRECTION_INBOUND = 4,
            DIRECTION_OUTBOUND = 8
        }

        /// <summary>
        /// Unlike the job IDs below, these start at zero, with zero meaning the system itself.
        /// </summary>
        internal enum SourceJobTypes
        {
            SOURCE_SYSTEM = 0,
            SOURCE_SMTP = 1,
            SOURCE_STORE = 2
        }

        /// <summary>
        /// The values are distinct bits; all three config types OR-combined give 7.
        /// </summary>
        internal enum ConfigTypes
        {
            CONFIG_TYPE_SMTP = 1,
            CONFIG_TYPE_STORE = 2,
            CONFIG_TYPE_GENERAL = 4
        }


        /// <summary>
        /// Zero-based positions assigned by order, from IdxItemID = 0 to IdxItemAttachments = 20,
        /// so reordering or inserting a member changes every later index.
        /// </summary>
        internal enum IdxItems
        {
            IdxItemID,
            IdxItemServerName,
            IdxItemFileName,
            IdxItemTimeCreated,
            IdxItemFileSize,
            IdxItemType,
            IdxItemReason,
            IdxItemJobID,
            IdxItemMessageID,
            IdxItemOriginalFileName,
            IdxItemSubject,
            IdxItemCharset,
            IdxItemTrainingMode,
            IdxItemIsSpam,
            IdxItemSpamProbability,
            IdxItemAddresses,
            IdxItemInfections,
            IdxItemThreats,
            IdxItemSpamFeatures,
            IdxItemJobInstance,
            IdxItemAttachments
        }

        /// <summary>
        /// Zero-based positions 0 to 3, independent of the item indexes above.
        /// </summary>
        internal enum IdxAddresses
        {
            IdxAddressField,
            IdxAddressNotRetrieved,
            IdxAddressFullAddress,
            IdxAddressEmailOnly
        };

        internal enum IdxInfections
        {
            IdxInfectionLocation,
            IdxInfectionDescription
        };

        internal enum IdxThreats
        {
            IdxThreatLocation,
            IdxThreatDescription
        };

        internal enum IdxAttachments
        {
            IdxAttachmentName
        };

        internal enum IdxSpamFeatures
        {
            IdxSpamFeature
        };


        /// <summary>
        /// Numbering starts at 1, so 0 is not a valid fact type.
        /// </summary>
        internal enum RTFactTypes
        {
            RTFACT_QUARDBSIZEKB = 1,
            RTFACT_SERVERSTATUS = 2,
            RTFACT_QUARFOLDERSIZEKB = 3
        };

        /// <summary>
        /// Zero-based database indexes. The four version-constant pairs below use the same Quar,
        /// Rprt, Dir and Cnfg prefixes.
        /// </summary>
        internal enum SAVEX_DATABASE
            {
                eDb_SavexQuar = 0, // PMSDK database index
                eDb_SavexRprt = 1, // PMSDK database index
                eDb_SavexDir = 2, // PMSDK database index
                eDb_SavexCnfg = 3 // PMSDK database index
            };

        internal enum VirusSpamTypes
            {
                VSTYPE_VIRUS = 1,
                VSTYPE_SPAM = 2,
            }

        /// <summary>
        /// The IDs start at 1, with no zero member.
        /// </summary>
        internal enum JobIDs
            {
                SMTP_ID = 1,
                REALTIME_STORE_ID = 2
            }

        internal enum ItemTypes
            {
                TYPE_MSG = 1,
                TYPE_ATT = 2,
                TYPE_MBS = 3
            }

        /// <summary>
        /// Zero means no action was taken; the other actions run from 1 to 4.
        /// </summary>
        internal enum MessageAction
            {
                ACTION_NONE = 0,
                ACTION_REPLACE = 1,
                ACTION_QUARANTINE = 2,
                ACTION_DELETE = 3,
                ACTION_BLOCK = 4
            }

        /// <summary>
        /// Zero is the no-event category; the categories then run contiguously from 1 to 12.
        /// </summary>
        internal enum MessageCategories
            {
                CATEGORY_NO_EVENT = 0,
                CATEGORY_VIRUS = 1,
                CATEGORY_SCANERROR = 2,
                CATEGORY_ERROR = 3,
                CATEGORY_ENCRYPT = 4,
                CATEGORY_SUSPICIOUS_ATTACHMENT = 5,
                CATEGORY_RESTRICTED_ATTACHMENT = 6,
                CATEGORY_BLOCKED_PHRASE = 7,
                CATEGORY_SPAM = 8,
                CATEGORY_SUSPECTED_SPAM = 9,
                CATEGORY_OFFENSIVE_LANGUAGE = 10,
                CATEGORY_BLOCKED_HOST = 11,
                CATEGORY_BLOCKED_SENDER = 12
            }

        /// <summary>
        /// The values are explicit and not contiguous (1, 2, 3, 26, 51, 52, 76), so code must
        /// compare against these members rather than treat them as a range or array index.
        /// </summary>
        internal enum AddressFields
            {
                FIELD_TO = 1,
                FIELD_CC = 2,
                FIELD_BCC = 3,
                FIELD_ENV_RECIP = 26,
                FIELD_FROM = 51,
                FIELD_SENDER = 52,
                FIELD_ENV_SENDER = 76
            }

        internal enum AddressTypes
            {
                ADDRESS_TYPE_RECIPIENT = 0,
                ADDRESS_TYPE_SENDER = 1
            }

        /// <summary>
        /// 60*24 evaluates to 1440, the minutes in a day, against 60 for hourly.
        /// </summary>
        internal enum Durations
            {
                RPRT_DURATION_DAILY = 60*24,
                RPRT_DURATION_HOURLY = 60
            }

        internal enum PhraseTypes
        {
            PHRASE_TYPE_BANNED = 0,
            PHRASE_TYPE_OFFENSIVE = 1
        }

        /// <summary>
        /// The quarantine interface is 1.1, reports 1.3, directory 1.2 and config 1.2. The config
        /// data version of 2 is tracked separately from the interface version.
        /// </summary>
        internal const int QUAR_DB_MAJOR_INTERFACE_VERSION = 1; // Version of DB SDK supported by DLL
        internal const int QUAR_DB_MINOR_INTERFACE_VERSION = 1; // Version of DB SDK supported by DLL

        internal const int RPRT_DB_MAJOR_INTERFACE_VERSION = 1; // Version of DB SDK supported by DLL
        internal const int RPRT_DB_MINOR_INTERFACE_VERSION = 3; // Version of DB SDK supported by DLL

        internal const int DIR_DB_MAJOR_INTERFACE_VERSION = 1; // Version of DB SDK supported by DLL
        internal const int DIR_DB_MINOR_INTERFACE_VERSION = 2; // Version of DB SDK supported by DLL

        internal const int CNFG_DB_MAJOR_INTERFACE_VERSION = 1; // Version of DB SDK supported by DLL
        internal const int CNFG_DB_MINOR_INTERFACE_VERSION = 2; // Version of DB SDK supported by DLL
        internal const int CNFG_DATA_VERSION = 2; // Version of Config data

        /// <summary>
        /// Maximum character lengths for string fields; these constants bound the text each field
        /// can hold.
        /// </summary>
        internal const int SERVER_NAME_LEN = 64;
        internal const int FILE_NAME_LEN = 256;
        internal const int MESSAGE_ID_LEN = 100;

        internal const int LOCATION_LEN = 256;
        internal const int SUBJECT_LEN = 200;
        internal const int CHARSET_LEN = 50;

        /// <summary>
        /// The full address allows two characters more than the 320-character email length.
        /// </summary>
        internal const int FULL_ADDRESS_LEN = 322;
        internal const int EMAIL_LEN = 320;

        internal const int INFECTION_LEN = 50;
        internal const int THREAT_LEN = 50;
        internal const int SPAM_FEATURE_LEN = 100;

        /// <summary>
        /// 4000 matches the SQL Server nvarchar limit, and 1073741823 is 2^30−1, the ntext
        /// character limit.
        /// </summary>
        internal const int MAX_NVARCHAR_LEN = 4000;
        internal const int MAX_NTEXT_LEN = 1073741823;

        internal const int DB_OBJECT_NAME_LEN = 50;

        internal const int INSTANCE_NAME_LEN = 256;

        internal const int VIRSP_RULE_NAME_LEN = 256;
        internal const int RELAY_ADDRESS_LEN = 256;

        /// <summary>
        /// The sum evaluates to 449.
        /// </summary>
        internal const int EMAIL_OR_MAILBOX_LEN = 256 + 64 + 128 + 1;

        internal const int DIR_NAME_LEN = 128;
        internal const int DIR_DESCRIPTION_LEN = 1024;
        /// <summary>
        /// Same 320-character limit as EMAIL_LEN above.
        /// </summary>
        internal const int DIR_EMAIL_LEN = 320;
        internal const int DIR_DOMAIN_LEN = 16;
        internal const int DIR_ATTRIBUTE_LEN = 64;
        internal const int DIR_DN_LEN = 1024;
        internal const int DIR_CREDENTIALS_LEN = 1024;
        internal const int DIR_SERVER_LEN = 256;

        internal const int GROUP_NAME_LEN = 256;

        internal const int ATTACHMENT_NAME_LEN = 256;

        internal const int PHRASE_DESC_LEN = 400;
    }
}
