/*
 * Maps the add and replace choices onto DialogResult Yes (6) and No (7), so a Yes or No result can
 * be cast directly.
 */
using System.Threading;
using System.Windows.Forms;

using autoconfigLib;
using PMAdminControls.CustomControls;
using PMAdminControls.Utils;
using SavexSrvcLib;
using Timer = System.Threading.Timer;

namespace PMAdminControls
{
    public enum MyDialogResult
    {
        ADD = DialogResult.Yes, // 6
        REPLACE = DialogResult.No // 7
    }

}
