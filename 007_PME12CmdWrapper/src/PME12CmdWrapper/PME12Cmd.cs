/*
 * Adapts one incoming SMTP connection to the protocol engine's command interface. The factory
 * calls Initialise with the connection's event source, IP address and async context. The engine
 * then reads ClientIPAddress and FullCommand and writes CommandStatus, SMTPStatusCode and
 * ResponseString. NotifyAsyncCompletion acts on those values: a REJECT status drops or rejects the
 * connection, and the async context is completed in every case. Each member runs inside a
 * LogFuncScope, so each call shows up as an indented enter/leave pair in the trace.
 */
using System;
using System.Runtime.InteropServices;

using Evtenia.Utils;
using Trace=Evtenia.Utils.Trace;
using Microsoft.Exchange.Data.Transport;

using Message = PMProtocolEngineLib.IPMProtocolCmd;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace PME12CmdWrapper
{
    [Guid("F3C9F4C0-CED4-4e09-86EE-21AC7ABC3071")]
    public class PME12Cmd : Message
    {
        /// <summary>
        /// The three connection fields stay null until Initialise runs.
        /// </summary>
        private ConnectEventSource m_ConnEvtSrc = null;
        private AgentAsyncContext  m_AgentAsyncContext = null;
        private string m_strIPAddress = null;

        /// <summary>
        /// Only the REJECT value leads to any action in NotifyAsyncCompletion; every other status
        /// just completes the context.
        /// </summary>
        private PMProtocolEngineLib.PROTOCOL_CMD_STATUS m_eProtocolCmdStatus;

        /// <summary>
        /// A code of 0 or a null response string makes a rejection a plain disconnect with no SMTP
        /// reply.
        /// </summary>
        private UInt32 m_uiSmtpStatusCode = 0;
        private string m_strSmtpStringResponse = null;

        #region IPMProtocolCmd Members

        string PMProtocolEngineLib.IPMProtocolCmd.ClientIPAddress
        {
            get
            {
                using( new Trace.LogFuncScope() )
                {
                    Evtenia.Utils.Trace.LogInf( "Client IP address: " + m_strIPAddress );
                    return m_strIPAddress;
                }
            }
        }

        PMProtocolEngineLib.PROTOCOL_CMD_STATUS PMProtocolEngineLib.IPMProtocolCmd.CommandStatus
        {            
            get
            {                
                using( new Trace.LogFuncScope() )
                {
                    Evtenia.Utils.Trace.LogInf( "Protocol cmd status: " + m_eProtocolCmdStatus );
                    return m_eProtocolCmdStatus;
                }
            }
            set
            {
                using( new Trace.LogFuncScope() )
                {
                    m_eProtocolCmdStatus = value;                    
                    Evtenia.Utils.Trace.LogInf( "Protocol cmd status: " + m_eProtocolCmdStatus );
                }
            }
        }

        string PMProtocolEngineLib.IPMProtocolCmd.FullCommand
        {
            get
            {
                using( new Trace.LogFuncScope() )
                {
                    // The same command name is returned for every connection.
                    return "PMCONNECT"; //hardcoded
                }
            }
        }

        string PMProtocolEngineLib.IPMProtocolCmd.ResponseString
        {
            set
            {
                using( new Trace.LogFuncScope() )
                {
                    m_strSmtpStringResponse = value;
                    Evtenia.Utils.Trace.LogInf( "SMTP response string: "+ m_strSmtpStringResponse );
                }
            }
        }

        UInt32 PMProtocolEngineLib.IPMProtocolCmd.SMTPStatusCode
        {
            set
            {
                using( new Trace.LogFuncScope() )
                {
                    m_uiSmtpStatusCode = value;
                    Evtenia.Utils.Trace.LogInf( "SMTP status code: " + m_uiSmtpStatusCode  );
                }
            }
         }
        #endregion IPMProtocolCmd Members



        /// <summary>
        /// Must run before the engine uses the object, because NotifyAsyncCompletion relies on the
        /// stored event source and context; the factory calls it right after construction.
        /// </summary>
        public void Initialise( ConnectEventSource ConnEventSrc, string strIPAddress, AgentAsyncContext AsyncContext )
        {
            using( new Trace.LogFuncScope() )
            {
                m_strIPAddress = strIPAddress;
                m_AgentAsyncContext = AsyncContext;
                m_ConnEvtSrc = ConnEventSrc;
            }
        }

        /// <summary>
        /// Called by the engine, or by ProcessCommand when the engine finishes synchronously, to
        /// apply the verdict and release Exchange's wait on this connection.
        /// </summary>
        void PMProtocolEngineLib.IPMProtocolCmd.NotifyAsyncCompletion()
        {
            using( new Trace.LogFuncScope() ) 
            {
                SmtpResponse response;
                try
                {
                    if( m_eProtocolCmdStatus ==
                        PMProtocolEngineLib.PROTOCOL_CMD_STATUS.PROTOCOL_CMD_STATUS_REJECT )
                    {
                        Evtenia.Utils.Trace.LogInf("About to drop a connection.");
                        string responseCode = m_uiSmtpStatusCode.ToString();
                        Evtenia.Utils.Trace.LogInf( "SMTP status code: " + responseCode +
                                                   ". SMTP response string: " + m_strSmtpStringResponse );
                        // Without both a code and a text, the connection is cut through
                        // ReceiveEventSource.Disconnect instead of being sent a reply.
                        if( m_uiSmtpStatusCode == 0 || m_strSmtpStringResponse == null )
                            {
                                ((ReceiveEventSource)m_ConnEvtSrc).Disconnect();
                            }
                            else
                            {
                                string statusText = m_strSmtpStringResponse;
                                // A leading copy of the code is stripped, so code 550 with text
                                // "550 Access denied" gives "Access denied"; text without that
                                // prefix is kept whole.
                                if( statusText.StartsWith( responseCode ) )
                                {
                                    statusText = statusText.Substring
                                ( responseCode.Length ).Trim();
                                }
                                // The enhanced status code is left empty, and only the numeric
                                // code and the text are sent.
                                response = new SmtpResponse( responseCode,
                                                             string.Empty,
                                                             statusText
                                                           );
                                m_ConnEvtSrc.RejectConnection( response );
                            }
                    }
                }
                catch( Exception exc )
                {
                    Evtenia.Utils.Trace.LogException( exc );
                }
                finally
                {
                    // low level stack operation - 
                    // must exec this method on exit
                    try
                    {
                        // Runs whether the reject path succeeded, threw or was skipped; a failure
                        // is logged, not rethrown. The field is cleared afterwards, so a repeated
                        // call fails on null inside this try and is only logged.
                        m_AgentAsyncContext.Complete();
                    }
                    catch( Exception exp )
                    {
                        Evtenia.Utils.Trace.LogErr("Exception caught! Failed to complete async operation!");
                        Evtenia.Utils.Trace.LogException( exp );
                    }
                    
                    m_AgentAsyncContext = null;
                }
            }
        }

    }
}
