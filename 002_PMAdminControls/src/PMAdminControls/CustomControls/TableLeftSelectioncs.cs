/*
 * The left part of the activity monitor's counters: the selected server's job controls (start,
 * stop, force a store rescan, reset the counters) in a group titled with the server, and, for the
 * SMTP job, the blocked host, blocked sender and rejected recipient counts (SMTPConnection).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Utils;

namespace PMAdminControls.CustomControls
{
    /// <summary>
    /// Four buttons in a group box forward their clicks as this control's events, with this control
    /// as sender, so hosts subscribe here rather than to the buttons. A host switches job views
    /// with the Show and Hide methods, then sizes the area with GetSMTPHeight or GetExchangeHeight.
    /// The SMTP counts are passed straight through to the embedded SMTPConnection.
    /// </summary>
    public class TableLeftSelectioncs : UserControl
    {
        private GroupBox grpStartStop;
        private Button btnStart;
        private Button btnStop;
        private Button btnForceRescan;
        private Button btnReset;
        private SMTPConnection smtpConnection;

        public event EventHandler OnStartBtnClicked;
        public event EventHandler OnStopBtnClicked;
        public event EventHandler OnRescanBtnClicked;
        public event EventHandler OnResetBtnClicked;

        public TableLeftSelectioncs()
        {
            // Sets the calling thread's UI culture to its formatting culture; the change outlasts
            // this constructor.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
        }

        public string GroupBoxStStop
        {
            get { return grpStartStop.Text; }
            set { grpStartStop.Text = value; }
        }

        public bool BtnStartStatus
        {
            get { return btnStart.Enabled; }
            set { btnStart.Enabled = value; }
        }

        public bool BtnStopStatus
        {
            get { return btnStop.Enabled; }
            set { btnStop.Enabled = value; }
        }

        public bool BtnForceRescanStatus
        {
            get { return btnForceRescan.Enabled; }
            set { btnForceRescan.Enabled = value; }
        }

        public void BtnStartSetFocus()
        {
            btnStart.Focus();
        }

        public void BtnStopSetFocus()
        {
            btnStop.Focus();
        }

        /// <summary>
        /// Also hides Force rescan, so switching to SMTP needs no HideStoreContent call.
        /// HideSMTPContent leaves that button alone, so switching to the store view takes
        /// HideSMTPContent followed by ShowStoreContent.
        /// </summary>
        public void ShowSMTPContent()
        {
            smtpConnection.Visible = true;
            btnForceRescan.Visible = false;
        }

        public void HideSMTPContent()
        {
            smtpConnection.Visible = false;
        }

        public void ShowStoreContent()
        {
            btnForceRescan.Visible = true;
        }

        public void HideStoreContent()
        {
            btnForceRescan.Visible = false;
        }

        /// <summary>Height taken when the SMTP job is shown: the job controls and the connection counts.</summary>
        public int GetSMTPHeight()
        {
            // With the layout in InitializeComponent this is 97 + 72 = 169, whether or not the
            // counts are visible.
            return smtpConnection.Top + smtpConnection.Height;
        }

        /// <summary>Height taken when the store job is shown: the job controls only.</summary>
        public int GetExchangeHeight()
        {
            // With the designed layout this is 3 + 88 = 91.
            return grpStartStop.Top + grpStartStop.Height;
        }

        public void SetlblBlockedHostsCount(string val)
        {
            smtpConnection.SetlblBlockedHostsCount(val);
        }

        public void SetlblBlockedSendersCount(string val)
        {
            smtpConnection.SetlblBlockedSendersCount(val);
        }

        public void SetlblRejectedRecipientsCount(string val)
        {
            smtpConnection.SetlblRejectedRecipientsCount(val);
        }

        /// <summary>
        /// Does nothing when no handler is subscribed, so a click with no listener is simply
        /// ignored.
        /// </summary>
        private static void Raise(EventHandler handler, object sender, EventArgs e)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Every button is 110 by 26; the designed positions at x 10 and 126 and y 20 and 52 leave
        /// a 6-pixel gap between the columns and between the rows.
        /// </summary>
        private static Button NewButton(string name, string text, Image image, int x, int y)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Image = image;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.Location = new Point(x, y);
            button.Size = new Size(110, 26);
            button.UseVisualStyleBackColor = true;
            return button;
        }

        /// <summary>
        /// Each click lambda reads its event field when the click happens, so handlers added after
        /// construction are still called.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpStartStop = new GroupBox();
            this.btnStart = NewButton("btnStart", "Start", PMAdminControls.Properties.Resources.start, 10, 20);
            this.btnStop = NewButton("btnStop", "Stop", PMAdminControls.Properties.Resources.stop, 126, 20);
            this.btnForceRescan = NewButton("btnForceRescan", "Force rescan", null, 10, 52);
            this.btnReset = NewButton("btnReset", "Reset counters", null, 126, 52);
            this.smtpConnection = new SMTPConnection();
            this.grpStartStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttons
            // 
            this.btnStart.Click += (o, e) => Raise(OnStartBtnClicked, this, e);
            this.btnStop.Click += (o, e) => Raise(OnStopBtnClicked, this, e);
            this.btnForceRescan.Click += (o, e) => Raise(OnRescanBtnClicked, this, e);
            this.btnReset.Click += (o, e) => Raise(OnResetBtnClicked, this, e);
            // 
            // grpStartStop
            // 
            this.grpStartStop.Controls.Add(this.btnStart);
            this.grpStartStop.Controls.Add(this.btnStop);
            this.grpStartStop.Controls.Add(this.btnForceRescan);
            this.grpStartStop.Controls.Add(this.btnReset);
            this.grpStartStop.Location = new Point(3, 3);
            this.grpStartStop.Name = "grpStartStop";
            this.grpStartStop.Size = new Size(246, 88);
            this.grpStartStop.TabStop = false;
            // 
            // smtpConnection
            // 
            this.smtpConnection.Location = new Point(3, 97);
            this.smtpConnection.Name = "smtpConnection";
            this.smtpConnection.Size = new Size(246, 72);
            // 
            // TableLeftSelectioncs
            // 
            this.Controls.Add(this.smtpConnection);
            this.Controls.Add(this.grpStartStop);
            this.Name = "TableLeftSelectioncs";
            this.Size = new Size(252, 172);
            this.grpStartStop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
