namespace Evtenia.IMC.Registration
{
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ServerDetails", Namespace = "http://www.evtenia.com/Registration/2009/08/ServerDetails")]
    public class ServerDetails : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private Evtenia.IMC.Registration.X509PublicKeyCertificate PublicKeyField;

        private string[] serviceLocatorsField;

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
        public Evtenia.IMC.Registration.X509PublicKeyCertificate PublicKey
        {
            get
            {
                return this.PublicKeyField;
            }
            set
            {
                this.PublicKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] serviceLocators
        {
            get
            {
                return this.serviceLocatorsField;
            }
            set
            {
                this.serviceLocatorsField = value;
            }
        }
    }
}
