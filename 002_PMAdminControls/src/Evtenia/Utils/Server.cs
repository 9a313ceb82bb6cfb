/*
 * Classifies a COM exception as a server-availability failure when its ErrorCode equals one of
 * three RPC error constants defined in Com.
 */
using System.Windows.Forms;

namespace Evtenia.Utils
{
    class Server
    {
        // generic checks for server unavailability

        public static bool IsRpcError(System.Runtime.InteropServices.COMException e)
        {
            if ((e.ErrorCode == Evtenia.Utils.Com.RPC_S_CALL_FAILED) ||
                (e.ErrorCode == Evtenia.Utils.Com.RPC_S_SERVER_UNAVAILABLE) ||
                (e.ErrorCode == Evtenia.Utils.Com.RPC_S_CALL_FAILED_DNE))
            {
                return true;
            }
            else
                return false;

        }
    }
}
