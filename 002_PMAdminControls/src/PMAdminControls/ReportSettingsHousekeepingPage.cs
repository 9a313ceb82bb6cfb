/*
 * Settings page for report data housekeeping, shown inside a host settings dialog through
 * ISettingsPage. It edits two values from the back-end reporting config: how many days of data to
 * keep (limited to 0–999) and whether data collection is on. The constructor fills the controls
 * from the back-end config. The host's OK event writes both back, Restore Defaults refills them
 * from the default config, and Help opens this page's topic. The purge button asks each server's
 * report manager to purge using the current day count, and it sets a static flag once any server
 * succeeds, so callers can tell the purge came from this page rather than elsewhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Forms;

using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// The host must call Register for OK, Restore Defaults and Help to reach this page. Until
    /// then, control edits are not stored.
    /// </summary>
    public class ReportSettingsHousekeepingPage : UserControl, ISettingsPage
    {

        #region Private Members
        private IAdminConfigProvider iAdminConfigProvider;
        private IAdminManager iAdminManager;
        
        // Flag to identify whether the days to be purged from reports db is from this page or snapin
        private static bool isPurgeClicked; //true if done from the page else false

        /// <summary>
        /// Static and shared by all instances. The constructor resets it, and it turns true after
        /// the first server whose purge returns without an exception; a later failure on another
        /// server does not clear it.
        /// </summary>
        public static bool IsPurgeClicked
        {
        	get { return isPurgeClicked; }
        }
        #endregion

        #region constructor
        public ReportSettingsHousekeepingPage(IAdminManager iAdminMngr)
        {

            // Changes for Brazilian not supported languages
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            PMAdminControls.Utils.Manipulations.SetFontSize(this); 
            
            // The UI culture was copied from the current culture just above, so the resources
            // applied here load for that culture.
            InitializeComponent();
			iAdminManager = iAdminMngr;
			// Here the manager itself is validated before its config provider is requested.
			Validations.ValidateParam(iAdminMngr);
			iAdminConfigProvider = iAdminManager.GetAdminConfigProvider();
            numDaysToKeepData.Minimum = 0;
            // Overrides the designer's int.MaxValue limit, so the box accepts 0 to 999. This must
            // precede LoadData, which sets Value against these limits.
            numDaysToKeepData.Maximum = 999;
            LoadData(iAdminConfigProvider.BackEndConfig);
            isPurgeClicked = false;   
        }
                
        #endregion

        #region Private Methods
        /// <summary>
        /// Populates the controls with the admin db values
        /// </summary>
        /// <param name="iConfig"></param>
        private void LoadData(IConfig iConfig)
        {
            // A stored expiry above 999 or below 0 makes the Value setter throw
            // ArgumentOutOfRangeException, which would stop construction.
            numDaysToKeepData.Value = iConfig.GeneralConfig.ReportingConfig.DataExpiry;
            chkEnableDataCollection.Checked = iConfig.GeneralConfig.ReportingConfig.EnableDataCollection;
        }

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// F1 on the page shows the same help topic as the host's Help button.
			DisplayHelp();
		}
        
		private void DisplayHelp()
		{
			Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.ReportSettingsHousekeepingPageHelp);
		}

        #endregion

        #region ISettingsPage Members
        UserControl ISettingsPage.Control
        {
            get 
            {
                return this;
            }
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
            // Defaults are only shown in the controls; they are stored only if OK follows.
            this.LoadData(iAdminConfigProvider.DefaultConfig);
        }

        /// <summary>
        /// Copies the checkbox and the day count into the back-end config. The cast drops any
        /// fraction and cannot overflow, since the box is capped at 999.
        /// </summary>
        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            //Set the page in the Admin DB
            {
                iAdminConfigProvider.BackEndConfig.GeneralConfig.ReportingConfig.EnableDataCollection = chkEnableDataCollection.Checked;
            }
            iAdminConfigProvider.BackEndConfig.GeneralConfig.ReportingConfig.DataExpiry = (int)numDaysToKeepData.Value;
        }
        #endregion
        
        #region Controls' Event Handlers
    	/// <summary>
    	/// Eventhandler for pegepurge button
    	/// </summary>
    	/// <param name="sender"></param>
    	/// <param name="e"></param>
        private void btnPurgeNow_Click(object sender, EventArgs e)
        {
        	// Only an explicit No cancels. The count shown and purged is the current box value,
        	// even if OK has not stored it yet.
        	DialogResult result = PMMessageBox.ShowConfirmation(string.Format(Resources.CLEAR_REPORTING_DATA_CONFIRMATION, numDaysToKeepData.Value.ToString()), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        	if( result == DialogResult.No )
        		return;
        	
			ProgressDialogHandler pd = new ProgressDialogHandler();
			pd.Title = Resources.PRODUCT_NAME;
			pd.Text = Resources.PURGE_PROGRESS_MSG;
			pd.StartProgressDialog();
			
			this.Cursor = Cursors.WaitCursor;
			
			StringCollection serverList = iAdminManager.GetServerList();
			List<string> failedServers = new List<string>();
            List<string> failedDbs = new List<string>();
			// Servers are handled one after another on the UI thread. For servers A, B and C,
			// where A cannot be reached and B's report purge throws, A goes to failedServers, B
			// goes to failedDbs, and C succeeds and sets the flag.
			foreach(string strServer in serverList)
			{
				SavexSrvcLib.ISavex objSvx = null;
				try
				{
					objSvx = AdminManager.GetISavex(strServer);
				}
				catch(Exception)
				{
					failedServers.Add(strServer);
					// Without a connection there is no report manager to call, so the purge step
					// is skipped for this server.
					continue;
				}
				try
				{
					ReportManagerLib.RprtManager objRM = (ReportManagerLib.RprtManager) objSvx.GetReportManager();
		            objRM.PurgeDays((int)numDaysToKeepData.Value);
		            isPurgeClicked = true;
				}
				catch(Exception)
				{
					failedDbs.Add(strServer);
				}
			}
            this.Cursor = Cursors.Default;

            pd.StopProgressDialog();

            // Both lists are reported together in one error box: connection failures first, then
            // database failures on a new line.
            if (failedServers.Count > 0 || failedDbs.Count > 0)
            {
                string errorMsg = "";
                if(failedServers.Count > 0)
                {
                	errorMsg = string.Format(Resources.SERVERS_FAILED_LIST_FOLLOWS, String.Join(Resources.NATLANG_LIST_SEPARATOR, failedServers.ToArray()));
                }
                if(failedDbs.Count > 0)
                {
                	if(errorMsg.Length > 0)
                	{
                		errorMsg += "\r\n";
                	}
                	errorMsg += string.Format(Resources.DATABASES_FAILED_LIST_FOLLOWS, String.Join(Resources.NATLANG_LIST_SEPARATOR, failedDbs.ToArray()));
                }
                PMMessageBox.ShowError(errorMsg);
                if(failedServers.Count > 0)
                {
                	// Reconnecting happens only after a connection failure, not when the only
                	// failures were purges.
                	iAdminManager.ReconnectToServer();
                }
            }
            else
            {
                // Reached only when every server both connected and purged without an exception,
                // including when the server list is empty.
                PMMessageBox.ShowMessage(Resources.PURGE_SUCCESS);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components;
        private Label label2;
        private Button btnPurgeNow;
        private GroupBox groupBox1;
        private Label label1;
        private CheckBox chkEnableDataCollection;
        /// <summary>
        /// Its limits are set twice: first by the designer, then by the constructor, and the
        /// constructor's values win.
        /// </summary>
        private NumericUpDown numDaysToKeepData;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportSettingsHousekeepingPage));
            this.label2 = new Label();
            this.btnPurgeNow = new Button();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.chkEnableDataCollection = new CheckBox();
            this.numDaysToKeepData = new NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numDaysToKeepData)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnPurgeNow
            // 
            resources.ApplyResources(this.btnPurgeNow, "btnPurgeNow");
            this.btnPurgeNow.Name = "btnPurgeNow";
            this.btnPurgeNow.UseVisualStyleBackColor = true;
            this.btnPurgeNow.Click += new EventHandler(this.btnPurgeNow_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numDaysToKeepData);
            this.groupBox1.Controls.Add(this.btnPurgeNow);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkEnableDataCollection
            // 
            resources.ApplyResources(this.chkEnableDataCollection, "chkEnableDataCollection");
            this.chkEnableDataCollection.Name = "chkEnableDataCollection";
            this.chkEnableDataCollection.UseVisualStyleBackColor = true;
            // 
            // numDaysToKeepData
            // 
            resources.ApplyResources(this.numDaysToKeepData, "numDaysToKeepData");
            this.numDaysToKeepData.Maximum = new decimal(new int[] {
                int.MaxValue, 0, 0, 0});
            this.numDaysToKeepData.Name = "numDaysToKeepData";
            this.numDaysToKeepData.Value = new decimal(new int[] {
                30, 0, 0, 0});
            // 
            // ReportSettingsHousekeepingPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkEnableDataCollection);
            this.Controls.Add(this.groupBox1);
            this.Name = "ReportSettingsHousekeepingPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numDaysToKeepData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
