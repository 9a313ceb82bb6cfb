/*
 * Declares the native calls used to read a picker result: registering a clipboard format name,
 * checking a window handle, locking and unlocking global memory, and releasing a storage medium.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Evtenia.Utils
{
    static class WinAPI 
    {
        [DllImport("user32", SetLastError = true)]
        public static extern UInt32 RegisterClipboardFormat(string strFormat);

        [DllImport("user32")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr GlobalLock(IntPtr hMem );

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("Ole32")]
        public static extern void ReleaseStgMedium([In] ref STGMEDIUM refMedium);

    }
}
