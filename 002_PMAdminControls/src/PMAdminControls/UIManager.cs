/*
 * Lets a COM host register its window handle so that PMMessageBox dialogs are parented to that
 * window.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E6CBCB48-D0D9-425d-9033-9DE3FF0039EE")]
    [ComVisible(true)]
    public class UIManager : IUIManager
    {
        #region IUIManager Members

        public UIManager()
        {
        }

        void IUIManager.SetParentHWND(long hWnd)
        {
            PMMessageBox.SetParent(new HandleHolder(hWnd));
        }

        #endregion

        /// <summary>
        /// Wraps a raw handle as an IWin32Window without owning or validating it.
        /// </summary>
        private class HandleHolder : IWin32Window
        {
            IntPtr intPtr;

            public HandleHolder(long iptr)
            {
                this.intPtr = new IntPtr(iptr);
            }

            public IntPtr Handle
            {
                get { return this.intPtr; }
            }
        }
    }
}
