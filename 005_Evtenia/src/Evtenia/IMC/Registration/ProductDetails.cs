namespace Evtenia.IMC.Registration
{
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ProductDetails", Namespace = "http://www.evtenia.com/Registration/2009/08/ProductDetails")]
    public class ProductDetails : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        private System.Guid ProductIdentityField;
        private string ProductTypeField;
        private Evtenia.IMC.Registration.X509PublicKeyCertificate PublicKeyField;
        private System.Version VersionField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProductIdentity
        {
            get { return ProductIdentityField; }
            set { ProductIdentityField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductType
        {
            get { return ProductTypeField; }
            set { ProductTypeField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Evtenia.IMC.Registration.X509PublicKeyCertificate PublicKey
        {
            get { return PublicKeyField; }
            set { PublicKeyField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Version Version
        {
            get { return VersionField; }
            set { VersionField = value; }
        }
    }
}
