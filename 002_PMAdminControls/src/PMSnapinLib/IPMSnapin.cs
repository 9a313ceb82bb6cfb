/*
 * The management-console snap-in as the admin controls see it: AdminManager.Initialise is handed
 * the snap-in, which it asks to drop its nodes when the server connection is lost and to show the
 * help topic of the node in view.
 */
using System.Runtime.InteropServices;

namespace PMSnapinLib
{
    [ComVisible(true)]
    [Guid("6A1F2D38-52C4-4C1E-9E0B-3D1A7F4B2C61")]
    public interface IPMSnapin
    {
        void RemoveNodes();

        void ShowContextHelp();
    }
}
