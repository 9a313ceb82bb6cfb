/*
 * Names the two tabs a result pane can show, SMTP at 0 and Store at 1.
 */
using System.Windows.Forms;

using PMAdminControls.Utils;

namespace PMAdminControls.ResultPanes
{
    public enum VisibleTab
    {
        SMTP,
        Store
    }
}
