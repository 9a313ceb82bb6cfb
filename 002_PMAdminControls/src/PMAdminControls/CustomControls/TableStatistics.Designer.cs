namespace PMAdminControls.CustomControls
{
	partial class TableStatistics
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.Panel panel1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableStatistics));
			this.lblServerName = new System.Windows.Forms.TextBox();
			this.lblUnavailable = new System.Windows.Forms.TextBox();
			this.pnlJobTabs = new System.Windows.Forms.Panel();
			this.btnSmtp = new System.Windows.Forms.Panel();
			this.btnExchange = new System.Windows.Forms.Panel();
			this.groupBoxCounters = new System.Windows.Forms.Panel();
			this.exchangeStore1 = new ExchangeStore();
			this.tableLeftSelectioncs = new TableLeftSelectioncs();
			this.stmpCounters = new STMPCounters();
			this.groupBoxLogs = new System.Windows.Forms.Panel();
			this.listSMTPLog = new System.Windows.Forms.ListBox();
			this.listStoreLog = new System.Windows.Forms.ListBox();
			this.pnlBorder = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.spinner = new System.Windows.Forms.PictureBox();
			panel1 = new System.Windows.Forms.Panel();
			System.Windows.Forms.Panel statisticsTitleServerName = new System.Windows.Forms.Panel();
			System.Windows.Forms.Panel panel70 = new System.Windows.Forms.Panel();
			System.Windows.Forms.Panel statisticsTitle = new System.Windows.Forms.Panel();
			System.Windows.Forms.Panel panel68 = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblSMTP = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			panel1.SuspendLayout();
			statisticsTitleServerName.SuspendLayout();
			panel70.SuspendLayout();
			statisticsTitle.SuspendLayout();
			panel68.SuspendLayout();
			this.pnlJobTabs.SuspendLayout();
			this.btnSmtp.SuspendLayout();
			this.btnExchange.SuspendLayout();
			this.groupBoxCounters.SuspendLayout();
			this.groupBoxLogs.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinner)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(panel1, "panel1");
			panel1.Controls.Add(this.panel2);
			panel1.Controls.Add(statisticsTitleServerName);
			panel1.Controls.Add(statisticsTitle);
			panel1.Name = "panel1";
			// 
			// statisticsTitleServerName
			// 
			resources.ApplyResources(statisticsTitleServerName, "statisticsTitleServerName");
			statisticsTitleServerName.BackColor = System.Drawing.Color.White;
			statisticsTitleServerName.Controls.Add(panel70);
			statisticsTitleServerName.Name = "statisticsTitleServerName";
			// 
			// panel70
			// 
			resources.ApplyResources(panel70, "panel70");
			panel70.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
			panel70.Controls.Add(this.lblServerName);
			panel70.Name = "panel70";
			// 
			// lblServerName
			// 
			this.lblServerName.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
			this.lblServerName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.lblServerName, "lblServerName");
			this.lblServerName.ForeColor = System.Drawing.Color.FromArgb(185, 212, 233);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.ReadOnly = true;
			this.lblServerName.ShortcutsEnabled = false;
			// 
			// statisticsTitle
			// 
			resources.ApplyResources(statisticsTitle, "statisticsTitle");
			statisticsTitle.BackColor = System.Drawing.Color.White;
			statisticsTitle.Controls.Add(panel68);
			statisticsTitle.Name = "statisticsTitle";
			// 
			// panel68
			// 
			resources.ApplyResources(panel68, "panel68");
			panel68.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
			panel68.Controls.Add(label1);
			panel68.Name = "panel68";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.ForeColor = System.Drawing.Color.White;
			label1.Name = "label1";
			// 
			// lblSMTP
			// 
			resources.ApplyResources(lblSMTP, "lblSMTP");
			lblSMTP.Name = "lblSMTP";
			lblSMTP.Click += new System.EventHandler(this.lblSMTP_Click);
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// lblUnavailable
			// 
			resources.ApplyResources(this.lblUnavailable, "lblUnavailable");
			this.lblUnavailable.BackColor = System.Drawing.SystemColors.Control;
			this.lblUnavailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblUnavailable.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblUnavailable.ForeColor = System.Drawing.Color.Red;
			this.lblUnavailable.Name = "lblUnavailable";
			this.lblUnavailable.ReadOnly = true;
			// 
			// pnlJobTabs
			// 
			resources.ApplyResources(this.pnlJobTabs, "pnlJobTabs");
			this.pnlJobTabs.BackColor = System.Drawing.Color.Transparent;
			this.pnlJobTabs.Controls.Add(this.btnSmtp);
			this.pnlJobTabs.Controls.Add(this.btnExchange);
			this.pnlJobTabs.MaximumSize = new System.Drawing.Size(319, 24);
			this.pnlJobTabs.MinimumSize = new System.Drawing.Size(319, 24);
			this.pnlJobTabs.Name = "pnlJobTabs";
			// 
			// btnSmtp
			// 
			this.btnSmtp.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnSmtp, "btnSmtp");
			this.btnSmtp.Controls.Add(lblSMTP);
			this.btnSmtp.Name = "btnSmtp";
			this.btnSmtp.Click += new System.EventHandler(this.btnSmtp_Click);
			// 
			// btnExchange
			// 
			this.btnExchange.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnExchange, "btnExchange");
			this.btnExchange.Controls.Add(label4);
			this.btnExchange.Name = "btnExchange";
			this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
			// 
			// groupBoxCounters
			// 
			resources.ApplyResources(this.groupBoxCounters, "groupBoxCounters");
			this.groupBoxCounters.BackColor = System.Drawing.Color.White;
			this.groupBoxCounters.Controls.Add(this.exchangeStore1);
			this.groupBoxCounters.Controls.Add(this.tableLeftSelectioncs);
			this.groupBoxCounters.Controls.Add(this.stmpCounters);
			this.groupBoxCounters.Name = "groupBoxCounters";
			// 
			// exchangeStore1
			// 
			resources.ApplyResources(this.exchangeStore1, "exchangeStore1");
			this.exchangeStore1.BackColor = System.Drawing.Color.DarkGray;
			this.exchangeStore1.Name = "exchangeStore1";
			// 
			// tableLeftSelectioncs
			// 
			resources.ApplyResources(this.tableLeftSelectioncs, "tableLeftSelectioncs");
			this.tableLeftSelectioncs.BtnForceRescanStatus = true;
			this.tableLeftSelectioncs.BtnStartStatus = true;
			this.tableLeftSelectioncs.BtnStopStatus = true;
			this.tableLeftSelectioncs.Name = "tableLeftSelectioncs";
			this.tableLeftSelectioncs.OnStartBtnClicked += new System.EventHandler(this.tableLeftSelectioncs_OnStartBtnClicked);
			this.tableLeftSelectioncs.OnStopBtnClicked += new System.EventHandler(this.tableLeftSelectioncs_OnStopBtnClicked);
			this.tableLeftSelectioncs.OnRescanBtnClicked += new System.EventHandler(this.tableLeftSelectioncs_OnRescanBtnClicked);
			this.tableLeftSelectioncs.OnResetBtnClicked += new System.EventHandler(this.tableLeftSelectioncs_OnResetBtnClicked);
			// 
			// stmpCounters
			// 
			resources.ApplyResources(this.stmpCounters, "stmpCounters");
			this.stmpCounters.BackColor = System.Drawing.Color.Transparent;
			this.stmpCounters.Name = "stmpCounters";
			// 
			// groupBoxLogs
			// 
			resources.ApplyResources(this.groupBoxLogs, "groupBoxLogs");
			this.groupBoxLogs.Controls.Add(this.listSMTPLog);
			this.groupBoxLogs.Controls.Add(this.listStoreLog);
			this.groupBoxLogs.Name = "groupBoxLogs";
			// 
			// listSMTPLog
			// 
			this.listSMTPLog.BackColor = System.Drawing.Color.White;
			this.listSMTPLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.listSMTPLog, "listSMTPLog");
			this.listSMTPLog.FormattingEnabled = true;
			this.listSMTPLog.MinimumSize = new System.Drawing.Size(2, 41);
			this.listSMTPLog.Name = "listSMTPLog";
			// 
			// listStoreLog
			// 
			this.listStoreLog.BackColor = System.Drawing.Color.White;
			this.listStoreLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.listStoreLog, "listStoreLog");
			this.listStoreLog.FormattingEnabled = true;
			this.listStoreLog.MinimumSize = new System.Drawing.Size(2, 41);
			this.listStoreLog.Name = "listStoreLog";
			// 
			// pnlBorder
			// 
			resources.ApplyResources(this.pnlBorder, "pnlBorder");
			this.pnlBorder.BackColor = System.Drawing.Color.DarkGray;
			this.pnlBorder.Name = "pnlBorder";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
			this.panel3.Controls.Add(this.spinner);
			this.panel3.Name = "panel3";
			// 
			// spinner
			// 
			resources.ApplyResources(this.spinner, "spinner");
			this.spinner.Image = PMAdminControls.Properties.Resources.ico_busy;
			this.spinner.Name = "spinner";
			this.spinner.TabStop = false;
			// 
			// TableStatistics
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.groupBoxLogs);
			this.Controls.Add(this.groupBoxCounters);
			this.Controls.Add(this.pnlJobTabs);
			this.Controls.Add(this.lblUnavailable);
			this.Controls.Add(panel1);
			this.Controls.Add(this.pnlBorder);
			resources.ApplyResources(this, "$this");
			this.MinimumSize = new System.Drawing.Size(0, 420);
			this.Name = "TableStatistics";
			this.SizeChanged += new System.EventHandler(this.TableStatistics_SizeChanged);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			statisticsTitleServerName.ResumeLayout(false);
			statisticsTitleServerName.PerformLayout();
			panel70.ResumeLayout(false);
			panel70.PerformLayout();
			statisticsTitle.ResumeLayout(false);
			statisticsTitle.PerformLayout();
			panel68.ResumeLayout(false);
			panel68.PerformLayout();
			this.pnlJobTabs.ResumeLayout(false);
			this.btnSmtp.ResumeLayout(false);
			this.btnExchange.ResumeLayout(false);
			this.groupBoxCounters.ResumeLayout(false);
			this.groupBoxLogs.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinner)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlJobTabs;
		private System.Windows.Forms.Panel groupBoxCounters;
		private System.Windows.Forms.Panel groupBoxLogs;
		public System.Windows.Forms.ListBox listStoreLog;
		public System.Windows.Forms.ListBox listSMTPLog;
		public TableLeftSelectioncs tableLeftSelectioncs;
		public System.Windows.Forms.TextBox lblServerName;
		public System.Windows.Forms.TextBox lblUnavailable;
		public System.Windows.Forms.Panel btnSmtp;
		public System.Windows.Forms.Panel btnExchange;
		public STMPCounters stmpCounters;
		public ExchangeStore exchangeStore1;
		private System.Windows.Forms.Panel pnlBorder;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox spinner;
	}
}
