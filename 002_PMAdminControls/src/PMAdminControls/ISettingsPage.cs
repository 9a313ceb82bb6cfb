/*
 * A settings page supplies its UserControl and registers with the host dialog's events; the second
 * version also raises a dismiss event.
 */
using System;
using System.Windows.Forms;

namespace PMAdminControls
{
    internal interface ISettingsPage
    {
        UserControl Control { get;}

        void Register(ISettingsDialogEvents hostEvents);
    }

    internal interface ISettingsPage2 : ISettingsPage
    {
        event EventHandler OnDismiss;
    }
}
