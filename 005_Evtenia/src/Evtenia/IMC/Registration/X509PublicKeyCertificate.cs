namespace Evtenia.IMC.Registration
{
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "X509PublicKeyCertificate", Namespace = "http://schemas.datacontract.org/2004/07/Evtenia.IMC.Registration")]
    public class X509PublicKeyCertificate : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private byte[] PublicKeyCertificateField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PublicKeyCertificate
        {
            get
            {
                return this.PublicKeyCertificateField;
            }
            set
            {
                this.PublicKeyCertificateField = value;
            }
        }
    }
}
