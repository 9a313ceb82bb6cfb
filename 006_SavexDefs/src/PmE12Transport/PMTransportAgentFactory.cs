/*
 * Creates routing agents that all share one lazily built processor, which the factory keeps
 * registered in a running-object table through a handle under the name "SMTP" and a numeric ID.
 * Every AcquireProcessor call runs under a lock and checks the current registration. A missing
 * processor, a handle whose instance string has changed, or a handle that throws when read leads
 * to the old processor being unregistered and a new one being built and registered. Close tears
 * the processor and its registration down.
 */
using MMRotLib;
using Evtenia.Utils; using static Evtenia.Utils.Trace;
using RoutingProcessor;

using System;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;

namespace PmE12Transport
{
    public class PMTransportAgentFactory : RoutingAgentFactory
    {
        /// <summary>
        /// Held as object and cast to ITransportProcessor wherever it is used.
        /// </summary>
        object m_oProcessor;
        
        IMMRotHandle m_MMROTHandle;

        /// <summary>
        /// The instance string returned by registration; a different value read later from the
        /// handle triggers a rebuild.
        /// </summary>
        string m_strROTInstance;

        /// <summary>
        /// Set only after a successful InsertJobIF; it decides whether DeleteProcessor tries
        /// RemoveJobIF.
        /// </summary>
        bool m_bRegistered;

        /// <summary>
        /// The same ID is needed to remove the registration that was made with it.
        /// </summary>
        int m_iId;

        public PMTransportAgentFactory()
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                m_bRegistered = false;
                m_oProcessor = null;
                m_iId = 0;
            }
        }

        public override RoutingAgent CreateAgent(SmtpServer server)
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                return new PMTransportAgent(this);
            }
        }

        /// <summary>
        /// Any exception from DeleteProcessor is swallowed, and the processor field is cleared in
        /// finally either way.
        /// </summary>
        public override void Close()
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                try
                {
                    DeleteProcessor();
                }
                catch
                {
                    Trace.LogInf("Failed to delete processor. DeleteProcessor threw an exception.");
                }
                finally
                {
                    m_oProcessor = null;
                }
            }
        }

        /// <summary>
        /// Runs only from AcquireProcessor, so its caller already holds the factory lock.
        /// </summary>
        private void CreateProcessor()
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {

                Trace.LogInf("Check whether the processor already exists.");

                if (null != m_oProcessor)
                {

                    Trace.LogInf("Already have a scanner, check its ROT registration is valid.");

                    string strROTInstance = null;
                    // If reading the handle's instance throws, both the handle and the processor
                    // are dropped, and the check below falls through to a rebuild.
                    try
                    {
                        strROTInstance = m_MMROTHandle.RotInstance;
                    }
                    catch
                    {
                        Trace.LogInf("Exception caught trying to get MMROT instance. Resetting MMROT and processor.");

                        m_MMROTHandle = null;
                        m_oProcessor = null;
                    }
                                    
  
                    // Example: registration returned "A" and the handle now reports "B", so the
                    // old processor is deleted and a new one is built. After a failed registration
                    // the saved value is null, so any non-null instance forces a rebuild on the
                    // next acquire.
                    if (null != m_oProcessor && strROTInstance == m_strROTInstance)
                    {
                        Trace.LogInf("ROT instance matches - no need to reregister.");
                        return;
                    }
                    else
                    {
                        Trace.LogInf("ROT instance mismatch - reregister!");
                        DeleteProcessor();
                    }
                }
                else
                {
                    Trace.LogInf("No existing processor.");
                }

                Trace.LogInf("Creating processor.");

                m_oProcessor = new PMTransportAgentProcessor();

                Trace.LogInf("PreInitialise");
                
                ((ITransportProcessor)m_oProcessor).PreInitialise("ExchTransportVsi");
                

                try
                {
                    Trace.LogInf("Create an MMRot instance");

                    // If the handle cannot be created, the new processor is discarded and the
                    // method returns, so AcquireProcessor hands back null.
                    m_MMROTHandle = new MMRotHandleClass();
                }
                catch
                {
                    Trace.LogInf("Exception caught! Cannot create MMROT. Resetting MMROT and processor.");
                    m_MMROTHandle = null;
                    m_oProcessor = null;
                    return;
                }

                Trace.LogInf("Register postcatproc with MMROT");

                // Each registration takes a new ID from the global counter.
                m_iId = Evtenia.Utils.GlobalId.GetValue();

                Trace.LogInf("m_iId=" + m_iId.ToString());

                try
                {
                    // On failure the processor is kept but stays unregistered, and the saved
                    // instance becomes null.
                    m_strROTInstance = m_MMROTHandle.InsertJobIF("SMTP", m_iId, m_oProcessor);
                    m_bRegistered = true;
                }
                catch
                {
                    m_strROTInstance = null;
                    Trace.LogInf("Failed to register with MMROT. TODO: Try again with a different number...");
                }

                Trace.LogInf("ROT Instance:" + m_strROTInstance);
                Trace.LogInf("DisplayTable()");
 
                // DisplayTable and PostInitialise run whether or not registration succeeded.
                m_MMROTHandle.DisplayTable();
                Trace.LogInf("PostInitialise");

                ((ITransportProcessor)m_oProcessor).PostInitialise();
            }
        }

        /// <summary>
        /// lock(this) makes the check-and-create step atomic across agents. The caller gets
        /// whatever processor exists afterwards, which is null if the handle could not be created.
        /// </summary>
        public object AcquireProcessor()
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                Trace.LogInf("AcquireProcessor lock outer scope");

                lock (this)
                {
                    Trace.LogInf("AcquireProcessor lock inner scope");

                    CreateProcessor();

                    return m_oProcessor;
                }
            }
        }

        /// <summary>
        /// Monitor locks are reentrant, so calling this from CreateProcessor while AcquireProcessor
        /// holds the lock does not block.
        /// </summary>
        private void DeleteProcessor()
        {
              using (LogFuncScope LogFunc = new LogFuncScope())
            {

                Trace.LogInf("DeleteProcessor lock outer scope");

                lock (this)
                {
                    Trace.LogInf("DeleteProcessor lock inner scope");

                    if (null != m_oProcessor)
                    {
                        Trace.LogInf("Releasing processor instance");
                        m_oProcessor = null;
                    }
                    
                    if (m_bRegistered)
                    {

                        if (m_MMROTHandle == null)
                        {
                            Trace.LogInf("MMROT handle is null. Can't unregister.");
                        }
                        else
                        {
                            try
                            {
                                
                                // Removes the registration made with the same "SMTP" name and
                                // stored ID.
                                m_MMROTHandle.RemoveJobIF("SMTP", m_iId);
                                
                            }
                            catch
                            {
                                Trace.LogInf("Failed to unregister from MMROT.");
                            }
                            finally
                            {
                                // The flag is cleared in finally even when RemoveJobIF throws, so
                                // removal is tried at most once per registration.
                                m_bRegistered = false;
                            }
                        }
                    }

                    Trace.LogInf("DeleteProcessor Releasing MMROT");
                    // The handle is always dropped here, so the next CreateProcessor builds a new
                    // one.
                    m_MMROTHandle = null;
                }
                

            }

        }

    }
}
