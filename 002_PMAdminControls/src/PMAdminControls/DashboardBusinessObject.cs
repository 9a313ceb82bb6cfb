/*
 * Specializes BusinessObject for DashBoardData; its Owner property always returns null and
 * discards any value assigned.
 */
namespace PMAdminControls
{
    internal class DashboardBusinessObject : BusinessObject<DashBoardData>
    {
        public ServerListData<DashBoardData> Owner
        {
            get { return null; }
            set { }
        }
    }
}
