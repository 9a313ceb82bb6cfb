/*
 * Passes each incoming SMTP connection to the protocol engine and also serves as a job that the
 * service manager can start, stop and query through ISavexJob. PreInitialise creates the engine
 * and command factory once and reads whether the "SMTP" job is enabled. PostInitialise re-reads
 * that setting unless Start or Stop has already set the flag. ProcessCommand takes a snapshot of
 * the scanning flag under a read lock and either completes the connection at once or hands a
 * wrapped command to the engine. Start, Stop and State change or report the same flag under the
 * lock.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;

using Evtenia.Utils;
using Trace=Evtenia.Utils.Trace;
using SavexMgrMin=SavexSrvcLib.SavexMgrClass;

namespace ProtocolProcessor
{
    [Guid("CDD225FE-F976-44f2-8890-3031E583DDC7")]
    public class PME12ProtocolProcessor : PureMessage.ISavexJob,IProtocolProcessor
    {
        /// <summary>
        /// Static, so every instance shares one lock even though the flags it protects are per
        /// instance.
        /// </summary>
        static ReaderWriterLock RWLock = new ReaderWriterLock();
        /// <summary>
        /// Set by Start or Stop so that a later PostInitialise does not overwrite their choice with
        /// the stored job setting.
        /// </summary>
        bool m_bHadStartOrStop;
        bool m_bScanningEnabled;
        PMProtocolEngineLib.IPMProtocolEngine m_ProtocolEngine;
        PME12CmdWrapper.IPME12CmdWrapperFactory m_E12CmdWrapperFactory;

        public PME12ProtocolProcessor()
        {
            m_bHadStartOrStop = false;
            m_bScanningEnabled = false;
            m_ProtocolEngine = null;
            m_E12CmdWrapperFactory = null;
        }

        #region IProtocolProcessor Members
        /// <summary>
        /// A null instance name throws ArgumentNullException. The engine and factory are created
        /// only on the first call, so repeated calls refresh only the scanning flag. Any exception
        /// is logged and rethrown to the caller.
        /// </summary>
        void IProtocolProcessor.PreInitialise( string strInstance )
        {            
            using( new Trace.LogFuncScope() )
            {
                try
                {
                    if( strInstance == null )
                    {
                        throw new ArgumentNullException( "Invalid argument - passed string object is null!" );
                    }
                    
                    SavexSrvcLib.ISavex savex = new SavexMgrMin();
                    bool bJobEnabled = savex.IsJobEnabled( "SMTP" );
                    Evtenia.Utils.Trace.LogInf( "bJobEnabled = " + bJobEnabled );

                    m_bScanningEnabled = bJobEnabled;
                    Evtenia.Utils.Trace.LogInf( "m_bScanningEnabled = " + m_bScanningEnabled );
                    
                    if( m_ProtocolEngine == null )
                    {                        
                        m_ProtocolEngine = new PMProtocolEngineLib.PMProtocolEngineClass();
                        m_ProtocolEngine.Configure( true, strInstance );
                    }

                    if( m_E12CmdWrapperFactory == null )
                    {                       
                        m_E12CmdWrapperFactory = new PME12CmdWrapper.PME12CmdWrapperFactory();
                    }
                }
                catch( Exception exp )
                {
                    Evtenia.Utils.Trace.LogException( exp );
                    throw;
                }
            }
        }

        /// <summary>
        /// The job setting is queried before the writer lock is taken, so the lock is held only for
        /// the flag update.
        /// </summary>
        void IProtocolProcessor.PostInitialise( )
        {
            using( new Trace.LogFuncScope() )
            {
                SavexSrvcLib.ISavex savex = new SavexMgrMin();
                bool bJobEnabled = savex.IsJobEnabled( "SMTP" );
                Evtenia.Utils.Trace.LogInf( "bJobEnabled = " + bJobEnabled );

                Evtenia.Utils.Trace.LogInf( "Write lock outer scope" );
                RWLock.AcquireWriterLock( Timeout.Infinite );
                Evtenia.Utils.Trace.LogInf( "Write lock inner scope" );

                // Once Start or Stop has run, their setting is kept and the value read here is
                // ignored.
                if( m_bHadStartOrStop == false )
                {
                    m_bScanningEnabled = bJobEnabled;
                    Evtenia.Utils.Trace.LogInf( "m_bScanningEnabled = " + m_bScanningEnabled );
                }

                RWLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Takes the flag under the reader lock and releases it before any engine work, so a Stop
        /// arriving mid-call does not affect this connection.
        /// </summary>
        void IProtocolProcessor.ProcessCommand( ConnectEventSource ConnEvtSrc,
                                                string strIPAddress,
                                                AgentAsyncContext AsyncContext )
        {
            using( new Trace.LogFuncScope() )
            {
                bool bAsyncInProgress = true;
                PMProtocolEngineLib.IPMProtocolCmd protocolCmd = null;

                Evtenia.Utils.Trace.LogInf( "Read lock outer scope" );
                RWLock.AcquireReaderLock( Timeout.Infinite );
                Evtenia.Utils.Trace.LogInf( "Read lock inner scope" );
            
                bool bScanEnabled = m_bScanningEnabled;

                RWLock.ReleaseReaderLock();

                // With scanning off, the context is completed at once and the engine is never
                // called.
                if( !bScanEnabled )
                {
                    Evtenia.Utils.Trace.LogInf( "Scanning is disabled, skip command processing" );
                    bAsyncInProgress = false;
                    AsyncContext.Complete();
                    return;
                }

                try
                {                 
                    protocolCmd = m_E12CmdWrapperFactory.GetWrapper( ConnEvtSrc,
                                                                     strIPAddress,
                                                                     AsyncContext );
                    
                    // When the engine returns false, NotifyAsyncCompletion is called here, which
                    // applies any rejection and completes the context; when it returns true,
                    // nothing more is done here.
                    bAsyncInProgress = m_ProtocolEngine.ProcessCommand( protocolCmd );

                    if( !bAsyncInProgress )
                    {
                        protocolCmd.NotifyAsyncCompletion();
                    }
                }
                catch( Exception exp )
                {                   
                    Evtenia.Utils.Trace.LogException( exp );
                    // If building or processing the command throws, the exception is logged and
                    // the context is completed directly.
                    AsyncContext.Complete();
                }
            }            
        }
        #endregion protocol processor member functions


        #region ISavexJob Members
        /// <summary>
        /// Turns scanning on for later connections and marks that an explicit Start or Stop has
        /// happened.
        /// </summary>
        void PureMessage.ISavexJob.Start()
        {
            using( new Trace.LogFuncScope() )
            {
                Evtenia.Utils.Trace.LogInf( "Write lock outer scope" );
                RWLock.AcquireWriterLock( Timeout.Infinite );       
                Evtenia.Utils.Trace.LogInf( "Write lock inner scope" );

                m_bScanningEnabled = true;
                m_bHadStartOrStop = true;

                RWLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Turns scanning off for later connections and marks that an explicit Start or Stop has
        /// happened.
        /// </summary>
        void PureMessage.ISavexJob.Stop()
        {
            using( new Trace.LogFuncScope() )
            {
                Evtenia.Utils.Trace.LogInf( "Write lock outer scope" );
                RWLock.AcquireWriterLock( Timeout.Infinite );
                Evtenia.Utils.Trace.LogInf( "Write lock inner scope" );

                m_bScanningEnabled = false;
                m_bHadStartOrStop = true;

                RWLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// The engine reference is copied under the reader lock and UpdateConfig is called after
        /// the lock is released, so the engine call never holds the lock.
        /// </summary>
        void PureMessage.ISavexJob.UpdateConfig()
        {
            using( new Trace.LogFuncScope() )
            {
                PMProtocolEngineLib.IPMProtocolEngine protocolEngine;

                Evtenia.Utils.Trace.LogInf( "Read lock outer scope" );
                RWLock.AcquireReaderLock( Timeout.Infinite );      
                Evtenia.Utils.Trace.LogInf( "Read lock inner scope" );

                protocolEngine = m_ProtocolEngine;

                RWLock.ReleaseReaderLock();

                Evtenia.Utils.Trace.LogInf( "Pass the request to the protocol command processor" );

                protocolEngine.UpdateConfig();
            }
        }

        /// <summary>
        /// Reports only Running or Stopped, taken from the scanning flag.
        /// </summary>
        int PureMessage.ISavexJob.State
        {
            get
            {
                using( new Trace.LogFuncScope() )
                {
                    Evtenia.Utils.Trace.LogInf( "Read lock outer scope" );
                    RWLock.AcquireReaderLock( Timeout.Infinite );
                    Evtenia.Utils.Trace.LogInf( "Read lock inner scope" );

                    int state = m_bScanningEnabled ? ( int )SavexSrvcLib.FilterSrvcState.FilterSrvcStateRunning :
                                                     ( int )SavexSrvcLib.FilterSrvcState.FilterSrvcStateStopped;

                    Evtenia.Utils.Trace.LogInf( "State = " + state );

                    RWLock.ReleaseReaderLock();

                    return state;
                }
            }
        }

        /// <summary>
        /// StartUpdate and StopUpdate do nothing except write the enter and leave trace lines.
        /// </summary>
        void PureMessage.ISavexJob.StartUpdate()
        {
            using( new Trace.LogFuncScope() )
            {
            }
        }

        void PureMessage.ISavexJob.StopUpdate()
        {
            using( new Trace.LogFuncScope() )
            {
            }
        }
        #endregion
    }
}
