namespace PMAdminControls.ResultPanes
{
    partial class ActivityMonitorPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityMonitorPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.serverGrid1 = new PMAdminControls.CustomControls.ServerGrid();
            this.tableStatistics = new PMAdminControls.CustomControls.TableStatistics();
            this.smtpLogEntryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.storeLogEntryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.databs = new System.Windows.Forms.BindingSource(this.components);
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            tableLayoutPanel4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smtpLogEntryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.storeLogEntryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databs)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel4.Controls.Add(resultPaneHeader1, 0, 0);
            tableLayoutPanel4.Controls.Add(this.splitContainer1, 0, 1);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.MinimumSize = new System.Drawing.Size(200, 200);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.serverGrid1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.Controls.Add(this.tableStatistics);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // serverGrid1
            // 
            resources.ApplyResources(this.serverGrid1, "serverGrid1");
            this.serverGrid1.BackColor = System.Drawing.Color.LightGray;
            this.serverGrid1.DataMember = null;
            this.serverGrid1.GroupName = null;
            this.serverGrid1.Name = "serverGrid1";
            // 
            // tableStatistics
            // 
            this.tableStatistics.BackColor = System.Drawing.Color.LightGray;
            this.tableStatistics.BtnExchangeVisibleStatus = true;
            this.tableStatistics.BtnSmtpVisibleStatus = true;
            resources.ApplyResources(this.tableStatistics, "tableStatistics");
            this.tableStatistics.MinimumSize = new System.Drawing.Size(0, 420);
            this.tableStatistics.Name = "tableStatistics";
            this.tableStatistics.OnBtnSmtpClicked += new System.EventHandler(this.btnSmtp_Click);
            this.tableStatistics.OnRescanBtnClicked += new System.EventHandler(this.btnForceRescan_Click);
            this.tableStatistics.OnResetBtnClicked += new System.EventHandler(this.btnReset_Click);
            this.tableStatistics.OnBtnExchangeClicked += new System.EventHandler(this.btnExchange_Click);
            this.tableStatistics.OnStopBtnClicked += new System.EventHandler(this.btnStop_Click);
            this.tableStatistics.OnStartBtnClicked += new System.EventHandler(this.btnStart_Click);
            // 
            // resultPaneHeader1
            // 
            resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(164)))), ((int)(((byte)(219)))));
            resources.ApplyResources(resultPaneHeader1, "resultPaneHeader1");
            resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            resultPaneHeader1.MinimumSize = new System.Drawing.Size(0, 55);
            resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // timer1
            // 
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ActivityMonitorPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(tableLayoutPanel4);
            this.DoubleBuffered = true;
            this.Name = "ActivityMonitorPane";
            this.Load += new System.EventHandler(this.ActivityMonitorPane_Load);
            tableLayoutPanel4.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smtpLogEntryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.storeLogEntryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Timer timer1;
        private PMAdminControls.CustomControls.ServerGrid serverGrid1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public PMAdminControls.CustomControls.TableStatistics tableStatistics;
        private System.Windows.Forms.BindingSource smtpLogEntryBindingSource;
        private System.Windows.Forms.BindingSource storeLogEntryBindingSource;
        private System.Windows.Forms.BindingSource databs;
    }
}
