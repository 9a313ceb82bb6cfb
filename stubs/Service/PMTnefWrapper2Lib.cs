// Stand-in for the service's PMTnefWrapper2Lib (opens a TNEF "winmail.dat" body part as a message for the engine).
// TNEF decoding is not part of this stand-in: the engine stand-in (PMPolicyEngineLib.cs) never asks for it, and
// GetWrapper hands back no message, as for contents that are not TNEF.
using System.Runtime.InteropServices;

namespace PMTnefWrapper2Lib
{
    /// <summary>A TNEF message; the object handed back is also a PMPolicyEngineLib.IPMMessage.</summary>
    public interface IPMMessage { }

    public interface ITnefFactory
    {
        IPMMessage GetWrapper(object contents);
    }

    [CoClass(typeof(TnefFactoryClass))]
    public interface TnefFactory : ITnefFactory { }

    public class TnefFactoryClass : ITnefFactory, TnefFactory
    {
        public IPMMessage GetWrapper(object contents)
        {
            return null;
        }
    }
}
