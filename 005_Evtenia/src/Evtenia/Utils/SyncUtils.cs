/*
 * Applies a bitwise AND or OR to a shared int atomically with a compare-and-swap retry loop, and
 * returns the value the target held just before this call's own update.
 */
using System.Threading;

namespace Evtenia.Utils
{
    public class SyncUtils
    {
        //-----------------------------------------------------------
        public static int InterlockedAnd(ref int iTarget, int iWith)
        {
            int iOriginal;
            int iNewTarget = iTarget;

            // CompareExchange stores the combined value only if iTarget still equals iOriginal,
            // and it returns what it found there. If another thread changed the target in between,
            // that newer value becomes the next iOriginal and the loop retries.
            do
            {
                iOriginal = iNewTarget;
                iNewTarget = Interlocked.CompareExchange(ref iTarget, iOriginal & iWith, iOriginal);
            }
            while (iOriginal != iNewTarget);

            // On exit iNewTarget equals iOriginal, the value before the update. For example, 12
            // (1100b) AND 10 (1010b) stores 8 and returns 12.
            return iNewTarget;
        }

        //-----------------------------------------------------------
        public static int InterlockedOr(ref int iTarget, int iWith)
        {
            int iOriginal;
            int iNewTarget = iTarget;

            do
            {
                iOriginal = iNewTarget;
                iNewTarget = Interlocked.CompareExchange(ref iTarget, iOriginal | iWith, iOriginal);
            }
            while (iOriginal != iNewTarget);

            // This also returns the value before the update: 12 OR 3 stores 15 and returns 12.
            return iNewTarget;
        }
    }
}
