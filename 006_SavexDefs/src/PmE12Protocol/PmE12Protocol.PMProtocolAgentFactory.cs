/*
 * Creates the SMTP receive agents for Exchange and keeps one protocol processor object that the
 * agents share through AcquireProcessor. The processor is built lazily, given PreInitialise,
 * registered in an MMROT table under the SMTP job name with an id from GlobalId, and then given
 * PostInitialise. On each later acquire, the factory compares the handle's current RotInstance
 * with the string saved at registration. It reuses the processor on a match and rebuilds it
 * otherwise. Creation and deletion take a lock on the factory itself, and Close releases
 * everything through DeleteProcessor.
 */
using System;
using Microsoft.Exchange.Data.Transport.Smtp;
using Microsoft.Exchange.Data.Transport;
using System.Diagnostics;
using System.Security;
using System.Threading;

using Evtenia.Utils;
using MMRotLib;
using ProtocolProcessor;

namespace PmE12Protocol
{
  /// <summary>
  /// Agent Factory for the protocol agents.
  /// </summary>
  internal class PMProtocolAgentFactory : SmtpReceiveAgentFactory
  {
    /// <summary>
    /// Held as object and cast to IProtocolProcessor for the two initialise calls; null before the
    /// first acquire, after a failed handle read, and after deletion.
    /// </summary>
    private object m_oProtoProcessor;
    /// <summary>
    /// Handle to the MMROT table; null when not yet created or after release, and its RotInstance
    /// is what decides whether the current registration still holds.
    /// </summary>
    private IMMRotHandle m_MMROTHandle;
    /// <summary>
    /// ROT instance string returned by InsertJobIF, kept so each later acquire can check that the
    /// registration still holds.
    /// </summary>
    private string m_strROTInstance;

    /// <summary>
    /// Set only after InsertJobIF succeeds; DeleteProcessor calls RemoveJobIF only while this is
    /// true.
    /// </summary>
    private bool m_bRegistered;

    /// <summary>
    /// Id passed to InsertJobIF and again to RemoveJobIF, so it must stay unchanged between
    /// registering and unregistering a processor.
    /// </summary>
    private int m_iId;

    /// <summary>
    /// Constructor
    /// </summary>
    public PMProtocolAgentFactory()
    {
      using (new Evtenia.Utils.Trace.LogFuncScope())
      {
        m_bRegistered = false;
        m_oProtoProcessor = null;
        m_iId = 0;
      }
    }

    /// <summary>
    /// Create a protocol agent.
    /// </summary>
    /// <param name="server">Server</param>
    /// <returns>A protocol agent instance.</returns>
    public override SmtpReceiveAgent CreateAgent(SmtpServer server)
    {
      SmtpReceiveAgent agent;
      using (new Evtenia.Utils.Trace.LogFuncScope())
      {
        // Each call makes a new agent holding a reference to this factory; no processor is created
        // here.
        agent = new PMProtocolAgent(this);
      }
      return agent;
    }

    /// <summary>
    /// Destructor
    /// </summary>
    public override void Close()
    {
      using (new Evtenia.Utils.Trace.LogFuncScope())
      {
        try
        {
          // DeleteProcessor takes the same lock as AcquireProcessor; any exception is logged and
          // swallowed, so Close itself does not throw.
          DeleteProcessor();
        }
        catch
        {
          Evtenia.Utils.Trace.LogInf("Failed to delete processor. DeleteProcessor threw an exception.");
        }
        finally
        {
          // Cleared again here so the field is null even when DeleteProcessor threw before
          // reaching its own reset.
          m_oProtoProcessor = null;
        }
      }
    }

    /// <summary>
    /// Reserves a processor
    /// </summary>
    /// <returns>Processor</returns>
    public object AcquireProcessor()
    {
      object returnProcessor;

      using (new Evtenia.Utils.Trace.LogFuncScope())
      {
        Evtenia.Utils.Trace.LogInf("AcquireProcessor(Protocol) lock outer scope");
        PMProtocolAgentFactory LockThis = this;
        // This is the same monitor DeleteProcessor uses; Monitor is reentrant, so CreateProcessor
        // can call DeleteProcessor while this lock is held without deadlocking.
        Monitor.Enter(LockThis);
        try
        {
          Evtenia.Utils.Trace.LogInf("AcquireProcessor(Protocol) lock inner scope");
          CreateProcessor();
          // Read inside the lock so the caller gets the processor that was just created or
          // validated, not one replaced by another thread.
          returnProcessor = m_oProtoProcessor;
        }
        finally
        {
          Monitor.Exit(LockThis);
        }
      }
      return returnProcessor;
    }

    /// <summary>
    /// Creates a processor and if necessary registers it with MMROT.
    /// </summary>
    private void CreateProcessor()
    {
      using (new Evtenia.Utils.Trace.LogFuncScope())
      {
        Evtenia.Utils.Trace.LogInf("Check whether the processor already exists.");

        // A processor already exists, so it is reused only if its MMROT registration still
        // matches.
        if (m_oProtoProcessor != null)
        // Already have a scanner.
        {
          Evtenia.Utils.Trace.LogInf("Already have a scanner, check its ROT registration is valid.");

          string strInstance = null;
          try
          {
            // Any exception here is treated as a lost registration: both fields are cleared and
            // strInstance stays null.
            strInstance = m_MMROTHandle.RotInstance;
          }
          catch
          {
            Evtenia.Utils.Trace.LogInf("Exception caught trying to get MMROT instance. Resetting MMROT and protocol processor.");
            m_MMROTHandle = null;
            m_oProtoProcessor = null;
          }

          // After a failed read, strInstance is null and differs from the saved string unless that
          // string is also null, so the flow goes on to rebuild.
          if (strInstance == m_strROTInstance)
          // object has not been deleted - no need to re-register
          {
            Evtenia.Utils.Trace.LogInf("ROT instance matches - no need to reregister.");
            return;
          }

          Evtenia.Utils.Trace.LogInf("ROT instance mismatch - reregister!");
          // Unregisters the old id when it is registered and drops the handle, so a fresh handle
          // and id are used below.
          DeleteProcessor();
        }
        else
        {
          Evtenia.Utils.Trace.LogInf("No existing protocol processor.");
        }

        Evtenia.Utils.Trace.LogInf("Creating protocol processor.");
        m_oProtoProcessor = new PME12ProtocolProcessor();

        Evtenia.Utils.Trace.LogInf("PreInitialise(Protocol)");
        (m_oProtoProcessor as IProtocolProcessor).PreInitialise(string.Empty);

        try
        {
          Evtenia.Utils.Trace.LogInf("Create an MMRot instance");
          // If this fails, both fields are cleared and the exception rethrown, so AcquireProcessor
          // propagates it and the next call starts from nothing.
          m_MMROTHandle = new MMRotHandleClass();
        }
        catch
        {
          Evtenia.Utils.Trace.LogInf("Exception caught! Cannot create MMROT. Resetting MMROT and protocol processor.");
          m_MMROTHandle = null;
          m_oProtoProcessor = null;
          throw;
        }

        Evtenia.Utils.Trace.LogInf("DisplayTable()");
        m_MMROTHandle.DisplayTable();

        Evtenia.Utils.Trace.LogInf("Register protocol processor with MMROT");
        // A new id is taken on every creation, including each rebuild after a mismatch.
        m_iId = GlobalId.GetValue();
        Evtenia.Utils.Trace.LogInf("m_iId=" + m_iId.ToString());

        try
        {
          // The returned string becomes the reference value that the next acquire compares with
          // RotInstance.
          m_strROTInstance = m_MMROTHandle.InsertJobIF(
                              SavexDefs.JobName.SAVEX_SMTP_JOBNAME,
                              m_iId,
                              m_oProtoProcessor);
        }
        catch
        {
          Evtenia.Utils.Trace.LogInf("Failed to register with MMROT. TODO: Try again with a different number...");
          throw;
        }

        Evtenia.Utils.Trace.LogInf("ROT Instance:" + m_strROTInstance);
        // DeleteProcessor relies on this flag to know that RemoveJobIF is needed.
        m_bRegistered = true;

        // PostInitialise runs only after registration has succeeded.
        Evtenia.Utils.Trace.LogInf("PostInitialise(Protocol)");
        (m_oProtoProcessor as IProtocolProcessor).PostInitialise();
      }
    }

    /// <summary>
    /// Deletes an instance of protocol processor.
    /// </summary>
    private void DeleteProcessor()
    {
      using (new Evtenia.Utils.Trace.LogFuncScope())
      {
        Evtenia.Utils.Trace.LogInf("DeleteProcessor(Protocol) lock outer scope");
        PMProtocolAgentFactory LockThis = this;
        Monitor.Enter(LockThis);
        try
        {
          Evtenia.Utils.Trace.LogInf("DeleteProcessor(Protocol) lock inner scope");
          if (m_oProtoProcessor != null)
          {
            Evtenia.Utils.Trace.LogInf("Releasing protocol processor instance");
            m_oProtoProcessor = null;
          }

          // Unregisters using the id from the last successful registration.
          if (m_bRegistered)
          {
            if (m_MMROTHandle == null)
            {
              Evtenia.Utils.Trace.LogInf("MMROT handle is null. Can't unregister.");
            }
            else
            {
              try
              {
                m_MMROTHandle.RemoveJobIF(
                  SavexDefs.JobName.SAVEX_SMTP_JOBNAME,
                  m_iId);
              }
              catch
              {
                Evtenia.Utils.Trace.LogInf("Failed to unregister from MMROT.");
              }
              finally
              {
                // Cleared even when RemoveJobIF throws, so a later delete does not try to remove
                // the same entry again.
                m_bRegistered = false;
              }
            }
          }

          Evtenia.Utils.Trace.LogInf("DeleteProcessor(Protocol) Releasing MMROT");
          // The handle is dropped in every case, so the next CreateProcessor builds a new one.
          m_MMROTHandle = null;
        }
        finally
        {
          Monitor.Exit(LockThis);
        }
      }
    }
  }
}
