[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/ServiceLocation/2009/09", ConfigurationName="IServiceLocator")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IServiceLocator
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ServiceLocation/2009/09/IServiceLocator/GetServiceLocations", ReplyAction="http://www.vendor.example/ServiceLocation/2009/09/IServiceLocator/GetServiceLocationsResponse")]
    Evtenia.IMC.ServiceLocatorWebService.ServiceLocation[] GetServiceLocations(string contractType);
}
