/*
 * The administrators' e-mail addresses that alerts are sent to (the alert configuration's
 * recipient list), as the first page of the alert configuration dialog.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// Settings page that the host dialog drives through ISettingsPage: OK writes the list back,
    /// Restore Defaults reloads from the default configuration, and Help opens the page's help
    /// topic.
    /// </summary>
    public class AdministratorAlertsAddressesPage : UserControl, ISettingsPage
    {
        private readonly IAdminConfigProvider iAdminConfigProvider;
        private Label lblAddresses;
        private EmailControl emailControlAddresses;

        public AdministratorAlertsAddressesPage(IAdminConfigProvider iACP)
        {
            // Runs before the components are created, so resources looked up from here on use the
            // current formatting culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            iAdminConfigProvider = iACP;
            // Fills the list from the live back-end configuration when the page is built.
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// Replaces the list's items with the configured addresses; every element of the array must
        /// be a string, because each one is cast.
        /// </summary>
        private void LoadData(IConfig iConfig)
        {
            emailControlAddresses.ListForEmail.Items.Clear();
            foreach (object address in (object[])iConfig.GeneralConfig.AlertConfig.AdministratorEmailAddressesArray)
            {
                // 0 is the image index for the item's icon.
                emailControlAddresses.ListForEmail.Items.Add((string)address, 0);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.AdministratorAlertsAddressesPageHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // Only the list changes; the back-end configuration stays as it is until OK.
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            // Copies the item texts in display order into a new array and assigns it whole to the
            // back-end configuration, replacing the previous list; an empty list stores an empty
            // array.
            object[] addresses = new object[emailControlAddresses.ListForEmail.Items.Count];
            for (int i = 0; i < addresses.Length; i++)
            {
                addresses[i] = emailControlAddresses.ListForEmail.Items[i].Text;
            }
            iAdminConfigProvider.BackEndConfig.GeneralConfig.AlertConfig.AdministratorEmailAddressesArray = addresses;
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblAddresses = new Label();
            this.emailControlAddresses = new EmailControl();
            this.SuspendLayout();
            // 
            // lblAddresses
            // 
            this.lblAddresses.Location = new Point(8, 8);
            this.lblAddresses.Name = "lblAddresses";
            this.lblAddresses.Size = new Size(400, 32);
            this.lblAddresses.Text = "Send alerts to these administrators' e-mail addresses:";
            // 
            // emailControlAddresses
            // 
            this.emailControlAddresses.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.emailControlAddresses.EntryFilter = EmailControl.FilterType.Email;
            this.emailControlAddresses.Location = new Point(8, 44);
            this.emailControlAddresses.Name = "emailControlAddresses";
            this.emailControlAddresses.ShowIcon = true;
            this.emailControlAddresses.Size = new Size(400, 200);
            // 
            // AdministratorAlertsAddressesPage
            // 
            this.Controls.Add(this.emailControlAddresses);
            this.Controls.Add(this.lblAddresses);
            this.Name = "AdministratorAlertsAddressesPage";
            this.Size = new Size(416, 252);
            this.ResumeLayout(false);
        }
    }
}
