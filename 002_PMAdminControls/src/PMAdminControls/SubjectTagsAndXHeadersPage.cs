/*
 * Shows and edits message tagging settings: where subject tags go, eight tag categories that each
 * have a subject-tag switch, tag text and an X-header switch, and two page-wide switches. The
 * constructor builds the controls, fills them from the provider's BackEndConfig, and then hides
 * the spam rows when the server lacks spam capability. Once a host dialog calls Register, its OK
 * event copies every control value back into BackEndConfig. Its restore-defaults event refills the
 * controls from DefaultConfig without writing anything, and its help event opens the page's help
 * topic.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using PMAdminControls.Utils;
using autoconfigLib;

namespace PMAdminControls
{
    public partial class SubjectTagsAndXHeadersPage : UserControl, ISettingsPage
    {
        /// <summary>
        /// Obtained once in the constructor and shared by loading, restore defaults and OK. Each
        /// access reads BackEndConfig or DefaultConfig from the provider afresh.
        /// </summary>
        private IAdminConfigProvider iAdminConfigProvider;

        public SubjectTagsAndXHeadersPage(IAdminManager iAM)
        {
            // Runs before InitializeComponent because ComponentResourceManager resolves text and
            // layout resources by CurrentUICulture, so the page follows the thread's regional
            // culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);

            // Must precede LoadData and the hiding logic, which dereference the controls created
            // here.
            InitializeComponent();

            iAdminConfigProvider = iAM.GetAdminConfigProvider();
            // Checked before LoadData, which reads through the provider immediately.
            Validations.ValidateParam(iAdminConfigProvider);

            LoadData(iAdminConfigProvider.BackEndConfig);

            // Three rows are hidden: the spam, suspected spam and spam score rows (label4, label7
            // and label6 with their check boxes and text boxes). They are still filled by LoadData
            // and written back on OK, so their stored values survive a save unchanged unless
            // restore defaults reloads them.
            if (!iAM.ServerHasSpamCapability())
            {
                //hide these individual controls
                this.label4.Visible = false; this.chkSpamSubTag.Visible = false;
                this.txtSpam.Visible = false; this.chkSpamXHdr.Visible = false;
                this.label7.Visible = false; this.chkSuspctedSpamSubTag.Visible = false;
                this.txtSuspctedSpam.Visible = false; this.chkSuspctedSpamXHdr.Visible = false;
                this.label6.Visible = false; this.chkSpamScoreSubTag.Visible = false;
                this.txtSpamScore.Visible = false; this.chkSpamScoreXHdr.Visible = false;

                // reduce the page size such that they dont see a gap.
                this.chkAddScanDetailsAsXHdr.Top = this.label4.Top;
                // Together with the line above, this moves the two page-wide check boxes up to the
                // tops of the first two hidden rows, using label4 and label7 as position markers.
                this.chkDoNotAddSubTag.Top = this.label7.Top;
                // Shrinks by five label heights. For example, a label 20 pixels tall takes 100
                // pixels off the group box.
                this.groupBox1.Height = this.groupBox1.Height - this.label4.Height * 5;
                // The page itself shrinks by the same amount so no empty band is left below the
                // group box.
                this.Size = new System.Drawing.Size(this.Width, this.Height - this.label4.Height * 5);
            }
        }
        #region private functions
        /// <summary>
        /// Copies the config into the controls one field at a time and never writes to the config.
        /// It is called with BackEndConfig at construction and with DefaultConfig on restore
        /// defaults.
        /// </summary>
        private void LoadData(IConfig iConfig)
        {
            // The stored location is used directly as a combo index. The list holds two items, so
            // WinForms throws for any value other than -1, 0 or 1.
            cmbSubTagLocation.SelectedIndex = iConfig.SmtpConfig.MessageTaggingConfig.SubjectTagLocation;

            chkNoInfectionSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.NoInfectionTag.SubjectTagEnabled;
            txtNoInfection.Text = iConfig.SmtpConfig.MessageTaggingConfig.NoInfectionTag.SubjectTag;
            chkNoInfectionXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.NoInfectionTag.XHeaderEnabled;

            chkCleanSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTagEnabled;
            txtClean.Text = iConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTag;
            chkCleanXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.XHeaderEnabled;

            chkInfectedSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.InfectedTag.SubjectTagEnabled;
            txtInfected.Text = iConfig.SmtpConfig.MessageTaggingConfig.InfectedTag.SubjectTag;
            chkInfectedXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.InfectedTag.XHeaderEnabled;

            chkSpamSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.SpamTag.SubjectTagEnabled;
            txtSpam.Text = iConfig.SmtpConfig.MessageTaggingConfig.SpamTag.SubjectTag;
            chkSpamXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.SpamTag.XHeaderEnabled;

            chkSuspctedSpamSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.SuspectedSpamTag.SubjectTagEnabled;
            txtSuspctedSpam.Text = iConfig.SmtpConfig.MessageTaggingConfig.SuspectedSpamTag.SubjectTag;
            chkSuspctedSpamXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.SuspectedSpamTag.XHeaderEnabled;

            chkSpamScoreSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.SpamScoreTag.SubjectTagEnabled;
            txtSpamScore.Text = iConfig.SmtpConfig.MessageTaggingConfig.SpamScoreTag.SubjectTag;
            chkSpamScoreXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.SpamScoreTag.XHeaderEnabled;

            chkUnscannedSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.UnscannedTag.SubjectTagEnabled;
            txtUnscanned.Text = iConfig.SmtpConfig.MessageTaggingConfig.UnscannedTag.SubjectTag;
            chkUnscannedXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.UnscannedTag.XHeaderEnabled;

            chkPolicyInfrgmntSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.ContentPolicyInfringementTag.SubjectTagEnabled;
            txtPolicyInfrgmnt.Text = iConfig.SmtpConfig.MessageTaggingConfig.ContentPolicyInfringementTag.SubjectTag;
            chkPolicyInfrgmntXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.ContentPolicyInfringementTag.XHeaderEnabled;

            // The two page-wide settings come last. DetectDuplicateSubjectTags drives the check
            // box named chkDoNotAddSubTag.
            chkAddScanDetailsAsXHdr.Checked = iConfig.SmtpConfig.MessageTaggingConfig.AddScanningDetailsXHeader;
            chkDoNotAddSubTag.Checked = iConfig.SmtpConfig.MessageTaggingConfig.DetectDuplicateSubjectTags;
        }
        #endregion
        #region Help Overrides
        /// <summary>
        /// F1 on the page goes to the same help display as the host dialog's help event.
        /// </summary>
        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            // The topic key comes from the project resources, and the help file path is resolved
            // by HelpFileUtils.
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.SubjectTagsAndXHeadersPageHelp);
        }
        #endregion
        #region ISettingsPage Members
        /// <summary>
        /// The host gets the page itself to embed in its dialog.
        /// </summary>
        UserControl ISettingsPage.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Nothing is saved unless this runs, since OK is the only path that writes to the config.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(Object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// This changes only what the controls show. BackEndConfig keeps its old values until OK
        /// copies the controls back.
        /// </summary>
        private void hostEvents_OnRestoreDefaults(Object sender, EventArgs e)
        {
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        /// <summary>
        /// Mirrors LoadData field for field, writing every control, including hidden rows, into
        /// BackEndConfig. SelectedIndex is written as is, so it is -1 if no location is selected.
        /// </summary>
        private void hostEvents_OnOK(Object sender, EventArgs e)
        {
            //write back the data to the iConfig
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SubjectTagLocation = cmbSubTagLocation.SelectedIndex;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.NoInfectionTag.SubjectTagEnabled = chkNoInfectionSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.NoInfectionTag.SubjectTag = txtNoInfection.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.NoInfectionTag.XHeaderEnabled = chkNoInfectionXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTagEnabled = chkCleanSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.SubjectTag = txtClean.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.CleanedTag.XHeaderEnabled = chkCleanXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.InfectedTag.SubjectTagEnabled = chkInfectedSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.InfectedTag.SubjectTag = txtInfected.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.InfectedTag.XHeaderEnabled = chkInfectedXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SpamTag.SubjectTagEnabled = chkSpamSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SpamTag.SubjectTag = txtSpam.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SpamTag.XHeaderEnabled = chkSpamXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SuspectedSpamTag.SubjectTagEnabled = chkSuspctedSpamSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SuspectedSpamTag.SubjectTag = txtSuspctedSpam.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SuspectedSpamTag.XHeaderEnabled = chkSuspctedSpamXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SpamScoreTag.SubjectTagEnabled = chkSpamScoreSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SpamScoreTag.SubjectTag = txtSpamScore.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.SpamScoreTag.XHeaderEnabled = chkSpamScoreXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.UnscannedTag.SubjectTagEnabled = chkUnscannedSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.UnscannedTag.SubjectTag = txtUnscanned.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.UnscannedTag.XHeaderEnabled = chkUnscannedXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.ContentPolicyInfringementTag.SubjectTagEnabled = chkPolicyInfrgmntSubTag.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.ContentPolicyInfringementTag.SubjectTag = txtPolicyInfrgmnt.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.ContentPolicyInfringementTag.XHeaderEnabled = chkPolicyInfrgmntXHdr.Checked;

            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.AddScanningDetailsXHeader = chkAddScanDetailsAsXHdr.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.MessageTaggingConfig.DetectDuplicateSubjectTags = chkDoNotAddSubTag.Checked;
        }
        #endregion
    }
}
