using System;

// Indicates that IMC has been disconnected due to WCF complaining
namespace Evtenia.PureMessage.IMC
{
    class ImcDisconnectedException : Exception
    {
        public ImcDisconnectedException(string message, Exception innerException)
               : base(message, innerException)
        {}
    }
}
