using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Evtenia.IMC.ServiceLocatorWebService;

[GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class ServiceLocatorClient : ClientBase<IServiceLocator>, IServiceLocator
{
	public ServiceLocatorClient()
	{
	}

	public ServiceLocatorClient(string endpointConfigurationName) :
		base(endpointConfigurationName)
	{
	}

	public ServiceLocatorClient(string endpointConfigurationName, string remoteAddress) :
		base(endpointConfigurationName, remoteAddress)
	{
	}

	public ServiceLocatorClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
		base(endpointConfigurationName, remoteAddress)
	{
	}

	public ServiceLocatorClient(Binding binding, EndpointAddress remoteAddress) :
		base(binding, remoteAddress)
	{
	}

	public Evtenia.IMC.ServiceLocatorWebService.ServiceLocation[] GetServiceLocations(string contractType)
	{
		return base.Channel.GetServiceLocations(contractType);
	}
}
