/*
 * Hands out process-wide integer IDs by atomically incrementing one static counter, so concurrent
 * callers each get a distinct value.
 */
using System;
using static Evtenia.Utils.Trace;


namespace Evtenia.Utils
{
    class GlobalId
    {
        /// <summary>
        /// Seeded from the low 32 bits of the current time's binary form; the unchecked cast turns
        /// seeds of 2^31 or more into negative numbers.
        /// </summary>
        private static int g_lId = (int)(DateTime.Now.ToBinary() & 0xFFFFFFFF);

        public static int GetValue()
        {
            using (LogFuncScope LogFunc = new LogFuncScope())
            {
                // Atomic increment to get next unique Id

                int lId = System.Threading.Interlocked.Increment(ref g_lId);
                Trace.LogInf(String.Format("Returning, lId={0}", lId));
                return lId;
            }
        }
    }
}
