/*
 * Shared enums and a checkbox-click delegate for the admin controls. Several enums give one value
 * two names. Some use power-of-two values that can be OR-combined.
 */
namespace PMAdminControls
{
    public delegate void CheckBoxClickedHandler(bool state);

    public enum CheckedMessageBox
    {
        CONFIG_SAVE = 0,
        BECON_FAILED = 1
    }

    public enum DISPLAY_TYPE
    {
        AddReplace = 0,
        StringRegex = 1,
        OkCancel = 2,
        /// <summary>
        /// This is an alias, so AddReplaceList and AddReplace are the same value 0 and compare
        /// equal.
        /// </summary>
        AddReplaceList = AddReplace
    }

    public enum ECombo_Init
    {
        /// <summary>
        /// The values are distinct bits, so options combine by OR; for example 1|4 gives 5.
        /// eCBInitSelectFirst is the same bit as eCBInitSelectFirstItem.
        /// </summary>
        eCBInitEnableIffNonEmpty = 1,
        eCBInitEnableIffMultiple = 2,
        eCBInitSelectFirstItem = 4,
        eCBInitSelectFirst = eCBInitSelectFirstItem,
        eCBInitEnableAlways = 8
    }

    public enum FileFilters
    {
        TXTFILTER = 1,
        HTMFILTER = 1,
        CSVFILTER = 2
    }

    public enum IP_SENDER_LIST
    {
        Blocked = 0,
        Allowed = 1
    }

    public enum QUARANTINE_DELIVER
    {
        /// <summary>
        /// The values are distinct bits 1, 2 and 4, so targets can be OR-combined; all three
        /// together give 7.
        /// </summary>
        To_Intended = 1,
        To_Specified = 2,
        To_All = 4
    }

    public enum SVX_CONTENT_POLICY_TYPE
    {
        /// <summary>
        /// There are four kinds per direction, so value = direction block × 4 + kind; outbound
        /// blocked is 1×4+2 = 6.
        /// </summary>
        SVX_INBOUND_RESTRICTED = 0,
        SVX_INBOUND_SUSPECTED = 1,
        SVX_INBOUND_BLOCKED = 2,
        SVX_INBOUND_OFFENSIVE = 3,
        SVX_OUTBOUND_RESTRICTED = 4,
        SVX_OUTBOUND_SUSPECTED = 5,
        SVX_OUTBOUND_BLOCKED = 6,
        SVX_OUTBOUND_OFFENSIVE = 7,
        SVX_INTERNAL_RESTRICTED = 8,
        SVX_INTERNAL_SUSPECTED = 9,
        SVX_INTERNAL_BLOCKED = 10,
        SVX_INTERNAL_OFFENSIVE = 11
    }

    public enum SVX_SCAN_PAGE_TYPE
    {
        Exchange = 0,
        Antivirus = 1,
        ExchangeStore = Exchange
    }
}
