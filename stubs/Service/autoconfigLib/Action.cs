// Stand-in for autoconfigLib (see ConfigView.cs): policy actions, disclaimer actions and the users they apply to.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace autoconfigLib
{
    public partial interface IUserInfo
    {
        /// <summary>The directory object's id (PMDirAdapter.UserUidToString turns it into a name).</summary>
        string ID { get; set; }
    }

    [CoClass(typeof(UserInfoClass))]
    public partial interface UserInfo : IUserInfo { }

    public partial class UserInfoClass : ConfigView, IUserInfo, UserInfo
    {
        public UserInfoClass() : base("UserInfo") { }
        internal UserInfoClass(XmlElement e) : base(e) { }
        public string ID { get { return GetString("ID"); } set { SetString("ID", value); } }
    }

    public partial interface IAction
    {
        /// <summary>An SVX_ACTION value.</summary>
        int ActionType { get; set; }
        /// <summary>Bits: 1 administrators, 2 recipients, 4 sender.</summary>
        int Alert { get; set; }
        /// <summary>The text put in place of a removed part (a string).</summary>
        object ReplacementText { get; set; }
        /// <summary>UserInfo objects; empty for the default action.</summary>
        object AppliesToArray { get; set; }
        /// <summary>An SVX_POLICY_CHECK value.</summary>
        int CheckSenderOrRecipient { get; set; }
    }

    [CoClass(typeof(ActionClass))]
    public partial interface Action : IAction { }

    public partial class ActionClass : ConfigView, IAction, Action
    {
        public ActionClass() : base("Action") { }
        internal ActionClass(XmlElement e) : base(e) { }
        public int ActionType { get { return GetInt("ActionType"); } set { SetInt("ActionType", value); } }
        public int Alert { get { return GetInt("Alert"); } set { SetInt("Alert", value); } }
        public object ReplacementText { get { return GetString("ReplacementText"); } set { SetString("ReplacementText", Convert.ToString(value, CultureInfo.InvariantCulture)); } }
        public object AppliesToArray { get { return GetArray("AppliesTo", e => new UserInfoClass(e)); } set { SetArray("AppliesTo", value); } }
        public int CheckSenderOrRecipient { get { return GetInt("CheckSenderOrRecipient"); } set { SetInt("CheckSenderOrRecipient", value); } }
    }

    public partial interface IDisclaimerAction
    {
        object AppliesToArray { get; set; }
        int CheckSenderOrRecipient { get; set; }
        /// <summary>True: add the disclaimer.</summary>
        bool Type { get; set; }
        /// <summary>The disclaimer as HTML (a string).</summary>
        object HTMLVersion { get; set; }
        /// <summary>The disclaimer as plain text (a string).</summary>
        object TextVersion { get; set; }
        /// <summary>Where it goes (an int): 0 at the end of the message, 1 at the top.</summary>
        object Location { get; set; }
    }

    [CoClass(typeof(DisclaimerActionClass))]
    public partial interface DisclaimerAction : IDisclaimerAction { }

    public partial class DisclaimerActionClass : ConfigView, IDisclaimerAction, DisclaimerAction
    {
        public DisclaimerActionClass() : base("DisclaimerAction") { }
        internal DisclaimerActionClass(XmlElement e) : base(e) { }
        public object AppliesToArray { get { return GetArray("AppliesTo", e => new UserInfoClass(e)); } set { SetArray("AppliesTo", value); } }
        public int CheckSenderOrRecipient { get { return GetInt("CheckSenderOrRecipient"); } set { SetInt("CheckSenderOrRecipient", value); } }
        public bool Type { get { return GetBool("Type"); } set { SetBool("Type", value); } }
        public object HTMLVersion { get { return GetString("HTMLVersion"); } set { SetString("HTMLVersion", Convert.ToString(value, CultureInfo.InvariantCulture)); } }
        public object TextVersion { get { return GetString("TextVersion"); } set { SetString("TextVersion", Convert.ToString(value, CultureInfo.InvariantCulture)); } }
        public object Location { get { return GetInt("Location"); } set { SetInt("Location", Convert.ToInt32(value, CultureInfo.InvariantCulture)); } }
    }
}
