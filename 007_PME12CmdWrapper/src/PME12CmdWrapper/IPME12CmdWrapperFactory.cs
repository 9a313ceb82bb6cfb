/*
 * COM-visible contract for building a protocol engine command object from an Exchange connect
 * event source, the client IP address and the agent's async context.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;


namespace PME12CmdWrapper
{
    [Guid("A35C3BCC-6553-4254-B6EC-6E565F09D972")]
    public interface IPME12CmdWrapperFactory
    {
        [DispId(1)]
        PMProtocolEngineLib.IPMProtocolCmd GetWrapper(ConnectEventSource ConnEvtSrc,
                                                      string strIPAddress,
                                                      AgentAsyncContext AsyncContext);
    }
}
