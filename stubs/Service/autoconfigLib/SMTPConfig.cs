// Stand-in for autoconfigLib (see ConfigView.cs): the SMTP configuration document.
using System.Runtime.InteropServices;

namespace autoconfigLib
{
    public partial interface ISMTPConfig
    {
        string XML { get; set; }
        IAntiSpamSettings AntiSpamSettings { get; }
        AntiVirusSettings AntiVirusSettings { get; }
        IBlockList BlockList { get; }
        object ContentScanSettings { get; }
        object DisclaimerSettings { get; }
        IEndUserQuarConfig EndUserQuarConfig { get; }
        IInboundPolicies InboundPolicies { get; }
        OutboundPolicies OutboundPolicies { get; }
        InternalPolicies InternalPolicies { get; }
        IMessageTaggingConfig MessageTaggingConfig { get; }
        object TrustedRelays { get; }
        /// <summary>Strings: the organisation's own mail domains (they tell inbound, outbound and internal mail apart).</summary>
        object InternalDomainsArray { get; set; }
        IRecipientValidationConfig RecipientValidationConfig { get; }
    }

    [CoClass(typeof(SMTPConfigClass))]
    public partial interface SMTPConfig : ISMTPConfig { }

    public partial class SMTPConfigClass : ConfigDocument, ISMTPConfig, SMTPConfig
    {
        public SMTPConfigClass() : base("SMTPConfig") { }
        public IAntiSpamSettings AntiSpamSettings { get { return Child("AntiSpamSettings", e => new AntiSpamSettingsClass(e)); } }
        public AntiVirusSettings AntiVirusSettings { get { return Child("AntiVirusSettings", e => new AntiVirusSettingsClass(e)); } }
        public IBlockList BlockList { get { return Child("BlockList", e => new BlockListClass(e)); } }
        public object ContentScanSettings { get { return Child("ContentScanSettings", e => new ContentScanSettingsClass(e)); } }
        public object DisclaimerSettings { get { return Child("DisclaimerSettings", e => new DisclaimerSettingsClass(e)); } }
        public IEndUserQuarConfig EndUserQuarConfig { get { return Child("EndUserQuarConfig", e => new EndUserQuarConfigClass(e)); } }
        public IInboundPolicies InboundPolicies { get { return Child("InboundPolicies", e => new InboundPoliciesClass(e)); } }
        public OutboundPolicies OutboundPolicies { get { return Child("OutboundPolicies", e => new OutboundPoliciesClass(e)); } }
        public InternalPolicies InternalPolicies { get { return Child("InternalPolicies", e => new InternalPoliciesClass(e)); } }
        public IMessageTaggingConfig MessageTaggingConfig { get { return Child("MessageTaggingConfig", e => new MessageTaggingConfigClass(e)); } }
        public object TrustedRelays { get { return Child("TrustedRelays", e => new TrustedRelaysClass(e)); } }
        public object InternalDomainsArray { get { return GetStrings("InternalDomains"); } set { SetStrings("InternalDomains", value); } }
        public IRecipientValidationConfig RecipientValidationConfig { get { return Child("RecipientValidationConfig", e => new RecipientValidationConfigClass(e)); } }
    }
}
