/*
 * Shows statistics for one server in two tabs, SMTP and Exchange store, where each tab pairs a
 * counters table with a log list, next to a left selection panel of start, stop, rescan and reset
 * buttons. Owner code pushes counter text in through the Set methods, which forward it to the
 * child controls. It switches tabs by calling the Hide method for one side and the Show method for
 * the other. Tab clicks and left-panel button clicks are re-raised as this control's events.
 * SetGrBoxHeight sizes the counters box to the active tab, and SetLogHeight, which runs on every
 * resize, places the log box below it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Utils;
using System.Threading;

namespace PMAdminControls.CustomControls
{
	public partial class TableStatistics : UserControl
	{

		/// <summary>
		/// Padding in pixels added below the taller of the two counter columns in SetGrBoxHeight.
		/// </summary>
		private int ctrMargin = 7;
		private int marginSMTPStoreY;
        /// <summary>
        /// Vertical gap in pixels between the counters box and the log box; SetLogHeight uses it
        /// for both the position and the height.
        /// </summary>
        private int iSeparator = 6;

		#region events.

		//Events defined for left Selection Panel
		[Category("Table selection")]
		[Description("Event fired when smtp button is clicked.")]
		public event System.EventHandler OnBtnSmtpClicked;

		/// <summary>
		/// Raised for clicks on the Exchange tab panel or on its inner label. The sender is
		/// whichever of the two was clicked.
		/// </summary>
		[Category("Table selection")]
		[Description("Event fired when exchange button is clicked.")]
		public event System.EventHandler OnBtnExchangeClicked;		

		//Event handler for status buttons
		[Category("Table selection")] 
		[Description("Event fired when exchange button is clicked.")]
		public event EventHandler OnStartBtnClicked;

		/// <summary>
		/// Relayed from tableLeftSelectioncs with its sender, so handlers receive the inner
		/// control, not this one.
		/// </summary>
		[Category("Table selection")] 
		[Description("Event fired when exchange button is clicked.")]
		public event EventHandler OnStopBtnClicked;

		[Category("Table selection")]
		[Description("Event fired when exchange button is clicked.")]
		public event EventHandler OnRescanBtnClicked;

		[Category("Table selection")]
		[Description("Event fired when exchange button is clicked.")]
		public event EventHandler OnResetBtnClicked;

		#endregion


		#region constructor and destructor


        public TableStatistics()
		{
			// The UI culture is aligned with the regional culture before InitializeComponent, so
			// ApplyResources loads resources for that culture. The change applies to the whole
			// calling thread, not just this control.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
			// The child controls exist only after this call, so any code that reads exchangeStore1
			// or stmpCounters must come after it.
			InitializeComponent();

			//This margin is the difference between the lower part of the last label(Delivered) of SMTP and Exchange Store panels.
			marginSMTPStoreY = exchangeStore1.Location.Y - (stmpCounters.Location.Y + stmpCounters.Height);

		}

        #endregion

        #region data setting methods

        /*
         * Methods defined for setting labels for table with smtp protocol data
         * SetlblName(string str) sets the value str for label lblName.
         * e.g. : To set value for InternalEncryptedAttachmentCounter, InboundSuspectedAttacments		
         */

        public void SetLblInternalEncryptedAttachment(string val)
        {
            // Each method in this group passes the string unchanged to the setter of the same name
            // on stmpCounters. No formatting or parsing happens here, so callers supply
            // display-ready text.
            stmpCounters.SetLblInternalEncryptedAttachment(val);
        }

        public void SetlblMessageRecieved(string val)
        {
            stmpCounters.SetlblMessageRecieved(val);
        }
       
        public void SetlblInternalSuspectedAttacments(string val)
        {

            stmpCounters.SetlblInternalSuspectedAttacments(val);
        }

        public void SetlblInternalEncryptedMessages(string val)
        {
            stmpCounters.SetlblInternalEncryptedMessages(val);
        }

        public void SetlblInternalRestrictedAttacments(string val)
        {
            stmpCounters.SetlblInternalRestrictedAttacments(val);
        }

        public void SetlblInternalInfectedMessages(string val)
        {
            stmpCounters.SetlblInternalInfectedMessages(val);
        }

        public void SetlblInternalBlockedPhrases(string val)
        {
            stmpCounters.SetlblInternalBlockedPhrases(val);
        }

        public void SetlblInternalOffenciveLanguage(string val)
        {
            stmpCounters.SetlblInternalOffenciveLanguage(val);
        }

        public void SetlblInternalQuarantine(string val)
        {
            stmpCounters.SetlblInternalQuarantine(val);
        }

        public void SetlblInternalDeleted(string val)
        {
            stmpCounters.SetlblInternalDeleted(val);
        }

        public void SetlblInternalSpamNA(string val)
        {
            stmpCounters.SetlblInternalSpamNA(val);
        }

        public void SetlblInternalUnscannable(string val)
        {
            stmpCounters.SetlblInternalUnscannable(val);
        }

        public void SetlblInternalReplacedAttachments(string val)
        {
            stmpCounters.SetlblInternalReplacedAttachments(val);
        }

        public void SetlblInternalDelivered(string val)
        {
            stmpCounters.SetlblInternalDelivered(val);
        }

        public void SetlblOutboundSuspectedAttacments(string val)
        {
            stmpCounters.SetlblOutboundSuspectedAttacments(val);
        }

        public void SetlblOutboundRestrictedAttacments(string val)
        {
            stmpCounters.SetlblOutboundRestrictedAttacments(val);
        }

        public void SetlblOutboundInfectedMessages(string val)
        {
            stmpCounters.SetlblOutboundInfectedMessages(val);
        }

        public void SetlblOutboundBlockedPhrases(string val)
        {
            stmpCounters.SetlblOutboundBlockedPhrases(val);
        }

        public void SetlblOutboundOffenciveLanguage(string val)
        {
            stmpCounters.SetlblOutboundOffenciveLanguage(val);
        }

        public void SetlblOutboundDeleted(string val)
        {
            stmpCounters.SetlblOutboundDeleted(val);
        }

        public void SetlblOutboundQuarantine(string val)
        {
            stmpCounters.SetlblOutboundQuarantine(val);
        }

        public void SetlblOutboundReplacedAttachments(string val)
        {
            stmpCounters.SetlblOutboundReplacedAttachments(val);
        }

        public void SetlblOutboundSpamNA(string val)
        {
            stmpCounters.SetlblOutboundSpamNA(val);
        }

        public void SetlblOutboundUnscannable(string val)
        {
            stmpCounters.SetlblOutboundUnscannable(val);
        }

        public void SetlblOutboundEncryptedMessages(string val)
        {
            stmpCounters.SetlblOutboundEncryptedMessages(val);
        }

        public void SetlblOutboundEncryptedAttachment(string val)
        {
            stmpCounters.SetlblOutboundEncryptedAttachment(val); 
        }

        public void SetlblOutboundDelivered(string val)
        {
            stmpCounters.SetlblOutboundDelivered(val);
        }

        public void SetlblInboundEncryptedAttachment(string val)
        {
            stmpCounters.SetlblInboundEncryptedAttachment(val);
        }

        public void SetlblInboundSuspectedAttacments(string val)
        {
            stmpCounters.SetlblInboundSuspectedAttacments(val);
        }

        public void SetlblInboundRestrictedAttacments(string val)
        {
            stmpCounters.SetlblInboundRestrictedAttacments(val);
        }

        public void SetlblInboundBlockedPhrases(string val)
        {
            stmpCounters.SetlblInboundBlockedPhrases(val);
        }

        public void SetlblInboundOffenciveLanguage(string val)
        {
            stmpCounters.SetlblInboundOffenciveLanguage(val); 
        }

        public void SetlblInboundDeleted(string val)
        {
            stmpCounters.SetlblInboundDeleted(val);  
        }

        public void SetlblInboundReplacedAttachments(string val)
        {
            stmpCounters.SetlblInboundReplacedAttachments(val);
        }

        public void SetlblInboundQuarantine(string val)
        {
            stmpCounters.SetlblInboundQuarantine(val);  
        }

        public void SetlblInboundEncryptedMessages(string val)
        {
            stmpCounters.SetlblInboundEncryptedMessages(val);
        }

        public void SetlblInboundSpam(string val)
        {
            stmpCounters.SetlblInboundSpam(val);
        }

        public void SetlblInboundInfectedMessages(string val)
        {
            stmpCounters.SetlblInboundInfectedMessages(val);
        }

        public void SetlblInboundUnscannable(string val)
        {
            stmpCounters.SetlblInboundUnscannable(val);
        }

        public void SetlblInboundDelivered(string val)
        {
            stmpCounters.SetlblInboundDelivered(val);
        }
        

        /*
         * Methods defined for setting labels for table with exchange store protocol data
         * SetlblName(string str) sets the value str for label lblName.
         * e.g. : To set value for exchangeStore1.lblAttachmentScanned
         */

        public void SetlblAttachmentScanned(string val)
        {
            // The Exchange store setters forward to exchangeStore1 in the same pass-through way as
            // the SMTP group.
            exchangeStore1.SetlblAttachmentScanned(val);
        }

        public void SetlblAttachmentInfected(string val)
        {
            exchangeStore1.SetlblAttachmentInfected(val);
        }

        public void SetlblAttachmentQuarantined(string val)
        {
            exchangeStore1.SetlblAttachmentQuarantined(val);
        }

        public void SetlblEncryptedAttachmentStore(string val)
        {         
            exchangeStore1.SetlblEncryptedAttachmentStore(val);
        }

        public void SetlblAttachmentReplaced(string val)
        {
            exchangeStore1.SetlblAttachmentReplaced(val);
        }

        public void SetlblAttachmentUnscannable(string val)
        {
            exchangeStore1.SetlblAttachmentUnscannable(val);
        }

        /*
         * Methods defined for setting labels for table with Left selection panel protocol data
         * SetlblName(string str) sets the value str for label lblName.
         * e.g. : To set value for tableLeftSelectioncs.lblBlockedHostsCount
         */

        public void SetlblBlockedHostsCount(string val)
        {
            // The counts for blocked hosts, blocked senders and rejected recipients go to the left
            // selection panel, not to either counters table.
            tableLeftSelectioncs.SetlblBlockedHostsCount(val);
        }

        public void SetlblBlockedSendersCount(string val)
        {
            tableLeftSelectioncs.SetlblBlockedSendersCount(val);
        }

        public void SetlblRejectedRecipientsCount(string val)
        {
            tableLeftSelectioncs.SetlblRejectedRecipientsCount(val);        
        }

        #endregion

        /// <summary>
        /// Exposes the busy picture box as a plain Control so owners can toggle its visibility
        /// without reaching into the designer fields.
        /// </summary>
        public Control Spinner
        {
            get { return spinner; }
        }
       
		#region methods

        /// <summary>
        /// The getter returns Control.Visible, which is false while any parent is hidden. After
        /// HideControls it reads false even if true was last assigned.
        /// </summary>
        public bool BtnExchangeVisibleStatus
        {
            set { btnExchange.Visible = value; }
            get { return btnExchange.Visible; }
        }

        public bool BtnSmtpVisibleStatus
		{
            set { btnSmtp.Visible = value; }
            get { return btnSmtp.Visible; }
        }


        #endregion

        /// <summary>
        /// The null test covers the case where nothing has subscribed; the original sender is
        /// passed through unchanged.
        /// </summary>
        private void btnSmtp_Click(object sender, System.EventArgs e)
		{
			if ( OnBtnSmtpClicked != null )
			{
				OnBtnSmtpClicked(sender, e);
			}
        }

        private void btnExchange_Click(object sender, System.EventArgs e)
		{
			if ( OnBtnExchangeClicked != null )
			{
				OnBtnExchangeClicked(sender, e);
			}
        }

        /// <summary>
        /// lblSMTP lies inside btnSmtp and takes clicks on its own area, so it is routed to the
        /// panel's handler and either click raises OnBtnSmtpClicked.
        /// </summary>
        private void lblSMTP_Click(object sender, System.EventArgs e)
        {
            btnSmtp_Click(sender, e);
        }

        /// <summary>
        /// label4 lies inside btnExchange, so a click on it raises OnBtnExchangeClicked just as a
        /// click on the panel does.
        /// </summary>
        private void label4_Click(object sender, System.EventArgs e)
        {
            btnExchange_Click(sender, e);
        }

        /// <summary>
        /// This and the three handlers below re-raise the left panel's button events unchanged and
        /// do nothing when no subscriber is attached.
        /// </summary>
        private void tableLeftSelectioncs_OnRescanBtnClicked(object sender, EventArgs e)
        {
            if (OnRescanBtnClicked != null)
                OnRescanBtnClicked(sender, e);
        }

        private void tableLeftSelectioncs_OnResetBtnClicked(object sender, EventArgs e)
        {
            if (OnResetBtnClicked != null)
                OnResetBtnClicked(sender, e);
        }

        private void tableLeftSelectioncs_OnStartBtnClicked(object sender, EventArgs e)
        {
            if (OnStartBtnClicked != null)
                OnStartBtnClicked(sender, e);
        }

        private void tableLeftSelectioncs_OnStopBtnClicked(object sender, EventArgs e)
        {
            if (OnStopBtnClicked != null)
                OnStopBtnClicked(sender, e);
        }
        

        #region Hide Show Methods 

        /// <summary>
        /// Hides the counters box, the log box, the tab strip and the border frame. The title panel
        /// and lblUnavailable stay as they are, so pairing this with ShowUnavailable leaves just
        /// the title and the message.
        /// </summary>
        public void HideControls()
        {
            groupBoxCounters.Visible = false;
            groupBoxLogs.Visible = false;
            pnlJobTabs.Visible = false;
            pnlBorder.Visible = false;
        }

        /// <summary>
        /// Restores only the four containers. Which tab's children are visible inside them still
        /// depends on the last Show and Hide content calls.
        /// </summary>
        public void ShowControls()
        {
            groupBoxCounters.Visible = true;
            groupBoxLogs.Visible = true;
            pnlJobTabs.Visible = true;
            pnlBorder.Visible = true;
        }

        public void HideUnavailable()
        {
            lblUnavailable.Visible = false;
        }

        public void ShowUnavailable()
        {
            lblUnavailable.Visible = true;
        }

        /// <summary>
        /// Sending the store list to the back leaves the SMTP list on top in the log box, where
        /// both lists are placed. The unavailable message is also cleared, so switching tabs
        /// removes it.
        /// </summary>
        public void HideStoreContents()
        {
            lblUnavailable.Visible = false;
            exchangeStore1.Visible = false;
            listStoreLog.Visible = false;
            listStoreLog.SendToBack();
            tableLeftSelectioncs.HideStoreContent();
        }


        /// <summary>
        /// Nothing here hides the store side, so a tab switch needs HideStoreContents as well.
        /// SetGrBoxHeight(true) then resizes the box for the SMTP table.
        /// </summary>
        public void ShowSMTPContents()
        {
            listSMTPLog.Visible = true;
            listSMTPLog.BringToFront();
            stmpCounters.Visible = true;
            tableLeftSelectioncs.ShowSMTPContent();
        }

        /// <summary>
        /// Mirrors ShowSMTPContents for the store side. It must be paired with HideSMTPContents,
        /// followed by SetGrBoxHeight(false).
        /// </summary>
        public void ShowStoreContents()
        {
            listStoreLog.Visible = true;
            listStoreLog.BringToFront();
            exchangeStore1.Visible = true;
            tableLeftSelectioncs.ShowStoreContent();
        }

        /// <summary>
        /// Also clears lblUnavailable, as HideStoreContents does, so whichever hide call a tab
        /// switch starts with removes the message.
        /// </summary>
        public void HideSMTPContents()
        {
            lblUnavailable.Visible = false;
            stmpCounters.Visible = false;
            tableLeftSelectioncs.HideSMTPContent();
            listSMTPLog.Visible = false;
            listSMTPLog.SendToBack();
        }
        #endregion


        #region Properties

        /// <summary>
        /// The Editor and TypeConverter attributes let the designer offer field names. The value
        /// goes straight to listStoreLog.DisplayMember and matters only once that list has a
        /// DataSource.
        /// </summary>
        [System.ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), System.ComponentModel.DefaultValue("")]
        public string StoreDisplayMember
        {
            get
            {
                return this.listStoreLog.DisplayMember;
            }
            set
            {
                this.listStoreLog.DisplayMember = value;
            }
        }

        [System.ComponentModel.TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), System.ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DefaultValue("")]
        public string SMTPDisplayMember
        {
            get
            {
                return this.listSMTPLog.DisplayMember;
            }
            set
            {
                this.listSMTPLog.DisplayMember = value;
            }
        }
        /// <summary>
        /// Forwards to listStoreLog.ValueMember. The SMTP pair below does the same for listSMTPLog.
        /// </summary>
        [System.ComponentModel.TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), System.ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DefaultValue("")]
        public string StoreValueMember
        {
            get
            {
                return this.listStoreLog.ValueMember;
            }
            set
            {
                this.listStoreLog.ValueMember = value;
            }
        }

        [System.ComponentModel.TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), System.ComponentModel.Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DefaultValue("")]
        public string SMTPValueMember
        {
            get
            {
                return this.listSMTPLog.ValueMember;
            }
            set
            {
                this.listSMTPLog.ValueMember = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the larger of two ints; with equal values it returns b, which is the same
        /// number.
        /// </summary>
        private static int Max(int a, int b)
        {
            return (a > b) ? a : b;
        }

        /// <summary>
        /// The counters box is sized to whichever column reaches lower. For example, an SMTP table
        /// of height 300 at Y 10 reaches 310, a left panel SMTP height of 250 at Y 20 reaches 270,
        /// and so the height becomes 310 + 7 = 317.
        /// </summary>
        public void SetGrBoxHeight(bool smtp)
        {
            if (smtp)
            {
                groupBoxCounters.Height = Max(stmpCounters.TableSize.Height + stmpCounters.Location.Y, tableLeftSelectioncs.GetSMTPHeight() + tableLeftSelectioncs.Location.Y) + this.ctrMargin;

            }
            else
            {
                groupBoxCounters.Height = Max(exchangeStore1.TableSize.Height + exchangeStore1.Location.Y, tableLeftSelectioncs.GetExchangeHeight() + tableLeftSelectioncs.Location.Y) + this.ctrMargin;

            }

            // The border panel is kept 2 pixels larger than the counters box in each dimension, so
            // with a height of 317 it is 319. Its position is not changed here.
            pnlBorder.Height = groupBoxCounters.Height + 2;
            pnlBorder.Width = groupBoxCounters.Width + 2;
            // The log box is not moved here, so SetLogHeight must follow for it to sit below the
            // new counters height.
            groupBoxCounters.PerformLayout();
        }
        public void SetLogHeight()
        {
            // With the counters box at Y 40 and height 317, the logs start at 40 + 317 + 6 = 363.
            groupBoxLogs.Location = new Point(groupBoxLogs.Location.X, groupBoxCounters.Location.Y + groupBoxCounters.Height + iSeparator);
            // The counters box's Y is not subtracted, and the fixed 50 is the only allowance for
            // what lies above it. For a control height of 600 and counters height 317, the logs
            // get 600 − 317 − 6 − 50 = 227.
            groupBoxLogs.Height = this.Height - groupBoxCounters.Height - iSeparator - 50;
        }

        #region designer events

        /// <summary>
        /// On each resize only the log box is recomputed. The counters height keeps its last
        /// SetGrBoxHeight value.
        /// </summary>
        private void TableStatistics_SizeChanged(object sender, EventArgs e)
        {
            SetLogHeight();
        }

        #endregion

    }
}
