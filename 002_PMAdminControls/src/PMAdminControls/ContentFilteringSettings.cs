/*
 * Keeps one check box on a settings page in step with the SearchInsideArchives flag of the SMTP
 * content-scan settings from an IAdminConfigProvider. The constructor reads the back-end value
 * into the box. After a host dialog calls Register, OK writes the box back, Restore Defaults
 * copies the default value into the box, and Help opens the page's help topic.
 */
using System;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Utils;
using System.Threading;
using PMAdminControls.Properties;

namespace PMAdminControls
{
    /// <summary>
    /// Content Filter Settings Page. 
    /// </summary>
    public partial class ContentFilteringSettings : UserControl, ISettingsPage 
    {
        /// <summary>
        /// Set once by the constructor. It supplies both the back-end config that OK writes and the
        /// default config that Restore Defaults reads.
        /// </summary>
        IAdminConfigProvider iAdminConfigProvider;

        /// <summary>
        /// Constructor 
        /// </summary>
        public ContentFilteringSettings(IAdminConfigProvider iACP)
        {
            // To change the UI dynamically according to set culture in control panel's regional settings
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);

            InitializeComponent();//Not to edit

            iAdminConfigProvider = iACP;

            // This must follow InitializeComponent, which creates the check box. The box starts
            // from the back-end value, not the default.
            chkSearchForPhrases.Checked = ((IContentScanSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.ContentScanSettings).SearchInsideArchives;
            
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.ContentFilteringSettingsHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Each call adds the three handlers again, so registering twice would make every host
        /// event run its handler twice.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler (hostEvents_OnHelp );
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // Only the check box changes here; the back-end value stays as it was until OK copies
            // the box into it.
            chkSearchForPhrases.Checked = ((IContentScanSettings)iAdminConfigProvider.DefaultConfig.SmtpConfig.ContentScanSettings).SearchInsideArchives;
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            // Save to Property String & return
            ((IContentScanSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.ContentScanSettings).SearchInsideArchives = chkSearchForPhrases.Checked;
        }
        #endregion
    }
}
