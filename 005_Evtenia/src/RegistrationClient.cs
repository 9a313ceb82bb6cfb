using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceModel.Channels;

[GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class RegistrationClient : ClientBase<IRegistration>, IRegistration
{
	public RegistrationClient()
	{
	}

	public RegistrationClient(string endpointConfigurationName) :
		base(endpointConfigurationName)
	{
	}

	public RegistrationClient(string endpointConfigurationName, string remoteAddress) :
		base(endpointConfigurationName, remoteAddress)
	{
	}

	public RegistrationClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
		base(endpointConfigurationName, remoteAddress)
	{
	}

	public RegistrationClient(Binding binding, EndpointAddress remoteAddress) :
		base(binding, remoteAddress)
	{
	}

	public Evtenia.IMC.Registration.ProductDetails Register(Evtenia.IMC.Registration.ServerDetails serverInformation)
	{
		return base.Channel.Register(serverInformation);
	}

	public void Unregister(Evtenia.IMC.Registration.ServerDetails serverInformation)
	{
		base.Channel.Unregister(serverInformation);
	}
}
