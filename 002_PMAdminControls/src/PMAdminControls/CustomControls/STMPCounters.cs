/*
 * Shows a grid of SMTP message counters in read-only text boxes and lets any thread update them.
 * The designer part builds a table in which columns 1 to 3 hold the inbound, outbound and internal
 * values and each row holds a message category. Each value is a borderless TextBox inside its own
 * Panel. Callers push text through the Set… methods, which share one delegate and one callback to
 * move the update onto the UI thread when needed. When the control gets a parent, the
 * ParentChanged handler caps each cell's height from the font and screen DPI, and TableSize
 * reports the grid's preferred size so a host can size itself around it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace PMAdminControls.CustomControls
{
    public partial class STMPCounters : UserControl

    {

        /// <summary>
        /// Builds the control. The order of the three steps matters.
        /// </summary>
        public STMPCounters()
        {
            // Copies the thread's regional culture into its UI culture before InitializeComponent
            // runs. ComponentResourceManager.ApplyResources picks localized texts and layout by
            // CurrentUICulture, so moving this line after InitializeComponent would load the
            // resources of the previous UI culture. The change applies to the whole calling
            // thread, not only to this control.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            // Called before InitializeComponent, so at this point the control has no child
            // controls yet.
            Utils.Manipulations.SetFontSize(this);
            // Also hooks up ParentChanged, so the height caps are applied on parent changes after
            // construction.
            InitializeComponent();
        }

        /// <summary>
        /// Signature used to queue a text update onto the UI thread. It carries the target box, so
        /// one callback serves every setter.
        /// </summary>
        private delegate void OutputUpdateDelegateSetLabel(TextBox label, string newVal);

        /// <summary>
        /// Runs on the UI thread when a queued BeginInvoke call is processed.
        /// </summary>
        private void OutputUpdateCallbackSetLabels(TextBox label, string newVal)
        {
            // Plain assignment, which is only valid here because this code runs on the thread that
            // owns the box.
            label.Text = newVal;
        }

        /// <summary>
        /// Pattern shared by every Set… method below. If the caller is not on the UI thread, the
        /// update is queued with BeginInvoke and the method returns at once, so the text changes
        /// later and successive calls apply in the order they were queued. Otherwise the text is
        /// set directly. InvokeRequired is also false when no window handle exists yet, and then
        /// the text is set on the calling thread. This box sits in column 3, row 7.
        /// </summary>
        public void SetLblInternalEncryptedAttachment(string val)
        {

            if (this.lblInternalEncryptedAttachment.InvokeRequired == true)
                this.lblInternalEncryptedAttachment.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalEncryptedAttachment, val);
            else
                this.lblInternalEncryptedAttachment.Text = val;

        }

        /// <summary>
        /// lblMessageRecieved is the single value in row 0, column 1. Unlike the counter boxes, it
        /// has a white background, keeps its tab stop and uses the default cursor.
        /// </summary>
        public void SetlblMessageRecieved(string val)
        {

            if (this.lblMessageRecieved.InvokeRequired == true)
                this.lblMessageRecieved.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblMessageRecieved, val);
            else
                this.lblMessageRecieved.Text = val;

        }

        public void SetlblInternalSuspectedAttacments(string val)
        {

            if (this.lblInternalSuspectedAttacments.InvokeRequired == true)
                this.lblInternalSuspectedAttacments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalSuspectedAttacments, val);
            else
                this.lblInternalSuspectedAttacments.Text = val;

        }

        public void SetlblInternalEncryptedMessages(string val)
        {

            if (this.lblInternalEncryptedMessages.InvokeRequired == true)
                this.lblInternalEncryptedMessages.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalEncryptedMessages, val);
            else
                this.lblInternalEncryptedMessages.Text = val;

        }

        public void SetlblInternalRestrictedAttacments(string val)
        {

            if (this.lblInternalRestrictedAttacments.InvokeRequired == true)
                this.lblInternalRestrictedAttacments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalRestrictedAttacments, val);
            else
                this.lblInternalRestrictedAttacments.Text = val;

        }

        public void SetlblInternalInfectedMessages(string val)
        {

            if (this.lblInternalInfectedMessages.InvokeRequired == true)
                this.lblInternalInfectedMessages.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalInfectedMessages, val);
            else
                this.lblInternalInfectedMessages.Text = val;

        }

        public void SetlblInternalBlockedPhrases(string val)
        {

            if (this.lblInternalBlockedPhrases.InvokeRequired == true)
                this.lblInternalBlockedPhrases.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalBlockedPhrases, val);
            else
                this.lblInternalBlockedPhrases.Text = val;

        }

        public void SetlblInternalOffenciveLanguage(string val)
        {

            if (this.lblInternalOffenciveLanguage.InvokeRequired == true)
                this.lblInternalOffenciveLanguage.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalOffenciveLanguage, val);
            else
                this.lblInternalOffenciveLanguage.Text = val;

        }

        /// <summary>
        /// Quarantine values occupy row 15 in all three columns, next to the inbound quarantine
        /// label in column 0.
        /// </summary>
        public void SetlblInternalQuarantine(string val)
        {

            if (this.lblInternalQuarantine.InvokeRequired == true)
                this.lblInternalQuarantine.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalQuarantine, val);
            else
                this.lblInternalQuarantine.Text = val;

        }

        public void SetlblInternalDeleted(string val)
        {

            if (this.lblInternalDeleted.InvokeRequired == true)
                this.lblInternalDeleted.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalDeleted, val);
            else
                this.lblInternalDeleted.Text = val;

        }

        public void SetlblInternalSpamNA(string val)
        {

            if (this.lblInternalSpamNA.InvokeRequired == true)
                this.lblInternalSpamNA.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalSpamNA, val);
            else
                this.lblInternalSpamNA.Text = val;

        }

        public void SetlblInternalUnscannable(string val)
        {

            if (this.lblInternalUnscannable.InvokeRequired == true)
                this.lblInternalUnscannable.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalUnscannable, val);
            else
                this.lblInternalUnscannable.Text = val;

        }

        /// <summary>
        /// Replaced-attachment values share row 14 across the three columns.
        /// </summary>
        public void SetlblInternalReplacedAttachments(string val)
        {

            if (this.lblInternalReplacedAttachments.InvokeRequired == true)
                this.lblInternalReplacedAttachments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalReplacedAttachments, val);
            else
                this.lblInternalReplacedAttachments.Text = val;

        }

        /// <summary>
        /// Delivered values share row 16 across all three columns, directly above panel1 in row 17.
        /// </summary>
        public void SetlblInternalDelivered(string val)
        {

            if (this.lblInternalDelivered.InvokeRequired == true)
                this.lblInternalDelivered.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInternalDelivered, val);
            else
                this.lblInternalDelivered.Text = val;

        }

        /// <summary>
        /// Outbound setters, from here to SetlblOutboundDelivered, address column 2 of the grid.
        /// </summary>
        public void SetlblOutboundSuspectedAttacments(string val)
        {

            if (this.lblOutboundSuspectedAttacments.InvokeRequired == true)
                this.lblOutboundSuspectedAttacments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundSuspectedAttacments, val);
            else
                this.lblOutboundSuspectedAttacments.Text = val;

        }

        public void SetlblOutboundRestrictedAttacments(string val)
        {

            if (this.lblOutboundRestrictedAttacments.InvokeRequired == true)
                this.lblOutboundRestrictedAttacments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundRestrictedAttacments, val);
            else
                this.lblOutboundRestrictedAttacments.Text = val;

        }

        public void SetlblOutboundInfectedMessages(string val)
        {

            if (this.lblOutboundInfectedMessages.InvokeRequired == true)
                this.lblOutboundInfectedMessages.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundInfectedMessages, val);
            else
                this.lblOutboundInfectedMessages.Text = val;

        }

        public void SetlblOutboundBlockedPhrases(string val)
        {

            if (this.lblOutboundBlockedPhrases.InvokeRequired == true)
                this.lblOutboundBlockedPhrases.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundBlockedPhrases, val);
            else
                this.lblOutboundBlockedPhrases.Text = val;

        }

        public void SetlblOutboundOffenciveLanguage(string val)
        {

            if (this.lblOutboundOffenciveLanguage.InvokeRequired == true)
                this.lblOutboundOffenciveLanguage.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundOffenciveLanguage, val);
            else
                this.lblOutboundOffenciveLanguage.Text = val;

        }

        public void SetlblOutboundDeleted(string val)
        {

            if (this.lblOutboundDeleted.InvokeRequired == true)
                this.lblOutboundDeleted.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundDeleted, val);
            else
                this.lblOutboundDeleted.Text = val;

        }

        public void SetlblOutboundQuarantine(string val)
        {

            if (this.lblOutboundQuarantine.InvokeRequired == true)
                this.lblOutboundQuarantine.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundQuarantine, val);
            else
                this.lblOutboundQuarantine.Text = val;

        }

        public void SetlblOutboundReplacedAttachments(string val)
        {

            if (this.lblOutboundReplacedAttachments.InvokeRequired == true)
                this.lblOutboundReplacedAttachments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundReplacedAttachments, val);
            else
                this.lblOutboundReplacedAttachments.Text = val;

        }

        public void SetlblOutboundSpamNA(string val)
        {

            if (this.lblOutboundSpamNA.InvokeRequired == true)
                this.lblOutboundSpamNA.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundSpamNA, val);
            else
                this.lblOutboundSpamNA.Text = val;

        }

        public void SetlblOutboundUnscannable(string val)
        {

            if (this.lblOutboundUnscannable.InvokeRequired == true)
                this.lblOutboundUnscannable.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundUnscannable, val);
            else
                this.lblOutboundUnscannable.Text = val;

        }

        public void SetlblOutboundEncryptedMessages(string val)
        {

            if (this.lblOutboundEncryptedMessages.InvokeRequired == true)
                this.lblOutboundEncryptedMessages.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundEncryptedMessages, val);
            else
                this.lblOutboundEncryptedMessages.Text = val;

        }

        public void SetlblOutboundEncryptedAttachment(string val)
        {

            if (this.lblOutboundEncryptedAttachment.InvokeRequired == true)
                this.lblOutboundEncryptedAttachment.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundEncryptedAttachment, val);
            else
                this.lblOutboundEncryptedAttachment.Text = val;

        }

        public void SetlblOutboundDelivered(string val)
        {

            if (this.lblOutboundDelivered.InvokeRequired == true)
                this.lblOutboundDelivered.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblOutboundDelivered, val);
            else
                this.lblOutboundDelivered.Text = val;

        }

        /// <summary>
        /// Inbound setters, from here to the end of the list, address column 1 of the grid.
        /// </summary>
        public void SetlblInboundEncryptedAttachment(string val)
        {

            if (this.lblInboundEncryptedAttachment.InvokeRequired == true)
                this.lblInboundEncryptedAttachment.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundEncryptedAttachment, val);
            else
                this.lblInboundEncryptedAttachment.Text = val;

        }


        public void SetlblInboundSuspectedAttacments(string val)
        {

            if (this.lblInboundSuspectedAttacments.InvokeRequired == true)
                this.lblInboundSuspectedAttacments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundSuspectedAttacments, val);
            else
                this.lblInboundSuspectedAttacments.Text = val;

        }

        public void SetlblInboundRestrictedAttacments(string val)
        {

            if (this.lblInboundRestrictedAttacments.InvokeRequired == true)
                this.lblInboundRestrictedAttacments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundRestrictedAttacments, val);
            else
                this.lblInboundRestrictedAttacments.Text = val;

        }

        public void SetlblInboundBlockedPhrases(string val)
        {

            if (this.lblInboundBlockedPhrases.InvokeRequired == true)
                this.lblInboundBlockedPhrases.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundBlockedPhrases, val);
            else
                this.lblInboundBlockedPhrases.Text = val;

        }

        public void SetlblInboundOffenciveLanguage(string val)
        {

            if (this.lblInboundOffenciveLanguage.InvokeRequired == true)
                this.lblInboundOffenciveLanguage.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundOffenciveLanguage, val);
            else
                this.lblInboundOffenciveLanguage.Text = val;

        }

        public void SetlblInboundDeleted(string val)
        {

            if (this.lblInboundDeleted.InvokeRequired == true)
                this.lblInboundDeleted.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundDeleted, val);
            else
                this.lblInboundDeleted.Text = val;

        }

        public void SetlblInboundReplacedAttachments(string val)
        {

            if (this.lblInboundReplacedAttachments.InvokeRequired == true)
                this.lblInboundReplacedAttachments.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundReplacedAttachments, val);
            else
                this.lblInboundReplacedAttachments.Text = val;

        }

        public void SetlblInboundQuarantine(string val)
        {

            if (this.lblInboundQuarantine.InvokeRequired == true)
                this.lblInboundQuarantine.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundQuarantine, val);
            else
                this.lblInboundQuarantine.Text = val;

        }

        public void SetlblInboundEncryptedMessages(string val)
        {

            if (this.lblInboundEncryptedMessages.InvokeRequired == true)
                this.lblInboundEncryptedMessages.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundEncryptedMessages, val);
            else
                this.lblInboundEncryptedMessages.Text = val;

        }


        /// <summary>
        /// Inbound spam sits in row 3. In the same row, the outbound and internal columns show the
        /// SpamNA boxes.
        /// </summary>
        public void SetlblInboundSpam(string val)
        {

            if (this.lblInboundSpam.InvokeRequired == true)
                this.lblInboundSpam.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundSpam, val);
            else
                this.lblInboundSpam.Text = val;

        }

        public void SetlblInboundInfectedMessages(string val)
        {

            if (this.lblInboundInfectedMessages.InvokeRequired == true)
                this.lblInboundInfectedMessages.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundInfectedMessages, val);
            else
                this.lblInboundInfectedMessages.Text = val;

        }

        public void SetlblInboundUnscannable(string val)
        {

            if (this.lblInboundUnscannable.InvokeRequired == true)
                this.lblInboundUnscannable.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundUnscannable, val);
            else
                this.lblInboundUnscannable.Text = val;

        }

        public void SetlblInboundDelivered(string val)
        {

            if (this.lblInboundDelivered.InvokeRequired == true)
                this.lblInboundDelivered.BeginInvoke(new OutputUpdateDelegateSetLabel(this.OutputUpdateCallbackSetLabels), this.lblInboundDelivered, val);
            else
                this.lblInboundDelivered.Text = val;

        }


        /// <summary>
        /// Lets a host size this control to fit the grid's contents.
        /// </summary>
        public Size TableSize
        {
            get
            {
                // Returns the size the table's layout would need for its rows and columns, not its
                // current bounds.
                return this.tblSMTP.PreferredSize;
            }
        }

        /// <summary>
        /// Caps the height of each grid cell at 1.2 times the line height of its font at the
        /// screen's vertical DPI. The handler runs on every parent change, including removal from a
        /// parent, and recomputes the caps each time.
        /// </summary>
        private void STMPCounters_ParentChanged(object sender, EventArgs e)
        {
            float dpi;
            // Reading Handle creates the window handle if it does not exist yet. The Graphics
            // object is disposed right after DpiY is read.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
                dpi = g.DpiY;
            // Visits only the direct children of the table, meaning the value panels and labels,
            // not the TextBoxes inside the panels.
            foreach (Control c in this.tblSMTP.Controls)
            {
                // panel1 spans all four columns in row 17 and gets no cap.
                if (c != this.panel1)
                {
                    // GetHeight(dpi) returns the font's line spacing in pixels at that DPI.
                    float controlHeight = c.Font.GetHeight(dpi);
                    // A width of 0 leaves the width unlimited. The cast truncates: a line height
                    // of 14.6 pixels gives 17.52, so the maximum height becomes 17.
                    c.MaximumSize = new Size(0, (int)(controlHeight * 1.2));
                }
            }
        }


    }
}
