/*
 * Edits the antivirus settings of one of two targets, chosen once by the SVX_SCAN_PAGE_TYPE given
 * to the constructor: the Exchange store config or the SMTP config of an IAdminConfigProvider. The
 * constructor fills the two action combo boxes for that target. LoadData then copies the scanning
 * level, archive scanning, disinfection, both action types and their admin-alert bits into the
 * controls. After Register, the host's OK runs SaveData into the back-end config, Restore Defaults
 * reloads the controls from the default config, and Help shows the target's topic. Combo events
 * keep the alert check boxes' Enabled state and the replacement-text link's visibility matched to
 * the chosen action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Utils;
using System.Threading;
using PMAdminControls.Properties;

namespace PMAdminControls
{
    /// <summary>
    /// Exchange Store Scan Settings Page. 
    /// </summary>
    public partial class ExchangeStoreScanSettingsPage : UserControl, ISettingsPage 
    {
        #region Local Members
        /// <summary>
        /// Set once in the constructor; handlers read the back-end config and the default config
        /// through it.
        /// </summary>
        IAdminConfigProvider iAdminConfigProvider;
        /// <summary>
        /// Fixed after construction. It chooses which config subtree every handler uses, which
        /// items the combos hold, and which help topic opens.
        /// </summary>
        SVX_SCAN_PAGE_TYPE m_scanPageType;


        /// <summary>
        /// These are the integer values stored in ScanningLevel; LoadData compares against them and
        /// SaveData writes them.
        /// </summary>
        private enum SVX_SCAN_LEVEL
        {
            SVX_SCAN_LEVEL_NORMAL = 0,
            SVX_SCAN_LEVEL_EXTENSIVE = 1,
        }
        /// <summary>
        /// These are bit flags that can be combined in an action's Alert. This page reads and
        /// changes only the ADMIN bit.
        /// </summary>
        private enum SVX_ALERT
        {
            SVX_ALERT_NONE = 0,
            SVX_ALERT_ADMIN = 1,
            SVX_ALERT_RECIPIENTS = 2,
            SVX_ALERT_SENDER = 4
        }
        System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// defaultOnAppItem and currentOnAppItem drive the warning in
        /// cmbOnAppErrAction_SelectionChangeCommitted. currentOnAppItem is taken from the loaded
        /// settings and moves afterwards only when that warning fires.
        /// </summary>
        SVX_ACTION defaultOnAppItem;
        SVX_ACTION defaultUnscannableItem ;
        SVX_ACTION currentOnAppItem ;
        SVX_ACTION currentUnscannableItem;
        #endregion
        /// <summary>
        /// Constructor 
        /// </summary>
        public ExchangeStoreScanSettingsPage(IAdminConfigProvider iACP, SVX_SCAN_PAGE_TYPE scanPage ):base()
        {
            // To change the UI dynamically according to set culture in control panel's regional settings
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);


            InitializeComponent();//Not to edit

            resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeStoreScanSettingsPage));

            iAdminConfigProvider = iACP;

            m_scanPageType = scanPage;

            // Must run before LoadData, because LoadData selects combo entries by searching the
            // items added here.
            LoadComboBox(m_scanPageType); 

            //Create the instance of the order of the combo items selection

            defaultOnAppItem = SVX_ACTION.SVX_ACTION_DELIVER;

            // Each value matches the entry labelled with a _DEFAULT resource in the unscannable
            // list that LoadComboBox builds for this page type.
            defaultUnscannableItem = (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore ) ? SVX_ACTION.SVX_ACTION_SCANNED : SVX_ACTION.SVX_ACTION_QUARANTINE;

            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                // Load Data 
                LoadData(iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.AntiVirusSettings);
            }
            else
            {
                // Load Data 
                LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiVirusSettings);
            }
        }


        /// <summary>
        /// Copies one AntiVirusSettings into the controls. The constructor calls it with back-end
        /// settings, and Restore Defaults calls it with default settings.
        /// </summary>
        private void LoadData(AntiVirusSettings antiVirusSettings)
        {
            //Scanning level 
            switch( ((IAntiVirusSettings)antiVirusSettings).ScanningLevel)
            {
                // A ScanningLevel other than 0 or 1 matches no case and leaves both radio buttons
                // as they were.
                case (int)SVX_SCAN_LEVEL.SVX_SCAN_LEVEL_EXTENSIVE:
                    rdExtensive.Checked = true;
                    break;

                case (int)SVX_SCAN_LEVEL.SVX_SCAN_LEVEL_NORMAL:
                    rdNormal.Checked    = true;
                    break;
            }
            //Scan files insde the archives 
            chkScanInsideArchv.Checked = ((IAntiVirusSettings)antiVirusSettings).ScanInsideArchives;


            //File Disenfection
            chkAutoDisinfect.Checked = ((IAntiVirusSettings)antiVirusSettings).AutomaticDisinfection;

            autoconfigLib.Action action = new ActionClass();
            action = ((IAntiVirusSettings)antiVirusSettings).OnApplicationError;
            
            //Action on app error 
            for (int index = 0; index < cmbOnAppErrAction.Items.Count; index++)
            {
                // Entries are matched by their SVX_ACTION value against the stored ActionType. On
                // the Exchange store page this combo has no items, so nothing is selected and
                // currentOnAppItem is left unchanged.
                ExchangeComboItem item = (ExchangeComboItem)cmbOnAppErrAction.Items[index];
                if ((int)item.action == action.ActionType)
                {
                    // Setting SelectedIndex from code raises SelectedIndexChanged, which updates
                    // the alert box's Enabled state on the Antivirus page. It does not raise
                    // SelectionChangeCommitted, so no warning appears while loading.
                    cmbOnAppErrAction.SelectedIndex = index;
                    currentOnAppItem = (SVX_ACTION)action.ActionType;
                    break;
                }
            }
                        
            //Alert admin on app error
            chkOnAppErrAction.Checked = ((action.Alert & (int)SVX_ALERT.SVX_ALERT_ADMIN) != 0) ? true:false;

            //Action on unscanable Action

            action = ((IAntiVirusSettings)antiVirusSettings).OnUnscannable;

            // The same value match is used for the unscannable list, which has entries for both
            // page types.
            for (int index = 0; index < cmbOnUnScanbleAction.Items.Count; index++)
            {
                ExchangeComboItem item = (ExchangeComboItem)cmbOnUnScanbleAction.Items[index];
                if ((int)item.action == action.ActionType )
                {
                    cmbOnUnScanbleAction.SelectedIndex = index;
                    currentUnscannableItem  = (SVX_ACTION) action.ActionType;
                    break;
                }
            }
            
            // Only the admin bit is tested. For example, an Alert of 5 (admin plus sender) checks
            // the box, while 4 (sender only) leaves it clear.
            chkOnUnScanAction.Checked = ((action.Alert & (int)SVX_ALERT.SVX_ALERT_ADMIN) != 0) ? true : false;

            SetLinkLabelVisibility((ExchangeComboItem)cmbOnUnScanbleAction.SelectedItem);

            // On the Antivirus page the unscannable alert box is disabled for SCANNED. The
            // Exchange store page never changes that box's Enabled state.
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.Antivirus)
            {
                SetAdminAlertStatus();
            }

        }

        /// <summary>
        /// The Exchange store page hides the app-error combo and its label, moves the alert check
        /// box to the label's X and the combo's Y, and shrinks the group by the combo's height. For
        /// example, a group 100 high with a combo 21 high becomes 79 high. Entries are later found
        /// by action value, so their order only sets the order shown.
        /// </summary>
        private void LoadComboBox(SVX_SCAN_PAGE_TYPE scanPageType)
        {
            if (scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                cmbOnAppErrAction.Visible = false;
                lblAction.Visible = false;
                chkOnAppErrAction.Location = new System.Drawing.Point(lblAction.Location.X, cmbOnAppErrAction.Location.Y);
                groupOnAppError.Size = new Size(groupOnAppError.Size.Width, groupOnAppError.Size.Height - cmbOnAppErrAction.Size.Height);
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_SCANNED, Resources.STR_EXCHN_STORE_STTNGS_NO_ACTION_DEFAULT));
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_REPLACE, Resources.STR_EXCHN_STORE_STTNGS_REPLACE_ATTACHMENT_WITH_TEXT));
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_QUARANTINE_REPLACE, Resources.STR_EXCHN_STORE_STTNGS_QUARANTINE_ATTACHMENT_REPLACE_WITH_TEXT));
            }
            else
            {
                cmbOnAppErrAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_SCANNED, Resources.STR_EXCHN_STORE_STTNGS_NO_ACTION_DEFAULT));
                cmbOnAppErrAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_DELIVER, Resources.STR_EXCHN_STORE_STTNGS_DELIVER_MESSAGE));
                cmbOnAppErrAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_QUARANTINE, Resources.STR_EXCHN_STORE_STTNGS_QURANTINE_MESSAGE));
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_SCANNED, Resources.STR_EXCHN_STORE_STTNGS_NO_ACTION));
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_DELIVER, Resources.STR_EXCHN_STORE_STTNGS_DELIVER_MESSAGE));
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_REPLACE, Resources.STR_EXCHN_STORE_STTNGS_REPLACE_ATTACHMENT_WITH_TEXT));
                cmbOnUnScanbleAction.Items.Add(new ExchangeComboItem(SVX_ACTION.SVX_ACTION_QUARANTINE, Resources.STR_EXCHN_STORE_STTNGS_QUARANTINE_MESSAGE_DEFAULT));
            }
        }

        /// <summary>
        /// Setting Handled stops the help request from also being passed up to the parent controls.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
            hevent.Handled = true;
        }

        private void DisplayHelp()
        {
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.ExchangeStoreScanSettingsPageHelp);
            }
            else
            {
                Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.AntiVirusSettingsPageHelp);
            }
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
        /// Each call adds the handlers again, so registering twice would make each host event run
        /// twice.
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

        /// <summary>
        /// Only the controls change, along with currentOnAppItem when the stored action is found.
        /// The back-end config is written only when OK follows.
        /// </summary>
        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                LoadData(iAdminConfigProvider.DefaultConfig.ExchangeStoreConfig.AntiVirusSettings);
            }
            else
            {
                LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.AntiVirusSettings);
            }
        }

        /// <summary>
        /// Writes the controls into the back-end subtree that matches this page's type.
        /// </summary>
        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                SaveData(iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.AntiVirusSettings);
            }
            else
            {
                SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiVirusSettings);
            }
        }
        #endregion

        /// <summary>
        /// If neither radio button is checked, ScanningLevel keeps its stored value. The app-error
        /// Alert gets only its admin bit set or cleared, and every other bit is kept. For example,
        /// 6 with the box checked becomes 7, and 5 with the box clear becomes 4.
        /// </summary>
        private void SaveData(AntiVirusSettings antiVirusSettings)
        {
            if (rdExtensive.Checked)
            {
                ((IAntiVirusSettings)antiVirusSettings).ScanningLevel = (int)SVX_SCAN_LEVEL.SVX_SCAN_LEVEL_EXTENSIVE;
            }
            else if (rdNormal.Checked)
            {
                ((IAntiVirusSettings)antiVirusSettings).ScanningLevel = (int)SVX_SCAN_LEVEL.SVX_SCAN_LEVEL_NORMAL;
            }
           
            //Scan Inside the archives
            ((IAntiVirusSettings)antiVirusSettings).ScanInsideArchives = chkScanInsideArchv.Checked;
            
            //Auto DisInfect
            ((IAntiVirusSettings)antiVirusSettings).AutomaticDisinfection = chkAutoDisinfect.Checked;
           
            //Set the alerts to admin if the check box is set
            ((IAction)((IAntiVirusSettings)antiVirusSettings).OnApplicationError).Alert = chkOnAppErrAction.Checked == true ? (((IAction)((IAntiVirusSettings)antiVirusSettings).OnApplicationError).Alert | (int)SVX_ALERT.SVX_ALERT_ADMIN) : (((IAction)((IAntiVirusSettings)antiVirusSettings).OnApplicationError).Alert & ~(int)SVX_ALERT.SVX_ALERT_ADMIN);

            ExchangeComboItem item;

            //Set the On Alert action and grab the action item based on the type selected in the combo box

            item = (ExchangeComboItem)cmbOnUnScanbleAction.SelectedItem;

            ((IAction)((IAntiVirusSettings)antiVirusSettings).OnUnscannable).ActionType = (int)item.action;

            ((IAction)((IAntiVirusSettings)antiVirusSettings).OnUnscannable).Alert = chkOnUnScanAction.Checked ? (((IAction)((IAntiVirusSettings)antiVirusSettings).OnUnscannable).Alert | (int)SVX_ALERT.SVX_ALERT_ADMIN) : (((IAction)((IAntiVirusSettings)antiVirusSettings).OnUnscannable).Alert & ~(int)SVX_ALERT.SVX_ALERT_ADMIN);

            // The app-error ActionType is written only on the Antivirus page. On the Exchange
            // store page that combo is empty, so the stored type is kept and only its alert bit
            // changes.
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.Antivirus)
            {
                item = (ExchangeComboItem)cmbOnAppErrAction.SelectedItem;

                ((IAction)((IAntiVirusSettings)antiVirusSettings).OnApplicationError).ActionType = (int)item.action;
            }
        }

        /// <summary>
        /// Warns only when the tracked action is DELIVER and the user picks another action;
        /// currentOnAppItem moves only then. For example, DELIVER to QUARANTINE warns and tracks
        /// QUARANTINE. A later change to SCANNED, or back to DELIVER, gives no warning and leaves
        /// the tracking at QUARANTINE.
        /// </summary>
        private void cmbOnAppErrAction_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ExchangeComboItem item = (ExchangeComboItem)cmbOnAppErrAction.SelectedItem;

            if (currentOnAppItem == defaultOnAppItem && item.action != defaultOnAppItem)
            {
                PMMessageBox.ShowWarning(Resources.STR_EXCHN_STORE_STTNGS_WARNING_MESSAGE);
                currentOnAppItem = item.action;
            }
        }

        /// <summary>
        /// Runs only for user changes. It keeps the link and, on the Antivirus page, the alert box
        /// matched to the new unscannable action.
        /// </summary>
        private void cmbOnUnScanbleAction_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetLinkLabelVisibility((ExchangeComboItem)cmbOnUnScanbleAction.SelectedItem);

            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.Antivirus)
            {
                SetAdminAlertStatus();
            }
        }

        /// <summary>
        /// Disabling the box does not change Checked, so SaveData still writes the admin bit from
        /// the box's last state.
        /// </summary>
        private void SetAdminAlertStatus()
        {
            ExchangeComboItem item = (ExchangeComboItem)cmbOnUnScanbleAction.SelectedItem;

            if (item.action == SVX_ACTION.SVX_ACTION_SCANNED)
            {
                chkOnUnScanAction.Enabled = false;
            }
            else
            {
                chkOnUnScanAction.Enabled = true;
            }
        }

        /// <summary>
        /// The Exchange store page shows the link for REPLACE and QUARANTINE_REPLACE, and the
        /// Antivirus page only for REPLACE. Every other action hides it, including the case where
        /// neither early return is taken.
        /// </summary>
        private void SetLinkLabelVisibility(ExchangeComboItem exchangeComboItem)
        {
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                if ((exchangeComboItem.action == SVX_ACTION.SVX_ACTION_QUARANTINE_REPLACE) || (exchangeComboItem.action == SVX_ACTION.SVX_ACTION_REPLACE))
                {
                    linkLblUnscannable.Visible = true;
                    return;
                }
            }
            else
            {
                if (exchangeComboItem.action == SVX_ACTION.SVX_ACTION_REPLACE)
                {
                    linkLblUnscannable.Visible = true;
                    return;
                }
            }

            linkLblUnscannable.Visible = false;

        }

        /// <summary>
        /// Passes the OnUnscannable actions from the back-end config and the default config of this
        /// page's target.
        /// </summary>
        private void linkLblUnscannable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.ExchangeStore)
            {
                FireTxtReplacmentDialog(((IAntiVirusSettings)iAdminConfigProvider.BackEndConfig.ExchangeStoreConfig.AntiVirusSettings).OnUnscannable, ((IAntiVirusSettings)iAdminConfigProvider.DefaultConfig.ExchangeStoreConfig.AntiVirusSettings).OnUnscannable);
            }
            else
            {
                FireTxtReplacmentDialog(((IAntiVirusSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiVirusSettings).OnUnscannable, ((IAntiVirusSettings)iAdminConfigProvider.DefaultConfig.SmtpConfig.AntiVirusSettings).OnUnscannable);
            }
        }

        /// <summary>
        /// Static, so it needs no page instance. It builds a SettingsDialog holding one
        /// ReplacementTextPage, shows it with ShowDialog, and disposes it once that call returns.
        /// </summary>
        public static void FireTxtReplacmentDialog(autoconfigLib.Action action, autoconfigLib.Action defaultaction)
        {
            SettingsDialog settingsDialog = new SettingsDialog();

            settingsDialog.AddPage(new ReplacementTextPage( action, defaultaction),Resources.REPLACEMENT_TEXT);

            //	Display the tabbed dialog box
            settingsDialog.ShowDialog();
            settingsDialog.Dispose();
        }

        /// <summary>
        /// Raised for both user and code changes, including the selection made in LoadData. On the
        /// Antivirus page it disables the app-error alert box while SCANNED is selected.
        /// </summary>
        private void cmbOnAppErrAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_scanPageType == SVX_SCAN_PAGE_TYPE.Antivirus)
            {
                ExchangeComboItem item = (ExchangeComboItem)cmbOnAppErrAction.SelectedItem;

                if (item.action == SVX_ACTION.SVX_ACTION_SCANNED)
                {
                    chkOnAppErrAction.Enabled = false;
                }
                else
                {
                    chkOnAppErrAction.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Pairs an SVX_ACTION with its display text; ToString supplies the text the ComboBox shows. As
    /// a struct it is boxed in Items and unboxed by each cast back.
    /// </summary>
    struct ExchangeComboItem
    {
        public SVX_ACTION action;
        public string actionText;

        public override string ToString()
        {
            return actionText;
        }

        public ExchangeComboItem(SVX_ACTION svxAction, string str)
        {
            action = svxAction;
            actionText = str;
        }
    }
}
