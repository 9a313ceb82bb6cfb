// Stand-in for autoconfigLib (see ConfigView.cs): the SMTP configuration's block list.
using System.Runtime.InteropServices;
using System.Xml;

namespace autoconfigLib
{
    public partial interface IIPAddressRange
    {
        string StartIPAddress { get; set; }
        string EndIPAddress { get; set; }
        string Comment { get; set; }
    }

    [CoClass(typeof(IPAddressRangeClass))]
    public partial interface IPAddressRange : IIPAddressRange { }

    public partial class IPAddressRangeClass : ConfigView, IIPAddressRange, IPAddressRange
    {
        public IPAddressRangeClass() : base("IPAddressRange") { }
        internal IPAddressRangeClass(XmlElement e) : base(e) { }
        public string StartIPAddress { get { return GetString("StartIPAddress"); } set { SetString("StartIPAddress", value); } }
        public string EndIPAddress { get { return GetString("EndIPAddress"); } set { SetString("EndIPAddress", value); } }
        public string Comment { get { return GetString("Comment"); } set { SetString("Comment", value); } }
    }

    public partial interface IEmailAddressInfo
    {
        string EmailAddress { get; set; }
        string Comment { get; set; }
    }

    [CoClass(typeof(EmailAddressInfoClass))]
    public partial interface EmailAddressInfo : IEmailAddressInfo { }

    public partial class EmailAddressInfoClass : ConfigView, IEmailAddressInfo, EmailAddressInfo
    {
        public EmailAddressInfoClass() : base("EmailAddressInfo") { }
        internal EmailAddressInfoClass(XmlElement e) : base(e) { }
        public string EmailAddress { get { return GetString("EmailAddress"); } set { SetString("EmailAddress", value); } }
        public string Comment { get { return GetString("Comment"); } set { SetString("Comment", value); } }
    }

    public partial interface IBlockList
    {
        object BlockedHostsListArray { get; set; }
        object BlockedSendersListArray { get; set; }
        /// <summary>0 = reject with BlockedHostResponseCode/String, 1 = drop the connection.</summary>
        int BlockedHostAction { get; set; }
        int BlockedHostResponseCode { get; set; }
        string BlockedHostResponseString { get; set; }
    }

    public partial class BlockListClass : ConfigView, IBlockList
    {
        internal BlockListClass(XmlElement e) : base(e) { }
        public object BlockedHostsListArray { get { return GetArray("BlockedHostsList", e => new IPAddressRangeClass(e)); } set { SetArray("BlockedHostsList", value); } }
        public object BlockedSendersListArray { get { return GetArray("BlockedSendersList", e => new EmailAddressInfoClass(e)); } set { SetArray("BlockedSendersList", value); } }
        public int BlockedHostAction { get { return GetInt("BlockedHostAction"); } set { SetInt("BlockedHostAction", value); } }
        public int BlockedHostResponseCode { get { return GetInt("BlockedHostResponseCode"); } set { SetInt("BlockedHostResponseCode", value); } }
        public string BlockedHostResponseString { get { return GetString("BlockedHostResponseString"); } set { SetString("BlockedHostResponseString", value); } }
    }
}
