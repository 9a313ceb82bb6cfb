/*
 * Hosts a registration web service on the first free port at or above the port the service
 * reports, and sends dashboard messages to the dashboard receiver service over WSHttp with mutual
 * certificate credentials. OpenRegistration creates m_registrationWebSvc; until then, and after
 * CloseRegistration, the query methods return false or a fixed empty GUID and SendDashboardMessage
 * skips sending. Public methods and the tester's retry all lock on this manager, so they never
 * overlap. After a timeout or communication failure, CImcConnectionTester marks the service
 * unavailable. Its thread then resends the failed message every 10 seconds until one send
 * succeeds, and SendDashboardMessage throws a COMException meanwhile.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel.Selectors;
using Evtenia.Utils.Certificate;
using Evtenia.Utils.IMC;
using Evtenia.Utils;
using Evtenia.IMC.Dashboard.ECSPlugin;
using Evtenia.IMC.ServiceLocatorWebService;
using Evtenia.IMC.Registration;
using System.Threading;

namespace Evtenia.PureMessage.IMC
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through IIMCManager, and the
    /// fixed Guid keeps its class identity stable for them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A3F503C5-283C-49c2-8FB8-7AA83C452B80")]
    [ComVisible(true)]
    public class IMCManager : IIMCManager
    {
        private ServiceHost m_registrationWebSvcHost;
        /// <summary>
        /// It is null whenever registration is closed, and the public methods test this field to
        /// tell whether registration is open.
        /// </summary>
        private RegistrationWebSvc m_registrationWebSvc;
        private string m_computerClusterName;
        /// <summary>
        /// It is created once per manager, and its background thread starts in the constructor.
        /// </summary>
        private CImcConnectionTester ImcConnectionTester;

        /// Constructor.
        public IMCManager()
        {
            // Passing this lets the tester's thread call ConnectAndSend while holding the same
            // lock as the public methods.
            ImcConnectionTester = new CImcConnectionTester(this);
        }

        public void OpenRegistration(string computerClusterName)
        {
            using (new Trace.LogFuncScope())
            {
                lock (this)
                {
                    try
                    {
                        // Closing first lets a repeated call replace the previous host. The nested
                        // lock is fine because Monitor locks are reentrant.
                        CloseRegistration();

                        m_computerClusterName = computerClusterName;
                        m_registrationWebSvc = new RegistrationWebSvc(computerClusterName);
                        Trace.LogInf("Created registration web service");

                        // Iterate from the specified port number upwards until an available port is found
                        int iPort = int.Parse(m_registrationWebSvc.GetPort());
                        // The probe runs from the reported port up to 65534; a reported port of
                        // 8080 tries 8080, 8081 and so on. A non-numeric port makes int.Parse
                        // throw, and the outer catch handles that.
                        for (; iPort <= 0xFFFE; ++iPort)
                        {
                            try
                            {
                                string strUrl = string.Format("http://{0}:{1}/PME/Registration/2009/08/WC", computerClusterName, iPort);
                                Trace.LogInf("Registration web service URL: " + strUrl);

                                // Hosting the existing object rather than a type sends every
                                // request to the instance whose state IsRegistered and the getters
                                // read.
                                m_registrationWebSvcHost = new ServiceHost(m_registrationWebSvc, new Uri(strUrl));
                                Trace.LogInf("Created registration web service host");

                                WSHttpBinding binding = new WSHttpBinding();
                                // The empty relative address puts the endpoint at the base URL
                                // built above.
                                m_registrationWebSvcHost.AddServiceEndpoint(typeof(IRegistration), MonoRuntime.Http(binding), "");
                                Trace.LogInf("Added service endpoint to registration web service host");

                                m_registrationWebSvcHost.Open();
                                Trace.LogInf("Registration web service started successfully!");

                                break;
                            }
                            catch (Exception e) when (e is AddressAlreadyInUseException || MonoRuntime.IsMono && e is System.Net.Sockets.SocketException)
                            {
                                // Only port-in-use errors (and SocketException on Mono) move on to
                                // the next port; any other exception leaves the loop for the outer
                                // catch.
                                Trace.LogInf(string.Format("Port {0} is busy", iPort));
                            }
                        }

                        // break leaves iPort at most 65534, so 65535 here means every port was
                        // busy.
                        if (iPort > 0xFFFE)
                        {
                            throw new Exception("Registration web service could not be started because no free port was found");
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.LogException(e);
                        // Cleanup leaves the manager in the closed state before the original
                        // exception is rethrown with its stack intact.
                        CloseRegistration();
                        throw;
                    }
                }  // lock
            }  // LogFuncScope
        }  // OpenRegistration()

        /// <summary>
        /// It is safe to call when nothing is open. Errors are logged and swallowed, and the
        /// finally block always resets all three fields to the closed state.
        /// </summary>
        public void CloseRegistration()
        {
            using (new Trace.LogFuncScope())
            {
                lock (this)
                {
                    try
                    {
                        if (m_registrationWebSvcHost != null)
                        {
                            Trace.LogInf("Stopping registration web service host...");
                            // A graceful Close is tried first; if it throws, Abort tears the host
                            // down without waiting.
                            m_registrationWebSvcHost.Close();
                            Trace.LogInf("Registration web service host stopped successfully!");
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.LogWar("Ignoring exception while stopping registration web service host");
                        Trace.LogException(e);
                        try
                        {
                            if (m_registrationWebSvcHost != null)
                            {
                                m_registrationWebSvcHost.Abort();
                            }
                        }
                        catch (Exception e2)
                        {
                            Trace.LogWar("Ignoring exception while aborting registration web service host");
                            Trace.LogException(e2);
                        }
                    }
                    finally
                    {
                        m_registrationWebSvcHost = null;
                        m_registrationWebSvc = null;
                        m_computerClusterName = null;
                    }
                }  // lock
            }  // LogFuncScope
        }

        #region IIMCManager Members

        public void IsIMCRegistered(out bool isRegistered)
        {
            using (new Trace.LogFuncScope())
            {
                lock (this)
                {
                    if (m_registrationWebSvc == null)
                    {
                        isRegistered = false;
                    }
                    else
                    {
                        isRegistered = m_registrationWebSvc.IsRegistered();
                    }
                }  // lock
            }  // LogFuncScope
        }

        public void GetProductInstanceGuid(out string guid)
        {
            using (new Trace.LogFuncScope())
            {
                lock (this)
                {
                    if (m_registrationWebSvc == null)
                    {
                        // When registration is closed, Guid.Empty's string is reported instead of
                        // throwing.
                        guid = Guid.Empty.ToString();
                    }
                    else
                    {
                        guid = m_registrationWebSvc.GetPMInstanceGuid().ToString();
                    }
                }  // lock
            }  // LogFuncScope
        }

        // Sends the specified transmission to the dashboard web service on each app server
        private void ConnectAndSend(string message)
        {
            // It has no lock of its own, because both callers already hold the lock on this
            // manager. It needs m_registrationWebSvc to be set and opens a new client for every
            // message.
            using (new Trace.LogFuncScope())
            {
                ReceiverClient client = null;
                try
                {
                    // Configure the connection to the dashboard service
                    WSHttpBinding binding = new WSHttpBinding();
                    // The client authenticates with the private-key certificate, and the service
                    // is checked against the app server's public key certificate.
                    binding.Security.Message.ClientCredentialType = MessageCredentialType.Certificate;
                    Uri uri = new Uri(m_registrationWebSvc.GetDasboardServiceLocation());
                    // WCF compares this DNS identity with the service's certificate, so it must
                    // match what the dashboard service presents.
                    EndpointIdentity identity = EndpointIdentity.CreateDnsIdentity("EvteniaManagementConsoleFrontEnd");
                    client = new ReceiverClient(MonoRuntime.Http(binding), new EndpointAddress(uri, identity));
                    client.ClientCredentials.ClientCertificate.Certificate = m_registrationWebSvc.GetPMPrivateKeyCertificate();
                    // Custom mode replaces the standard chain check with the validator given on
                    // the next line.
                    client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                    client.ClientCredentials.ServiceCertificate.Authentication.CustomCertificateValidator = new CustomX509CertificateValidator(m_registrationWebSvc.GetAppServerPublicKeyCertificate());
                    Trace.LogInf("Authentication configured, send transmission");
                    client.SendTransmission(message);
                    Trace.LogInf("Message sent to the dashboard web service successfully");
                }
                catch (Exception e)
                {
                    Trace.LogException(e);
                    if (e.InnerException != null)
                    {
                        Trace.LogException(e.InnerException);
                    }
                    // The exception is rethrown unchanged so that SendDashboardMessage can sort
                    // Timeout and Communication exceptions.
                    throw;
                }
                finally
                {
                    // The client is closed even after a failure. A Close error is logged and
                    // swallowed so it does not hide the original exception.
                    if (client != null)
                    {
                        try
                        {
                            client.Close();
                        }
                        catch (Exception e)
                        {
                            Trace.LogWar("Ignoring exception while closing dashboard web service client");
                            Trace.LogException(e);
                        }
                        finally
                        {
                            client = null;
                        }
                    }
                }
            }  // LogFuncScope
        }  // ConnectAndSend()

        /// <summary>
        /// It returns silently when registration is closed or no app server is registered. While
        /// the tester reports the service unavailable, it throws at once without any network
        /// attempt.
        /// </summary>
        public void SendDashboardMessage(string message)
        {
            using (new Trace.LogFuncScope())
            {
                lock (this)
                {
                    if (m_registrationWebSvc == null)
                    {
                        Trace.LogInf("Skip sending dashboard data because registration web service object is null");
                        return;
                    }
                    if (!m_registrationWebSvc.IsRegistered())
                    {
                        Trace.LogInf("Skip sending dashboard data because no app server is registered");
                        return;
                    }

                    // The service stays unavailable until the tester's own retry succeeds, not
                    // until a later call here.
                    if (!ImcConnectionTester.Availability())
                    {
                        Trace.LogInf("Skipping IMC access since connectivity is lost");
                        throw new COMException("An earlier failure to send a message to the IMC has not yet recovered", unchecked((int)0x80040201));
                    }

                    Trace.LogInf("Trying to send message to the dashboard web service...");
                    Trace.LogInf(message);
                    try
                    {
                        try
                        {
                            ConnectAndSend(message);
                            Trace.LogInf("Message sent successfully");
                        }
                        catch (TimeoutException te)
                        {
                            Trace.LogInf("TimeoutException");
                            Trace.LogException(te);
                            // Simple wrap of exception to allow catching further on in the stack
                            throw new ImcDisconnectedException("TimeoutException", te);
                        }
                        catch (CommunicationException ce)
                        {
                            Trace.LogInf("CommunicationException");
                            Trace.LogException(ce);
                            // Simple wrap of exception to allow catching further on in the stack
                            throw new ImcDisconnectedException("CommunicationException", ce);
                        }
                    }
                    catch (ImcDisconnectedException de)
                    {
                        Trace.LogInf("ImcDisconnectedException");
                        Trace.LogException(de);
                        Trace.LogInf("Indicate loss of IMC connection to the tester");
                        // The tester keeps this message as its probe, and resending it after
                        // recovery delivers it to the dashboard.
                        ImcConnectionTester.Fail(message);
                        Trace.LogInf("Re-throw original exception");
                        // The caller sees the original Timeout or Communication exception, not the
                        // wrapper. Other exceptions pass through without marking the service
                        // unavailable.
                        throw de.InnerException;
                    }
                }  // lock
            }  // LogFuncScope
        }  // SendDashboardMessage()
        #endregion

        #region connection tester

        // Keeps track of IMC availability and re-tests the connection in the background after a failure
        private class CImcConnectionTester
        {
            /// <summary>
            /// These are bit flags in m_iStatus; a value of 0 means available and running.
            /// </summary>
            private enum EStatus : int
            {
                eStatus_quit = 1,
                eStatus_unavailable = 2,
            }

            /// <summary>
            /// Both threads change it only through interlocked OR and AND, and read it without a
            /// lock.
            /// </summary>
            private int m_iStatus;
            private IMCManager m_ImcManager;
            private Thread m_Thread;
            /// <summary>
            /// With AutoReset, each Set releases one WaitOne and then resets the event.
            /// </summary>
            private EventWaitHandle m_Event;
            private string m_strMessage;

            public CImcConnectionTester(IMCManager ImcManager)
            {
                using (new Trace.LogFuncScope())
                {
                    m_ImcManager = ImcManager;
                    m_iStatus = 0;
                    Trace.LogInf("Create event");
                    m_Event = new EventWaitHandle(false, EventResetMode.AutoReset);
                    Trace.LogInf("Create thread");
                    m_Thread = new Thread(new ParameterizedThreadStart(ThreadProc));
                    // As a background thread, it does not keep the process alive at exit.
                    m_Thread.IsBackground = true;
                    Trace.LogInf("Start thread");
                    // ThreadProc is static, so the tester passes itself as the thread argument.
                    m_Thread.Start(this);
                    Trace.LogInf("Construction successful");
                }
            }

            public bool Availability()
            {
                using (new Trace.LogFuncScope())
                {
                    // A status of 2 gives 2 & 2 = 2, so the result is unavailable; a status of 0
                    // gives available.
                    bool bAvailable = (m_iStatus & (int)EStatus.eStatus_unavailable) == 0;
                    Trace.LogInf(string.Format("bAvailable={0}", bAvailable));
                    return bAvailable;
                }
            }

            public void Fail(string strMessage)
            {
                using (new Trace.LogFuncScope())
                {
                    Trace.LogInf("Save message for use in re-testing connection");
                    // The message is stored before the bit is set and the event signalled, so a
                    // retry always uses the latest failed message.
                    m_strMessage = strMessage;
                    Trace.LogInf("Enter 'unavailable' status");
                    // OR sets the unavailable bit and leaves the quit bit as it was.
                    SyncUtils.InterlockedOr(ref m_iStatus, (int)EStatus.eStatus_unavailable);
                    Trace.LogInf("Signal thread to test availability");
                    if (!m_Event.Set())
                    {
                        Trace.LogErr("Failed to set event");
                    }
                }
            }

            /// <summary>
            /// The loop runs until the quit bit is set. A signal only makes it work out the wait
            /// again, and a timeout triggers a resend.
            /// </summary>
            private static void ThreadProc(object data)
            {
                using (new Trace.LogFuncScope())
                {
                    CImcConnectionTester tester = (CImcConnectionTester)data;

                    // Message pump
                    while ((tester.m_iStatus & (int)EStatus.eStatus_quit) == 0)
                    {
                        Trace.LogInf("Determine how long to wait");
                        // Status 2 gives a 10000 ms wait; status 0 waits with no time limit until
                        // Fail signals.
                        int iTimeout = (tester.m_iStatus & (int)EStatus.eStatus_unavailable) != 0 ? 10000 : Timeout.Infinite;
                        Trace.LogInf(string.Format("iTimeout={0}", iTimeout));

                        Trace.LogInf("Wait for signal/timeout");
                        // After Fail, this wait returns at once and the next one gets 10 seconds.
                        // Every further Fail restarts that interval.
                        bool bSignalled = tester.m_Event.WaitOne(iTimeout);
                        if (bSignalled)
                        {
                            Trace.LogInf("Signal recieved");
                        }
                        else
                        {
                            Trace.LogInf("Timeout occurred");
                            try
                            {
                                // Locking on the manager keeps the resend from overlapping
                                // SendDashboardMessage, OpenRegistration or CloseRegistration.
                                lock (tester.m_ImcManager)
                                {
                                    tester.m_ImcManager.ConnectAndSend(tester.m_strMessage);
                                }
                                Trace.LogInf("IMC server is now available");
                                Trace.LogInf("Leave 'unavailable' status");
                                // AND with ~2 clears only the unavailable bit; 3 & ~2 gives 1, and
                                // the quit bit stays.
                                SyncUtils.InterlockedAnd(ref tester.m_iStatus, ~(int)EStatus.eStatus_unavailable);
                            }
                            catch (Exception e)
                            {
                                // On failure the unavailable bit stays set, so the next pass waits
                                // another 10 seconds.
                                Trace.LogWar("Still unable to submit to IMC");
                                Trace.LogException(e);
                            }
                        }

                        Trace.LogInf("Thread continues to loop");
                    }

                    Trace.LogInf("Thread loop terminated cleanly");
                }
            }
        }
        #endregion
    }  // class
}  // namespace
