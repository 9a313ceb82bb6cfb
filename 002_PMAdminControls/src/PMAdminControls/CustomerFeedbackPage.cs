/*
 * Whether the product takes part in the customer feedback programme.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// Loads the checkbox from BackEndConfig at construction. After Register, OK copies the
    /// checkbox back into BackEndConfig, Restore Defaults reloads it from DefaultConfig, and Help
    /// or F1 opens the page's help topic. This page writes the config only in its OK handler.
    /// </summary>
    public class CustomerFeedbackPage : UserControl, ISettingsPage
    {
        private readonly IAdminConfigProvider iAdminConfigProvider;
        private PictureBox pictureBox1;
        private CheckBox chkCustomerFeedback;

        public CustomerFeedbackPage(IAdminConfigProvider iACP)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            iAdminConfigProvider = iACP;
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// Takes the config to read from as a parameter, so construction and Restore Defaults share
        /// one path.
        /// </summary>
        private void LoadData(IConfig iConfig)
        {
            chkCustomerFeedback.Checked = iConfig.GeneralConfig.CustomerFeedbackEnabled;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.CustomerFeedbackPageHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Until this is called the page never saves, because the checkbox reaches the config only
        /// through hostEvents_OnOK.
        /// </summary>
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
            // Changes only the checkbox; the default value reaches BackEndConfig only if OK
            // follows.
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            iAdminConfigProvider.BackEndConfig.GeneralConfig.CustomerFeedbackEnabled = chkCustomerFeedback.Checked;
        }

        #endregion

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.chkCustomerFeedback = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.customerFeedback;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // chkCustomerFeedback
            // 
            this.chkCustomerFeedback.Location = new Point(48, 12);
            this.chkCustomerFeedback.Name = "chkCustomerFeedback";
            this.chkCustomerFeedback.Size = new Size(360, 24);
            this.chkCustomerFeedback.Text = Resources.CUSTOMER_FEEDBACK_PROGRAM;
            // 
            // CustomerFeedbackPage
            // 
            this.Controls.Add(this.chkCustomerFeedback);
            this.Controls.Add(this.pictureBox1);
            this.Name = "CustomerFeedbackPage";
            this.Size = new Size(416, 120);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
