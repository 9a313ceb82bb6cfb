namespace Evtenia.IMC.Dashboard.ECSPlugin
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReceiverClient : ClientBase<IReceiver>, IReceiver
    {

        public ReceiverClient()
        {
        }

        public ReceiverClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public ReceiverClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ReceiverClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ReceiverClient(Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public void SendTransmission(string transmissionXML)
        {
            base.Channel.SendTransmission(transmissionXML);
        }
    }
}
