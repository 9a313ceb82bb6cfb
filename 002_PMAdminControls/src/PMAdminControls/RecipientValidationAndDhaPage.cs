/*
 * Recipient validation (reject mail to addresses the directory does not know) and protection
 * against directory harvest attacks (reject a connection once it has named this many unknown
 * recipients). Validation needs a directory server; OK warns when none is configured.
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
    public class RecipientValidationAndDhaPage : UserControl, ISettingsPage
    {
        private readonly IAdminConfigProvider iAdminConfigProvider;
        private PictureBox pictureBox1;
        private CheckBox chkRecipientValidation;
        private CheckBox chkDhaProtection;
        private Label lblDhaThreshold;
        private NumericUpDown numDhaThreshold;

        public RecipientValidationAndDhaPage(IAdminManager iAdminManager)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            // This page takes the manager and asks it for the provider, then passes the result to
            // Validations.ValidateParam before LoadData uses it.
            iAdminConfigProvider = iAdminManager.GetAdminConfigProvider();
            Validations.ValidateParam(iAdminConfigProvider);
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        private void LoadData(IConfig iConfig)
        {
            IRecipientValidationConfig rv = iConfig.SmtpConfig.RecipientValidationConfig;
            chkRecipientValidation.Checked = rv.RecipientValidationEnabled;
            chkDhaProtection.Checked = rv.DHAProtectionEnabled;
            // This uses the same clamping as the outbreak page, because Value throws outside
            // 1..1000: a stored 0 shows as 1, and 5000 shows as 1000.
            numDhaThreshold.Value = Math.Max(numDhaThreshold.Minimum, Math.Min(numDhaThreshold.Maximum, rv.DHAThreshold));
            SetControlsStatus();
        }

        /// <summary>
        /// DHA protection depends on validation, so unchecking validation greys out the DHA box and
        /// the threshold but keeps their checked state and value. For example, with validation off,
        /// DHA on and threshold 10, both controls are disabled, and OK still writes
        /// DHAProtectionEnabled = true and DHAThreshold = 10.
        /// </summary>
        private void SetControlsStatus()
        {
            chkDhaProtection.Enabled = chkRecipientValidation.Checked;
            numDhaThreshold.Enabled = chkRecipientValidation.Checked && chkDhaProtection.Checked;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.RecipientValidationAndDHAPageHelp);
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

        /// <summary>
        /// Only the controls change here; nothing reaches the back-end config until OK.
        /// </summary>
        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            IConfig backEnd = iAdminConfigProvider.BackEndConfig;
            // The warning is advisory only: the three settings below are written whether or not
            // any directory server is configured. DirectoryServerConfigArray is cast to object[]
            // to read its length, and an empty array counts as none configured.
            if (chkRecipientValidation.Checked && ((object[])backEnd.GeneralConfig.DirectoryServerConfigArray).Length == 0)
            {
                PMMessageBox.ShowWarning(Resources.RECIPIENT_VALIDATION_WARNING);
            }

            IRecipientValidationConfig rv = backEnd.SmtpConfig.RecipientValidationConfig;
            rv.RecipientValidationEnabled = chkRecipientValidation.Checked;
            rv.DHAProtectionEnabled = chkDhaProtection.Checked;
            // The (int) cast drops any fraction of the decimal Value; the range 1..1000 fits in an
            // int.
            rv.DHAThreshold = (int)numDhaThreshold.Value;
        }

        #endregion

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.chkRecipientValidation = new CheckBox();
            this.chkDhaProtection = new CheckBox();
            this.lblDhaThreshold = new Label();
            this.numDhaThreshold = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDhaThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.RecipientValidation;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // chkRecipientValidation
            // 
            this.chkRecipientValidation.Location = new Point(48, 12);
            this.chkRecipientValidation.Name = "chkRecipientValidation";
            this.chkRecipientValidation.Size = new Size(360, 24);
            this.chkRecipientValidation.Text = "Reject messages to recipients the directory does not know";
            this.chkRecipientValidation.CheckedChanged += (o, e) => SetControlsStatus();
            // 
            // chkDhaProtection
            // 
            this.chkDhaProtection.Location = new Point(66, 42);
            this.chkDhaProtection.Name = "chkDhaProtection";
            this.chkDhaProtection.Size = new Size(340, 24);
            this.chkDhaProtection.Text = "Protect against directory harvest attacks";
            this.chkDhaProtection.CheckedChanged += (o, e) => SetControlsStatus();
            // 
            // lblDhaThreshold
            // 
            this.lblDhaThreshold.Location = new Point(84, 75);
            this.lblDhaThreshold.Name = "lblDhaThreshold";
            this.lblDhaThreshold.Size = new Size(220, 20);
            this.lblDhaThreshold.Text = "Unknown recipients per connection:";
            // 
            // numDhaThreshold
            // 
            this.numDhaThreshold.Location = new Point(310, 72);
            this.numDhaThreshold.Maximum = 1000;
            this.numDhaThreshold.Minimum = 1;
            this.numDhaThreshold.Name = "numDhaThreshold";
            this.numDhaThreshold.Size = new Size(80, 20);
            // 
            // RecipientValidationAndDhaPage
            // 
            this.Controls.Add(this.numDhaThreshold);
            this.Controls.Add(this.lblDhaThreshold);
            this.Controls.Add(this.chkDhaProtection);
            this.Controls.Add(this.chkRecipientValidation);
            this.Controls.Add(this.pictureBox1);
            this.Name = "RecipientValidationAndDhaPage";
            this.Size = new Size(416, 120);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDhaThreshold)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
