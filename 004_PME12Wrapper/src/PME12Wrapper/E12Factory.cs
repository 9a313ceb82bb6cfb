/*
 * Turns a MIME document object into an IPMMessage. It creates an E12Message, has InitialiseMessage
 * load the document into it, and returns the message through the out parameter.
 */
using System;
using System.Runtime.InteropServices;
using PMPolicyEngineLib;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;
using Microsoft.Exchange.Data.Transport.Routing;
using static Evtenia.Utils.Trace;

namespace PME12Wrapper
{
	[Guid("EFCD7A31-144B-4d1f-B913-3F94DA828567")]
	public class E12Factory : IE12Factory
	{
    void IE12Factory.GetWrapper(System.Object oMimeDocument, out PMPolicyEngineLib.IPMMessage OutputPMDNMessage)
    {
      // The out parameter is set to null before any other work.
      OutputPMDNMessage = null;

      E12Message pmDNMessage = new E12Message();
      ((IE12Message)pmDNMessage).InitialiseMessage(oMimeDocument);

      OutputPMDNMessage = pmDNMessage;  
    }
	}
}
