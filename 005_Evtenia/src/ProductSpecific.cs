/// <summary>
/// Holds product-wide constants: the root and IMC registry key paths with the value names read
/// under them, a service account and group name, and a web service address format taking host {0}
/// and port {1}, with a default port string. It also holds a product type code, an error code kept
/// as a negative int through an unchecked cast, three GUID strings without braces and a debug
/// registry key path. Several of these duplicate strings and values in SavexDefs. As consts they
/// are copied into calling code at compile time, so a change takes effect only where callers are
/// rebuilt.
/// </summary>
public static class ProductSpecific
{

    public const string PRODUCT_ROOT_REGKEY = @"SOFTWARE\Evtenia\MMEx";

    public const string PRODUCT_IMC_REGISTRY_KEY = "IMC";

    public const string PRODUCT_IMC_PM_INSTANCE_GUID = "PMInstanceGuid";
    public const string PRODUCT_IMC_REG_WEBSVC_PORT_VALUE = "PMRegWebSvcPort";
    public const string PRODUCT_IMC_PM_PUBLIC_KEY_CERT_VALUE = "PMPublicKeyCert";
    public const string PRODUCT_IMC_PM_PRIVATE_KEY_VALUE = "PMPrivateKey";
    public const string PRODUCT_IMC_DASHBOARD_SVC_LOCATION_VALUE = "IMCDashboardSvcLocation";
    public const string PRODUCT_IMC_SERVICELOCATORS_VALUE = "AppServerServiceLocators";
    public const string PRODUCT_IMC_APP_SERVER_PUBLIC_KEY_CERT_VALUE = "AppServerPublicKeyCert";

    public const string PRODUCT_SERVICE_USER = @"EvteniaPureMessage";
    public const string PRODUCT_ADMINISTRATOR_GROUP = @"Evtenia PureMessage Administrators";

    public const string PRODUCT_IMC_REG_WEBSVC_URL = "http://{0}:{1}/PME/Registration/2009/08/WC";
    public const string PRODUCT_IMC_REG_WEBSVC_PORT_DEFAULT_VALUE = "8081";
    public const string PRODUCT_IMC_PM_PRODUCT_TYPE = "PME";

    public const int PRODUCT_IMC_E_IMCNOTRECOVERED = unchecked((int)0x80040301);

    public const string PRODUCT_CLSID_IMCManager = "A3F503C5-283C-49c2-8FB8-7AA83C452B80";
    public const string PRODUCT_IID_IIMCManager = "923618F1-0891-4697-AF85-8FF344523983";
    public const string PRODUCT_TYPELIB_ID = "E4DC9107-DB27-425e-A309-5584B48DE9FF";

    public const string IC_DEBUG_REGKEY = @"SOFTWARE\Evtenia\PMDebugLogs\IMCManager";
}
