// Stand-in for autoconfigLib (see ConfigView.cs): the SMTP configuration's inbound, outbound and internal
// policies (anti-spam, content filtering, disclaimers). Each ...Array holds the default action first, then
// the per-user exceptions.
using System.Runtime.InteropServices;
using System.Xml;

namespace autoconfigLib
{
    public partial interface IInboundPolicies
    {
        object AntiSpamPolicy { get; }
        ContentPolicy ContentPolicy { get; }
    }

    [CoClass(typeof(InboundPoliciesClass))]
    public partial interface InboundPolicies : IInboundPolicies { }

    public partial class InboundPoliciesClass : ConfigView, IInboundPolicies, InboundPolicies
    {
        internal InboundPoliciesClass(XmlElement e) : base(e) { }
        public object AntiSpamPolicy { get { return Child("AntiSpamPolicy", e => new AntiSpamPolicyClass(e)); } }
        public ContentPolicy ContentPolicy { get { return Child("ContentPolicy", e => new ContentPolicyClass(e)); } }
    }

    public partial interface IOutboundPolicies
    {
        ContentPolicy ContentPolicy { get; }
        IDisclaimerPolicy DisclaimerPolicy { get; }
    }

    [CoClass(typeof(OutboundPoliciesClass))]
    public partial interface OutboundPolicies : IOutboundPolicies { }

    public partial class OutboundPoliciesClass : ConfigView, IOutboundPolicies, OutboundPolicies
    {
        internal OutboundPoliciesClass(XmlElement e) : base(e) { }
        public ContentPolicy ContentPolicy { get { return Child("ContentPolicy", e => new ContentPolicyClass(e)); } }
        public IDisclaimerPolicy DisclaimerPolicy { get { return Child("DisclaimerPolicy", e => new DisclaimerPolicyClass(e)); } }
    }

    public partial interface IInternalPolicies
    {
        ContentPolicy ContentPolicy { get; }
    }

    [CoClass(typeof(InternalPoliciesClass))]
    public partial interface InternalPolicies : IInternalPolicies { }

    public partial class InternalPoliciesClass : ConfigView, IInternalPolicies, InternalPolicies
    {
        internal InternalPoliciesClass(XmlElement e) : base(e) { }
        public ContentPolicy ContentPolicy { get { return Child("ContentPolicy", e => new ContentPolicyClass(e)); } }
    }

    public partial interface IAntiSpamPolicy
    {
        bool Enabled { get; set; }
        object OnSpamArray { get; set; }
        object OnSuspectedSpamArray { get; set; }
    }

    public partial class AntiSpamPolicyClass : ConfigView, IAntiSpamPolicy
    {
        internal AntiSpamPolicyClass(XmlElement e) : base(e) { }
        public bool Enabled { get { return GetBool("Enabled"); } set { SetBool("Enabled", value); } }
        public object OnSpamArray { get { return GetArray("OnSpam", e => new ActionClass(e)); } set { SetArray("OnSpam", value); } }
        public object OnSuspectedSpamArray { get { return GetArray("OnSuspectedSpam", e => new ActionClass(e)); } set { SetArray("OnSuspectedSpam", value); } }
    }

    public partial interface IContentPolicy
    {
        bool Enabled { get; set; }
        OnGenericBlockedPhrase OnBlockedPhrase { get; }
        OnGenericBlockedPhrase OnOffensiveLanguage { get; }
        OnGenericBlockedAttachment OnRestrictedAttachment { get; }
        OnGenericBlockedAttachment OnSuspectedAttachment { get; }
    }

    [CoClass(typeof(ContentPolicyClass))]
    public partial interface ContentPolicy : IContentPolicy { }

    public partial class ContentPolicyClass : ConfigView, IContentPolicy, ContentPolicy
    {
        internal ContentPolicyClass(XmlElement e) : base(e) { }
        public bool Enabled { get { return GetBool("Enabled"); } set { SetBool("Enabled", value); } }
        public OnGenericBlockedPhrase OnBlockedPhrase { get { return Child("OnBlockedPhrase", e => new OnGenericBlockedPhraseClass(e)); } }
        public OnGenericBlockedPhrase OnOffensiveLanguage { get { return Child("OnOffensiveLanguage", e => new OnGenericBlockedPhraseClass(e)); } }
        public OnGenericBlockedAttachment OnRestrictedAttachment { get { return Child("OnRestrictedAttachment", e => new OnGenericBlockedAttachmentClass(e)); } }
        public OnGenericBlockedAttachment OnSuspectedAttachment { get { return Child("OnSuspectedAttachment", e => new OnGenericBlockedAttachmentClass(e)); } }
    }

    public partial interface IOnGenericBlockedAttachment
    {
        bool Enabled { get; set; }
        object ActionsArray { get; set; }
        BlockedAttachmentsByName BlockedAttachmentsByName { get; }
        IBlockedAttachmentsByType BlockedAttachmentsByType { get; }
    }

    [CoClass(typeof(OnGenericBlockedAttachmentClass))]
    public partial interface OnGenericBlockedAttachment : IOnGenericBlockedAttachment { }

    public partial class OnGenericBlockedAttachmentClass : ConfigView, IOnGenericBlockedAttachment, OnGenericBlockedAttachment
    {
        internal OnGenericBlockedAttachmentClass(XmlElement e) : base(e) { }
        public bool Enabled { get { return GetBool("Enabled"); } set { SetBool("Enabled", value); } }
        public object ActionsArray { get { return GetArray("Actions", e => new ActionClass(e)); } set { SetArray("Actions", value); } }
        public BlockedAttachmentsByName BlockedAttachmentsByName { get { return Child("BlockedAttachmentsByName", e => new BlockedAttachmentsByNameClass(e)); } }
        public IBlockedAttachmentsByType BlockedAttachmentsByType { get { return Child("BlockedAttachmentsByType", e => new BlockedAttachmentsByTypeClass(e)); } }
    }

    public partial interface IOnGenericBlockedPhrase
    {
        bool Enabled { get; set; }
        object ActionsArray { get; set; }
        object BlockedPhrasesArray { get; set; }
        int MinimumWordCount { get; set; }
        bool MinimumWordCountEnabled { get; set; }
    }

    [CoClass(typeof(OnGenericBlockedPhraseClass))]
    public partial interface OnGenericBlockedPhrase : IOnGenericBlockedPhrase { }

    public partial class OnGenericBlockedPhraseClass : ConfigView, IOnGenericBlockedPhrase, OnGenericBlockedPhrase
    {
        internal OnGenericBlockedPhraseClass(XmlElement e) : base(e) { }
        public bool Enabled { get { return GetBool("Enabled"); } set { SetBool("Enabled", value); } }
        public object ActionsArray { get { return GetArray("Actions", e => new ActionClass(e)); } set { SetArray("Actions", value); } }
        public object BlockedPhrasesArray { get { return GetArray("BlockedPhrases", e => new BlockedPhraseClass(e)); } set { SetArray("BlockedPhrases", value); } }
        public int MinimumWordCount { get { return GetInt("MinimumWordCount"); } set { SetInt("MinimumWordCount", value); } }
        public bool MinimumWordCountEnabled { get { return GetBool("MinimumWordCountEnabled"); } set { SetBool("MinimumWordCountEnabled", value); } }
    }

    public partial interface IBlockedPhrase
    {
        string Phrase { get; set; }
        /// <summary>Bits: 1 subject, 2 body, 4 attachments.</summary>
        int SearchScope { get; set; }
        /// <summary>0 plain text, 1 regular expression (BlockedPhrasesPage.SearchType).</summary>
        int Type { get; set; }
    }

    [CoClass(typeof(BlockedPhraseClass))]
    public partial interface BlockedPhrase : IBlockedPhrase { }

    public partial class BlockedPhraseClass : ConfigView, IBlockedPhrase, BlockedPhrase
    {
        public BlockedPhraseClass() : base("BlockedPhrase") { }
        internal BlockedPhraseClass(XmlElement e) : base(e) { }
        public string Phrase { get { return GetString("Phrase"); } set { SetString("Phrase", value); } }
        public int SearchScope { get { return GetInt("SearchScope"); } set { SetInt("SearchScope", value); } }
        public int Type { get { return GetInt("Type"); } set { SetInt("Type", value); } }
    }

    public partial interface IBlockedAttachmentsByName
    {
        /// <summary>BlockedAttachmentName objects.</summary>
        object BlockedAttachmentsArray { get; set; }
        bool BlockMultipleExtensions { get; set; }
        /// <summary>Strings (extensions allowed in a multiple-extension name).</summary>
        object MultipleExtensionsExceptionListArray { get; set; }
    }

    [CoClass(typeof(BlockedAttachmentsByNameClass))]
    public partial interface BlockedAttachmentsByName : IBlockedAttachmentsByName { }

    public partial class BlockedAttachmentsByNameClass : ConfigView, IBlockedAttachmentsByName, BlockedAttachmentsByName
    {
        internal BlockedAttachmentsByNameClass(XmlElement e) : base(e) { }
        public object BlockedAttachmentsArray { get { return GetArray("BlockedAttachments", e => new BlockedAttachmentNameClass(e)); } set { SetArray("BlockedAttachments", value); } }
        public bool BlockMultipleExtensions { get { return GetBool("BlockMultipleExtensions"); } set { SetBool("BlockMultipleExtensions", value); } }
        public object MultipleExtensionsExceptionListArray { get { return GetStrings("MultipleExtensionsExceptionList"); } set { SetStrings("MultipleExtensionsExceptionList", value); } }
    }

    public partial interface IBlockedAttachmentName
    {
        /// <summary>A file name pattern, e.g. *.exe.</summary>
        string AttachmentName { get; set; }
        /// <summary>Blocked from this size on (0: any size).</summary>
        int MaxAttachmentSize { get; set; }
    }

    [CoClass(typeof(BlockedAttachmentNameClass))]
    public partial interface BlockedAttachmentName : IBlockedAttachmentName { }

    public partial class BlockedAttachmentNameClass : ConfigView, IBlockedAttachmentName, BlockedAttachmentName
    {
        public BlockedAttachmentNameClass() : base("BlockedAttachmentName") { }
        internal BlockedAttachmentNameClass(XmlElement e) : base(e) { }
        public string AttachmentName { get { return GetString("AttachmentName"); } set { SetString("AttachmentName", value); } }
        public int MaxAttachmentSize { get { return GetInt("MaxAttachmentSize"); } set { SetInt("MaxAttachmentSize", value); } }
    }

    public partial interface IBlockedAttachmentsByType
    {
        /// <summary>BlockedAttachmentType objects.</summary>
        object BlockedAttachmentsArray { get; set; }
        bool BlockPUApps { get; set; }
        /// <summary>Strings (potentially unwanted applications let through).</summary>
        object PUAppsExceptionListArray { get; set; }
    }

    public partial class BlockedAttachmentsByTypeClass : ConfigView, IBlockedAttachmentsByType
    {
        internal BlockedAttachmentsByTypeClass(XmlElement e) : base(e) { }
        public object BlockedAttachmentsArray { get { return GetArray("BlockedAttachments", e => new BlockedAttachmentTypeClass(e)); } set { SetArray("BlockedAttachments", value); } }
        public bool BlockPUApps { get { return GetBool("BlockPUApps"); } set { SetBool("BlockPUApps", value); } }
        public object PUAppsExceptionListArray { get { return GetStrings("PUAppsExceptionList"); } set { SetStrings("PUAppsExceptionList", value); } }
    }

    public partial interface IBlockedAttachmentType
    {
        /// <summary>A true file type name from the scanner's list (ISavex.GetScannerSvcMgr().GetTFTList()).</summary>
        string AttachmentType { get; set; }
        int MaxAttachmentSize { get; set; }
    }

    [CoClass(typeof(BlockedAttachmentTypeClass))]
    public partial interface BlockedAttachmentType : IBlockedAttachmentType { }

    public partial class BlockedAttachmentTypeClass : ConfigView, IBlockedAttachmentType, BlockedAttachmentType
    {
        public BlockedAttachmentTypeClass() : base("BlockedAttachmentType") { }
        internal BlockedAttachmentTypeClass(XmlElement e) : base(e) { }
        public string AttachmentType { get { return GetString("AttachmentType"); } set { SetString("AttachmentType", value); } }
        public int MaxAttachmentSize { get { return GetInt("MaxAttachmentSize"); } set { SetInt("MaxAttachmentSize", value); } }
    }

    public partial interface IDisclaimerPolicy
    {
        bool Enabled { get; set; }
        /// <summary>DisclaimerAction objects.</summary>
        object OnDisclaimerArray { get; set; }
    }

    public partial class DisclaimerPolicyClass : ConfigView, IDisclaimerPolicy
    {
        internal DisclaimerPolicyClass(XmlElement e) : base(e) { }
        public bool Enabled { get { return GetBool("Enabled"); } set { SetBool("Enabled", value); } }
        public object OnDisclaimerArray { get { return GetArray("OnDisclaimer", e => new DisclaimerActionClass(e)); } set { SetArray("OnDisclaimer", value); } }
    }
}
