using System;

namespace Evtenia.Utils
{
    /// <summary>
    /// Helpers for the lifetime of disposable objects.
    /// </summary>
    public static class Lifetime
    {
        /// <summary>
        /// Disposes the object held in the given variable, if any, and clears the variable.
        /// </summary>
        public static void Dispose<T>(ref T disposable) where T : class, IDisposable
        {
            T old = disposable;
            disposable = null;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
