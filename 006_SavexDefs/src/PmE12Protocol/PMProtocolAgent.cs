/*
 * Hooks two SMTP receive events for a protocol-level agent. On connect it gets a processor from
 * the factory given to the constructor and hands it the event source, the remote IP address as a
 * string and the agent's async context. At end of data it records that same remote address as a
 * property on the mail item. Both handlers log and swallow every exception, so a failure there
 * never escapes into the SMTP session.
 */
using ProtocolProcessor;

using Evtenia.Utils; using static Evtenia.Utils.Trace;

using System;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace PmE12Protocol
{
    internal class PMProtocolAgent : SmtpReceiveAgent
    {
        PMProtocolAgentFactory m_PMProtocolAgentFactoryRef;

        /// <summary>
        /// Handlers are attached in the constructor, so each agent instance reacts to connect and
        /// end-of-data for the session it serves.
        /// </summary>
        public PMProtocolAgent(PMProtocolAgentFactory PMProtocolAgentFactoryRef)
        {
            using (LogFuncScope SogFunc = new LogFuncScope())
            {
                base.OnConnect += new ConnectEventHandler(PMProtocolAgent_OnConnect);
                base.OnEndOfData += new EndOfDataEventHandler(PMProtocolAgent_OnEndOfData);
                m_PMProtocolAgentFactoryRef = PMProtocolAgentFactoryRef;
            }
        }

        void PMProtocolAgent_OnEndOfData(ReceiveMessageEventSource source, EndOfDataEventArgs e)
        {         
            using (LogFuncScope SogFunc = new LogFuncScope())
            {
                try
                {
                    Trace.LogInf("PMProtocolAgent_OnEndOfData:Adding an IP address: " + e.SmtpSession.LastExternalIPAddress.ToString());
                    // Properties.Add throws on an existing key, so a second add on the same mail
                    // item lands in the catch below and is only logged.
                    e.MailItem.Properties.Add("Evtenia.PureMessage.MessageProperties.IPAddress", e.SmtpSession.LastExternalIPAddress.ToString());
                }
                catch(Exception ex)
                {
                    Evtenia.Utils.Trace.LogException(ex);
                }
            }

        }

        void PMProtocolAgent_OnConnect(ConnectEventSource source, ConnectEventArgs e)
        {            
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                try
                {

                    // The processor is fetched from the factory on every connect rather than
                    // cached here; a null or wrongly typed result throws inside the try and is
                    // logged.
                    IProtocolProcessor Processor = (IProtocolProcessor)m_PMProtocolAgentFactoryRef.AcquireProcessor();
                
                    Processor.ProcessCommand(source, e.SmtpSession.LastExternalIPAddress.ToString(), GetAgentAsyncContext());
                }
                catch (Exception ex)
                {
                    Evtenia.Utils.Trace.LogException(ex);
                }
            }
        }
    }
}
