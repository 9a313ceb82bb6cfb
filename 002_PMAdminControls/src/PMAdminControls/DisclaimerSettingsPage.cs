/*
 * Keeps the list of domains that are exempt from the SMTP disclaimer, as a settings page hosted in
 * a settings dialog. The constructor loads the exclusion domains from the back-end disclaimer
 * settings into the embedded EmailControl list. The dialog's OK event writes the list back.
 * Nothing is written before OK, so cancelling the dialog leaves the stored list unchanged.
 * Register must be called for OK to save anything.
 */
using System;
using System.Windows.Forms;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    public class DisclaimerSettingsPage : UserControl, ISettingsPage
    {
        private IAdminConfigProvider iAdminConfigProvider;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private EmailControl emailControlDisclaimer;

        public DisclaimerSettingsPage(IAdminConfigProvider iACP)
        {
            // Makes resource lookups in InitializeComponent use the thread's formatting culture as
            // the UI language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            iAdminConfigProvider = iACP;
            // The back end returns the domains as an untyped array; each element is cast to string
            // below, so a non-string element would throw here.
            object[] arrDomain = (object[])((autoconfigLib.IDisclaimerSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.DisclaimerSettings).ExclusionDomainsArray;

            for (int i = 0; i < arrDomain.Length; i++)
            {
                // The second argument is the image index, so every entry shows the list's first
                // icon.
                emailControlDisclaimer.ListForEmail.Items.Add((string)arrDomain[i], 0);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            System.Windows.Forms.Help.ShowHelp(this, Utils.HelpFileUtils.GetHelpFilePath(), Properties.Resources.DisclaimerSettingsPageHelp);
        }

        UserControl ISettingsPage.Control
        {
            get
            {
                return this;
            }

        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            // Saving is tied to the host's OK event; without this call, edits are never written
            // back.
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {

            // Rebuilds the whole array from the visible items in list order and replaces the
            // stored one outright, so an empty list stores an empty array and removed entries
            // disappear.
            object[] obj = new Object[emailControlDisclaimer.ListForEmail.Items.Count];
            for (int i = 0; i < obj.Length; i++)
            {
                obj[i] = emailControlDisclaimer.ListForEmail.Items[i].Text;
            }

            ((autoconfigLib.IDisclaimerSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.DisclaimerSettings).ExclusionDomainsArray = obj;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisclaimerSettingsPage));
            this.label1 = new System.Windows.Forms.Label();
            this.emailControlDisclaimer = new PMAdminControls.EmailControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // emailControlDisclaimer
            // 
            this.emailControlDisclaimer.EntryFilter = PMAdminControls.EmailControl.FilterType.Domain;
            resources.ApplyResources(this.emailControlDisclaimer, "emailControlDisclaimer");
            this.emailControlDisclaimer.Name = "emailControlDisclaimer";
            this.emailControlDisclaimer.ShowIcon = true;
            // 
            // DisclaimerSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.emailControlDisclaimer);
            this.Controls.Add(this.label1);
            this.Name = "DisclaimerSettingsPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
