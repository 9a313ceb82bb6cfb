/*
 * Settings page for how long quarantined mail is kept, shown inside a host settings dialog through
 * ISettingsPage. The constructor copies the stored expiry from the back-end config into a numeric
 * box. The host's OK event writes the box back, Restore Defaults refills it from the default
 * config, and Help opens this page's topic. The purge button works apart from OK: it asks each
 * server's quarantine manager to purge using the current box value, and it sets a static flag once
 * any server succeeds, so other code can tell the purge came from this page.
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
 	/// then, edits stay in the control only.
 	/// </summary>
 	public class QuarantineSettingsPage : UserControl, ISettingsPage
	{
		#region Private Members
		private IAdminConfigProvider    iAdminConfigProvider;
        private IAdminManager m_iAdminManager;
        
		// Flag to identify whether the days to be purged from Quar db is from this page or from snapin
		private static bool isPurgeNowClicked;
	
		/// <summary>
		/// Static, so every instance shares it. Each new page resets it to false, and it turns true
		/// after the first server whose purge call returns without an exception.
		/// </summary>
		public static bool IsPurgeNowClicked
        {
	        get { return isPurgeNowClicked; }
        }
		#endregion
		
		#region constructor
		public QuarantineSettingsPage(IAdminManager iAdminMngr)
		{
            // Changes for Brazilian not supported languages
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this); 

			// The UI culture was copied from the current culture just above, so the resources
			// applied here load for that culture.
			InitializeComponent();

			m_iAdminManager = iAdminMngr;
			iAdminConfigProvider = m_iAdminManager.GetAdminConfigProvider();
			Validations.ValidateParam(iAdminConfigProvider);
			
			numDaysToKeepMail.Minimum = 0;
			// With the maximum at int.MaxValue, the later (int) casts of Value cannot overflow.
			// The designer's starting value of 30 is replaced by LoadData below.
			numDaysToKeepMail.Maximum = int.MaxValue;
			isPurgeNowClicked = false; //Flag for the purge button click
			LoadData(iAdminConfigProvider.BackEndConfig); // load the data

		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Populates the sctrl with the admin db values
		/// </summary>
		/// <param name="iConfig"></param>
		private void LoadData(IConfig iConfig)
		{
			// Only the control changes; nothing is stored until the host raises OK. A stored value
			// below zero makes the Value setter throw ArgumentOutOfRangeException.
			numDaysToKeepMail.Value = iConfig.GeneralConfig.QuarConfig.QuarMessageExpiry;
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// F1 on the page shows the same help topic as the host's Help button.
			DisplayHelp();
		}
        
		private void DisplayHelp()
		{
			Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.QuarantineSettingsPageHelp);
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
    		hostEvents.OnOK              += new EventHandler(hostEvents_OnOK);
    		hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
    		hostEvents.OnHelp            += new EventHandler(hostEvents_OnHelp);
    	}

    	private void hostEvents_OnHelp(object sender, EventArgs e)
    	{
    		DisplayHelp();
    	}

    	private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
    	{
    		// Defaults are only shown here; they reach the back-end config only if OK later copies
    		// the box back.
    		LoadData(iAdminConfigProvider.DefaultConfig);
    	}

    	/// <summary>
    	/// Writes the box into the back-end config; the cast drops any fraction.
    	/// </summary>
    	private void hostEvents_OnOK(object sender, EventArgs e)
    	{
    		//Set the page in the Admin DB
    		iAdminConfigProvider.BackEndConfig.GeneralConfig.QuarConfig.QuarMessageExpiry = (int)numDaysToKeepMail.Value;
    	}
    #endregion

    #region Controls' Events
    	/// <summary>
    	/// This event handles the purge button click event
    	/// </summary>
    	/// <param name="sender"></param>
    	/// <param name="e"></param>
	private void btnPurgeNow_Click(object sender, EventArgs ea)
	{
		// Only an explicit No cancels. The number shown is the unsaved box value, which is also
		// the value sent to every server.
		DialogResult result = PMMessageBox.ShowConfirmation(string.Format(Resources.PURGE_QUAR_CONFIRMATION, numDaysToKeepMail.Value.ToString()), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if( result == DialogResult.No )
        	return;
      
		ProgressDialogHandler pd = new ProgressDialogHandler();
		pd.Title = Resources.PRODUCT_NAME;
		pd.Text = Resources.PURGE_PROGRESS_MSG;
		pd.StartProgressDialog();
        // In the connection code block the exception is caught and the server is skipped,
        // which prevents the client from crashing.
		this.Cursor = Cursors.WaitCursor;
       
        StringCollection serverList = m_iAdminManager.GetServerList();
        List<string> failedServers = new List<string>();
        List<string> failedDbs = new List<string>();
        // Servers are handled one after another on the UI thread. For servers A, B and C, where A
        // cannot be reached and B's purge throws, A goes to failedServers, B goes to failedDbs,
        // and C succeeds and sets the flag.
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
        		continue;
        	}
        	try
        	{
				QuarantineManagerLib.IQuarManager objQM = (QuarantineManagerLib.IQuarManager) objSvx.GetQuarantineManager();
				objQM.PurgeDays((int)numDaysToKeepMail.Value);
				isPurgeNowClicked = true;
        	}
        	catch(Exception)
        	{
        		failedDbs.Add(strServer);
        	}
        }
        
		this.Cursor = Cursors.Default;

		pd.StopProgressDialog();

		// Connection failures are listed first, and database failures follow on the next line.
		if(failedServers.Count > 0 || failedDbs.Count > 0)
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
		    	// Reconnecting happens only after a connection failure, not when the only failures
		    	// were purges.
		    	m_iAdminManager.ReconnectToServer();
		    }
		}
		else
		{
		    PMMessageBox.ShowMessage(Resources.PURGE_SUCCESS);
		}
	}
	
	#endregion

	#region Windows Form Designer generated code
		private IContainer components;
		private Label label1;
		private GroupBox groupBox1;
		private Label label2;
		private Button btnPurgeNow;
		private NumericUpDown numDaysToKeepMail;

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(QuarantineSettingsPage));
			this.label1 = new Label();
			this.groupBox1 = new GroupBox();
			this.btnPurgeNow = new Button();
			this.label2 = new Label();
			this.numDaysToKeepMail = new NumericUpDown();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.numDaysToKeepMail)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.numDaysToKeepMail);
			this.groupBox1.Controls.Add(this.btnPurgeNow);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// btnPurgeNow
			// 
			resources.ApplyResources(this.btnPurgeNow, "btnPurgeNow");
			this.btnPurgeNow.Name = "btnPurgeNow";
			this.btnPurgeNow.UseVisualStyleBackColor = true;
			this.btnPurgeNow.Click += new EventHandler(this.btnPurgeNow_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// numDaysToKeepMail
			// 
			resources.ApplyResources(this.numDaysToKeepMail, "numDaysToKeepMail");
			this.numDaysToKeepMail.Maximum = new decimal(new int[] {
				int.MaxValue, 0, 0, 0});
			this.numDaysToKeepMail.Name = "numDaysToKeepMail";
			this.numDaysToKeepMail.Value = new decimal(new int[] {
				30, 0, 0, 0});
			// 
			// QuarantineSettingsPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "QuarantineSettingsPage";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.numDaysToKeepMail)).EndInit();
			this.ResumeLayout(false);
		}
	#endregion

	}
}
