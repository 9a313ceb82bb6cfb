/*
 * Internal set of events raised by a settings dialog host, including a pre-OK event that carries
 * PreOkEventArgs.
 */
using System;

namespace PMAdminControls
{
    internal interface ISettingsDialogEvents
    {
        event EventHandler OnOK;
        event EventHandler<PreOkEventArgs> OnPreOK;
        event EventHandler OnCancel;
        event EventHandler OnRestoreDefaults;
        event EventHandler OnHelp;
    }
}
