/*
 * Named by DisclaimersPane's using-aliases; no member of either is used.
 */
namespace PMAdminControls.CustomControls
{
    public class DatagridExtendedHitTestInfo
    {
    }

    public class DatagridExtendedToolTip
    {
    }
}
