/*
 * The organisation's own (internal) mail domains: mail from one of them to one of them is
 * internal, from outside to them inbound, from them to outside outbound.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    public class RoutingPage : UserControl, ISettingsPage
    {
        private readonly IAdminConfigProvider iAdminConfigProvider;
        private Label lblDomains;
        /// <summary>
        /// The list in this control holds the domains: LoadData fills it, and OK reads it back
        /// entry by entry.
        /// </summary>
        private EmailControl emailControlDomains;

        public RoutingPage(IAdminConfigProvider iACP)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            iAdminConfigProvider = iACP;
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// The list is cleared first, so Restore Defaults replaces the current entries rather than
        /// adding to them.
        /// </summary>
        private void LoadData(IConfig iConfig)
        {
            emailControlDomains.ListForEmail.Items.Clear();
            // The config hands the domains back as an object, cast here to object[] with each
            // element cast to string; an empty array leaves the list empty. Every entry is added
            // with the same second argument, 0.
            foreach (object domain in (object[])iConfig.SmtpConfig.InternalDomainsArray)
            {
                emailControlDomains.ListForEmail.Items.Add((string)domain, 0);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.RoutingPageHelp);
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
            // Only the list changes here; the back-end keeps its domains unless OK follows.
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        /// <summary>
        /// OK builds a new array from the list in display order and replaces InternalDomainsArray
        /// in one assignment. Two rows give a two-element array in the same order, and an empty
        /// list stores an empty array, which removes every internal domain.
        /// </summary>
        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            object[] domains = new object[emailControlDomains.ListForEmail.Items.Count];
            for (int i = 0; i < domains.Length; i++)
            {
                domains[i] = emailControlDomains.ListForEmail.Items[i].Text;
            }
            iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalDomainsArray = domains;
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblDomains = new Label();
            this.emailControlDomains = new EmailControl();
            this.SuspendLayout();
            // 
            // lblDomains
            // 
            this.lblDomains.Location = new Point(8, 8);
            this.lblDomains.Name = "lblDomains";
            this.lblDomains.Size = new Size(400, 32);
            this.lblDomains.Text = "Internal domains (mail between them is internal, from outside inbound, to outside outbound):";
            // 
            // emailControlDomains
            // 
            this.emailControlDomains.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.emailControlDomains.EntryFilter = EmailControl.FilterType.Domain;
            this.emailControlDomains.Location = new Point(8, 44);
            this.emailControlDomains.Name = "emailControlDomains";
            this.emailControlDomains.ShowIcon = true;
            this.emailControlDomains.Size = new Size(400, 200);
            // 
            // RoutingPage
            // 
            this.Controls.Add(this.emailControlDomains);
            this.Controls.Add(this.lblDomains);
            this.Name = "RoutingPage";
            this.Size = new Size(416, 252);
            this.ResumeLayout(false);
        }
    }
}
