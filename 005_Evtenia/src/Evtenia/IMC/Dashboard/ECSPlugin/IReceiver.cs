namespace Evtenia.IMC.Dashboard.ECSPlugin {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.evtenia.com/dashboard/endpointcommunicator", ConfigurationName="IReceiver")]
    public interface IReceiver {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.evtenia.com/dashboard/endpointcommunicator/IReceiver/SendTransmission", ReplyAction="http://www.evtenia.com/dashboard/endpointcommunicator/IReceiver/SendTransmissionRespo" +
            "nse")]
        void SendTransmission(string transmissionXML);
    }
}
