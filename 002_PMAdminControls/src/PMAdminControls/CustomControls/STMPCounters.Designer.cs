namespace PMAdminControls.CustomControls
{
    partial class STMPCounters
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

        private void InitializeComponent()
        {
            System.Windows.Forms.Label label5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STMPCounters));
            this.tblSMTP = new System.Windows.Forms.TableLayoutPanel();
            this.pInternalEncryptedAttachment = new System.Windows.Forms.Panel();
            this.lblInternalEncryptedAttachment = new System.Windows.Forms.TextBox();
            this.pMessageRecieved = new System.Windows.Forms.Panel();
            this.lblMessageRecieved = new System.Windows.Forms.TextBox();
            this.pInternalSuspectedAttacments = new System.Windows.Forms.Panel();
            this.lblInternalSuspectedAttacments = new System.Windows.Forms.TextBox();
            this.pInternalEncryptedMessages = new System.Windows.Forms.Panel();
            this.lblInternalEncryptedMessages = new System.Windows.Forms.TextBox();
            this.pInternalRestrictedAttacments = new System.Windows.Forms.Panel();
            this.lblInternalRestrictedAttacments = new System.Windows.Forms.TextBox();
            this.pInternalInfectedMessages = new System.Windows.Forms.Panel();
            this.lblInternalInfectedMessages = new System.Windows.Forms.TextBox();
            this.pInternalBlockedPhrases = new System.Windows.Forms.Panel();
            this.lblInternalBlockedPhrases = new System.Windows.Forms.TextBox();
            this.pInternalOffenciveLanguage = new System.Windows.Forms.Panel();
            this.lblInternalOffenciveLanguage = new System.Windows.Forms.TextBox();
            this.pInternalQuarantine = new System.Windows.Forms.Panel();
            this.lblInternalQuarantine = new System.Windows.Forms.TextBox();
            this.pInternalDeleted = new System.Windows.Forms.Panel();
            this.lblInternalDeleted = new System.Windows.Forms.TextBox();
            this.pInternalSpamNA = new System.Windows.Forms.Panel();
            this.lblInternalSpamNA = new System.Windows.Forms.TextBox();
            this.pInternalUnscannable = new System.Windows.Forms.Panel();
            this.lblInternalUnscannable = new System.Windows.Forms.TextBox();
            this.pOutboundSuspectedAttacments = new System.Windows.Forms.Panel();
            this.lblOutboundSuspectedAttacments = new System.Windows.Forms.TextBox();
            this.pOutboundRestrictedAttacments = new System.Windows.Forms.Panel();
            this.lblOutboundRestrictedAttacments = new System.Windows.Forms.TextBox();
            this.pOutboundInfectedMessages = new System.Windows.Forms.Panel();
            this.lblOutboundInfectedMessages = new System.Windows.Forms.TextBox();
            this.pOutboundBlockedPhrases = new System.Windows.Forms.Panel();
            this.lblOutboundBlockedPhrases = new System.Windows.Forms.TextBox();
            this.pOutboundOffenciveLanguage = new System.Windows.Forms.Panel();
            this.lblOutboundOffenciveLanguage = new System.Windows.Forms.TextBox();
            this.pOutboundDeleted = new System.Windows.Forms.Panel();
            this.lblOutboundDeleted = new System.Windows.Forms.TextBox();
            this.pOutboundQuarantine = new System.Windows.Forms.Panel();
            this.lblOutboundQuarantine = new System.Windows.Forms.TextBox();
            this.pOutboundReplacedAttachments = new System.Windows.Forms.Panel();
            this.lblOutboundReplacedAttachments = new System.Windows.Forms.TextBox();
            this.pOutboundSpamNA = new System.Windows.Forms.Panel();
            this.lblOutboundSpamNA = new System.Windows.Forms.TextBox();
            this.pOutboundUnscannable = new System.Windows.Forms.Panel();
            this.lblOutboundUnscannable = new System.Windows.Forms.TextBox();
            this.pInboundEncryptedAttachment = new System.Windows.Forms.Panel();
            this.lblInboundEncryptedAttachment = new System.Windows.Forms.TextBox();
            this.pInboundSuspectedAttacments = new System.Windows.Forms.Panel();
            this.lblInboundSuspectedAttacments = new System.Windows.Forms.TextBox();
            this.pInboundRestrictedAttacments = new System.Windows.Forms.Panel();
            this.lblInboundRestrictedAttacments = new System.Windows.Forms.TextBox();
            this.pInboundBlockedPhrases = new System.Windows.Forms.Panel();
            this.lblInboundBlockedPhrases = new System.Windows.Forms.TextBox();
            this.pInboundOffenciveLanguage = new System.Windows.Forms.Panel();
            this.lblInboundOffenciveLanguage = new System.Windows.Forms.TextBox();
            this.pInboundDeleted = new System.Windows.Forms.Panel();
            this.lblInboundDeleted = new System.Windows.Forms.TextBox();
            this.pInboundReplacedAttachments = new System.Windows.Forms.Panel();
            this.lblInboundReplacedAttachments = new System.Windows.Forms.TextBox();
            this.pInboundQuarantine = new System.Windows.Forms.Panel();
            this.lblInboundQuarantine = new System.Windows.Forms.TextBox();
            this.pInboundEncryptedMessages = new System.Windows.Forms.Panel();
            this.lblInboundEncryptedMessages = new System.Windows.Forms.TextBox();
            this.pInboundSpam = new System.Windows.Forms.Panel();
            this.lblInboundSpam = new System.Windows.Forms.TextBox();
            this.pInboundInfectedMessages = new System.Windows.Forms.Panel();
            this.lblInboundInfectedMessages = new System.Windows.Forms.TextBox();
            this.pInboundUnscannable = new System.Windows.Forms.Panel();
            this.lblInboundUnscannable = new System.Windows.Forms.TextBox();
            this.pOutboundEncryptedMessages = new System.Windows.Forms.Panel();
            this.lblOutboundEncryptedMessages = new System.Windows.Forms.TextBox();
            this.pOutboundEncryptedAttachment = new System.Windows.Forms.Panel();
            this.lblOutboundEncryptedAttachment = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.pInternalReplacedAttachments = new System.Windows.Forms.Panel();
            this.lblInternalReplacedAttachments = new System.Windows.Forms.TextBox();
            this.pInboundDelivered = new System.Windows.Forms.Panel();
            this.lblInboundDelivered = new System.Windows.Forms.TextBox();
            this.pOutboundDelivered = new System.Windows.Forms.Panel();
            this.lblOutboundDelivered = new System.Windows.Forms.TextBox();
            this.pInternalDelivered = new System.Windows.Forms.Panel();
            this.lblInternalDelivered = new System.Windows.Forms.TextBox();
            this.labelAction = new System.Windows.Forms.Label();
            this.labelMsgCategory = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_encrypted_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_infected_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_quar_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_encrypted_attach_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_suspected_attach_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_restricted_attach_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_blocked_phrase_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label svx_smtp_inbound_offensive_language_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lbl_svx_smtp_inbound_deleted_msg_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lbl_svx_smtp_inbound_replaced_attach_count = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblSpamLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label24 = new System.Windows.Forms.Label();
            this.tblSMTP.SuspendLayout();
            this.pInternalEncryptedAttachment.SuspendLayout();
            this.pMessageRecieved.SuspendLayout();
            this.pInternalSuspectedAttacments.SuspendLayout();
            this.pInternalEncryptedMessages.SuspendLayout();
            this.pInternalRestrictedAttacments.SuspendLayout();
            this.pInternalInfectedMessages.SuspendLayout();
            this.pInternalBlockedPhrases.SuspendLayout();
            this.pInternalOffenciveLanguage.SuspendLayout();
            this.pInternalQuarantine.SuspendLayout();
            this.pInternalDeleted.SuspendLayout();
            this.pInternalSpamNA.SuspendLayout();
            this.pInternalUnscannable.SuspendLayout();
            this.pOutboundSuspectedAttacments.SuspendLayout();
            this.pOutboundRestrictedAttacments.SuspendLayout();
            this.pOutboundInfectedMessages.SuspendLayout();
            this.pOutboundBlockedPhrases.SuspendLayout();
            this.pOutboundOffenciveLanguage.SuspendLayout();
            this.pOutboundDeleted.SuspendLayout();
            this.pOutboundQuarantine.SuspendLayout();
            this.pOutboundReplacedAttachments.SuspendLayout();
            this.pOutboundSpamNA.SuspendLayout();
            this.pOutboundUnscannable.SuspendLayout();
            this.pInboundEncryptedAttachment.SuspendLayout();
            this.pInboundSuspectedAttacments.SuspendLayout();
            this.pInboundRestrictedAttacments.SuspendLayout();
            this.pInboundBlockedPhrases.SuspendLayout();
            this.pInboundOffenciveLanguage.SuspendLayout();
            this.pInboundDeleted.SuspendLayout();
            this.pInboundReplacedAttachments.SuspendLayout();
            this.pInboundQuarantine.SuspendLayout();
            this.pInboundEncryptedMessages.SuspendLayout();
            this.pInboundSpam.SuspendLayout();
            this.pInboundInfectedMessages.SuspendLayout();
            this.pInboundUnscannable.SuspendLayout();
            this.pOutboundEncryptedMessages.SuspendLayout();
            this.pOutboundEncryptedAttachment.SuspendLayout();
            this.pInternalReplacedAttachments.SuspendLayout();
            this.pInboundDelivered.SuspendLayout();
            this.pOutboundDelivered.SuspendLayout();
            this.pInternalDelivered.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.BackColor = System.Drawing.Color.White;
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Name = "label5";
            // 
            // svx_smtp_inbound_encrypted_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_encrypted_msg_count, "svx_smtp_inbound_encrypted_msg_count");
            svx_smtp_inbound_encrypted_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_encrypted_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_encrypted_msg_count.Name = "svx_smtp_inbound_encrypted_msg_count";
            // 
            // svx_smtp_inbound_infected_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_infected_msg_count, "svx_smtp_inbound_infected_msg_count");
            svx_smtp_inbound_infected_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_infected_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_infected_msg_count.Name = "svx_smtp_inbound_infected_msg_count";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            label2.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            label2.Name = "label2";
            // 
            // svx_smtp_inbound_quar_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_quar_msg_count, "svx_smtp_inbound_quar_msg_count");
            svx_smtp_inbound_quar_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_quar_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_quar_msg_count.Name = "svx_smtp_inbound_quar_msg_count";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            label6.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            label6.Name = "label6";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            label15.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            label15.Name = "label15";
            // 
            // svx_smtp_inbound_encrypted_attach_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_encrypted_attach_msg_count, "svx_smtp_inbound_encrypted_attach_msg_count");
            svx_smtp_inbound_encrypted_attach_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_encrypted_attach_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_encrypted_attach_msg_count.Name = "svx_smtp_inbound_encrypted_attach_msg_count";
            // 
            // svx_smtp_inbound_suspected_attach_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_suspected_attach_msg_count, "svx_smtp_inbound_suspected_attach_msg_count");
            svx_smtp_inbound_suspected_attach_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_suspected_attach_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_suspected_attach_msg_count.Name = "svx_smtp_inbound_suspected_attach_msg_count";
            // 
            // svx_smtp_inbound_restricted_attach_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_restricted_attach_msg_count, "svx_smtp_inbound_restricted_attach_msg_count");
            svx_smtp_inbound_restricted_attach_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_restricted_attach_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_restricted_attach_msg_count.Name = "svx_smtp_inbound_restricted_attach_msg_count";
            // 
            // svx_smtp_inbound_blocked_phrase_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_blocked_phrase_msg_count, "svx_smtp_inbound_blocked_phrase_msg_count");
            svx_smtp_inbound_blocked_phrase_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_blocked_phrase_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_blocked_phrase_msg_count.Name = "svx_smtp_inbound_blocked_phrase_msg_count";
            // 
            // svx_smtp_inbound_offensive_language_msg_count
            // 
            resources.ApplyResources(svx_smtp_inbound_offensive_language_msg_count, "svx_smtp_inbound_offensive_language_msg_count");
            svx_smtp_inbound_offensive_language_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            svx_smtp_inbound_offensive_language_msg_count.ForeColor = System.Drawing.Color.Black;
            svx_smtp_inbound_offensive_language_msg_count.Name = "svx_smtp_inbound_offensive_language_msg_count";
            // 
            // lbl_svx_smtp_inbound_deleted_msg_count
            // 
            resources.ApplyResources(lbl_svx_smtp_inbound_deleted_msg_count, "lbl_svx_smtp_inbound_deleted_msg_count");
            lbl_svx_smtp_inbound_deleted_msg_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            lbl_svx_smtp_inbound_deleted_msg_count.ForeColor = System.Drawing.Color.Black;
            lbl_svx_smtp_inbound_deleted_msg_count.Name = "lbl_svx_smtp_inbound_deleted_msg_count";
            // 
            // lbl_svx_smtp_inbound_replaced_attach_count
            // 
            resources.ApplyResources(lbl_svx_smtp_inbound_replaced_attach_count, "lbl_svx_smtp_inbound_replaced_attach_count");
            lbl_svx_smtp_inbound_replaced_attach_count.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            lbl_svx_smtp_inbound_replaced_attach_count.ForeColor = System.Drawing.Color.Black;
            lbl_svx_smtp_inbound_replaced_attach_count.Name = "lbl_svx_smtp_inbound_replaced_attach_count";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            label13.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            label13.Name = "label13";
            // 
            // lblSpamLabel
            // 
            resources.ApplyResources(lblSpamLabel, "lblSpamLabel");
            lblSpamLabel.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            lblSpamLabel.ForeColor = System.Drawing.Color.Black;
            lblSpamLabel.Name = "lblSpamLabel";
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            label24.ForeColor = System.Drawing.Color.Black;
            label24.Name = "label24";
            // 
            // tblSMTP
            // 
            resources.ApplyResources(this.tblSMTP, "tblSMTP");
            this.tblSMTP.BackColor = System.Drawing.Color.DarkGray;
            this.tblSMTP.Controls.Add(this.pInternalEncryptedAttachment, 3, 7);
            this.tblSMTP.Controls.Add(this.pMessageRecieved, 1, 0);
            this.tblSMTP.Controls.Add(this.pInternalSuspectedAttacments, 3, 8);
            this.tblSMTP.Controls.Add(label5, 0, 0);
            this.tblSMTP.Controls.Add(this.pInternalEncryptedMessages, 3, 6);
            this.tblSMTP.Controls.Add(this.pInternalRestrictedAttacments, 3, 9);
            this.tblSMTP.Controls.Add(this.pInternalInfectedMessages, 3, 5);
            this.tblSMTP.Controls.Add(this.pInternalBlockedPhrases, 3, 10);
            this.tblSMTP.Controls.Add(this.pInternalOffenciveLanguage, 3, 11);
            this.tblSMTP.Controls.Add(this.pInternalQuarantine, 3, 15);
            this.tblSMTP.Controls.Add(this.pInternalDeleted, 3, 13);
            this.tblSMTP.Controls.Add(this.pInternalSpamNA, 3, 3);
            this.tblSMTP.Controls.Add(this.pInternalUnscannable, 3, 4);
            this.tblSMTP.Controls.Add(this.pOutboundSuspectedAttacments, 2, 8);
            this.tblSMTP.Controls.Add(this.pOutboundRestrictedAttacments, 2, 9);
            this.tblSMTP.Controls.Add(this.pOutboundInfectedMessages, 2, 5);
            this.tblSMTP.Controls.Add(this.pOutboundBlockedPhrases, 2, 10);
            this.tblSMTP.Controls.Add(this.pOutboundOffenciveLanguage, 2, 11);
            this.tblSMTP.Controls.Add(this.pOutboundDeleted, 2, 13);
            this.tblSMTP.Controls.Add(this.pOutboundQuarantine, 2, 15);
            this.tblSMTP.Controls.Add(this.pOutboundReplacedAttachments, 2, 14);
            this.tblSMTP.Controls.Add(this.pOutboundSpamNA, 2, 3);
            this.tblSMTP.Controls.Add(this.pOutboundUnscannable, 2, 4);
            this.tblSMTP.Controls.Add(this.pInboundEncryptedAttachment, 1, 7);
            this.tblSMTP.Controls.Add(this.pInboundSuspectedAttacments, 1, 8);
            this.tblSMTP.Controls.Add(this.pInboundRestrictedAttacments, 1, 9);
            this.tblSMTP.Controls.Add(this.pInboundBlockedPhrases, 1, 10);
            this.tblSMTP.Controls.Add(this.pInboundOffenciveLanguage, 1, 11);
            this.tblSMTP.Controls.Add(this.pInboundDeleted, 1, 13);
            this.tblSMTP.Controls.Add(this.pInboundReplacedAttachments, 1, 14);
            this.tblSMTP.Controls.Add(this.pInboundQuarantine, 1, 15);
            this.tblSMTP.Controls.Add(this.pInboundEncryptedMessages, 1, 6);
            this.tblSMTP.Controls.Add(this.pInboundSpam, 1, 3);
            this.tblSMTP.Controls.Add(this.pInboundInfectedMessages, 1, 5);
            this.tblSMTP.Controls.Add(this.pInboundUnscannable, 1, 4);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_encrypted_msg_count, 0, 6);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_infected_msg_count, 0, 5);
            this.tblSMTP.Controls.Add(label8, 0, 4);
            this.tblSMTP.Controls.Add(label2, 1, 1);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_quar_msg_count, 0, 15);
            this.tblSMTP.Controls.Add(label6, 2, 1);
            this.tblSMTP.Controls.Add(label15, 3, 1);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_encrypted_attach_msg_count, 0, 7);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_suspected_attach_msg_count, 0, 8);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_restricted_attach_msg_count, 0, 9);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_blocked_phrase_msg_count, 0, 10);
            this.tblSMTP.Controls.Add(svx_smtp_inbound_offensive_language_msg_count, 0, 11);
            this.tblSMTP.Controls.Add(lbl_svx_smtp_inbound_deleted_msg_count, 0, 13);
            this.tblSMTP.Controls.Add(lbl_svx_smtp_inbound_replaced_attach_count, 0, 14);
            this.tblSMTP.Controls.Add(this.pOutboundEncryptedMessages, 2, 6);
            this.tblSMTP.Controls.Add(this.pOutboundEncryptedAttachment, 2, 7);
            this.tblSMTP.Controls.Add(label13, 0, 1);
            this.tblSMTP.Controls.Add(this.label16, 2, 0);
            this.tblSMTP.Controls.Add(this.pInternalReplacedAttachments, 3, 14);
            this.tblSMTP.Controls.Add(lblSpamLabel, 0, 3);
            this.tblSMTP.Controls.Add(label24, 0, 16);
            this.tblSMTP.Controls.Add(this.pInboundDelivered, 1, 16);
            this.tblSMTP.Controls.Add(this.pOutboundDelivered, 2, 16);
            this.tblSMTP.Controls.Add(this.pInternalDelivered, 3, 16);
            this.tblSMTP.Controls.Add(this.labelAction, 0, 12);
            this.tblSMTP.Controls.Add(this.labelMsgCategory, 0, 2);
            this.tblSMTP.Controls.Add(this.panel1, 0, 17);
            this.tblSMTP.Name = "tblSMTP";
            // 
            // pInternalEncryptedAttachment
            // 
            resources.ApplyResources(this.pInternalEncryptedAttachment, "pInternalEncryptedAttachment");
            this.pInternalEncryptedAttachment.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalEncryptedAttachment.Controls.Add(this.lblInternalEncryptedAttachment);
            this.pInternalEncryptedAttachment.Name = "pInternalEncryptedAttachment";
            // 
            // lblInternalEncryptedAttachment
            // 
            this.lblInternalEncryptedAttachment.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalEncryptedAttachment.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalEncryptedAttachment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalEncryptedAttachment.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalEncryptedAttachment, "lblInternalEncryptedAttachment");
            this.lblInternalEncryptedAttachment.Name = "lblInternalEncryptedAttachment";
            this.lblInternalEncryptedAttachment.ReadOnly = true;
            this.lblInternalEncryptedAttachment.ShortcutsEnabled = false;
            this.lblInternalEncryptedAttachment.TabStop = false;
            // 
            // pMessageRecieved
            // 
            resources.ApplyResources(this.pMessageRecieved, "pMessageRecieved");
            this.pMessageRecieved.BackColor = System.Drawing.Color.White;
            this.pMessageRecieved.Controls.Add(this.lblMessageRecieved);
            this.pMessageRecieved.Name = "pMessageRecieved";
            // 
            // lblMessageRecieved
            // 
            this.lblMessageRecieved.BackColor = System.Drawing.Color.White;
            this.lblMessageRecieved.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lblMessageRecieved, "lblMessageRecieved");
            this.lblMessageRecieved.Name = "lblMessageRecieved";
            this.lblMessageRecieved.ReadOnly = true;
            this.lblMessageRecieved.ShortcutsEnabled = false;
            // 
            // pInternalSuspectedAttacments
            // 
            resources.ApplyResources(this.pInternalSuspectedAttacments, "pInternalSuspectedAttacments");
            this.pInternalSuspectedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalSuspectedAttacments.Controls.Add(this.lblInternalSuspectedAttacments);
            this.pInternalSuspectedAttacments.Name = "pInternalSuspectedAttacments";
            // 
            // lblInternalSuspectedAttacments
            // 
            this.lblInternalSuspectedAttacments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalSuspectedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalSuspectedAttacments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalSuspectedAttacments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalSuspectedAttacments, "lblInternalSuspectedAttacments");
            this.lblInternalSuspectedAttacments.Name = "lblInternalSuspectedAttacments";
            this.lblInternalSuspectedAttacments.ReadOnly = true;
            this.lblInternalSuspectedAttacments.ShortcutsEnabled = false;
            this.lblInternalSuspectedAttacments.TabStop = false;
            // 
            // pInternalEncryptedMessages
            // 
            resources.ApplyResources(this.pInternalEncryptedMessages, "pInternalEncryptedMessages");
            this.pInternalEncryptedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalEncryptedMessages.Controls.Add(this.lblInternalEncryptedMessages);
            this.pInternalEncryptedMessages.Name = "pInternalEncryptedMessages";
            // 
            // lblInternalEncryptedMessages
            // 
            this.lblInternalEncryptedMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalEncryptedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalEncryptedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalEncryptedMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalEncryptedMessages, "lblInternalEncryptedMessages");
            this.lblInternalEncryptedMessages.Name = "lblInternalEncryptedMessages";
            this.lblInternalEncryptedMessages.ReadOnly = true;
            this.lblInternalEncryptedMessages.ShortcutsEnabled = false;
            this.lblInternalEncryptedMessages.TabStop = false;
            // 
            // pInternalRestrictedAttacments
            // 
            resources.ApplyResources(this.pInternalRestrictedAttacments, "pInternalRestrictedAttacments");
            this.pInternalRestrictedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalRestrictedAttacments.Controls.Add(this.lblInternalRestrictedAttacments);
            this.pInternalRestrictedAttacments.Name = "pInternalRestrictedAttacments";
            // 
            // lblInternalRestrictedAttacments
            // 
            this.lblInternalRestrictedAttacments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalRestrictedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalRestrictedAttacments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalRestrictedAttacments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalRestrictedAttacments, "lblInternalRestrictedAttacments");
            this.lblInternalRestrictedAttacments.Name = "lblInternalRestrictedAttacments";
            this.lblInternalRestrictedAttacments.ReadOnly = true;
            this.lblInternalRestrictedAttacments.ShortcutsEnabled = false;
            this.lblInternalRestrictedAttacments.TabStop = false;
            // 
            // pInternalInfectedMessages
            // 
            resources.ApplyResources(this.pInternalInfectedMessages, "pInternalInfectedMessages");
            this.pInternalInfectedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalInfectedMessages.Controls.Add(this.lblInternalInfectedMessages);
            this.pInternalInfectedMessages.Name = "pInternalInfectedMessages";
            // 
            // lblInternalInfectedMessages
            // 
            this.lblInternalInfectedMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalInfectedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalInfectedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalInfectedMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalInfectedMessages, "lblInternalInfectedMessages");
            this.lblInternalInfectedMessages.Name = "lblInternalInfectedMessages";
            this.lblInternalInfectedMessages.ReadOnly = true;
            this.lblInternalInfectedMessages.ShortcutsEnabled = false;
            this.lblInternalInfectedMessages.TabStop = false;
            // 
            // pInternalBlockedPhrases
            // 
            resources.ApplyResources(this.pInternalBlockedPhrases, "pInternalBlockedPhrases");
            this.pInternalBlockedPhrases.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalBlockedPhrases.Controls.Add(this.lblInternalBlockedPhrases);
            this.pInternalBlockedPhrases.Name = "pInternalBlockedPhrases";
            // 
            // lblInternalBlockedPhrases
            // 
            this.lblInternalBlockedPhrases.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalBlockedPhrases.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalBlockedPhrases.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalBlockedPhrases.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalBlockedPhrases, "lblInternalBlockedPhrases");
            this.lblInternalBlockedPhrases.Name = "lblInternalBlockedPhrases";
            this.lblInternalBlockedPhrases.ReadOnly = true;
            this.lblInternalBlockedPhrases.ShortcutsEnabled = false;
            this.lblInternalBlockedPhrases.TabStop = false;
            // 
            // pInternalOffenciveLanguage
            // 
            resources.ApplyResources(this.pInternalOffenciveLanguage, "pInternalOffenciveLanguage");
            this.pInternalOffenciveLanguage.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalOffenciveLanguage.Controls.Add(this.lblInternalOffenciveLanguage);
            this.pInternalOffenciveLanguage.Name = "pInternalOffenciveLanguage";
            // 
            // lblInternalOffenciveLanguage
            // 
            this.lblInternalOffenciveLanguage.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalOffenciveLanguage.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalOffenciveLanguage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalOffenciveLanguage.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalOffenciveLanguage, "lblInternalOffenciveLanguage");
            this.lblInternalOffenciveLanguage.Name = "lblInternalOffenciveLanguage";
            this.lblInternalOffenciveLanguage.ReadOnly = true;
            this.lblInternalOffenciveLanguage.ShortcutsEnabled = false;
            this.lblInternalOffenciveLanguage.TabStop = false;
            // 
            // pInternalQuarantine
            // 
            resources.ApplyResources(this.pInternalQuarantine, "pInternalQuarantine");
            this.pInternalQuarantine.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalQuarantine.Controls.Add(this.lblInternalQuarantine);
            this.pInternalQuarantine.Name = "pInternalQuarantine";
            // 
            // lblInternalQuarantine
            // 
            this.lblInternalQuarantine.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalQuarantine.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalQuarantine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalQuarantine.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalQuarantine, "lblInternalQuarantine");
            this.lblInternalQuarantine.Name = "lblInternalQuarantine";
            this.lblInternalQuarantine.ReadOnly = true;
            this.lblInternalQuarantine.ShortcutsEnabled = false;
            this.lblInternalQuarantine.TabStop = false;
            // 
            // pInternalDeleted
            // 
            resources.ApplyResources(this.pInternalDeleted, "pInternalDeleted");
            this.pInternalDeleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalDeleted.Controls.Add(this.lblInternalDeleted);
            this.pInternalDeleted.Name = "pInternalDeleted";
            // 
            // lblInternalDeleted
            // 
            this.lblInternalDeleted.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalDeleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalDeleted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalDeleted.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalDeleted, "lblInternalDeleted");
            this.lblInternalDeleted.Name = "lblInternalDeleted";
            this.lblInternalDeleted.ReadOnly = true;
            this.lblInternalDeleted.ShortcutsEnabled = false;
            this.lblInternalDeleted.TabStop = false;
            // 
            // pInternalSpamNA
            // 
            resources.ApplyResources(this.pInternalSpamNA, "pInternalSpamNA");
            this.pInternalSpamNA.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalSpamNA.Controls.Add(this.lblInternalSpamNA);
            this.pInternalSpamNA.Name = "pInternalSpamNA";
            // 
            // lblInternalSpamNA
            // 
            this.lblInternalSpamNA.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalSpamNA.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalSpamNA.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalSpamNA.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalSpamNA, "lblInternalSpamNA");
            this.lblInternalSpamNA.Name = "lblInternalSpamNA";
            this.lblInternalSpamNA.ReadOnly = true;
            this.lblInternalSpamNA.ShortcutsEnabled = false;
            this.lblInternalSpamNA.TabStop = false;
            // 
            // pInternalUnscannable
            // 
            resources.ApplyResources(this.pInternalUnscannable, "pInternalUnscannable");
            this.pInternalUnscannable.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalUnscannable.Controls.Add(this.lblInternalUnscannable);
            this.pInternalUnscannable.Name = "pInternalUnscannable";
            // 
            // lblInternalUnscannable
            // 
            this.lblInternalUnscannable.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalUnscannable.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalUnscannable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalUnscannable.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalUnscannable, "lblInternalUnscannable");
            this.lblInternalUnscannable.Name = "lblInternalUnscannable";
            this.lblInternalUnscannable.ReadOnly = true;
            this.lblInternalUnscannable.ShortcutsEnabled = false;
            this.lblInternalUnscannable.TabStop = false;
            // 
            // pOutboundSuspectedAttacments
            // 
            resources.ApplyResources(this.pOutboundSuspectedAttacments, "pOutboundSuspectedAttacments");
            this.pOutboundSuspectedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundSuspectedAttacments.Controls.Add(this.lblOutboundSuspectedAttacments);
            this.pOutboundSuspectedAttacments.Name = "pOutboundSuspectedAttacments";
            // 
            // lblOutboundSuspectedAttacments
            // 
            this.lblOutboundSuspectedAttacments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundSuspectedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundSuspectedAttacments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundSuspectedAttacments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundSuspectedAttacments, "lblOutboundSuspectedAttacments");
            this.lblOutboundSuspectedAttacments.Name = "lblOutboundSuspectedAttacments";
            this.lblOutboundSuspectedAttacments.ReadOnly = true;
            this.lblOutboundSuspectedAttacments.ShortcutsEnabled = false;
            this.lblOutboundSuspectedAttacments.TabStop = false;
            // 
            // pOutboundRestrictedAttacments
            // 
            resources.ApplyResources(this.pOutboundRestrictedAttacments, "pOutboundRestrictedAttacments");
            this.pOutboundRestrictedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundRestrictedAttacments.Controls.Add(this.lblOutboundRestrictedAttacments);
            this.pOutboundRestrictedAttacments.Name = "pOutboundRestrictedAttacments";
            // 
            // lblOutboundRestrictedAttacments
            // 
            this.lblOutboundRestrictedAttacments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundRestrictedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundRestrictedAttacments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundRestrictedAttacments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundRestrictedAttacments, "lblOutboundRestrictedAttacments");
            this.lblOutboundRestrictedAttacments.Name = "lblOutboundRestrictedAttacments";
            this.lblOutboundRestrictedAttacments.ReadOnly = true;
            this.lblOutboundRestrictedAttacments.ShortcutsEnabled = false;
            this.lblOutboundRestrictedAttacments.TabStop = false;
            // 
            // pOutboundInfectedMessages
            // 
            resources.ApplyResources(this.pOutboundInfectedMessages, "pOutboundInfectedMessages");
            this.pOutboundInfectedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundInfectedMessages.Controls.Add(this.lblOutboundInfectedMessages);
            this.pOutboundInfectedMessages.Name = "pOutboundInfectedMessages";
            // 
            // lblOutboundInfectedMessages
            // 
            this.lblOutboundInfectedMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundInfectedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundInfectedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundInfectedMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundInfectedMessages, "lblOutboundInfectedMessages");
            this.lblOutboundInfectedMessages.Name = "lblOutboundInfectedMessages";
            this.lblOutboundInfectedMessages.ReadOnly = true;
            this.lblOutboundInfectedMessages.ShortcutsEnabled = false;
            this.lblOutboundInfectedMessages.TabStop = false;
            // 
            // pOutboundBlockedPhrases
            // 
            resources.ApplyResources(this.pOutboundBlockedPhrases, "pOutboundBlockedPhrases");
            this.pOutboundBlockedPhrases.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundBlockedPhrases.Controls.Add(this.lblOutboundBlockedPhrases);
            this.pOutboundBlockedPhrases.Name = "pOutboundBlockedPhrases";
            // 
            // lblOutboundBlockedPhrases
            // 
            this.lblOutboundBlockedPhrases.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundBlockedPhrases.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundBlockedPhrases.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundBlockedPhrases.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundBlockedPhrases, "lblOutboundBlockedPhrases");
            this.lblOutboundBlockedPhrases.Name = "lblOutboundBlockedPhrases";
            this.lblOutboundBlockedPhrases.ReadOnly = true;
            this.lblOutboundBlockedPhrases.ShortcutsEnabled = false;
            this.lblOutboundBlockedPhrases.TabStop = false;
            // 
            // pOutboundOffenciveLanguage
            // 
            resources.ApplyResources(this.pOutboundOffenciveLanguage, "pOutboundOffenciveLanguage");
            this.pOutboundOffenciveLanguage.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundOffenciveLanguage.Controls.Add(this.lblOutboundOffenciveLanguage);
            this.pOutboundOffenciveLanguage.Name = "pOutboundOffenciveLanguage";
            // 
            // lblOutboundOffenciveLanguage
            // 
            this.lblOutboundOffenciveLanguage.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundOffenciveLanguage.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundOffenciveLanguage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundOffenciveLanguage.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundOffenciveLanguage, "lblOutboundOffenciveLanguage");
            this.lblOutboundOffenciveLanguage.Name = "lblOutboundOffenciveLanguage";
            this.lblOutboundOffenciveLanguage.ReadOnly = true;
            this.lblOutboundOffenciveLanguage.ShortcutsEnabled = false;
            this.lblOutboundOffenciveLanguage.TabStop = false;
            // 
            // pOutboundDeleted
            // 
            resources.ApplyResources(this.pOutboundDeleted, "pOutboundDeleted");
            this.pOutboundDeleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundDeleted.Controls.Add(this.lblOutboundDeleted);
            this.pOutboundDeleted.Name = "pOutboundDeleted";
            // 
            // lblOutboundDeleted
            // 
            this.lblOutboundDeleted.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundDeleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundDeleted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundDeleted.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundDeleted, "lblOutboundDeleted");
            this.lblOutboundDeleted.Name = "lblOutboundDeleted";
            this.lblOutboundDeleted.ReadOnly = true;
            this.lblOutboundDeleted.ShortcutsEnabled = false;
            this.lblOutboundDeleted.TabStop = false;
            // 
            // pOutboundQuarantine
            // 
            resources.ApplyResources(this.pOutboundQuarantine, "pOutboundQuarantine");
            this.pOutboundQuarantine.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundQuarantine.Controls.Add(this.lblOutboundQuarantine);
            this.pOutboundQuarantine.Name = "pOutboundQuarantine";
            // 
            // lblOutboundQuarantine
            // 
            this.lblOutboundQuarantine.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundQuarantine.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundQuarantine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundQuarantine.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundQuarantine, "lblOutboundQuarantine");
            this.lblOutboundQuarantine.Name = "lblOutboundQuarantine";
            this.lblOutboundQuarantine.ReadOnly = true;
            this.lblOutboundQuarantine.ShortcutsEnabled = false;
            this.lblOutboundQuarantine.TabStop = false;
            // 
            // pOutboundReplacedAttachments
            // 
            resources.ApplyResources(this.pOutboundReplacedAttachments, "pOutboundReplacedAttachments");
            this.pOutboundReplacedAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundReplacedAttachments.Controls.Add(this.lblOutboundReplacedAttachments);
            this.pOutboundReplacedAttachments.Name = "pOutboundReplacedAttachments";
            // 
            // lblOutboundReplacedAttachments
            // 
            this.lblOutboundReplacedAttachments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundReplacedAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundReplacedAttachments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundReplacedAttachments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundReplacedAttachments, "lblOutboundReplacedAttachments");
            this.lblOutboundReplacedAttachments.Name = "lblOutboundReplacedAttachments";
            this.lblOutboundReplacedAttachments.ReadOnly = true;
            this.lblOutboundReplacedAttachments.ShortcutsEnabled = false;
            this.lblOutboundReplacedAttachments.TabStop = false;
            // 
            // pOutboundSpamNA
            // 
            resources.ApplyResources(this.pOutboundSpamNA, "pOutboundSpamNA");
            this.pOutboundSpamNA.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundSpamNA.Controls.Add(this.lblOutboundSpamNA);
            this.pOutboundSpamNA.Name = "pOutboundSpamNA";
            // 
            // lblOutboundSpamNA
            // 
            this.lblOutboundSpamNA.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundSpamNA.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundSpamNA.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundSpamNA.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundSpamNA, "lblOutboundSpamNA");
            this.lblOutboundSpamNA.Name = "lblOutboundSpamNA";
            this.lblOutboundSpamNA.ReadOnly = true;
            this.lblOutboundSpamNA.ShortcutsEnabled = false;
            this.lblOutboundSpamNA.TabStop = false;
            // 
            // pOutboundUnscannable
            // 
            resources.ApplyResources(this.pOutboundUnscannable, "pOutboundUnscannable");
            this.pOutboundUnscannable.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundUnscannable.Controls.Add(this.lblOutboundUnscannable);
            this.pOutboundUnscannable.Name = "pOutboundUnscannable";
            // 
            // lblOutboundUnscannable
            // 
            this.lblOutboundUnscannable.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundUnscannable.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundUnscannable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundUnscannable.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundUnscannable, "lblOutboundUnscannable");
            this.lblOutboundUnscannable.Name = "lblOutboundUnscannable";
            this.lblOutboundUnscannable.ReadOnly = true;
            this.lblOutboundUnscannable.ShortcutsEnabled = false;
            this.lblOutboundUnscannable.TabStop = false;
            // 
            // pInboundEncryptedAttachment
            // 
            resources.ApplyResources(this.pInboundEncryptedAttachment, "pInboundEncryptedAttachment");
            this.pInboundEncryptedAttachment.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundEncryptedAttachment.Controls.Add(this.lblInboundEncryptedAttachment);
            this.pInboundEncryptedAttachment.Name = "pInboundEncryptedAttachment";
            // 
            // lblInboundEncryptedAttachment
            // 
            this.lblInboundEncryptedAttachment.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundEncryptedAttachment.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundEncryptedAttachment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundEncryptedAttachment.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundEncryptedAttachment, "lblInboundEncryptedAttachment");
            this.lblInboundEncryptedAttachment.Name = "lblInboundEncryptedAttachment";
            this.lblInboundEncryptedAttachment.ReadOnly = true;
            this.lblInboundEncryptedAttachment.ShortcutsEnabled = false;
            this.lblInboundEncryptedAttachment.TabStop = false;
            // 
            // pInboundSuspectedAttacments
            // 
            resources.ApplyResources(this.pInboundSuspectedAttacments, "pInboundSuspectedAttacments");
            this.pInboundSuspectedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundSuspectedAttacments.Controls.Add(this.lblInboundSuspectedAttacments);
            this.pInboundSuspectedAttacments.Name = "pInboundSuspectedAttacments";
            // 
            // lblInboundSuspectedAttacments
            // 
            this.lblInboundSuspectedAttacments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundSuspectedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundSuspectedAttacments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundSuspectedAttacments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundSuspectedAttacments, "lblInboundSuspectedAttacments");
            this.lblInboundSuspectedAttacments.Name = "lblInboundSuspectedAttacments";
            this.lblInboundSuspectedAttacments.ReadOnly = true;
            this.lblInboundSuspectedAttacments.ShortcutsEnabled = false;
            this.lblInboundSuspectedAttacments.TabStop = false;
            // 
            // pInboundRestrictedAttacments
            // 
            resources.ApplyResources(this.pInboundRestrictedAttacments, "pInboundRestrictedAttacments");
            this.pInboundRestrictedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundRestrictedAttacments.Controls.Add(this.lblInboundRestrictedAttacments);
            this.pInboundRestrictedAttacments.Name = "pInboundRestrictedAttacments";
            // 
            // lblInboundRestrictedAttacments
            // 
            this.lblInboundRestrictedAttacments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundRestrictedAttacments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundRestrictedAttacments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundRestrictedAttacments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundRestrictedAttacments, "lblInboundRestrictedAttacments");
            this.lblInboundRestrictedAttacments.Name = "lblInboundRestrictedAttacments";
            this.lblInboundRestrictedAttacments.ReadOnly = true;
            this.lblInboundRestrictedAttacments.ShortcutsEnabled = false;
            this.lblInboundRestrictedAttacments.TabStop = false;
            // 
            // pInboundBlockedPhrases
            // 
            resources.ApplyResources(this.pInboundBlockedPhrases, "pInboundBlockedPhrases");
            this.pInboundBlockedPhrases.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundBlockedPhrases.Controls.Add(this.lblInboundBlockedPhrases);
            this.pInboundBlockedPhrases.Name = "pInboundBlockedPhrases";
            // 
            // lblInboundBlockedPhrases
            // 
            this.lblInboundBlockedPhrases.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundBlockedPhrases.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundBlockedPhrases.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundBlockedPhrases.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundBlockedPhrases, "lblInboundBlockedPhrases");
            this.lblInboundBlockedPhrases.Name = "lblInboundBlockedPhrases";
            this.lblInboundBlockedPhrases.ReadOnly = true;
            this.lblInboundBlockedPhrases.ShortcutsEnabled = false;
            this.lblInboundBlockedPhrases.TabStop = false;
            // 
            // pInboundOffenciveLanguage
            // 
            resources.ApplyResources(this.pInboundOffenciveLanguage, "pInboundOffenciveLanguage");
            this.pInboundOffenciveLanguage.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundOffenciveLanguage.Controls.Add(this.lblInboundOffenciveLanguage);
            this.pInboundOffenciveLanguage.Name = "pInboundOffenciveLanguage";
            // 
            // lblInboundOffenciveLanguage
            // 
            this.lblInboundOffenciveLanguage.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundOffenciveLanguage.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundOffenciveLanguage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundOffenciveLanguage.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundOffenciveLanguage, "lblInboundOffenciveLanguage");
            this.lblInboundOffenciveLanguage.Name = "lblInboundOffenciveLanguage";
            this.lblInboundOffenciveLanguage.ReadOnly = true;
            this.lblInboundOffenciveLanguage.ShortcutsEnabled = false;
            this.lblInboundOffenciveLanguage.TabStop = false;
            // 
            // pInboundDeleted
            // 
            resources.ApplyResources(this.pInboundDeleted, "pInboundDeleted");
            this.pInboundDeleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundDeleted.Controls.Add(this.lblInboundDeleted);
            this.pInboundDeleted.Name = "pInboundDeleted";
            // 
            // lblInboundDeleted
            // 
            this.lblInboundDeleted.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundDeleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundDeleted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundDeleted.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundDeleted, "lblInboundDeleted");
            this.lblInboundDeleted.Name = "lblInboundDeleted";
            this.lblInboundDeleted.ReadOnly = true;
            this.lblInboundDeleted.ShortcutsEnabled = false;
            this.lblInboundDeleted.TabStop = false;
            // 
            // pInboundReplacedAttachments
            // 
            resources.ApplyResources(this.pInboundReplacedAttachments, "pInboundReplacedAttachments");
            this.pInboundReplacedAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundReplacedAttachments.Controls.Add(this.lblInboundReplacedAttachments);
            this.pInboundReplacedAttachments.Name = "pInboundReplacedAttachments";
            // 
            // lblInboundReplacedAttachments
            // 
            this.lblInboundReplacedAttachments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundReplacedAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundReplacedAttachments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundReplacedAttachments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundReplacedAttachments, "lblInboundReplacedAttachments");
            this.lblInboundReplacedAttachments.Name = "lblInboundReplacedAttachments";
            this.lblInboundReplacedAttachments.ReadOnly = true;
            this.lblInboundReplacedAttachments.ShortcutsEnabled = false;
            this.lblInboundReplacedAttachments.TabStop = false;
            // 
            // pInboundQuarantine
            // 
            resources.ApplyResources(this.pInboundQuarantine, "pInboundQuarantine");
            this.pInboundQuarantine.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundQuarantine.Controls.Add(this.lblInboundQuarantine);
            this.pInboundQuarantine.Name = "pInboundQuarantine";
            // 
            // lblInboundQuarantine
            // 
            this.lblInboundQuarantine.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundQuarantine.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundQuarantine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundQuarantine.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundQuarantine, "lblInboundQuarantine");
            this.lblInboundQuarantine.Name = "lblInboundQuarantine";
            this.lblInboundQuarantine.ReadOnly = true;
            this.lblInboundQuarantine.ShortcutsEnabled = false;
            this.lblInboundQuarantine.TabStop = false;
            // 
            // pInboundEncryptedMessages
            // 
            resources.ApplyResources(this.pInboundEncryptedMessages, "pInboundEncryptedMessages");
            this.pInboundEncryptedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundEncryptedMessages.Controls.Add(this.lblInboundEncryptedMessages);
            this.pInboundEncryptedMessages.Name = "pInboundEncryptedMessages";
            // 
            // lblInboundEncryptedMessages
            // 
            this.lblInboundEncryptedMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundEncryptedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundEncryptedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundEncryptedMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundEncryptedMessages, "lblInboundEncryptedMessages");
            this.lblInboundEncryptedMessages.Name = "lblInboundEncryptedMessages";
            this.lblInboundEncryptedMessages.ReadOnly = true;
            this.lblInboundEncryptedMessages.ShortcutsEnabled = false;
            this.lblInboundEncryptedMessages.TabStop = false;
            // 
            // pInboundSpam
            // 
            resources.ApplyResources(this.pInboundSpam, "pInboundSpam");
            this.pInboundSpam.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundSpam.Controls.Add(this.lblInboundSpam);
            this.pInboundSpam.Name = "pInboundSpam";
            // 
            // lblInboundSpam
            // 
            this.lblInboundSpam.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundSpam.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundSpam.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundSpam.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundSpam, "lblInboundSpam");
            this.lblInboundSpam.Name = "lblInboundSpam";
            this.lblInboundSpam.ReadOnly = true;
            this.lblInboundSpam.ShortcutsEnabled = false;
            this.lblInboundSpam.TabStop = false;
            // 
            // pInboundInfectedMessages
            // 
            resources.ApplyResources(this.pInboundInfectedMessages, "pInboundInfectedMessages");
            this.pInboundInfectedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundInfectedMessages.Controls.Add(this.lblInboundInfectedMessages);
            this.pInboundInfectedMessages.Name = "pInboundInfectedMessages";
            // 
            // lblInboundInfectedMessages
            // 
            this.lblInboundInfectedMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundInfectedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundInfectedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundInfectedMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundInfectedMessages, "lblInboundInfectedMessages");
            this.lblInboundInfectedMessages.Name = "lblInboundInfectedMessages";
            this.lblInboundInfectedMessages.ReadOnly = true;
            this.lblInboundInfectedMessages.ShortcutsEnabled = false;
            this.lblInboundInfectedMessages.TabStop = false;
            // 
            // pInboundUnscannable
            // 
            resources.ApplyResources(this.pInboundUnscannable, "pInboundUnscannable");
            this.pInboundUnscannable.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundUnscannable.Controls.Add(this.lblInboundUnscannable);
            this.pInboundUnscannable.Name = "pInboundUnscannable";
            // 
            // lblInboundUnscannable
            // 
            this.lblInboundUnscannable.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundUnscannable.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundUnscannable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundUnscannable.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundUnscannable, "lblInboundUnscannable");
            this.lblInboundUnscannable.Name = "lblInboundUnscannable";
            this.lblInboundUnscannable.ReadOnly = true;
            this.lblInboundUnscannable.ShortcutsEnabled = false;
            this.lblInboundUnscannable.TabStop = false;
            // 
            // pOutboundEncryptedMessages
            // 
            resources.ApplyResources(this.pOutboundEncryptedMessages, "pOutboundEncryptedMessages");
            this.pOutboundEncryptedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundEncryptedMessages.Controls.Add(this.lblOutboundEncryptedMessages);
            this.pOutboundEncryptedMessages.Name = "pOutboundEncryptedMessages";
            // 
            // lblOutboundEncryptedMessages
            // 
            this.lblOutboundEncryptedMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundEncryptedMessages.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundEncryptedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundEncryptedMessages.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundEncryptedMessages, "lblOutboundEncryptedMessages");
            this.lblOutboundEncryptedMessages.Name = "lblOutboundEncryptedMessages";
            this.lblOutboundEncryptedMessages.ReadOnly = true;
            this.lblOutboundEncryptedMessages.ShortcutsEnabled = false;
            this.lblOutboundEncryptedMessages.TabStop = false;
            // 
            // pOutboundEncryptedAttachment
            // 
            resources.ApplyResources(this.pOutboundEncryptedAttachment, "pOutboundEncryptedAttachment");
            this.pOutboundEncryptedAttachment.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundEncryptedAttachment.Controls.Add(this.lblOutboundEncryptedAttachment);
            this.pOutboundEncryptedAttachment.Name = "pOutboundEncryptedAttachment";
            // 
            // lblOutboundEncryptedAttachment
            // 
            this.lblOutboundEncryptedAttachment.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundEncryptedAttachment.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundEncryptedAttachment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundEncryptedAttachment.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundEncryptedAttachment, "lblOutboundEncryptedAttachment");
            this.lblOutboundEncryptedAttachment.Name = "lblOutboundEncryptedAttachment";
            this.lblOutboundEncryptedAttachment.ReadOnly = true;
            this.lblOutboundEncryptedAttachment.ShortcutsEnabled = false;
            this.lblOutboundEncryptedAttachment.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.White;
            this.tblSMTP.SetColumnSpan(this.label16, 2);
            this.label16.Name = "label16";
            // 
            // pInternalReplacedAttachments
            // 
            resources.ApplyResources(this.pInternalReplacedAttachments, "pInternalReplacedAttachments");
            this.pInternalReplacedAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalReplacedAttachments.Controls.Add(this.lblInternalReplacedAttachments);
            this.pInternalReplacedAttachments.Name = "pInternalReplacedAttachments";
            // 
            // lblInternalReplacedAttachments
            // 
            this.lblInternalReplacedAttachments.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalReplacedAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalReplacedAttachments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalReplacedAttachments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalReplacedAttachments, "lblInternalReplacedAttachments");
            this.lblInternalReplacedAttachments.Name = "lblInternalReplacedAttachments";
            this.lblInternalReplacedAttachments.ReadOnly = true;
            this.lblInternalReplacedAttachments.ShortcutsEnabled = false;
            this.lblInternalReplacedAttachments.TabStop = false;
            // 
            // pInboundDelivered
            // 
            resources.ApplyResources(this.pInboundDelivered, "pInboundDelivered");
            this.pInboundDelivered.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInboundDelivered.Controls.Add(this.lblInboundDelivered);
            this.pInboundDelivered.Name = "pInboundDelivered";
            // 
            // lblInboundDelivered
            // 
            this.lblInboundDelivered.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInboundDelivered.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInboundDelivered.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInboundDelivered.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInboundDelivered, "lblInboundDelivered");
            this.lblInboundDelivered.Name = "lblInboundDelivered";
            this.lblInboundDelivered.ReadOnly = true;
            this.lblInboundDelivered.ShortcutsEnabled = false;
            this.lblInboundDelivered.TabStop = false;
            // 
            // pOutboundDelivered
            // 
            resources.ApplyResources(this.pOutboundDelivered, "pOutboundDelivered");
            this.pOutboundDelivered.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pOutboundDelivered.Controls.Add(this.lblOutboundDelivered);
            this.pOutboundDelivered.Name = "pOutboundDelivered";
            // 
            // lblOutboundDelivered
            // 
            this.lblOutboundDelivered.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblOutboundDelivered.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblOutboundDelivered.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOutboundDelivered.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblOutboundDelivered, "lblOutboundDelivered");
            this.lblOutboundDelivered.Name = "lblOutboundDelivered";
            this.lblOutboundDelivered.ReadOnly = true;
            this.lblOutboundDelivered.ShortcutsEnabled = false;
            this.lblOutboundDelivered.TabStop = false;
            // 
            // pInternalDelivered
            // 
            resources.ApplyResources(this.pInternalDelivered, "pInternalDelivered");
            this.pInternalDelivered.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.pInternalDelivered.Controls.Add(this.lblInternalDelivered);
            this.pInternalDelivered.Name = "pInternalDelivered";
            // 
            // lblInternalDelivered
            // 
            this.lblInternalDelivered.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblInternalDelivered.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblInternalDelivered.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInternalDelivered.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblInternalDelivered, "lblInternalDelivered");
            this.lblInternalDelivered.Name = "lblInternalDelivered";
            this.lblInternalDelivered.ReadOnly = true;
            this.lblInternalDelivered.ShortcutsEnabled = false;
            this.lblInternalDelivered.TabStop = false;
            // 
            // labelAction
            // 
            resources.ApplyResources(this.labelAction, "labelAction");
            this.labelAction.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.tblSMTP.SetColumnSpan(this.labelAction, 4);
            this.labelAction.Name = "labelAction";
            // 
            // labelMsgCategory
            // 
            resources.ApplyResources(this.labelMsgCategory, "labelMsgCategory");
            this.labelMsgCategory.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.tblSMTP.SetColumnSpan(this.labelMsgCategory, 4);
            this.labelMsgCategory.Name = "labelMsgCategory";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.tblSMTP.SetColumnSpan(this.panel1, 4);
            this.panel1.Name = "panel1";
            // 
            // STMPCounters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblSMTP);
            this.Name = "STMPCounters";
            resources.ApplyResources(this, "$this");
            this.ParentChanged += new System.EventHandler(this.STMPCounters_ParentChanged);
            this.tblSMTP.ResumeLayout(false);
            this.tblSMTP.PerformLayout();
            this.pInternalEncryptedAttachment.ResumeLayout(false);
            this.pInternalEncryptedAttachment.PerformLayout();
            this.pMessageRecieved.ResumeLayout(false);
            this.pMessageRecieved.PerformLayout();
            this.pInternalSuspectedAttacments.ResumeLayout(false);
            this.pInternalSuspectedAttacments.PerformLayout();
            this.pInternalEncryptedMessages.ResumeLayout(false);
            this.pInternalEncryptedMessages.PerformLayout();
            this.pInternalRestrictedAttacments.ResumeLayout(false);
            this.pInternalRestrictedAttacments.PerformLayout();
            this.pInternalInfectedMessages.ResumeLayout(false);
            this.pInternalInfectedMessages.PerformLayout();
            this.pInternalBlockedPhrases.ResumeLayout(false);
            this.pInternalBlockedPhrases.PerformLayout();
            this.pInternalOffenciveLanguage.ResumeLayout(false);
            this.pInternalOffenciveLanguage.PerformLayout();
            this.pInternalQuarantine.ResumeLayout(false);
            this.pInternalQuarantine.PerformLayout();
            this.pInternalDeleted.ResumeLayout(false);
            this.pInternalDeleted.PerformLayout();
            this.pInternalSpamNA.ResumeLayout(false);
            this.pInternalSpamNA.PerformLayout();
            this.pInternalUnscannable.ResumeLayout(false);
            this.pInternalUnscannable.PerformLayout();
            this.pOutboundSuspectedAttacments.ResumeLayout(false);
            this.pOutboundSuspectedAttacments.PerformLayout();
            this.pOutboundRestrictedAttacments.ResumeLayout(false);
            this.pOutboundRestrictedAttacments.PerformLayout();
            this.pOutboundInfectedMessages.ResumeLayout(false);
            this.pOutboundInfectedMessages.PerformLayout();
            this.pOutboundBlockedPhrases.ResumeLayout(false);
            this.pOutboundBlockedPhrases.PerformLayout();
            this.pOutboundOffenciveLanguage.ResumeLayout(false);
            this.pOutboundOffenciveLanguage.PerformLayout();
            this.pOutboundDeleted.ResumeLayout(false);
            this.pOutboundDeleted.PerformLayout();
            this.pOutboundQuarantine.ResumeLayout(false);
            this.pOutboundQuarantine.PerformLayout();
            this.pOutboundReplacedAttachments.ResumeLayout(false);
            this.pOutboundReplacedAttachments.PerformLayout();
            this.pOutboundSpamNA.ResumeLayout(false);
            this.pOutboundSpamNA.PerformLayout();
            this.pOutboundUnscannable.ResumeLayout(false);
            this.pOutboundUnscannable.PerformLayout();
            this.pInboundEncryptedAttachment.ResumeLayout(false);
            this.pInboundEncryptedAttachment.PerformLayout();
            this.pInboundSuspectedAttacments.ResumeLayout(false);
            this.pInboundSuspectedAttacments.PerformLayout();
            this.pInboundRestrictedAttacments.ResumeLayout(false);
            this.pInboundRestrictedAttacments.PerformLayout();
            this.pInboundBlockedPhrases.ResumeLayout(false);
            this.pInboundBlockedPhrases.PerformLayout();
            this.pInboundOffenciveLanguage.ResumeLayout(false);
            this.pInboundOffenciveLanguage.PerformLayout();
            this.pInboundDeleted.ResumeLayout(false);
            this.pInboundDeleted.PerformLayout();
            this.pInboundReplacedAttachments.ResumeLayout(false);
            this.pInboundReplacedAttachments.PerformLayout();
            this.pInboundQuarantine.ResumeLayout(false);
            this.pInboundQuarantine.PerformLayout();
            this.pInboundEncryptedMessages.ResumeLayout(false);
            this.pInboundEncryptedMessages.PerformLayout();
            this.pInboundSpam.ResumeLayout(false);
            this.pInboundSpam.PerformLayout();
            this.pInboundInfectedMessages.ResumeLayout(false);
            this.pInboundInfectedMessages.PerformLayout();
            this.pInboundUnscannable.ResumeLayout(false);
            this.pInboundUnscannable.PerformLayout();
            this.pOutboundEncryptedMessages.ResumeLayout(false);
            this.pOutboundEncryptedMessages.PerformLayout();
            this.pOutboundEncryptedAttachment.ResumeLayout(false);
            this.pOutboundEncryptedAttachment.PerformLayout();
            this.pInternalReplacedAttachments.ResumeLayout(false);
            this.pInternalReplacedAttachments.PerformLayout();
            this.pInboundDelivered.ResumeLayout(false);
            this.pInboundDelivered.PerformLayout();
            this.pOutboundDelivered.ResumeLayout(false);
            this.pOutboundDelivered.PerformLayout();
            this.pInternalDelivered.ResumeLayout(false);
            this.pInternalDelivered.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tblSMTP;
        public System.Windows.Forms.Panel pInternalEncryptedAttachment;
        public System.Windows.Forms.TextBox lblInternalEncryptedAttachment;
        public System.Windows.Forms.Panel pMessageRecieved;
        public System.Windows.Forms.TextBox lblMessageRecieved;
        public System.Windows.Forms.Panel pInternalSuspectedAttacments;
        public System.Windows.Forms.TextBox lblInternalSuspectedAttacments;
        public System.Windows.Forms.Panel pInternalEncryptedMessages;
        public System.Windows.Forms.TextBox lblInternalEncryptedMessages;
        public System.Windows.Forms.Panel pInternalRestrictedAttacments;
        public System.Windows.Forms.TextBox lblInternalRestrictedAttacments;
        public System.Windows.Forms.Panel pInternalInfectedMessages;
        public System.Windows.Forms.TextBox lblInternalInfectedMessages;
        public System.Windows.Forms.Panel pInternalBlockedPhrases;
        public System.Windows.Forms.TextBox lblInternalBlockedPhrases;
        public System.Windows.Forms.Panel pInternalOffenciveLanguage;
        public System.Windows.Forms.TextBox lblInternalOffenciveLanguage;
        public System.Windows.Forms.Panel pInternalQuarantine;
        public System.Windows.Forms.TextBox lblInternalQuarantine;
        public System.Windows.Forms.Panel pInternalDeleted;
        public System.Windows.Forms.TextBox lblInternalDeleted;
        public System.Windows.Forms.Panel pInternalSpamNA;
        public System.Windows.Forms.TextBox lblInternalSpamNA;
        public System.Windows.Forms.Panel pInternalUnscannable;
        public System.Windows.Forms.TextBox lblInternalUnscannable;
        public System.Windows.Forms.Panel pOutboundSuspectedAttacments;
        public System.Windows.Forms.TextBox lblOutboundSuspectedAttacments;
        public System.Windows.Forms.Panel pOutboundRestrictedAttacments;
        public System.Windows.Forms.TextBox lblOutboundRestrictedAttacments;
        public System.Windows.Forms.Panel pOutboundInfectedMessages;
        public System.Windows.Forms.TextBox lblOutboundInfectedMessages;
        public System.Windows.Forms.Panel pOutboundBlockedPhrases;
        public System.Windows.Forms.TextBox lblOutboundBlockedPhrases;
        public System.Windows.Forms.Panel pOutboundOffenciveLanguage;
        public System.Windows.Forms.TextBox lblOutboundOffenciveLanguage;
        public System.Windows.Forms.Panel pOutboundDeleted;
        public System.Windows.Forms.TextBox lblOutboundDeleted;
        public System.Windows.Forms.Panel pOutboundQuarantine;
        public System.Windows.Forms.TextBox lblOutboundQuarantine;
        public System.Windows.Forms.Panel pOutboundReplacedAttachments;
        public System.Windows.Forms.TextBox lblOutboundReplacedAttachments;
        public System.Windows.Forms.Panel pOutboundSpamNA;
        public System.Windows.Forms.TextBox lblOutboundSpamNA;
        public System.Windows.Forms.Panel pOutboundUnscannable;
        public System.Windows.Forms.TextBox lblOutboundUnscannable;
        public System.Windows.Forms.Panel pInboundEncryptedAttachment;
        public System.Windows.Forms.TextBox lblInboundEncryptedAttachment;
        public System.Windows.Forms.Panel pInboundSuspectedAttacments;
        public System.Windows.Forms.TextBox lblInboundSuspectedAttacments;
        public System.Windows.Forms.Panel pInboundRestrictedAttacments;
        public System.Windows.Forms.TextBox lblInboundRestrictedAttacments;
        public System.Windows.Forms.Panel pInboundBlockedPhrases;
        public System.Windows.Forms.TextBox lblInboundBlockedPhrases;
        public System.Windows.Forms.Panel pInboundOffenciveLanguage;
        public System.Windows.Forms.TextBox lblInboundOffenciveLanguage;
        public System.Windows.Forms.Panel pInboundDeleted;
        public System.Windows.Forms.TextBox lblInboundDeleted;
        public System.Windows.Forms.Panel pInboundReplacedAttachments;
        public System.Windows.Forms.TextBox lblInboundReplacedAttachments;
        public System.Windows.Forms.Panel pInboundQuarantine;
        public System.Windows.Forms.TextBox lblInboundQuarantine;
        public System.Windows.Forms.Panel pInboundEncryptedMessages;
        public System.Windows.Forms.TextBox lblInboundEncryptedMessages;
        public System.Windows.Forms.Panel pInboundSpam;
        public System.Windows.Forms.TextBox lblInboundSpam;
        public System.Windows.Forms.Panel pInboundInfectedMessages;
        public System.Windows.Forms.TextBox lblInboundInfectedMessages;
        public System.Windows.Forms.Panel pInboundUnscannable;
        public System.Windows.Forms.TextBox lblInboundUnscannable;
        public System.Windows.Forms.Panel pOutboundEncryptedMessages;
        public System.Windows.Forms.TextBox lblOutboundEncryptedMessages;
        public System.Windows.Forms.Panel pOutboundEncryptedAttachment;
        public System.Windows.Forms.TextBox lblOutboundEncryptedAttachment;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.Panel pInternalReplacedAttachments;
        public System.Windows.Forms.TextBox lblInternalReplacedAttachments;
        public System.Windows.Forms.Panel pInboundDelivered;
        public System.Windows.Forms.TextBox lblInboundDelivered;
        public System.Windows.Forms.Panel pOutboundDelivered;
        public System.Windows.Forms.TextBox lblOutboundDelivered;
        public System.Windows.Forms.Panel pInternalDelivered;
        public System.Windows.Forms.TextBox lblInternalDelivered;
        private System.Windows.Forms.Label labelAction;
        private System.Windows.Forms.Label labelMsgCategory;
        private System.Windows.Forms.Panel panel1;
    }
}
