// Stand-in for autoconfigLib (see ConfigView.cs): the SMTP configuration's settings sections (anti-spam,
// anti-virus, content scanning, disclaimers, trusted relays, end-user quarantine digest, message tagging).
using System.Runtime.InteropServices;
using System.Xml;

namespace autoconfigLib
{
    public partial interface IAntiSpamSettings
    {
        /// <summary>IPAddressRange objects never treated as spam sources.</summary>
        object AllowedHostsListArray { get; set; }
        /// <summary>EmailAddressInfo objects never treated as spam.</summary>
        object AllowedSendersListArray { get; set; }
        int SpamCutOff { get; set; }
        int SuspectedSpamCutOff { get; set; }
        bool AddSCLStamp { get; set; }
        bool EnableDNSBL { get; set; }
        bool CheckOnlyFirstExternalIP { get; set; }
    }

    public partial class AntiSpamSettingsClass : ConfigView, IAntiSpamSettings
    {
        internal AntiSpamSettingsClass(XmlElement e) : base(e) { }
        public object AllowedHostsListArray { get { return GetArray("AllowedHostsList", e => new IPAddressRangeClass(e)); } set { SetArray("AllowedHostsList", value); } }
        public object AllowedSendersListArray { get { return GetArray("AllowedSendersList", e => new EmailAddressInfoClass(e)); } set { SetArray("AllowedSendersList", value); } }
        public int SpamCutOff { get { return GetInt("SpamCutOff"); } set { SetInt("SpamCutOff", value); } }
        public int SuspectedSpamCutOff { get { return GetInt("SuspectedSpamCutOff"); } set { SetInt("SuspectedSpamCutOff", value); } }
        public bool AddSCLStamp { get { return GetBool("AddSCLStamp"); } set { SetBool("AddSCLStamp", value); } }
        public bool EnableDNSBL { get { return GetBool("EnableDNSBL"); } set { SetBool("EnableDNSBL", value); } }
        public bool CheckOnlyFirstExternalIP { get { return GetBool("CheckOnlyFirstExternalIP"); } set { SetBool("CheckOnlyFirstExternalIP", value); } }
    }

    public partial interface IAntiVirusSettings
    {
        /// <summary>A SVX_SCAN_LEVEL value (CommonTypes.cs).</summary>
        int ScanningLevel { get; set; }
        bool ScanInsideArchives { get; set; }
        bool AutomaticDisinfection { get; set; }
        Action OnApplicationError { get; }
        Action OnUnscannable { get; }
    }

    [CoClass(typeof(AntiVirusSettingsClass))]
    public partial interface AntiVirusSettings : IAntiVirusSettings { }

    public partial class AntiVirusSettingsClass : ConfigView, IAntiVirusSettings, AntiVirusSettings
    {
        internal AntiVirusSettingsClass(XmlElement e) : base(e) { }
        public int ScanningLevel { get { return GetInt("ScanningLevel"); } set { SetInt("ScanningLevel", value); } }
        public bool ScanInsideArchives { get { return GetBool("ScanInsideArchives"); } set { SetBool("ScanInsideArchives", value); } }
        public bool AutomaticDisinfection { get { return GetBool("AutomaticDisinfection"); } set { SetBool("AutomaticDisinfection", value); } }
        public Action OnApplicationError { get { return Child("OnApplicationError", e => new ActionClass(e)); } }
        public Action OnUnscannable { get { return Child("OnUnscannable", e => new ActionClass(e)); } }
    }

    public partial interface IContentScanSettings
    {
        bool SearchInsideArchives { get; set; }
    }

    public partial class ContentScanSettingsClass : ConfigView, IContentScanSettings
    {
        internal ContentScanSettingsClass(XmlElement e) : base(e) { }
        public bool SearchInsideArchives { get { return GetBool("SearchInsideArchives"); } set { SetBool("SearchInsideArchives", value); } }
    }

    public partial interface IDisclaimerSettings
    {
        /// <summary>Strings: recipient domains that get no disclaimer.</summary>
        object ExclusionDomainsArray { get; set; }
    }

    public partial class DisclaimerSettingsClass : ConfigView, IDisclaimerSettings
    {
        internal DisclaimerSettingsClass(XmlElement e) : base(e) { }
        public object ExclusionDomainsArray { get { return GetStrings("ExclusionDomains"); } set { SetStrings("ExclusionDomains", value); } }
    }

    public partial interface ITrustedRelays
    {
        /// <summary>IPAddressRange objects.</summary>
        object TrustedRelaysListArray { get; set; }
    }

    public partial class TrustedRelaysClass : ConfigView, ITrustedRelays
    {
        internal TrustedRelaysClass(XmlElement e) : base(e) { }
        public object TrustedRelaysListArray { get { return GetArray("TrustedRelaysList", e => new IPAddressRangeClass(e)); } set { SetArray("TrustedRelaysList", value); } }
    }

    public partial interface IEndUserQuarConfig
    {
        string QuarDigestSubject { get; set; }
        string QuarDigestBody { get; set; }
        int QuarDigestFrequency { get; set; }
        int QuarDigestOnceTime { get; set; }
        int QuarDigestTwiceTime1 { get; set; }
        int QuarDigestTwiceTime2 { get; set; }
        int QuarDigestDays { get; set; }
        bool QuarDigestEnabled { get; set; }
    }

    public partial class EndUserQuarConfigClass : ConfigView, IEndUserQuarConfig
    {
        internal EndUserQuarConfigClass(XmlElement e) : base(e) { }
        public string QuarDigestSubject { get { return GetString("QuarDigestSubject"); } set { SetString("QuarDigestSubject", value); } }
        public string QuarDigestBody { get { return GetString("QuarDigestBody"); } set { SetString("QuarDigestBody", value); } }
        public int QuarDigestFrequency { get { return GetInt("QuarDigestFrequency"); } set { SetInt("QuarDigestFrequency", value); } }
        public int QuarDigestOnceTime { get { return GetInt("QuarDigestOnceTime"); } set { SetInt("QuarDigestOnceTime", value); } }
        public int QuarDigestTwiceTime1 { get { return GetInt("QuarDigestTwiceTime1"); } set { SetInt("QuarDigestTwiceTime1", value); } }
        public int QuarDigestTwiceTime2 { get { return GetInt("QuarDigestTwiceTime2"); } set { SetInt("QuarDigestTwiceTime2", value); } }
        public int QuarDigestDays { get { return GetInt("QuarDigestDays"); } set { SetInt("QuarDigestDays", value); } }
        public bool QuarDigestEnabled { get { return GetBool("QuarDigestEnabled"); } set { SetBool("QuarDigestEnabled", value); } }
    }

    public partial interface ISubjectTag
    {
        bool SubjectTagEnabled { get; set; }
        string SubjectTag { get; set; }
        bool XHeaderEnabled { get; set; }
    }

    public partial class SubjectTagClass : ConfigView, ISubjectTag
    {
        internal SubjectTagClass(XmlElement e) : base(e) { }
        public bool SubjectTagEnabled { get { return GetBool("SubjectTagEnabled"); } set { SetBool("SubjectTagEnabled", value); } }
        public string SubjectTag { get { return GetString("SubjectTag"); } set { SetString("SubjectTag", value); } }
        public bool XHeaderEnabled { get { return GetBool("XHeaderEnabled"); } set { SetBool("XHeaderEnabled", value); } }
    }

    public partial interface IMessageTaggingConfig
    {
        /// <summary>0 at the start of the subject, 1 at its end.</summary>
        int SubjectTagLocation { get; set; }
        ISubjectTag NoInfectionTag { get; }
        ISubjectTag CleanedTag { get; }
        ISubjectTag InfectedTag { get; }
        ISubjectTag SpamTag { get; }
        ISubjectTag SuspectedSpamTag { get; }
        ISubjectTag SpamScoreTag { get; }
        ISubjectTag UnscannedTag { get; }
        ISubjectTag ContentPolicyInfringementTag { get; }
        bool AddScanningDetailsXHeader { get; set; }
        bool DetectDuplicateSubjectTags { get; set; }
    }

    public partial class MessageTaggingConfigClass : ConfigView, IMessageTaggingConfig
    {
        internal MessageTaggingConfigClass(XmlElement e) : base(e) { }
        public int SubjectTagLocation { get { return GetInt("SubjectTagLocation"); } set { SetInt("SubjectTagLocation", value); } }
        public ISubjectTag NoInfectionTag { get { return Tag("NoInfectionTag"); } }
        public ISubjectTag CleanedTag { get { return Tag("CleanedTag"); } }
        public ISubjectTag InfectedTag { get { return Tag("InfectedTag"); } }
        public ISubjectTag SpamTag { get { return Tag("SpamTag"); } }
        public ISubjectTag SuspectedSpamTag { get { return Tag("SuspectedSpamTag"); } }
        public ISubjectTag SpamScoreTag { get { return Tag("SpamScoreTag"); } }
        public ISubjectTag UnscannedTag { get { return Tag("UnscannedTag"); } }
        public ISubjectTag ContentPolicyInfringementTag { get { return Tag("ContentPolicyInfringementTag"); } }
        public bool AddScanningDetailsXHeader { get { return GetBool("AddScanningDetailsXHeader"); } set { SetBool("AddScanningDetailsXHeader", value); } }
        public bool DetectDuplicateSubjectTags { get { return GetBool("DetectDuplicateSubjectTags"); } set { SetBool("DetectDuplicateSubjectTags", value); } }

        private ISubjectTag Tag(string name)
        {
            return Child(name, e => new SubjectTagClass(e));
        }
    }

    public partial interface IRecipientValidationConfig
    {
        /// <summary>Reject mail to recipients the directory does not know.</summary>
        bool RecipientValidationEnabled { get; set; }
        /// <summary>Drop a connection once it has named DHAThreshold unknown recipients.</summary>
        bool DHAProtectionEnabled { get; set; }
        int DHAThreshold { get; set; }
    }

    public partial class RecipientValidationConfigClass : ConfigView, IRecipientValidationConfig
    {
        internal RecipientValidationConfigClass(XmlElement e) : base(e) { }
        public bool RecipientValidationEnabled { get { return GetBool("RecipientValidationEnabled"); } set { SetBool("RecipientValidationEnabled", value); } }
        public bool DHAProtectionEnabled { get { return GetBool("DHAProtectionEnabled"); } set { SetBool("DHAProtectionEnabled", value); } }
        public int DHAThreshold { get { return GetInt("DHAThreshold"); } set { SetInt("DHAThreshold", value); } }
    }
}
