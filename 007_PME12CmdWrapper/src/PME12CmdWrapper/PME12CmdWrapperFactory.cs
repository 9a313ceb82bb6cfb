/*
 * Creates an initialised PME12Cmd for each connection handed to the protocol engine.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace PME12CmdWrapper
{
    [Guid("D2F96961-5E88-417f-BD5B-31EA81D26A7E")]
    public class PME12CmdWrapperFactory : IPME12CmdWrapperFactory
    {
        #region IPME12CmdWrapperFactory Members

        /// <summary>
        /// Each call returns a new command object; no state is kept in the factory.
        /// </summary>
        PMProtocolEngineLib.IPMProtocolCmd IPME12CmdWrapperFactory.GetWrapper( ConnectEventSource ConnEvtSrc,
                                                                    string strIPAddress,
                                                                    AgentAsyncContext AsyncContext )
        {
            PME12Cmd pme12Cmd = new PME12Cmd();
            pme12Cmd.Initialise( ConnEvtSrc, strIPAddress, AsyncContext );
            return pme12Cmd;
        }
        
        #endregion
    }
}
