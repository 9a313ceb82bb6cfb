/*
 * COM-visible contract for the protocol processor: PreInitialise with an instance name, then
 * PostInitialise, then ProcessCommand for each incoming connection.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace ProtocolProcessor
{
    [Guid("D06098F1-0003-4bf4-A713-5FCA7145FFDF")]
    public interface IProtocolProcessor
    {
        [DispId(1)]        
        void PreInitialise( string strInstance );

        [DispId(2)]
        void PostInitialise();

        [DispId( 3 )]
        void ProcessCommand( ConnectEventSource ConnEvtSrc,
                             string strIPAddress,
                             AgentAsyncContext AsyncContext );
    }
}
