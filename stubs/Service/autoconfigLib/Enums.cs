// Stand-in for autoconfigLib (see ConfigView.cs): the library's enumerations.
namespace autoconfigLib
{
    /// <summary>What an action's users are matched against (IAction.CheckSenderOrRecipient).</summary>
    public enum SVX_POLICY_CHECK
    {
        SVX_POLICY_CHECK_MIN = 0,
        SVX_POLICY_CHECK_INBOUND = 1,
        SVX_POLICY_CHECK_OUTBOUND = 2,
        SVX_POLICY_CHECK_SMTP_MSG_COMPONENT_KEY = 3,
        Config = 4
    }

    /// <summary>IAction.ActionType values; the panes' combo lists pair their labels with these numbers
    /// (0 no action, 1 quarantine and deliver, 2 quarantine attachment and replace with text, 3 quarantine,
    /// 4 replace with text, 5 delete, 6 deliver).</summary>
    public enum SVX_ACTION
    {
        SVX_ACTION_SCANNED = 0,
        SVX_ACTION_QUARANTINE_DELIVER = 1,
        SVX_ACTION_QUARANTINE_REPLACE = 2,
        SVX_ACTION_QUARANTINE = 3,
        SVX_ACTION_REPLACE = 4,
        SVX_ACTION_DELETE = 5,
        SVX_ACTION_DELIVER = 6
    }

    /// <summary>The service's capability bits (ISavex.GetCapablities; the dashboard tests 2, 4 and 16).</summary>
    [System.Flags]
    public enum PMX_CAPS
    {
        PMX_CAPS_ANTI_SPAM = 2,
        PMX_CAPS_SMTP = 4,
        PMX_CAPS_EXCHANGE = 16,
        PMX_CAPSHighFlag_SMTPScanning = 65536,
        PMX_CAPSHighFlag_RealtimeExchangeStoreScanning = 131072
    }
}
