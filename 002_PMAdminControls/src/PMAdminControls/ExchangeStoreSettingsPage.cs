/*
 * Edits the store-scanning and background-schedule settings held in the provider's BackEndConfig.
 * The constructor loads that object into the controls, and Restore Defaults reloads them from
 * DefaultConfig. Nothing is written back until OK copies every control into BackEndConfig.
 * Check-box handlers keep the dependent groups enabled in step with their parent options. Working
 * days travel as a seven-bit mask (Sunday 1 through Saturday 64), and hours travel as minutes past
 * midnight.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    public partial class ExchangeStoreSettingsPage : UserControl, ISettingsPage
    {
        private IAdminConfigProvider iAdminConfigProvider;

        #region Constructors
        public ExchangeStoreSettingsPage(IAdminConfigProvider iACP)
        {
            // Set before InitializeComponent so that ApplyResources picks resources for the
            // current culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            // Checked before the field is stored and before LoadData dereferences it.
            Validations.ValidateParam(iACP);
            iAdminConfigProvider = iACP;
            // Must follow InitializeComponent, since LoadData writes into the controls. Setting
            // Checked raises CheckedChanged only when the value differs, so only changed options
            // rerun the enabling rules below.
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

       


        #endregion

        #region Private Methods

        /// <summary>
        /// Fills every control from the given config, so the same method serves both the initial
        /// load and Restore Defaults.
        /// </summary>
        private void LoadData(IConfig iConfig)
        {   
            chkPrivateStoreScanning.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnablePrivateStoreOnAccessScanning;
            chkPrivateBackground.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnablePrivateStoreBackgroundScanning;
            chkPrivateProactive.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnablePrivateStoreProactiveScanning;

            chkPublicStoreScanning.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnablePublicStoreOnAccessScanning;
            chkPublicBackground.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnablePublicStoreBackgroundScanning;
            chkPublicProActive.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnablePublicStoreProactiveScanning;

            // Set after both background check boxes, so its handler runs last and sets groupBox6
            // from the loaded value.
            chkEnableBkGroundScanHours.Checked = iConfig.ExchangeStoreConfig.VSAPISettings.EnableBackgroundScanningSchedule;
            SetDays(iConfig.ExchangeStoreConfig.VSAPISettings.WorkingDays);

            // The stored value is minutes past midnight; 450 gives hour 7 and minute 30. A value
            // of 1440 or more yields an hour above 23, which the DateTime constructor rejects with
            // ArgumentOutOfRangeException.
            int iHour = iConfig.ExchangeStoreConfig.VSAPISettings.WorkingHoursStart / 60;
            int iMin = iConfig.ExchangeStoreConfig.VSAPISettings.WorkingHoursStart % 60;

            // Only hour and minute are read back on OK, so the date part is fixed; it lies within
            // the picker's allowed range.
            timeFrom.Value = new DateTime(9997, 1, 1, iHour, iMin, 0);

            iHour = iConfig.ExchangeStoreConfig.VSAPISettings.WorkingHoursEnd / 60;
            iMin = iConfig.ExchangeStoreConfig.VSAPISettings.WorkingHoursEnd % 60;

            timeTo.Value = new DateTime(9997, 1, 1, iHour, iMin, 0);
        }
        /// <summary>
        /// Tests one bit per day. For example, 62 (2+4+8+16+32) checks Monday to Friday and clears
        /// Sunday and Saturday. Bits above 64 are ignored.
        /// </summary>
        private void SetDays(int iWorkingDays)
        {
            if ((iWorkingDays & 1) > 0) { chkSun.Checked = true; }
            else { chkSun.Checked = false; }

            if ((iWorkingDays & 2) > 0) { chkMon.Checked = true; }
            else { chkMon.Checked = false; }

            if ((iWorkingDays & 4) > 0) { chkTue.Checked = true; }
            else { chkTue.Checked = false; }

            if ((iWorkingDays & 8) > 0) { chkWed.Checked = true; }
            else { chkWed.Checked = false; }

            if ((iWorkingDays & 16) > 0) { chkThu.Checked = true; }
            else { chkThu.Checked = false; }

            if ((iWorkingDays & 32) > 0) { chkFri.Checked = true; }
            else { chkFri.Checked = false; }

            if ((iWorkingDays & 64) > 0) { chkSat.Checked = true; }
            else { chkSat.Checked = false; }
        }
        #endregion
        #region Overridden Methods

        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.ExchangeStoreSettingsPageHelp);
        }
        #endregion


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
        void hostEvents_OnHelp(Object sender, EventArgs e)
        {
            DisplayHelp();
       
        }
        void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // Loads defaults into the controls only; BackEndConfig changes only if OK follows.
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        /// <summary>
        /// Copies every control into BackEndConfig, the inverse of LoadData, so an unchanged page
        /// writes back the values it loaded.
        /// </summary>
        void hostEvents_OnOK(object sender, EventArgs e)
        {
            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnablePrivateStoreOnAccessScanning = chkPrivateStoreScanning.Checked;
            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnablePrivateStoreBackgroundScanning = chkPrivateBackground.Checked;
            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnablePrivateStoreProactiveScanning = chkPrivateProactive.Checked;

            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnablePublicStoreOnAccessScanning = chkPublicStoreScanning.Checked;
            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnablePublicStoreBackgroundScanning = chkPublicBackground.Checked;
            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnablePublicStoreProactiveScanning = chkPublicProActive.Checked;

            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.EnableBackgroundScanningSchedule = chkEnableBkGroundScanHours.Checked;
            // Rebuilds the mask SetDays reads. Monday to Friday checked sums to 62, and no days
            // gives 0.
            int iWorkingDays = 0;
            if (chkSun.Checked)
            {
                iWorkingDays += 1;
            }

            if (chkMon.Checked)
            {
                iWorkingDays += 2;
            }

            if (chkTue.Checked)
            {
                iWorkingDays += 4;
            }

            if (chkWed.Checked)
            {
                iWorkingDays += 8;
            }

            if (chkThu.Checked)
            {
                iWorkingDays += 16;
            }

            if (chkFri.Checked)
            {
                iWorkingDays += 32;
            }

            if (chkSat.Checked)
            {
                iWorkingDays += 64;

            }

            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.WorkingDays = iWorkingDays;
            DateTime timeTemp;
            int iMinutes;
            // Round-trips the picker value through a current-culture string, then keeps only hour
            // and minute. A picker showing 20:00 stores 1200, and seconds are dropped.
            timeTemp = DateTime.Parse(this.timeFrom.Value.ToString(), System.Globalization.CultureInfo.CurrentCulture);
            iMinutes = (timeTemp.Hour * 60) + timeTemp.Minute;
            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.WorkingHoursStart = iMinutes;

            timeTemp = DateTime.Parse(this.timeTo.Value.ToString(), System.Globalization.CultureInfo.CurrentCulture);
            iMinutes = (timeTemp.Hour * 60) + timeTemp.Minute;

            iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.VSAPISettings.WorkingHoursEnd = iMinutes;


        }

        #endregion

        /// <summary>
        /// Disabling groupPublicStore also disables both check boxes inside it. The parent check
        /// box sits outside that group, so it stays usable for turning scanning back on.
        /// </summary>
        private void chkPublicStoreScanning_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkPublicStoreScanning.Checked)
            {
                this.groupPublicStore.Enabled = false;
                this.chkPublicStoreScanning.Enabled = true;
            }
            else
            {
                this.groupPublicStore.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as the public store: unchecking greys out the private proactive and background
        /// options.
        /// </summary>
        private void chkPrivateStoreScanning_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkPrivateStoreScanning.Checked)
            {
                this.groupPvtStore.Enabled = false;

                this.chkPrivateStoreScanning.Enabled = true;
            }
            else
            {
                this.groupPvtStore.Enabled = true;
            }
        }

        private void chkEnableBkGroundScanHours_CheckedChanged(object sender, EventArgs e)
        {
            SetOutOfHoursGroupboxStatus();
        }
        /// <summary>
        /// Disabling groupBox6 greys out the day check boxes and both time pickers together.
        /// </summary>
        private void SetOutOfHoursGroupboxStatus()
        {
            bool bEnable = chkEnableBkGroundScanHours.Checked && (chkPrivateBackground.Checked || chkPublicBackground.Checked);
            groupBox6.Enabled = bEnable;
        }

        private void chkPrivateBackground_CheckedChanged(object sender, EventArgs e)
        {
            SetStatusBackgroundOutOfHours();
        }

        private void chkPublicBackground_CheckedChanged(object sender, EventArgs e)
        {
            SetStatusBackgroundOutOfHours();
        }
        /// <summary>
        /// The schedule applies only while at least one store has background scanning on. When both
        /// are off, the schedule check box and groupBox6 are disabled, but its Checked value is
        /// kept and still saved on OK.
        /// </summary>
        private void SetStatusBackgroundOutOfHours()
        {
            if (chkPrivateBackground.Checked || chkPublicBackground.Checked)
            {
                chkEnableBkGroundScanHours.Enabled = true;
                // Re-enabling the check box alone is not enough: the group must again follow its
                // current Checked value.
                SetOutOfHoursGroupboxStatus();
            }
            else
            {
                chkEnableBkGroundScanHours.Enabled = false;
                
                groupBox6.Enabled = false;
            }
        }

       
    }
}
