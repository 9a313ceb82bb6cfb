// Stand-in for the remote management server: it registers with the product's registration web service (Register/Unregister
// with its own certificate and its service locator's address), hosts the service locator and the dashboard receiver at
// localhost addresses (Mono listens on every address of the port), and prints what it receives. It speaks
// BasicHttpBinding, which is what the product uses under Mono.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Evtenia.IMC.Dashboard.ECSPlugin;
using Evtenia.IMC.Registration;
using Evtenia.IMC.ServiceLocatorWebService;
using Evtenia.Utils.Certificate;

namespace ManagementServer
{
    public class ManagementServer : IDisposable
    {
        public const string ReceiverContract = "Evtenia.Dashboard.ECSPlugin.IReceiver";

        private readonly int m_port;
        private readonly X509Certificate2 m_certificate;
        private readonly List<string> m_received = new List<string>();
        private ServiceHost m_locatorHost;
        private ServiceHost m_receiverHost;

        public ManagementServer(int port)
        {
            m_port = port;
            using (ICryptContext ctx = new CryptContextFactory().CreateCryptContext("ManagementServerKeyContainer"))
            {
                ctx.CryptGenKey();
                m_certificate = ctx.CertCreateSelfSignCertificateWithoutUsingStore(new X500DistinguishedName("cn=EvteniaManagementConsoleFrontEnd"));
            }
        }

        public event Action<string> Output = delegate { };

        public string ServiceLocatorAddress { get { return string.Format("http://localhost:{0}/ServiceLocator", m_port); } }
        public string ReceiverAddress { get { return string.Format("http://localhost:{0}/Dashboard", m_port); } }
        public X509Certificate2 Certificate { get { return m_certificate; } }

        /// <summary>Dashboard messages received so far.</summary>
        public string[] Received { get { lock (m_received) { return m_received.ToArray(); } } }

        public void Start()
        {
            m_locatorHost = new ServiceHost(new Locator(this), new Uri(ServiceLocatorAddress));
            m_locatorHost.AddServiceEndpoint(typeof(IServiceLocator), new BasicHttpBinding(), "");
            m_locatorHost.Open();
            m_receiverHost = new ServiceHost(new Receiver(this), new Uri(ReceiverAddress));
            m_receiverHost.AddServiceEndpoint(typeof(IReceiver), new BasicHttpBinding(), "");
            m_receiverHost.Open();
            Output(string.Format("Service locator at {0}, dashboard receiver at {1}", ServiceLocatorAddress, ReceiverAddress));
        }

        public void Stop()
        {
            foreach (ServiceHost host in new ServiceHost[] { m_locatorHost, m_receiverHost })
            {
                if (host != null)
                {
                    try { host.Close(); } catch (Exception) { host.Abort(); }
                }
            }
            m_locatorHost = m_receiverHost = null;
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>Registers with the product's registration web service at productUrl.</summary>
        public ProductDetails Register(string productUrl)
        {
            RegistrationClient client = new RegistrationClient(new BasicHttpBinding(), new EndpointAddress(productUrl));
            try
            {
                ProductDetails details = client.Register(Details());
                X509Certificate2 productCertificate = new X509Certificate2(details.PublicKey.PublicKeyCertificate);
                Output(string.Format("Registered product {0} type {1} version {2}, certificate {3} ({4})", details.ProductIdentity,
                    details.ProductType, details.Version, productCertificate.Subject, productCertificate.Thumbprint));
                client.Close();
                return details;
            }
            finally
            {
                client.Abort();
            }
        }

        public void Unregister(string productUrl)
        {
            RegistrationClient client = new RegistrationClient(new BasicHttpBinding(), new EndpointAddress(productUrl));
            try
            {
                client.Unregister(Details());
                Output("Unregistered");
                client.Close();
            }
            finally
            {
                client.Abort();
            }
        }

        private ServerDetails Details()
        {
            ServerDetails details = new ServerDetails();
            details.PublicKey = new X509PublicKeyCertificate();
            details.PublicKey.PublicKeyCertificate = m_certificate.GetRawCertData();
            details.serviceLocators = new string[] { ServiceLocatorAddress };
            return details;
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class Locator : IServiceLocator
        {
            private readonly ManagementServer m_server;

            public Locator(ManagementServer server)
            {
                m_server = server;
            }

            public ServiceLocation[] GetServiceLocations(string contractType)
            {
                m_server.Output(string.Format("Service locator asked for {0}", contractType));
                if (contractType != ReceiverContract)
                {
                    return new ServiceLocation[0];
                }
                ServiceLocation location = new ServiceLocation();
                location.Address = m_server.ReceiverAddress;
                location.ContractType = contractType;
                location.Protocol = "http";
                return new ServiceLocation[] { location };
            }
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class Receiver : IReceiver
        {
            private readonly ManagementServer m_server;

            public Receiver(ManagementServer server)
            {
                m_server = server;
            }

            public void SendTransmission(string transmissionXML)
            {
                lock (m_server.m_received)
                {
                    m_server.m_received.Add(transmissionXML);
                }
                m_server.Output("Dashboard message received: " + transmissionXML);
            }
        }
    }
}
