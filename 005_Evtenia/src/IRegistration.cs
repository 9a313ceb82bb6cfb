[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/Registration/2009/08", ConfigurationName="IRegistration")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IRegistration
{
    
    [System.ServiceModel.FaultContractAttribute(typeof(Evtenia.IMC.Registration.RegistrationFailedFault), Action="http://www.vendor.example/Registration/2009/08/IRegistration/RegisterRegistrationFailedFaultFault", Name="RegistrationFailedFault", Namespace="http://www.vendor.example/Registration/2009/08/RegistrationFailedFault")]
    [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/Registration/2009/08/IRegistration/Register", ReplyAction="http://www.vendor.example/Registration/2009/08/IRegistration/RegisterResponse")]
    Evtenia.IMC.Registration.ProductDetails Register(Evtenia.IMC.Registration.ServerDetails serverInformation);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/Registration/2009/08/IRegistration/Unregister", ReplyAction="http://www.vendor.example/Registration/2009/08/IRegistration/UnregisterResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Evtenia.IMC.Registration.RegistrationFailedFault), Action="http://www.vendor.example/Registration/2009/08/IRegistration/UnregisterRegistrationFailedFaultFault", Name="RegistrationFailedFault", Namespace="http://www.vendor.example/Registration/2009/08/RegistrationFailedFault")]
    void Unregister(Evtenia.IMC.Registration.ServerDetails serverInformation);
}
