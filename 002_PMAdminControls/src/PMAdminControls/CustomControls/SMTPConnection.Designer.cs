namespace PMAdminControls.CustomControls
{
    partial class SMTPConnection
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label svx_smtp_blocked_hosts_count;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMTPConnection));
            this.tblSMTPConnection = new System.Windows.Forms.TableLayoutPanel();
            this.pRejectedRecipientsCount = new System.Windows.Forms.Panel();
            this.lblRejectedRecipientsCount = new System.Windows.Forms.TextBox();
            this.pBlockedHostsCount = new System.Windows.Forms.Panel();
            this.lblBlockedHostsCount = new System.Windows.Forms.TextBox();
            this.pBlockedSendersCount = new System.Windows.Forms.Panel();
            this.lblBlockedSendersCount = new System.Windows.Forms.TextBox();
            svx_smtp_blocked_hosts_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_blocked_senders_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_rejected_recipients_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            this.tblSMTPConnection.SuspendLayout();
            this.pRejectedRecipientsCount.SuspendLayout();
            this.pBlockedHostsCount.SuspendLayout();
            this.pBlockedSendersCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // svx_smtp_blocked_hosts_count
            // 
            resources.ApplyResources(svx_smtp_blocked_hosts_count, "svx_smtp_blocked_hosts_count");
            svx_smtp_blocked_hosts_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_blocked_hosts_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_blocked_hosts_count.Name = "svx_smtp_blocked_hosts_count";
            // 
            // svx_smtp_blocked_senders_count
            // 
            resources.ApplyResources(svx_smtp_blocked_senders_count, "svx_smtp_blocked_senders_count");
            svx_smtp_blocked_senders_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_blocked_senders_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_blocked_senders_count.Name = "svx_smtp_blocked_senders_count";
            // 
            // svx_smtp_rejected_recipients_count
            // 
            resources.ApplyResources(svx_smtp_rejected_recipients_count, "svx_smtp_rejected_recipients_count");
            svx_smtp_rejected_recipients_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_rejected_recipients_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_rejected_recipients_count.Name = "svx_smtp_rejected_recipients_count";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.tblSMTPConnection.SetColumnSpan(label14, 2);
            label14.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            label14.Name = "label14";
            // 
            // tblSMTPConnection
            // 
            resources.ApplyResources(this.tblSMTPConnection, "tblSMTPConnection");
            this.tblSMTPConnection.BackColor = System.Drawing.Color.DarkGray;
            this.tblSMTPConnection.Controls.Add(svx_smtp_blocked_hosts_count, 0, 1);
            this.tblSMTPConnection.Controls.Add(this.pRejectedRecipientsCount, 1, 3);
            this.tblSMTPConnection.Controls.Add(this.pBlockedHostsCount, 1, 1);
            this.tblSMTPConnection.Controls.Add(this.pBlockedSendersCount, 1, 2);
            this.tblSMTPConnection.Controls.Add(svx_smtp_blocked_senders_count, 0, 2);
            this.tblSMTPConnection.Controls.Add(label14, 0, 0);
            this.tblSMTPConnection.Controls.Add(svx_smtp_rejected_recipients_count, 0, 3);
            this.tblSMTPConnection.Name = "tblSMTPConnection";
            // 
            // pRejectedRecipientsCount
            // 
            resources.ApplyResources(this.pRejectedRecipientsCount, "pRejectedRecipientsCount");
            this.pRejectedRecipientsCount.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pRejectedRecipientsCount.Controls.Add(this.lblRejectedRecipientsCount);
            this.pRejectedRecipientsCount.Name = "pRejectedRecipientsCount";
            // 
            // lblRejectedRecipientsCount
            // 
            this.lblRejectedRecipientsCount.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblRejectedRecipientsCount.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblRejectedRecipientsCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblRejectedRecipientsCount.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblRejectedRecipientsCount, "lblRejectedRecipientsCount");
            this.lblRejectedRecipientsCount.Name = "lblRejectedRecipientsCount";
            this.lblRejectedRecipientsCount.ReadOnly = true;
            this.lblRejectedRecipientsCount.ShortcutsEnabled = false;
            this.lblRejectedRecipientsCount.TabStop = false;
            // 
            // pBlockedHostsCount
            // 
            resources.ApplyResources(this.pBlockedHostsCount, "pBlockedHostsCount");
            this.pBlockedHostsCount.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pBlockedHostsCount.Controls.Add(this.lblBlockedHostsCount);
            this.pBlockedHostsCount.Name = "pBlockedHostsCount";
            // 
            // lblBlockedHostsCount
            // 
            this.lblBlockedHostsCount.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblBlockedHostsCount.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblBlockedHostsCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblBlockedHostsCount.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblBlockedHostsCount, "lblBlockedHostsCount");
            this.lblBlockedHostsCount.Name = "lblBlockedHostsCount";
            this.lblBlockedHostsCount.ReadOnly = true;
            this.lblBlockedHostsCount.ShortcutsEnabled = false;
            this.lblBlockedHostsCount.TabStop = false;
            // 
            // pBlockedSendersCount
            // 
            resources.ApplyResources(this.pBlockedSendersCount, "pBlockedSendersCount");
            this.pBlockedSendersCount.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pBlockedSendersCount.Controls.Add(this.lblBlockedSendersCount);
            this.pBlockedSendersCount.Name = "pBlockedSendersCount";
            // 
            // lblBlockedSendersCount
            // 
            this.lblBlockedSendersCount.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblBlockedSendersCount.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblBlockedSendersCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblBlockedSendersCount.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblBlockedSendersCount, "lblBlockedSendersCount");
            this.lblBlockedSendersCount.Name = "lblBlockedSendersCount";
            this.lblBlockedSendersCount.ReadOnly = true;
            this.lblBlockedSendersCount.ShortcutsEnabled = false;
            this.lblBlockedSendersCount.TabStop = false;
            // 
            // SMTPConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tblSMTPConnection);
            this.Name = "SMTPConnection";
            resources.ApplyResources(this, "$this");
            this.tblSMTPConnection.ResumeLayout(false);
            this.tblSMTPConnection.PerformLayout();
            this.pRejectedRecipientsCount.ResumeLayout(false);
            this.pRejectedRecipientsCount.PerformLayout();
            this.pBlockedHostsCount.ResumeLayout(false);
            this.pBlockedHostsCount.PerformLayout();
            this.pBlockedSendersCount.ResumeLayout(false);
            this.pBlockedSendersCount.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblSMTPConnection;
        public System.Windows.Forms.Panel pBlockedHostsCount;
        public System.Windows.Forms.TextBox lblBlockedHostsCount;
        public System.Windows.Forms.Panel pBlockedSendersCount;
        public System.Windows.Forms.TextBox lblBlockedSendersCount;
        public System.Windows.Forms.Panel pRejectedRecipientsCount;
        public System.Windows.Forms.TextBox lblRejectedRecipientsCount;
    }
}
