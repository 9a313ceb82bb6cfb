/*
 * COM interface for a factory that takes a MIME document object and returns a policy-engine
 * message wrapper through an out parameter.
 */
#define TRACE

using System;
using System.Runtime.InteropServices;

using PMPolicyEngineLib;
using Evtenia.Utils;

using Microsoft.Exchange.Data.Transport;      
using Microsoft.Exchange.Data.Transport.Routing;
using PME12Wrapper;

namespace PME12Wrapper
{
    [Guid("1D6056EB-4749-4bcd-8E29-94DEDE468A9D")]
    public interface IE12Factory
    {
        [DispId(1)]void GetWrapper(Object oMimeDocument, out IPMMessage pmmessage);
    }

}
