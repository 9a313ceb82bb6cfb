/*
 * Lets an administrator edit the end-user quarantine digest settings: its subject, its body, the
 * days and one or two daily send times, and whether it is enabled. The constructor copies the
 * provider's back-end config onto the controls through LoadData. After that, the host dialog's
 * events subscribed in Register drive the page: OK writes the controls back, Restore Defaults
 * reloads them from the default config, and Help shows a topic. Days are stored as a bit mask
 * (Sunday 1 up to Saturday 64) and times as minutes past midnight. LoadData and SetDays decode
 * them for the controls, and hostEvents_OnOK encodes them again.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using PMAdminControls.Utils;
using Evtenia.Utils;
using System.Globalization;

namespace PMAdminControls
{
    public partial class QuarantineMessageSourcePage : UserControl, ISettingsPage
    {
        /// <summary>
        /// Source of both configs: LoadData reads BackEndConfig or DefaultConfig from it, and
        /// hostEvents_OnOK writes only to BackEndConfig.
        /// </summary>
        IAdminConfigProvider iAdminConfigProvider;
        UserControl ISettingsPage.Control { get { return this; } }

        public QuarantineMessageSourcePage( IAdminConfigProvider iACP )
        {
            // Runs before InitializeComponent so that the resources the designer code applies are
            // looked up for the same culture used to format dates and numbers.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            PMAdminControls.Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            // the field menu: Mono's text box has a menu of its own, shown instead of ContextMenuStrip until ContextMenu
            // is cleared (on Windows it is null already)
            txtDigestBodyTxt.ContextMenu = null;
            
            // Must be stored before the LoadData call below, because the restore-defaults and OK
            // handlers later read it again.
            iAdminConfigProvider = iACP;

            // Load the data on screen
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// Load the values corresponding to the read config on to the screen
        /// </summary>
        /// <param name="iConfig">IConfig object</param>
        private void LoadData(IConfig iConfig)
        {
            txtDigestSubjct.Text = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestSubject;
            txtDigestBodyTxt.Text = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestBody;
            
            // Called directly because the designer already checks rdOnce. Checking it again raises
            // no CheckedChanged, so the pickers would otherwise keep their designer Enabled state.
            SetOnceOrTwiceSettings( iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestFrequency );
            // Only 1 selects twice a day; 0 and every other value select once a day.
            if( iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestFrequency == 1 )
            {
                rdTwice.Checked = true;
            }
            else
            {
                rdOnce.Checked = true;
            }
            
            int iHour;
            int iMinute;
            // Stored minutes become an hour and a minute, for example 510 gives 8:30. The date
            // 9997-01-01 only fills the date part, since only Hour and Minute are read back. A
            // value of 1440 or more gives an hour above 23, which the DateTime constructor rejects
            // with ArgumentOutOfRangeException.
            iHour = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestOnceTime / 60;
            iMinute = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestOnceTime % 60;
            timeOnce.Value = new DateTime( 9997, 1, 1, iHour, iMinute, 0 );
            iHour = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestTwiceTime1 / 60;
            iMinute = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestTwiceTime1 % 60;
            timeTwiceFrom.Value = new DateTime( 9997, 1, 1, iHour, iMinute, 0 );
            iHour = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestTwiceTime2 / 60;
            iMinute = iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestTwiceTime2 % 60;
            timeTwiceTo.Value = new DateTime( 9997, 1, 1, iHour, iMinute, 0 );
            // Every day box is set on or off, so the designer's Monday-to-Friday defaults never
            // survive a load.
            SetDays( iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestDays );

            // Set the enable digest check box as per the setting in the config
            if( iConfig.SmtpConfig.EndUserQuarConfig.QuarDigestEnabled == true )
            {
                chkEnableQuarantineDigest.Checked = true;
            }
            else
            {
                chkEnableQuarantineDigest.Checked = false;
            }

            // Called directly because assigning Checked its current value raises no
            // CheckedChanged, and groupBox1 must still match the loaded flag.
            UpdateVisiblity();
        }

        /// <summary>
        /// F1 on the page shows the same topic as the host dialog's Help button.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), PMAdminControls.Properties.Resources.QuarantineMessageSourcePageHelp);
        }

        #region Event Handlers
        /// <summary>
        /// Each call adds another subscription, so a second call would run every handler twice per
        /// host event.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
        }

        /// <summary>
        /// While the body box has focus, an OK request calls DisableCommit and adds a line break to
        /// the body through FormsUtils, instead of letting the page's values be saved.
        /// </summary>
        void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            if (txtDigestBodyTxt.Focused)
            {
                e.DisableCommit();
                FormsUtils.AddNewLine(txtDigestBodyTxt);
            }
        }

        void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Only the controls change here; BackEndConfig keeps its values until OK copies the
        /// controls into it.
        /// </summary>
        void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // Load the defaults into the screen
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        void hostEvents_OnOK(object sender, EventArgs e)
        {
            // Save the current data on the form to the config object
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestSubject = txtDigestSubjct.Text;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestBody = txtDigestBodyTxt.Text;
            // Each checked day adds its own bit, for example Monday to Friday gives 2+4+8+16+32 =
            // 62, and no day checked gives 0.
            int iWorkingDays = 0;
            if( chkSun.Checked )
            {
                iWorkingDays++;                                 // 00000001 - .1
            }
            if( chkMon.Checked )
            {
                iWorkingDays = iWorkingDays + 2;                // 00000010 - .2
            }
            if( chkTue.Checked )
            {
                iWorkingDays = iWorkingDays + 4;                // 00000100 - .4
            }
            if( chkWed.Checked )
            {
                iWorkingDays = iWorkingDays + 8;                // 00001000 - .8
            }
            if( chkThu.Checked )
            {
                iWorkingDays = iWorkingDays + 16;               // 00010000 - .16
            }
            if( chkFri.Checked )
            {
                iWorkingDays = iWorkingDays + 32;               // 00100000 - .32
            }
            if( chkSat.Checked )
            {
                iWorkingDays = iWorkingDays + 64;               // 01000000 - .64
            }
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestDays = iWorkingDays;

            DateTime dtTime;
            int iMinutes;
            // The picker value goes through ToString and Parse in the current culture, and only
            // its hour and minute are kept, so 17:00 is stored as 17*60+0 = 1020.
            dtTime = System.DateTime.Parse( timeOnce.Value.ToString(), System.Globalization.CultureInfo.CurrentCulture );
            iMinutes = dtTime.Hour * 60 + dtTime.Minute;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestOnceTime = iMinutes;

            dtTime = System.DateTime.Parse( timeTwiceFrom.Value.ToString(), System.Globalization.CultureInfo.CurrentCulture );
            iMinutes = dtTime.Hour * 60 + dtTime.Minute;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestTwiceTime1 = iMinutes;
            
            dtTime = System.DateTime.Parse( timeTwiceTo.Value.ToString(), System.Globalization.CultureInfo.CurrentCulture );
            iMinutes = dtTime.Hour * 60 + dtTime.Minute;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestTwiceTime2 = iMinutes;

            // Uses the same encoding LoadData reads: 0 means once a day, 1 means twice a day.
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestFrequency = 
                ( rdOnce.Checked ) ? 0 : 1;

            // Set the enable digest value in the backend config
            iAdminConfigProvider.BackEndConfig.SmtpConfig.EndUserQuarConfig.QuarDigestEnabled = chkEnableQuarantineDigest.Checked;
            
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
        }

        private void rdOnce_CheckedChanged(object sender, EventArgs e)
        {
            SetOnceOrTwiceSettings( 0 );
        }

        private void rdTwice_CheckedChanged(object sender, EventArgs e)
        {
            SetOnceOrTwiceSettings( 1 );
        }

        /// <summary>
        /// Disables the corresponding timepicker fields
        /// </summary>
        /// <param name="iWhich">0 - once a day, 1- twice a day</param>
        private void SetOnceOrTwiceSettings( int iWhich )
        {
            // 0 enables only the single-time picker; any other value enables the From/To pair and
            // disables the single picker.
            if( iWhich == 0 )
            {
                // Once
                timeTwiceFrom.Enabled = false;
                timeTwiceTo.Enabled = false;
                timeOnce.Enabled = true;
            }
            else
            {
                timeTwiceFrom.Enabled = true;
                timeTwiceTo.Enabled = true;
                timeOnce.Enabled = false;
            }
        }

        private void webLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Puts the %LINK% token into the digest body through FormsUtils; the token's text is
            // fixed here.
            FormsUtils.AddCustomTextToTextBox( "%LINK%", txtDigestBodyTxt );
        }

        /// <summary>
        /// Take the working days flag and enable the corrsponding checkboxes
        /// </summary>
        /// <param name="iWorkingDays">working days as int</param>
        private void SetDays( int iWorkingDays )
        {
            // Set off the days check boxes according to the values of iWorkingDays flag. read from Config.
            // 1 - Sun, 2 - Mon, 4 - Tue, 8 - Wed, 16 - Thu, 32 - Fri, 64 - Sat.
            if( ( iWorkingDays & 1 ) > 0 )
            {
                // Each bit is tested on its own, so 65 (1+64) checks only Sunday and Saturday.
                chkSun.Checked = true;
            }
            else
            {
                chkSun.Checked = false;
            }
            if( ( iWorkingDays & 2 ) > 0 )
            {
                chkMon.Checked = true;
            }
            else
            {
                chkMon.Checked = false;
            }
            if( ( iWorkingDays & 4 ) > 0 )
            {
                chkTue.Checked = true;
            }
            else
            {
                chkTue.Checked = false;
            }
            if( ( iWorkingDays & 8 ) > 0 )
            {
                chkWed.Checked = true;
            }
            else
            {
                chkWed.Checked = false;
            }
            if( ( iWorkingDays & 16 ) > 0 )
            {
                chkThu.Checked = true;
            }
            else
            {
                chkThu.Checked = false;
            }
            if( ( iWorkingDays & 32 ) > 0 )
            {
                chkFri.Checked = true;
            }
            else
            {
                chkFri.Checked = false;
            }
            // Bits above 64 match no box and are dropped, so saving through OK writes back only
            // the low seven bits.
            if( ( iWorkingDays & 64 ) > 0 )
            {
                chkSat.Checked = true;
            }
            else
            {
                chkSat.Checked = false;
            }
        }

        private void chkEnableQuarantineDigest_CheckedChanged(object sender, EventArgs e)
        {
            UpdateVisiblity();
        }

        private void UpdateVisiblity()
        {
            // Disabling groupBox1 also disables every control inside it, including the nested day
            // and time group. The enable check box is added to the page itself, outside the group,
            // so it stays usable and can turn the group back on.
            this.groupBox1.Enabled = chkEnableQuarantineDigest.Checked;
        }

        #endregion
    }
}
