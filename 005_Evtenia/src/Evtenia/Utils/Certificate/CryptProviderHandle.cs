/*
 * Wraps a CryptoAPI provider context handle so it is released with CryptReleaseContext when
 * disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Evtenia.Utils.Certificate
{
    class CryptProviderHandle : SafeHandle
    {
        internal CryptProviderHandle()
               : base(IntPtr.Zero, true)
        {

        }
        /// <summary>
        /// Zero marks an unset handle, so a failed acquire is never released.
        /// </summary>
        public override bool IsInvalid
        {
            [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
            get { return handle == IntPtr.Zero; }
        }
        [return: MarshalAs(UnmanagedType.Bool)]
        protected override bool ReleaseHandle()
        {
            return NativeMethods.CryptReleaseContext(handle, 0);
        }
    }
}
