/*
 * Serves WCF calls from an application server that registers or unregisters this product instance,
 * and keeps that registration under a per-cluster registry key. The constructor opens or creates
 * the IMC subkey, loads or creates the instance GUID and port, and, when service locators are
 * stored, reloads the certificates and decrypts the private key into a usable certificate.
 * Register checks the caller, generates a new self-signed key pair, writes locators and
 * certificates to the registry, then replaces the cached fields; Unregister deletes those values
 * and clears the fields. GetDasboardServiceLocation uses the cached locators and certificates to
 * query for a dashboard address, then caches and persists it. Every public method but the
 * constructor locks on the single shared instance.
 */
#region Header Information

using System;
using System.ServiceModel;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using static Evtenia.Utils.Trace;
using Evtenia.Utils.Certificate;
using Evtenia.IMC;
using Evtenia.IMC.Registration;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using Evtenia.IMC.ServiceLocatorWebService;
using System.ServiceModel.Security;
using System.Security.Authentication;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.AccountManagement;

namespace Evtenia.Utils.IMC
{
    /// <summary>
    /// Single instance mode means one object answers every client, so the fields below are state
    /// shared by all calls, and the lock(this) in each method serializes them; exception details
    /// are included in faults sent back to callers.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class RegistrationWebSvc : IRegistration
    {
        /// <summary>
        /// Builds the registry path used by the constructor, GetDasboardServiceLocation, Register
        /// and Unregister.
        /// </summary>
        string m_computerClusterName;
        /// <summary>
        /// Set once by the constructor and never changed by Register or Unregister, so the product
        /// identity survives re-registration.
        /// </summary>
        Guid m_PMGuid;
        String m_Port;

        /// <summary>
        /// Certificate without a private key, written by Register; null while unregistered.
        /// </summary>
        X509Certificate2 m_pmPublicKeyCert;
        /// <summary>
        /// Same certificate with its private key attached; GetDasboardServiceLocation presents it
        /// as the client credential.
        /// </summary>
        X509Certificate2 m_pmPrivateKeyCert;
        /// <summary>
        /// A non-null, non-empty array is what makes IsRegistered return true and what makes the
        /// constructor load the other registration values.
        /// </summary>
        string[] m_serviceLocators;
        /// <summary>
        /// Cached dashboard address; null or empty means GetDasboardServiceLocation must query the
        /// service locators.
        /// </summary>
        string m_dashboardSvcLocation;
        /// <summary>
        /// Server certificates from service locators are accepted only when their thumbprint equals
        /// this certificate's.
        /// </summary>
        X509Certificate2 m_appServerPublicKeyCert;

        /// <summary>
        /// Runs without the lock; any exception is logged and rethrown, so a failed registry read
        /// stops the service object from being constructed.
        /// </summary>
        public RegistrationWebSvc(string computerClusterName)
        {
            using (new LogFuncScope())
            {
                try
                {
                    m_computerClusterName = computerClusterName;

                    // The cluster name becomes a subkey of the fixed base path, e.g. cluster
                    // "Alpha" gives the base path followed by "\Alpha".
                    string computerClusterRegKey = String.Format("{0}\\{1}", "SOFTWARE\\Evtenia\\MMEx", computerClusterName);

                    // Opened writable because the IMC subkey is created beneath it.
                    RegistryKey imcParent = Registry.LocalMachine.OpenSubKey(computerClusterRegKey, true);
                    Trace.LogInf(String.Format("Opened registry key {0} successfully", computerClusterRegKey));

                    // Create a RegistrySecurity object that grants the service user limited rights
                    // and the local administrators full control.
                    RegistrySecurity imcRegKeySecurity = new RegistrySecurity();

                    // Mono can't map NT accounts to SIDs: there the key keeps the access of Mono's registry.
                    if (!MonoRuntime.IsMono)
                    {
                        // The service account gets read, write and create/enumerate rights on
                        // values and subkeys, but no delete or permission-change rights;
                        // ContainerInherit passes the rule down to subkeys.
                        RegistryAccessRule rule = new RegistryAccessRule(new NTAccount(@"EvteniaPureMessage"),
                            RegistryRights.QueryValues |
                            RegistryRights.SetValue |
                            RegistryRights.CreateSubKey |
                            RegistryRights.EnumerateSubKeys |
                            RegistryRights.Notify |
                            RegistryRights.ReadPermissions,
                            InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
                        imcRegKeySecurity.AddAccessRule(rule);
                        Trace.LogInf("Service user registry access rule created successfully");

                        // The built-in Administrators group gets full control and is also made the
                        // owner of the key.
                        SecurityIdentifier administratorsIdentity = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, new SecurityIdentifier(WellKnownSidType.LocalSid, null));
                        rule = new RegistryAccessRule(administratorsIdentity, RegistryRights.FullControl,
                    InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
                        imcRegKeySecurity.AddAccessRule(rule);
                        imcRegKeySecurity.SetOwner(administratorsIdentity);
                        Trace.LogInf("Local administrators registry access rule created successfully");
                    }

                    RegistryKey imcRegKey = null;

                    // Opens the subkey if present, otherwise creates it with the security built
                    // above; ReadWriteSubTree lets the handle read and write without further
                    // access checks.
                    imcRegKey = imcParent.CreateSubKey("IMC", RegistryKeyPermissionCheck.ReadWriteSubTree, imcRegKeySecurity);
                    imcParent.Close();
                    Trace.LogInf(String.Format("Opened/created MMEx\\xxx\\IMC registry key successfully"));

                    //
                    // Get or create the product GUID against which the application server instance is registered. This is created once
                    // and remains the same thereafter.
                    //
                    byte[] buff = (byte[])imcRegKey.GetValue("PMInstanceGuid");
                    // Null only when no GUID has been stored yet, i.e. on the first construction
                    // for this cluster.
                    if (buff != null)
                    {
                        // Guid(byte[]) needs exactly 16 bytes; the value written by ToByteArray
                        // below is 16 bytes, so it round-trips to the same GUID.
                        m_PMGuid = new Guid(buff);
                        Trace.LogInf(string.Format("Product GUID {0} already exists in the registry", m_PMGuid.ToString()));
                    }
                    else
                    {
                        m_PMGuid = Guid.NewGuid();
                        imcRegKey.SetValue("PMInstanceGuid", m_PMGuid.ToByteArray(), RegistryValueKind.Binary);
                        // Flushed right away so the new identity is on disk before anything else
                        // can fail.
                        imcRegKey.Flush();
                        Trace.LogInf(String.Format("New product GUID {0} created and saved to registry", m_PMGuid.ToString()));
                    }

                    //
                    // Get the port that the registration web service is listening on.
                    //
                    m_Port = (string)imcRegKey.GetValue("PMRegWebSvcPort");
                    // Read as a string; once a value exists it always wins over the default below.
                    if (m_Port != null)
                    {
                        Trace.LogInf(string.Format("Registration web service port {0} already exists in the registry", m_Port.ToString()));
                    }
                    else
                    {
                        // Only used when the value is absent, and then written back so later
                        // starts read the same port.
                        m_Port = "8081";
                        imcRegKey.SetValue("PMRegWebSvcPort", m_Port, RegistryValueKind.String);
                        imcRegKey.Flush();
                        Trace.LogInf(String.Format("Default registration web service port {0} saved to registry", m_Port.ToString()));
                    }

                    // A MultiString value comes back as string[]; missing or empty means this
                    // instance is not registered.
                    m_serviceLocators = (string[])imcRegKey.GetValue("AppServerServiceLocators");
                    // In that case no certificate or key is read, and those fields stay null.
                    if (m_serviceLocators == null || m_serviceLocators.Length == 0)
                    {
                        Trace.LogInf("No service locators are registered");
                    }
                    else
                    {
                        Trace.LogInf(String.Format("Service locators: {0}", m_serviceLocators));
                        // May be null or the empty string that Register writes;
                        // GetDasboardServiceLocation treats both as not cached.
                        m_dashboardSvcLocation = (string)imcRegKey.GetValue("IMCDashboardSvcLocation");
                        Trace.LogInf(String.Format("Dashboard service location {0}", m_dashboardSvcLocation != null ? m_dashboardSvcLocation : "null"));

                        // The raw certificate bytes written by Register are turned back into
                        // certificate objects.
                        m_appServerPublicKeyCert = new X509Certificate2((byte[])imcRegKey.GetValue("AppServerPublicKeyCert"));
                        Trace.LogInf("App server public key certificate read from registry successfully");
                        
                        m_pmPublicKeyCert = new X509Certificate2((byte[])imcRegKey.GetValue("PMPublicKeyCert"));
                        Trace.LogInf("Product public key certificate read from registry successfully");

                        // Saved encrypted for this account (a registration saved before as plain text is still read).
                        object savedPrivKey = imcRegKey.GetValue("PMPrivateKey");
                        // A string value is taken as the key XML itself; a byte array is
                        // unprotected with CurrentUser scope and decoded as UTF-8, so it must be
                        // read under the same account that ran Register.
                        string pmPrivKey = savedPrivKey as string ?? System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect((byte[])savedPrivKey, null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                        Trace.LogInf("Product private key read from registry successfully");

                        // Restore the key into the public key cert. This is done because X509Certificate2.PrivateKey is not serializable.
                        System.Security.Cryptography.AsymmetricAlgorithm key = System.Security.Cryptography.AsymmetricAlgorithm.Create();
                        // Expects the XML with private parameters that Register produces with
                        // ToXmlString(true).
                        key.FromXmlString(pmPrivKey);
                        if (MonoRuntime.IsMono)
                        {
                            // Under Mono the certificate-plus-key object comes from
                            // ManagedCryptContext instead of setting PrivateKey.
                            m_pmPrivateKeyCert = ManagedCryptContext.CertificateWithKey(m_pmPublicKeyCert.GetRawCertData(), key);
                        }
                        else
                        {
                            // A fresh certificate from the raw bytes receives the key, so
                            // m_pmPublicKeyCert itself stays without a private key.
                            m_pmPrivateKeyCert = new X509Certificate2(m_pmPublicKeyCert.GetRawCertData());
                            m_pmPrivateKeyCert.PrivateKey = key;
                        }
                        Trace.LogInf("Product private key certificate restored successfully");
                    }

                    imcRegKey.Close();
                }
                catch (Exception exception)
                {
                    Trace.LogException(exception);
                    // Plain throw keeps the original exception and stack for the caller after
                    // logging.
                    throw;
                }
            }
        }

        public Guid GetPMInstanceGuid()
        {
            using (new LogFuncScope())
            {
                // Taking the lock means readers see the fields either before or after a Register
                // or Unregister call, not halfway through one.
                lock (this)
                {
                    return m_PMGuid;
                }
            }
        }

        public string GetPort()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    return m_Port;
                }
            }
        }

        public bool IsRegistered()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    // Same test the constructor uses to decide whether registration values exist.
                    return m_serviceLocators != null && m_serviceLocators.Length > 0;
                }
            }
        }

        public string[] GetServiceLocators()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    // Returns the cached array itself, so callers see the same object the service
                    // holds.
                    return m_serviceLocators;
                }
            }
        }

        public X509Certificate2 GetAppServerPublicKeyCertificate()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    return m_appServerPublicKeyCert;
                }
            }
        }

        public X509Certificate2 GetPMPublicKeyCertificate()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    return m_pmPublicKeyCert;
                }
            }
        }

        public X509Certificate2 GetPMPrivateKeyCertificate()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    // Null until registered, and again after Unregister.
                    return m_pmPrivateKeyCert;
                }
            }
        }

        /// <summary>
        /// Holds the lock through every network call below, so other calls to this service wait
        /// until the lookup finishes or fails.
        /// </summary>
        public string GetDasboardServiceLocation()
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    //
                    // If this plugin crashes or is forceably killed, the dashboard service location will still be present
                    // in the registry. In this case, the below if statement will return the service location that isn't really valid anymore.
                    // This will cause a connection error when talking with the remote dashboard service. That's ok -- we expect all external
                    // plugins to run on a regular basis to periodically renew their service locations.
                    //
                    if (m_dashboardSvcLocation != null && m_dashboardSvcLocation.Length > 0)
                    {
                        // A cached address is returned with no network call, even if it no longer
                        // answers.
                        return m_dashboardSvcLocation;
                    }

                    // First, contact each service locator listed until we find one that returns a non-empty dashboard service location
                    foreach (string serviceLocator in m_serviceLocators)
                    {
                        // Each locator is tried in order; any failure is logged and the loop moves
                        // to the next one.
                        try
                        {
                            Trace.LogInf(string.Format("Contacting service locator: {0}", serviceLocator));

                            // Message security with certificate credentials; the binding is passed
                            // through MonoRuntime.Http before the client uses it.
                            WSHttpBinding ws = new WSHttpBinding();
                            ws.Security.Message.ClientCredentialType = MessageCredentialType.Certificate;

                            System.Uri uri = new System.Uri(serviceLocator);

                            //
                            // Create endpoint identity by specifying a hard-coded DNS name that must match the name in the server's cert.
                            // In addition, the server certificate is validated against the app server certificate that we received
                            // during registration, so the service that we are actually talking to is the one that was registered.
                            //
                            EndpointIdentity identity = EndpointIdentity.CreateDnsIdentity("EvteniaManagementConsoleFrontEnd");

                            // The server's certificate must carry the DNS name given above, and
                            // the address is the locator URI from registration.
                            ServiceLocatorClient client = new ServiceLocatorClient(MonoRuntime.Http(ws),
                                new EndpointAddress(uri, identity));

                            client.ClientCredentials.ClientCertificate.Certificate = m_pmPrivateKeyCert;

                            client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                            // Custom mode hands the server certificate to
                            // CustomX509CertificateValidator, which rejects any certificate whose
                            // thumbprint differs from the app server certificate.
                            client.ClientCredentials.ServiceCertificate.Authentication.CustomCertificateValidator = new CustomX509CertificateValidator(m_appServerPublicKeyCert);

                            ServiceLocation[] svcLocs;
                            // Close on success; on failure Abort tears the channel down, since
                            // Close on a faulted channel can itself throw, and the exception goes
                            // on to the per-locator catch.
                            try
                            {
                                svcLocs = client.GetServiceLocations("Evtenia.Dashboard.ECSPlugin.IReceiver");
                                client.Close();
                            }
                            catch
                            {
                                client.Abort();
                                throw;
                            }
                            Trace.LogInf(string.Format("Service locator {0} has responded!", serviceLocator));

                            // The first non-empty address wins, e.g. a reply of "" then "x" caches
                            // "x" and ignores anything after it.
                            foreach (ServiceLocation sl in svcLocs)
                            {
                                if (string.IsNullOrEmpty(sl.Address) == false)
                                {
                                    m_dashboardSvcLocation = sl.Address;
                                    break;
                                }
                                else
                                {
                                    Trace.LogWar("Ignoring null or empty service location");
                                }
                            }

                            // Stops asking further locators once an address is cached; otherwise
                            // the next locator is tried.
                            if (string.IsNullOrEmpty(m_dashboardSvcLocation) == false)
                            {
                                break;
                            }
                        }
                        catch (Exception exception)
                        {
                            Trace.LogWar(String.Format("Ignoring exception while trying to contact service locator: {0}", serviceLocator));
                            Trace.LogException(exception);
                            if (exception.InnerException != null)
                            {
                                // The inner exception usually holds the transport or security
                                // cause of a WCF failure, so it is logged as well.
                                Trace.LogException(exception.InnerException);
                            }
                        }
                    }

                    // Reached when every locator failed or returned only empty addresses.
                    if (String.IsNullOrEmpty(m_dashboardSvcLocation) == true)
                    {
                        throw new Exception("Dashboard service location not returned by any service locator");
                    }

                    Trace.LogInf(string.Format("Got dashboard service location: {0}", m_dashboardSvcLocation));

                    //
                    // Now that we got a non-empty service location back, save it to the registry so that the next time this plugin is initialized (in case 
                    // the plugin is restarted during idle-timeout, etc.), the registration (and hence the service locator) lookups can be skipped.
                    //
                    string computerClusterRegKey = String.Format("{0}\\{1}\\{2}", "SOFTWARE\\Evtenia\\MMEx", m_computerClusterName, "IMC");

                    // The same IMC key the constructor reads, so after a restart the cached
                    // address is loaded and no locator is queried.
                    RegistryKey imcRegKey = Registry.LocalMachine.OpenSubKey(computerClusterRegKey, true);
                    Trace.LogInf(string.Format("Opened registry key {0} successfully", computerClusterRegKey));

                    imcRegKey.SetValue("IMCDashboardSvcLocation", m_dashboardSvcLocation, RegistryValueKind.String);
                    imcRegKey.Close();

                    return m_dashboardSvcLocation;
                }
            }
        }

        /// <summary>
        /// Returns normally only for an authenticated, named invoker in the administrators role or,
        /// on a domain machine, a direct member of the same-named domain group; every failure
        /// surfaces as a SecurityException.
        /// </summary>
        void ValidateInvokerPermissions()
        {
            try
            {
                if (MonoRuntime.IsMono)
                {
                    // Under Mono the thread principal is replaced with
                    // MonoRuntime.LoopbackInvoker() before any check reads it.
                    Thread.CurrentPrincipal = MonoRuntime.LoopbackInvoker();
                }

                if (Thread.CurrentPrincipal.Identity.IsAuthenticated == false)
                {
                    throw new System.Security.SecurityException("Invoker is not authenticated");
                }

                if (string.IsNullOrEmpty(Thread.CurrentPrincipal.Identity.Name))
                {
                    throw new System.Security.SecurityException("Invoker identity name not available");
                }

                Trace.LogInf(string.Format("Invoker is [{0}]", Thread.CurrentPrincipal.Identity.Name));
                // Logs both the calling identity and the process's own Windows identity, which can
                // differ.
                Trace.LogInf(string.Format("Thread running as [{0}]", WindowsIdentity.GetCurrent().Name));

                // Does the caller have administrator privileges?
                if (Thread.CurrentPrincipal.IsInRole("Evtenia PureMessage Administrators") == false)
                {
                    // Attempt to lookup the group in case of a domain machine
                    bool bMember = false;
                    // Stays null on a workgroup machine, which then skips the domain lookup.
                    Domain domain = null;

                    try
                    {
                        domain = Domain.GetComputerDomain();
                        Trace.LogInf("Machine in a domain");
                    }
                    catch (Exception e) when (e is ActiveDirectoryObjectNotFoundException || MonoRuntime.IsMono && e is NotImplementedException)
                    {
                        // ActiveDirectoryObjectNotFoundException means the machine is not in a
                        // domain; under Mono, NotImplementedException is treated the same way, and
                        // any other exception reaches the outer catch.
                        Trace.LogInf("Machine in a workgroup");
                    }

                    // With no domain, bMember stays false, so a caller who failed the role check
                    // is refused.
                    if (domain != null)
                    {
                        Trace.LogInf("Looking up group in domain");
                        using (PrincipalContext pc = new PrincipalContext(ContextType.Domain, domain.Name))
                        {
                            // Looks the group up by name in the computer's domain; null when no
                            // such group exists.
                            using (GroupPrincipal gp = GroupPrincipal.FindByIdentity(pc, "Evtenia PureMessage Administrators"))
                            {
                                if (gp != null)
                                {
                                    Trace.LogInf("Group found");
                                    // The invoker must be a WindowsIdentity; any other identity
                                    // type throws here and is turned into a SecurityException
                                    // below.
                                    SecurityIdentifier invokerSid = ((WindowsIdentity)Thread.CurrentPrincipal.Identity).User;
                                    // GetMembers() lists direct members only, so membership gained
                                    // through a nested group does not match here.
                                    foreach (Principal p in gp.GetMembers())
                                    {
                                        Trace.LogInf(String.Format("Comparing sids {0} vs {1} == {2}", p.Sid.Value, invokerSid.Value,
                                            p.Sid.CompareTo(invokerSid)));

                                        // CompareTo returns zero when the member SID equals the
                                        // invoker's SID.
                                        if (p.Sid.CompareTo(invokerSid) == 0)
                                        {
                                            Trace.LogInf("User is member of group");
                                            bMember = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    Trace.LogInf("Group not found");
                                }
                            }
                        }
                    }

                    if (bMember == false)
                    { 
                        Trace.LogInf("User is not a member of group");
                        throw new System.Security.SecurityException("Invoker is not member of the product administrators security group");
                    }
                }
                Trace.LogInf("Invoker permissions verified successfully");
            }
            catch (System.Security.SecurityException)
            {
                // Rethrown unchanged so the specific denial message is kept.
                throw;
            }
            catch (Exception ex)
            {
                // Any other error (directory lookup, cast) becomes a SecurityException carrying
                // only its message.
                throw new System.Security.SecurityException(ex.Message);
            }
        }

        public ProductDetails Register(ServerDetails serverInformation)
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    try
                    {
                        // Runs first, so a refused caller changes neither the registry nor the
                        // cached fields.
                        ValidateInvokerPermissions();

                        byte[] appServerPubKeyCert = serverInformation.PublicKey.PublicKeyCertificate;
                        Trace.LogInf("Got app server public key certificate");

                        string[] serviceLocators = serverInformation.serviceLocators;

                        // Create a new product instance public key/private key pair
                        X509Certificate2 pmPrivateKeyCert = null;

                        CryptContextFactory ccf = new CryptContextFactory();
                        // The key pair is generated in the named key container, and the
                        // self-signed certificate is built with that key, so pmPrivateKeyCert
                        // carries the private key.
                        using (ICryptContext ctx = ccf.CreateCryptContext("GroupwareKeyContainer"))
                        {
                            ctx.CryptGenKey();
                            X500DistinguishedName subject = new X500DistinguishedName("cn=GroupwareCertificate-XXXXXX");
                            pmPrivateKeyCert = ctx.CertCreateSelfSignCertificateWithoutUsingStore(subject);
                        }
                        // Rebuilding from the raw bytes yields a copy without the private key,
                        // which is what goes back to the caller and into the registry.
                        X509Certificate2 pmPublicKeyCert = new X509Certificate2(pmPrivateKeyCert.GetRawCertData());
                        Trace.LogInf("Created product public and private key certificates");

                        X509PublicKeyCertificate pmPubX509Data = new X509PublicKeyCertificate();
                        pmPubX509Data.PublicKeyCertificate = pmPublicKeyCert.GetRawCertData();

                        // The version reported is that of the executing assembly.
                        Version appVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                        Trace.LogInf(string.Format("ProductInternalVersion={0}", appVer));

                        ProductDetails pd = new ProductDetails();
                        pd.Version = appVer;
                        pd.PublicKey = pmPubX509Data;
                        // The GUID from the constructor, so repeated registrations report the same
                        // identity.
                        pd.ProductIdentity = m_PMGuid;
                        pd.ProductType = "PME";
                        Trace.LogInf("Prepared product details return value successfully");

                        // Save registration information to registry
                        string computerClusterRegKey = String.Format("{0}\\{1}\\{2}", "SOFTWARE\\Evtenia\\MMEx", m_computerClusterName, "IMC");

                        // The IMC subkey already exists because the constructor created it.
                        RegistryKey imcRegKey = Registry.LocalMachine.OpenSubKey(computerClusterRegKey, true);
                        Trace.LogInf(string.Format("Opened registry key {0} successfully", computerClusterRegKey));

                        imcRegKey.SetValue("AppServerServiceLocators", serviceLocators, RegistryValueKind.MultiString);
                        // Writing an empty string clears any cached dashboard address, so the next
                        // GetDasboardServiceLocation queries the new locators.
                        imcRegKey.SetValue("IMCDashboardSvcLocation", "", RegistryValueKind.String);
                        imcRegKey.SetValue("AppServerPublicKeyCert", appServerPubKeyCert, RegistryValueKind.Binary);
                        imcRegKey.SetValue("PMPublicKeyCert", pmPublicKeyCert.GetRawCertData(), RegistryValueKind.Binary);
                        // The private key is written as XML with private parameters, UTF-8 encoded
                        // and protected with CurrentUser scope; the constructor reverses these
                        // steps.
                        imcRegKey.SetValue("PMPrivateKey", System.Security.Cryptography.ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(pmPrivateKeyCert.PrivateKey.ToXmlString(true)), null, System.Security.Cryptography.DataProtectionScope.CurrentUser), RegistryValueKind.Binary);
                        imcRegKey.Close();

                        // Update in-memory copy of cached registration information
                        m_serviceLocators = serviceLocators;
                        // The cached fields change only after every registry write succeeded, so a
                        // failed write leaves the in-memory registration as it was.
                        m_dashboardSvcLocation = null;
                        m_appServerPublicKeyCert = new X509Certificate2(appServerPubKeyCert);
                        m_pmPublicKeyCert = pmPublicKeyCert;
                        m_pmPrivateKeyCert = pmPrivateKeyCert;
                        Trace.LogInf("Registration information stored in registry successfully");

                        return pd;
                    }
                    catch (System.Exception exception)
                    {
                        Trace.LogException(exception);
                        // Every exception, including the SecurityException from the permission
                        // check, reaches the caller as a RegistrationFailedFault carrying only the
                        // message.
                        System.ServiceModel.FaultException<RegistrationFailedFault> fault = new System.ServiceModel.FaultException<RegistrationFailedFault>(new RegistrationFailedFault() { Message = exception.Message }); throw fault;
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the registration values; the instance GUID and port stay, so a later
        /// Register reuses them.
        /// </summary>
        public void Unregister(ServerDetails serverInformation)
        {
            using (new LogFuncScope())
            {
                lock (this)
                {
                    try
                    {
                        ValidateInvokerPermissions();

                        string computerClusterRegKey = String.Format("{0}\\{1}\\{2}", "SOFTWARE\\Evtenia\\MMEx", m_computerClusterName, "IMC");

                        RegistryKey imcRegKey = Registry.LocalMachine.OpenSubKey(computerClusterRegKey, true);
                        Trace.LogInf(string.Format("Opened registry key {0} successfully", computerClusterRegKey));

                        // Passing false means missing values raise no error, so unregistering
                        // twice succeeds.
                        imcRegKey.DeleteValue("AppServerServiceLocators", false);
                        imcRegKey.DeleteValue("IMCDashboardSvcLocation", false);
                        imcRegKey.DeleteValue("AppServerPublicKeyCert", false);
                        imcRegKey.DeleteValue("PMPublicKeyCert", false);
                        imcRegKey.DeleteValue("PMPrivateKey", false);
                        imcRegKey.Close();

                        // Clear in-memory copy of cached registration information
                        m_serviceLocators = null;
                        // With the locators null, IsRegistered returns false until the next
                        // Register.
                        m_dashboardSvcLocation = null;
                        m_appServerPublicKeyCert = null;
                        m_pmPublicKeyCert = null;
                        m_pmPrivateKeyCert = null;
                        Trace.LogInf("Registraton information removed from registry successfully");
                    }
                    catch (Exception exception)
                    {
                        Trace.LogException(exception);
                        // Failures, including a refused caller, are reported the same way as in
                        // Register.
                        System.ServiceModel.FaultException<RegistrationFailedFault> fault = new System.ServiceModel.FaultException<RegistrationFailedFault>(new RegistrationFailedFault() { Message = exception.Message }); throw fault;
                    }
                }
            }
        }
    }
}
#endregion SampleImcHost
