namespace Evtenia.IMC.ServiceLocatorWebService
{
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ServiceLocation", Namespace = "http://www.evtenia.com/ServiceLocation/2009/09")]
    public class ServiceLocation : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        private string AddressField;
        private string ContractTypeField;
        private string ProtocolField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string Address
        {
            get { return AddressField; }
            set { AddressField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ContractType
        {
            get { return ContractTypeField; }
            set { ContractTypeField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string Protocol
        {
            get { return ProtocolField; }
            set { ProtocolField = value; }
        }
    }
}
