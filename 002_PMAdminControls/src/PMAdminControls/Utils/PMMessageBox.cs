/*
 * Shows every user-facing message. Each standard box is owned by the window given to SetParent and
 * carries the product name as its caption, and most variants also write the message to the trace
 * log at a matching level. Two methods show a ConfigSaveWarningDialog instead, each only while its
 * user setting is enabled.
 */
using System.Windows.Forms;
using Evtenia.Utils;
using PMAdminControls.SettingsPages;
using PMAdminControls.Properties;

namespace PMAdminControls.Utils
{
    public static class PMMessageBox
    {
        /// <summary>
        /// The owner window is shared by all standard boxes and by the details dialog, and stays
        /// null until SetParent is called.
        /// </summary>
        static IWin32Window m_ParentHwnd;

        public static void SetParent(IWin32Window parentHwnd)
        {
            m_ParentHwnd = parentHwnd;
        }

        public static void ShowBeconFailedMessage(string message)
        {
            if (Settings.Default.SHOW_BECON_FAILED_MESSAGE)
            {
                // This dialog is shown with ShowDialog() and no owner, unlike the message boxes.
                using (ConfigSaveWarningDialog CSwdlg = new ConfigSaveWarningDialog(CheckedMessageBox.BECON_FAILED, message))
                {
                    CSwdlg.ShowDialog();
                }
            }
        }

        public static void ShowMessageCheck(string message)
        {
            if (Settings.Default.SHOW_SAVE_WARNING)
            {
                using (ConfigSaveWarningDialog CSwdlg = new ConfigSaveWarningDialog(CheckedMessageBox.CONFIG_SAVE, message))
                {
                    CSwdlg.ShowDialog();
                }
            }
        }

        public static DialogResult ShowError(string message)
        {
            Trace.LogErr(message);
            return ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the message together with separate detail text, and logs the two as one line.
        /// </summary>
        public static DialogResult ShowError(string message, string exception)
        {
            Trace.LogErr(message + " " + exception);
            using (MessageboxDetails msgBoxDetails = new MessageboxDetails(message, exception))
            {
                return msgBoxDetails.ShowDialog(m_ParentHwnd);
            }
        }

        public static DialogResult ShowMessage(string message, MessageBoxButtons msgBoxButtons)
        {
            Trace.LogInf(message);
            return ShowMessage(message, msgBoxButtons, MessageBoxIcon.Information);
        }

        public static DialogResult ShowMessage(string message)
        {
            Trace.LogInf(message);
            return ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowWarning(string message)
        {
            return ShowWarning(message, MessageBoxButtons.OK);
        }

        public static DialogResult ShowWarning(string message, MessageBoxButtons msgBoxButtons)
        {
            Trace.LogWar(message);
            return ShowMessage(message, msgBoxButtons, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Unlike the other public methods, this one writes nothing to the log.
        /// </summary>
        public static DialogResult ShowConfirmation(string message, MessageBoxButtons msgBoxButtons, MessageBoxIcon icon)
        {
            return ShowMessage(message, msgBoxButtons, icon);
        }

        // show the message box.  this is private so it can't be called from outside of this class.
        static private DialogResult ShowMessage(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // The first button is always the default, for example Yes in a Yes/No confirmation.
            return MessageBox.Show(m_ParentHwnd, message, Resources.PRODUCT_NAME, messageBoxButtons, messageBoxIcon, MessageBoxDefaultButton.Button1);
        }
    }
}
