/*
 * Exercises an IMCManager against an in-process ManagementServer over loopback, with the Mono
 * registry pointed at a temporary folder that is new for each test run. The static constructor
 * sets that registry path and installs the current user as administrator once for the type. Each
 * test instance then clears the cluster's key, installs the computer entry with a free port,
 * builds the product URL from that port and opens registration. Dispose closes registration and
 * then disposes the server. Tests drive the server's Register, Unregister, Start and Stop, and
 * read the manager's state through IsIMCRegistered, GetProductInstanceGuid, SendDashboardMessage
 * and the values under the cluster's IMC registry key.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using Evtenia.IMC.Registration;
using Evtenia.PureMessage.IMC;
using IMCExample;
using Microsoft.Win32;
using Xunit;

namespace IMC.Tests
{
    // M1 and M2 against the stand-in management server on loopback; the registry is a temporary one.
    public class IMCManagerTests : IDisposable
    {
        /// <summary>
        /// Serves both as the registry subkey under Installer.ProductKey and as the host name in
        /// the product URL.
        /// </summary>
        private const string Cluster = "localhost";

        private readonly string m_productUrl;
        private readonly IMCManager m_manager = new IMCManager();
        private readonly ManagementServer.ManagementServer m_server;

        static IMCManagerTests()
        {
            // Mono reads MONO_REGISTRY_PATH for its registry store, so the static constructor sets
            // it before the first registry access in this type, InstallAdministrator included; the
            // Guid suffix gives every run an empty registry folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "imc-tests-registry-" + Guid.NewGuid().ToString("N")));
            Installer.InstallAdministrator(Environment.UserName);
        }

        public IMCManagerTests()
        {
            // xUnit builds a new instance for every test, but the registry folder set above is
            // shared by all of them, so the cluster subtree is dropped first; passing false means
            // a missing key is not an error.
            Registry.LocalMachine.DeleteSubKeyTree(Installer.ProductKey + "\\" + Cluster, false);
            // This port is for the product's registration endpoint; the server gets its own port
            // from a second FreePort call below.
            int port = FreePort();
            Installer.InstallComputer(Cluster, port.ToString());
            // The URL carries the same port that InstallComputer just wrote, so the server's
            // Register calls at m_productUrl reach the endpoint the manager opens for Cluster.
            m_productUrl = string.Format("http://{0}:{1}/PME/Registration/2009/08/WC", Cluster, port);
            m_server = new ManagementServer.ManagementServer(FreePort());
            // Comes after InstallComputer, so the computer entry for Cluster already exists when
            // registration is opened.
            m_manager.OpenRegistration(Cluster);
        }

        public void Dispose()
        {
            // M1 also calls CloseRegistration itself, so in that test this is the second close on
            // the same manager.
            m_manager.CloseRegistration();
            m_server.Dispose();
        }

        [Fact]
        public void M1_OpenRegistration_ServerRegistersAndUnregisters()
        {
            // The subtree was cleared in the constructor, so a fresh instance starts unregistered.
            Assert.False(Registered());

            ProductDetails details = m_server.Register(m_productUrl);
            string guid;
            // The manager's instance GUID has to equal the product identity that the server
            // received in its registration reply.
            m_manager.GetProductInstanceGuid(out guid);
            Assert.True(Registered());
            Assert.Equal(details.ProductIdentity.ToString(), guid);
            Assert.Equal("PME", details.ProductType);
            // The public key arrives as a certificate blob; loading it into X509Certificate2
            // exposes its subject for the comparison.
            Assert.Equal("CN=GroupwareCertificate-XXXXXX", new System.Security.Cryptography.X509Certificates.X509Certificate2(details.PublicKey.PublicKeyCertificate).Subject);
            using (RegistryKey imc = Registry.LocalMachine.OpenSubKey(Installer.ProductKey + "\\" + Cluster + "\\IMC"))
            {
                // the private key is kept encrypted, not as its plain XML
                Assert.DoesNotContain("<D>", System.Text.Encoding.UTF8.GetString(Assert.IsType<byte[]>(imc.GetValue("PMPrivateKey"))));
            }

            m_server.Unregister(m_productUrl);
            Assert.False(Registered());

            m_manager.CloseRegistration();
            // Once registration is closed, nothing listens at the product URL, so Register fails
            // with EndpointNotFoundException instead of being answered.
            Assert.Throws<EndpointNotFoundException>(() => m_server.Register(m_productUrl));
        }

        [Fact]
        public void M2_SendDashboardMessage_DeliveredThroughServiceLocator()
        {
            m_server.Register(m_productUrl);
            // Register alone does not receive messages; Start brings up the receiver whose address
            // is compared with the registry value below.
            m_server.Start();

            m_manager.SendDashboardMessage("<Dashboard>1</Dashboard>");

            Assert.Equal(new[] { "<Dashboard>1</Dashboard>" }, m_server.Received);
            using (RegistryKey imc = Registry.LocalMachine.OpenSubKey(Installer.ProductKey + "\\" + Cluster + "\\IMC"))
            {
                // The address the manager used for delivery is stored as IMCDashboardSvcLocation
                // under the cluster's IMC key.
                Assert.Equal(m_server.ReceiverAddress, imc.GetValue("IMCDashboardSvcLocation"));
            }
        }

        [Fact]
        public void SendDashboardMessage_ServerDown_ReportsFailureThenRetriesTheMessage()
        {
            m_server.Register(m_productUrl);
            m_server.Start();
            m_manager.SendDashboardMessage("<Dashboard>1</Dashboard>");
            // One message gets through first, so the manager has a working dashboard connection
            // before the server goes down.
            m_server.Stop();

            // The first send after Stop surfaces the communication failure itself.
            Assert.ThrowsAny<CommunicationException>(() => m_manager.SendDashboardMessage("<Dashboard>2</Dashboard>"));
            // The next send is refused at once with a COMException instead of being attempted; the
            // unchecked cast turns the hex literal into the signed Int32 that ErrorCode returns.
            COMException notRecovered = Assert.Throws<COMException>(() => m_manager.SendDashboardMessage("<Dashboard>3</Dashboard>"));
            Assert.Equal(unchecked((int)0x80040201), notRecovered.ErrorCode);

            // After the restart the manager resends message 2 by itself; the loop polls every 200
            // ms, for up to 20 seconds, until two messages have arrived.
            m_server.Start();
            Stopwatch watch = Stopwatch.StartNew();
            while (m_server.Received.Length < 2 && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(200);
            }
            // Message 3 was refused rather than queued, so only 1 and 2 arrive, in their original
            // order.
            Assert.Equal(new[] { "<Dashboard>1</Dashboard>", "<Dashboard>2</Dashboard>" }, m_server.Received);

            // The tester leaves the 'unavailable' state once the retried message's reply is back.
            while (true)
            {
                // Each COMException while the manager is still unavailable is swallowed and the
                // send is retried after 100 ms. The filter measures the same stopwatch, so the 25
                // seconds include the wait above; past that limit the exception escapes and fails
                // the test.
                try
                {
                    m_manager.SendDashboardMessage("<Dashboard>4</Dashboard>");
                    break;
                }
                catch (COMException) when (watch.Elapsed < TimeSpan.FromSeconds(25))
                {
                    Thread.Sleep(100);
                }
            }
            Assert.Equal("<Dashboard>4</Dashboard>", m_server.Received.Last());
        }

        [Fact]
        public void OpenRegistration_ReloadsTheRegistrationFromTheRegistry()
        {
            // Registers and starts the server, records the GUID, then closes the first manager
            // before a second one opens the same cluster.
            m_server.Register(m_productUrl);
            m_server.Start();
            string guid;
            m_manager.GetProductInstanceGuid(out guid);
            m_manager.CloseRegistration();

            // A new manager holds no state in memory, so what it reports here can only come from
            // the registry entries written by the first.
            IMCManager reopened = new IMCManager();
            reopened.OpenRegistration(Cluster);
            try
            {
                bool registered;
                string reloadedGuid;
                reopened.IsIMCRegistered(out registered);
                reopened.GetProductInstanceGuid(out reloadedGuid);
                Assert.True(registered);
                Assert.Equal(guid, reloadedGuid);
                // No new registration takes place, so delivery depends on the dashboard location
                // reloaded from the registry.
                reopened.SendDashboardMessage("<Dashboard>1</Dashboard>");
                Assert.Equal(new[] { "<Dashboard>1</Dashboard>" }, m_server.Received);
            }
            finally
            {
                // Dispose closes only m_manager, so the second manager is closed here, even when
                // an assertion fails.
                reopened.CloseRegistration();
            }
        }

        [Fact]
        public void Register_CallerOutsideTheAdministratorsGroup_IsRefused()
        {
            // The stand-in server runs as the unprivileged user "nobody", who is not in the product administrators group,
            // from a copy in the temporary folder that this user can read wherever the checkout lies.
            string serverExe = new Uri(typeof(ManagementServer.ManagementServer).Assembly.CodeBase).LocalPath;
            // Every run copies into its own folder under the temporary path.
            string copy = Path.Combine(Path.GetTempPath(), "imc-server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            // Copies every top-level file beside the server executable, so its dependencies load
            // from the copy as well.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(serverExe)))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            // a+rX gives everyone read access, plus execute on directories and on files already
            // executable, so the other user can load the copy; the test waits for chmod to finish
            // before starting the server.
            Process.Start("chmod", "-R a+rX \"" + copy + "\"").WaitForExit();
            // The child server gets its own free port and this test's product URL, so its register
            // command targets the manager opened in the constructor.
            ProcessStartInfo start = new ProcessStartInfo("runuser", string.Format("-u nobody -- mono \"{0}\" --port {1} --product {2}",
                Path.Combine(copy, Path.GetFileName(serverExe)), FreePort(), m_productUrl));
            // Redirecting standard streams requires UseShellExecute to be false.
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.WorkingDirectory = Path.GetTempPath();
            using (Process server = Process.Start(start))
            {
                // Closing standard input after the two commands ends the script the server reads.
                server.StandardInput.WriteLine("register");
                server.StandardInput.WriteLine("quit");
                server.StandardInput.Close();
                // Each ReadToEnd returns only when the server closes that stream, so output holds
                // everything written to both.
                string output = server.StandardOutput.ReadToEnd() + server.StandardError.ReadToEnd();
                Assert.True(server.WaitForExit(30000));
                Assert.Contains("register refused: Invoker is not member of the product administrators security group", output);
            }
            Directory.Delete(copy, true);
            // The refused register must leave the manager unregistered.
            Assert.False(Registered());
        }

        /// <summary>
        /// Wraps the out parameter of IsIMCRegistered so assertions can use it inline.
        /// </summary>
        private bool Registered()
        {
            bool registered;
            m_manager.IsIMCRegistered(out registered);
            return registered;
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the OS pick an unused port; the listener is stopped at once
            // so the caller can bind that port afterwards.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
