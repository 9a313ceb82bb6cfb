/*
 * Edits the anti-spam part of the SMTP configuration through two linked 0–100 sliders, two
 * checkboxes and a trusted-relays button. The constructor fills the controls from the provider's
 * BackEndConfig. The host's OK event copies them back, and Restore Defaults refills them from
 * DefaultConfig without saving anything until OK. Each slider's ValueChanged handler clamps the
 * other slider so that the suspected-spam cut-off never exceeds the spam cut-off, then resizes a
 * coloured bar drawn beside it; moving the spam slider also redraws the suspected-spam bar, whose
 * width depends on the spam bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SavexSrvcLib;
using PMAdminControls.CustomControls;
using PMAdminControls.Properties;
using System.Data;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// Summary description for AntiSpamSettingsPage.
    /// </summary>
    public class AntiSpamSettingsPage : UserControl, ISettingsPage
    {
        /// <summary>
        /// Supplies BackEndConfig, which is read at construction and written on OK, and
        /// DefaultConfig for Restore Defaults; it is also passed on to the trusted-relays page.
        /// </summary>
        private IAdminConfigProvider iAdminConfigProvider = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Label label1;
        private GroupBox groupBox1;
        private CheckBox chkAddSCLRating;
        private Label label4;
        private Label label3;
        private Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TrackBar trackBarSpam;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TrackBar trackBarSuspectedSpam;
        private GroupBox groupBox2;
        private CheckBox chkFirstIPOnly;
        private CheckBox chkMessageRelays;
        private Button btnTrustedRelays;
        private Label label5;
        private Label labelSuspectedSpam;
        private Panel panel3;
        private Label labelspam;
        /// <summary>
        /// Bar on the suspected-spam slider covering the scores between the two cut-offs; only
        /// trackBarSuspectedSpam_ValueChanged positions and sizes it.
        /// </summary>
        private PictureBox pictureBoxSuspectedSpam;
        private PictureBox pictureBoxSpam;

        public AntiSpamSettingsPage(IAdminConfigProvider iACP)
        {
            //BUG 19113
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            this.iAdminConfigProvider = iACP;
            // Must follow InitializeComponent, which creates both controls; it ties the relay
            // group's Enabled property to the blocklist checkbox's state (one way: nothing is written back
            // into the checkbox, so leaving the group passes validation).
            groupBox2.DataBindings.Add("Enabled", chkMessageRelays, "CheckState", false, DataSourceUpdateMode.Never);
            // Runs last because setting the slider values fires their ValueChanged handlers, which
            // use the controls and fields set above.
            LoadData(iAdminConfigProvider.BackEndConfig);
        }
        private void LoadData(IConfig iConfig)
        {
            // ValueChanged fires only when the value differs, and values outside the slider's
            // range throw ArgumentOutOfRangeException. Spam is set first, so a stored suspected
            // cut-off above the stored spam cut-off pushes the spam slider up: spam 40 with
            // suspected 70 loads as 70 and 70.
            trackBarSpam.Value = iConfig.SmtpConfig.AntiSpamSettings.SpamCutOff;
            trackBarSuspectedSpam.Value = iConfig.SmtpConfig.AntiSpamSettings.SuspectedSpamCutOff;
            chkAddSCLRating.Checked = iConfig.SmtpConfig.AntiSpamSettings.AddSCLStamp;
            chkMessageRelays.Checked = iConfig.SmtpConfig.AntiSpamSettings.EnableDNSBL;
            chkFirstIPOnly.Checked = iConfig.SmtpConfig.AntiSpamSettings.CheckOnlyFirstExternalIP;
            // Called directly because an unchanged value raises no ValueChanged, which would leave
            // the labels and tooltips stale.
            SetToolTipForSuspectedSpam();
            SetToolTipForSpam();
        }
        #region Interface Implementation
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

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp(); 
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, Utils.HelpFileUtils.GetHelpFilePath(),Resources.AntiSpamSettingsPageHelp);
        }

        #endregion

        void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // Only the controls change here; BackEndConfig keeps its values until the OK handler
            // copies the controls into it.
            LoadData(iAdminConfigProvider.DefaultConfig);
        }
        void hostEvents_OnOK(object sender, EventArgs e)
        {
            iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.SpamCutOff = trackBarSpam.Value;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.SuspectedSpamCutOff = trackBarSuspectedSpam.Value;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.AddSCLStamp = chkAddSCLRating.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.EnableDNSBL = chkMessageRelays.Checked;
            iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.CheckOnlyFirstExternalIP = chkFirstIPOnly.Checked;
        }

        /// <summary>
        /// Keeps suspected ≤ spam, then spans the spam bar from the thumb to the right end. For a
        /// 300-pixel slider at 60: widthSlider = 300 − 36 = 264, xDist1 = ceil(158.4) = 159, left =
        /// X + 159 + 18 + 6 = X + 183; xdiff = 40, xDist2 = ceil(105.6) = 106, width = 106 + 4 =
        /// 110.
        /// </summary>
        private void trackBarSpam_ValueChanged(object sender, System.EventArgs e)
        {
            SetToolTipForSpam();
            // If this lowers the suspected slider, that slider's handler runs and redraws it; it
            // does not call back here, because the two values are then equal.
            CheckSuspectedSpamSliderPosition();

            this.SuspendLayout();
            const int leftright = 18;
            int pictureBoxWidthRed = 18;
            int widthSlider = trackBarSpam.Width - (leftright + pictureBoxWidthRed);
            int xDist1 = (int)Math.Ceiling(((float)(widthSlider * trackBarSpam.Value)) / (float)trackBarSpam.Maximum);
            int xdiff = trackBarSpam.Maximum - trackBarSpam.Value;
            int xDist2 = (int)Math.Ceiling(((float)(widthSlider * xdiff)) / (float)trackBarSpam.Maximum);
            this.pictureBoxSpam.SuspendLayout();
            this.pictureBoxSpam.Location = new System.Drawing.Point(trackBarSpam.Location.X + xDist1 + leftright + trackBarSpam.Value / trackBarSpam.TickFrequency, pictureBoxSpam.Location.Y);
            this.pictureBoxSpam.Size = new System.Drawing.Size(xDist2 + xdiff / trackBarSpam.TickFrequency, pictureBoxSpam.Height);
            pictureBoxSpam.Visible = true;
            this.pictureBoxSpam.ResumeLayout();
            // Needed because the suspected bar's width subtracts pictureBoxSpam.Width, which has
            // just changed.
            trackBarSuspectedSpam_ValueChanged(sender,e);
            this.ResumeLayout();
        }
        private void CheckSuspectedSpamSliderPosition()
        {
            if (trackBarSuspectedSpam.Value > trackBarSpam.Value)
            {
                trackBarSuspectedSpam.Value = trackBarSpam.Value;
            }
        }
        /// <summary>
        /// Writes the same formatted tooltip on the panel, slider and label, so hovering over any
        /// of them shows the current cut-off.
        /// </summary>
        private void SetToolTipForSpam()
        {
            labelspam.Text = trackBarSpam.Value.ToString();
            string strToolTip = String.Format(Properties.Resources.SPAM_RATING_TOOLTIP, trackBarSpam.Value);
            toolTip1.SetToolTip(panel1, strToolTip);
            toolTip1.SetToolTip(trackBarSpam, strToolTip);
            toolTip1.SetToolTip(labelspam, strToolTip);
        }

        /// <summary>
        /// Sizes the bar for the scores between the cut-offs. Continuing the example at 30: xDist1
        /// = ceil(79.2) = 80, left = X + 80 + 18 + 3 = X + 101; xDist2 = ceil(184.8) = 185, width =
        /// 185 + 7 − 110 = 82, ending at X + 183, where the spam bar starts. This lines up only
        /// when both sliders share width and Maximum.
        /// </summary>
        private void trackBarSuspectedSpam_ValueChanged(object sender, System.EventArgs e)
        {
            SetToolTipForSuspectedSpam();
            // Moving this slider above the spam cut-off drags the spam slider up with it, and that
            // slider's handler then redraws both bars.
            CheckSpamSliderPosition();

            this.SuspendLayout();
            const int leftright = 18;
            int pictureBoxWidthRed = 18;
            int widthSlider = trackBarSuspectedSpam.Width - (leftright + pictureBoxWidthRed);
            int xDist1 = (int)Math.Ceiling(((float)(widthSlider * trackBarSuspectedSpam.Value)) / (float)trackBarSuspectedSpam.Maximum);
            int xdiff = trackBarSuspectedSpam.Maximum - trackBarSuspectedSpam.Value;
            int xDist2 = (int)Math.Ceiling(((float)(widthSlider * xdiff)) / (float)trackBarSuspectedSpam.Maximum);
            this.pictureBoxSuspectedSpam.SuspendLayout();
            this.pictureBoxSuspectedSpam.Location = new System.Drawing.Point(trackBarSuspectedSpam.Location.X + xDist1 + leftright + trackBarSuspectedSpam.Value / trackBarSuspectedSpam.TickFrequency, pictureBoxSuspectedSpam.Location.Y);
            this.pictureBoxSuspectedSpam.Size = new System.Drawing.Size(xDist2 + (trackBarSuspectedSpam.Maximum - trackBarSuspectedSpam.Value) / trackBarSuspectedSpam.TickFrequency-pictureBoxSpam.Width, pictureBoxSuspectedSpam.Height);
            pictureBoxSuspectedSpam.Visible = true;
            this.pictureBoxSuspectedSpam.ResumeLayout();
            this.ResumeLayout();
        }

        private void CheckSpamSliderPosition()
        {
            if (trackBarSuspectedSpam.Value > trackBarSpam.Value)
            {
                trackBarSpam.Value = trackBarSuspectedSpam.Value;
            }
        }

        private void SetToolTipForSuspectedSpam()
        {

            labelSuspectedSpam.Text = trackBarSuspectedSpam.Value.ToString();
            string strToolTip = String.Format(Properties.Resources.SPAM_RATING_TOOLTIP, trackBarSuspectedSpam.Value);
            toolTip1.SetToolTip(panel4, strToolTip);
            toolTip1.SetToolTip(trackBarSuspectedSpam, strToolTip);
            toolTip1.SetToolTip(labelSuspectedSpam, strToolTip);

        }

        private void btnTrustedRelays_Click(object sender, EventArgs e)
        {
            PageManager.ShowTrustedRelaysPage(iAdminConfigProvider);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntiSpamSettingsPage));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxSpam = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelspam = new System.Windows.Forms.Label();
            this.trackBarSpam = new System.Windows.Forms.TrackBar();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBoxSuspectedSpam = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelSuspectedSpam = new System.Windows.Forms.Label();
            this.trackBarSuspectedSpam = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAddSCLRating = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnTrustedRelays = new System.Windows.Forms.Button();
            this.chkFirstIPOnly = new System.Windows.Forms.CheckBox();
            this.chkMessageRelays = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpam)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpam)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSuspectedSpam)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSuspectedSpam)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pictureBoxSpam);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.trackBarSpam);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // pictureBoxSpam
            // 
            this.pictureBoxSpam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            resources.ApplyResources(this.pictureBoxSpam, "pictureBoxSpam");
            this.pictureBoxSpam.Name = "pictureBoxSpam";
            this.pictureBoxSpam.TabStop = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.labelspam);
            this.panel3.Name = "panel3";
            // 
            // labelspam
            // 
            this.labelspam.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelspam, "labelspam");
            this.labelspam.Name = "labelspam";
            this.toolTip1.SetToolTip(this.labelspam, resources.GetString("labelspam.ToolTip"));
            // 
            // trackBarSpam
            // 
            this.trackBarSpam.BackColor = System.Drawing.Color.White;
            this.trackBarSpam.LargeChange = 10;
            resources.ApplyResources(this.trackBarSpam, "trackBarSpam");
            this.trackBarSpam.Maximum = 100;
            this.trackBarSpam.Name = "trackBarSpam";
            this.trackBarSpam.Tag = "";
            this.trackBarSpam.TickFrequency = 10;
            this.trackBarSpam.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.toolTip1.SetToolTip(this.trackBarSpam, resources.GetString("trackBarSpam.ToolTip"));
            this.trackBarSpam.Value = 2;
            this.trackBarSpam.ValueChanged += new System.EventHandler(this.trackBarSpam_ValueChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.pictureBoxSuspectedSpam);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.trackBarSuspectedSpam);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // pictureBoxSuspectedSpam
            // 
            this.pictureBoxSuspectedSpam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            resources.ApplyResources(this.pictureBoxSuspectedSpam, "pictureBoxSuspectedSpam");
            this.pictureBoxSuspectedSpam.Name = "pictureBoxSuspectedSpam";
            this.pictureBoxSuspectedSpam.TabStop = false;
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.labelSuspectedSpam);
            this.panel5.Name = "panel5";
            this.toolTip1.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            // 
            // labelSuspectedSpam
            // 
            this.labelSuspectedSpam.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelSuspectedSpam, "labelSuspectedSpam");
            this.labelSuspectedSpam.Name = "labelSuspectedSpam";
            this.toolTip1.SetToolTip(this.labelSuspectedSpam, resources.GetString("labelSuspectedSpam.ToolTip"));
            // 
            // trackBarSuspectedSpam
            // 
            this.trackBarSuspectedSpam.BackColor = System.Drawing.Color.White;
            this.trackBarSuspectedSpam.LargeChange = 10;
            resources.ApplyResources(this.trackBarSuspectedSpam, "trackBarSuspectedSpam");
            this.trackBarSuspectedSpam.Maximum = 100;
            this.trackBarSuspectedSpam.Name = "trackBarSuspectedSpam";
            this.trackBarSuspectedSpam.Tag = "";
            this.trackBarSuspectedSpam.TickFrequency = 10;
            this.trackBarSuspectedSpam.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.toolTip1.SetToolTip(this.trackBarSuspectedSpam, resources.GetString("trackBarSuspectedSpam.ToolTip"));
            this.trackBarSuspectedSpam.Value = 2;
            this.trackBarSuspectedSpam.ValueChanged += new System.EventHandler(this.trackBarSuspectedSpam_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkAddSCLRating
            // 
            resources.ApplyResources(this.chkAddSCLRating, "chkAddSCLRating");
            this.chkAddSCLRating.Name = "chkAddSCLRating";
            this.chkAddSCLRating.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btnTrustedRelays);
            this.groupBox2.Controls.Add(this.chkFirstIPOnly);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnTrustedRelays
            // 
            resources.ApplyResources(this.btnTrustedRelays, "btnTrustedRelays");
            this.btnTrustedRelays.Name = "btnTrustedRelays";
            this.btnTrustedRelays.UseVisualStyleBackColor = true;
            this.btnTrustedRelays.Click += new System.EventHandler(this.btnTrustedRelays_Click);
            // 
            // chkFirstIPOnly
            // 
            resources.ApplyResources(this.chkFirstIPOnly, "chkFirstIPOnly");
            this.chkFirstIPOnly.Name = "chkFirstIPOnly";
            this.chkFirstIPOnly.UseVisualStyleBackColor = true;
            // 
            // chkMessageRelays
            // 
            resources.ApplyResources(this.chkMessageRelays, "chkMessageRelays");
            this.chkMessageRelays.Name = "chkMessageRelays";
            this.chkMessageRelays.UseVisualStyleBackColor = true;
            // 
            // AntiSpamSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkMessageRelays);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkAddSCLRating);
            this.Controls.Add(this.label1);
            this.Name = "AntiSpamSettingsPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpam)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpam)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSuspectedSpam)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSuspectedSpam)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
