/*
 * Hosts the options for delivering a quarantined message inside a settings dialog. The constructor
 * builds the controls and keeps the config provider. Register then subscribes the page to the
 * host's OK, Restore Defaults and Help events. F1 and the host's Help button both go through
 * DisplayHelp, and the address box follows the specified-recipients check box.
 */
using System;
using System.Windows.Forms;
using PMAdminControls.Utils;
using PMAdminControls.Properties;
using System.Threading;


namespace PMAdminControls
{
    public partial class QuarantineDeliverMessagePage : UserControl, ISettingsPage
    {
        private IAdminConfigProvider iAdminConfigProvider;

        #region Constructors
        public QuarantineDeliverMessagePage(IAdminConfigProvider iACP)
        {
            // Set before InitializeComponent so that ApplyResources loads texts and layout for the
            // user's current culture.
            Thread.CurrentThread.CurrentUICulture =    Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            iAdminConfigProvider = iACP;
        }
        #endregion

        #region Overridden Methods
        //overriding this function
        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            // F1 on the page opens the same help topic as the dialog's Help button.
            DisplayHelp();
        }
        #endregion

       #region Private Methods

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.QuarantineDeliverMessageHelp);
        }
       
        #endregion


        #region ISettingsPage Members
        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        /// <summary>
        /// The page gets OK, Restore Defaults and Help only after the host calls this.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }
        void hostEvents_OnHelp(Object sender, EventArgs e)
        {
            DisplayHelp();

        }
        void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            throw new MethodNotImplementedException("The method or operation is not implemented.");
        }

        void hostEvents_OnOK(object sender, EventArgs e)
        {
            throw new MethodNotImplementedException("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// Runs only when the check state changes, so it does not set the box's state at load;
        /// designer code starts this check box unchecked.
        /// </summary>
        private void chkDeliverToSpecifiedRecipients_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDeliverToSpecifiedRecipients.Checked)
            {
                txtDeliverAddresses.Enabled = true;
            }
            else
            {
                txtDeliverAddresses.Enabled = false;
            }
        }


               
    }
}
