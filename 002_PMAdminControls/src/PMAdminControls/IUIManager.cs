/*
 * COM-visible interface that hands the UI a parent window handle, passed as a long.
 */
using System.Runtime.InteropServices;

namespace PMAdminControls
{
    [ComVisible(true)]
    [Guid("20420E59-847A-4788-A349-0D7985EB7BCA")]
    public interface IUIManager
    {
        void SetParentHWND(long hWnd);
    }
}
