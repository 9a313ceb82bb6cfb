/*
 * How much the service on the connected server writes to its job logs (all messages, warnings
 * and errors, errors only, nothing): a setting of the server's local configuration.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using autoconfigLib;
using ConfigManagerLib;
using PMAdminControls.Properties;
using PMAdminControls.Utils;
using SavexSrvcLib;
using SellaDex;

namespace PMAdminControls
{
    /// <summary>
    /// A settings page shown inside a host settings dialog. The constructor fills the combo box
    /// with the four SL_LOG_LEVEL choices and selects the level stored in the back-end
    /// configuration's local part. Register ties the page to the host's OK, Restore Defaults and
    /// Help events. On OK, the chosen level is written into that local configuration and saved
    /// through IConfigMgr, and then ISavex.UpdateConfig is called with the same configuration type.
    /// Restore Defaults only reloads the combo box from the default configuration.
    /// </summary>
    public class LogSettingsPage : UserControl, ISettingsPage
    {
        private readonly IAdminManager m_iAdminManager;
        /// <summary>
        /// Fetched once and checked by ValidateParam in the constructor. Restore Defaults reads its
        /// DefaultConfig, and OK reads its BackEndConfig.
        /// </summary>
        private readonly IAdminConfigProvider iAdminConfigProvider;
        private PictureBox pictureBox1;
        private Label lblLogLevel;
        private ComboBox cmbLogLevel;

        public LogSettingsPage(IAdminManager iAdminManager)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            m_iAdminManager = iAdminManager;
            iAdminConfigProvider = iAdminManager.GetAdminConfigProvider();
            Validations.ValidateParam(iAdminConfigProvider);

            // in SL_LOG_LEVEL order
            cmbLogLevel.Items.Add(new ComboItem((int)SL_LOG_LEVEL.SL_LOG_LEVEL_ALL, "All messages"));
            cmbLogLevel.Items.Add(new ComboItem((int)SL_LOG_LEVEL.SL_LOG_LEVEL_WARNERR, "Warnings and errors"));
            cmbLogLevel.Items.Add(new ComboItem((int)SL_LOG_LEVEL.SL_LOG_LEVEL_ERR, "Errors only"));
            cmbLogLevel.Items.Add(new ComboItem((int)SL_LOG_LEVEL.SL_LOG_LEVEL_NONE, "Nothing"));
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        private void LoadData(IConfig iConfig)
        {
            int level = iConfig.LocalConfig.LogLevel;
            // The stored level is used directly as an item index, so the item positions must match
            // the level values. A value outside 0 to Count-1, for example -1 or 4 with four items,
            // falls back to the first item.
            cmbLogLevel.SelectedIndex = (level >= 0 && level < cmbLogLevel.Items.Count) ? level : 0;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.LogSettingsPageHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            // The handlers are only ever added, so a second Register call would make each of them
            // run twice.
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
            // Only the combo box changes; nothing is stored. A later OK saves whatever the combo
            // box then shows.
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            ILocalConfig localConfig = iAdminConfigProvider.BackEndConfig.LocalConfig;
            // The cast needs a selected item. LoadData always selects one, and the DropDownList
            // style keeps the user from clearing it.
            localConfig.LogLevel = ((ComboItem)cmbLogLevel.SelectedItem).value;

            // The local configuration belongs to the connected server alone and ApplyChanges leaves it out:
            // it is stored on that server here.
            m_iAdminManager.Call<IConfigMgr>((IConfigMgr iCfgMgr) =>
            {
                IConfigData iCfgData = iCfgMgr.GetNewConfigDataContainer();
                // Only LocalConfig is filled in the new container, and it is filled in its XML
                // form.
                iCfgData.LocalConfig = localConfig.XML;
                iCfgMgr.SaveConfig(CONFIG_TYPE.SED_LOCALCONFIG_INT, true, (ConfigData)iCfgData);
            });
            // Runs after the save above and uses the same SED_LOCALCONFIG_INT type, so the update
            // follows the stored XML.
            m_iAdminManager.Call<ISavex>((ISavex iSavex) => iSavex.UpdateConfig((int)CONFIG_TYPE.SED_LOCALCONFIG_INT));
        }

        #endregion

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.lblLogLevel = new Label();
            this.cmbLogLevel = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.logging;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.Location = new Point(48, 14);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new Size(120, 20);
            this.lblLogLevel.Text = "Write to the log:";
            // 
            // cmbLogLevel
            // 
            this.cmbLogLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogLevel.Location = new Point(174, 11);
            this.cmbLogLevel.Name = "cmbLogLevel";
            this.cmbLogLevel.Size = new Size(230, 21);
            // 
            // LogSettingsPage
            // 
            this.Controls.Add(this.cmbLogLevel);
            this.Controls.Add(this.lblLogLevel);
            this.Controls.Add(this.pictureBox1);
            this.Name = "LogSettingsPage";
            this.Size = new Size(416, 120);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
