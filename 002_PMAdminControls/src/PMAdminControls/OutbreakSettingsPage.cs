/*
 * Virus outbreak detection: when on, the service declares an outbreak once this many infected
 * messages arrive within this many minutes.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    public class OutbreakSettingsPage : UserControl, ISettingsPage
    {
        /// <summary>
        /// Supplies BackEndConfig, which LoadData reads at construction and OK writes into, and
        /// DefaultConfig, which Restore Defaults reads.
        /// </summary>
        private readonly IAdminConfigProvider iAdminConfigProvider;
        private PictureBox pictureBox1;
        private CheckBox chkOutbreakDetection;
        private Label lblThreshold;
        private NumericUpDown numVirusThreshold;
        private Label lblPeriod;
        private NumericUpDown numTimePeriod;

        public OutbreakSettingsPage(IAdminConfigProvider iACP)
        {
            // Resources looked up after this line, including those in InitializeComponent, then
            // follow the same culture as number and date formatting.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            // InitializeComponent must run before LoadData, because LoadData writes into the
            // controls it creates.
            InitializeComponent();

            iAdminConfigProvider = iACP;
            LoadData(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// Assigning NumericUpDown.Value outside Minimum..Maximum throws, so a stored value is
        /// forced into range first: a stored threshold of 0 shows as 1, and a period of 2000 shows
        /// as 1440.
        /// </summary>
        private static decimal Clamp(NumericUpDown num, int value)
        {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        /// <summary>
        /// Called with the back-end config at construction and with the default config on Restore
        /// Defaults; it only fills the controls and writes nothing back.
        /// </summary>
        private void LoadData(IConfig iConfig)
        {
            IOutbreakConfig outbreak = iConfig.GeneralConfig.OutbreakConfig;
            chkOutbreakDetection.Checked = outbreak.OutbreakDetectionEnabled;
            numVirusThreshold.Value = Clamp(numVirusThreshold, outbreak.VirusThreshold);
            numTimePeriod.Value = Clamp(numTimePeriod, outbreak.TimePeriod);
            // CheckedChanged runs SetControlsStatus only when Checked actually changes, so this
            // call covers a load that leaves the box as it was.
            SetControlsStatus();
        }

        /// <summary>
        /// While detection is off the spinners are greyed out but keep their values, and OK still
        /// saves those values.
        /// </summary>
        private void SetControlsStatus()
        {
            numVirusThreshold.Enabled = chkOutbreakDetection.Checked;
            numTimePeriod.Enabled = chkOutbreakDetection.Checked;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.OutbreakSettingsPageHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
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

        /// <summary>
        /// Only the controls change here; the back-end config keeps its values unless OK follows.
        /// </summary>
        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            IOutbreakConfig outbreak = iAdminConfigProvider.BackEndConfig.GeneralConfig.OutbreakConfig;
            outbreak.OutbreakDetectionEnabled = chkOutbreakDetection.Checked;
            // The (int) casts drop any fraction of the decimal Value; the ranges 1–100000 and
            // 1–1440 fit in an int.
            outbreak.VirusThreshold = (int)numVirusThreshold.Value;
            outbreak.TimePeriod = (int)numTimePeriod.Value;
        }

        #endregion

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.chkOutbreakDetection = new CheckBox();
            this.lblThreshold = new Label();
            this.numVirusThreshold = new NumericUpDown();
            this.lblPeriod = new Label();
            this.numTimePeriod = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirusThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimePeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.outbreak;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // chkOutbreakDetection
            // 
            this.chkOutbreakDetection.Location = new Point(48, 12);
            this.chkOutbreakDetection.Name = "chkOutbreakDetection";
            this.chkOutbreakDetection.Size = new Size(360, 24);
            this.chkOutbreakDetection.Text = "Detect virus outbreaks";
            this.chkOutbreakDetection.CheckedChanged += (o, e) => SetControlsStatus();
            // 
            // lblThreshold
            // 
            this.lblThreshold.Location = new Point(66, 47);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new Size(220, 20);
            this.lblThreshold.Text = "Infected messages before an outbreak:";
            // 
            // numVirusThreshold
            // 
            this.numVirusThreshold.Location = new Point(292, 44);
            this.numVirusThreshold.Maximum = 100000;
            this.numVirusThreshold.Minimum = 1;
            this.numVirusThreshold.Name = "numVirusThreshold";
            this.numVirusThreshold.Size = new Size(80, 20);
            // 
            // lblPeriod
            // 
            this.lblPeriod.Location = new Point(66, 75);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new Size(220, 20);
            this.lblPeriod.Text = "Within (minutes):";
            // 
            // numTimePeriod
            // 
            this.numTimePeriod.Location = new Point(292, 72);
            this.numTimePeriod.Maximum = 1440;
            this.numTimePeriod.Minimum = 1;
            this.numTimePeriod.Name = "numTimePeriod";
            this.numTimePeriod.Size = new Size(80, 20);
            // 
            // OutbreakSettingsPage
            // 
            this.Controls.Add(this.numTimePeriod);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.numVirusThreshold);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.chkOutbreakDetection);
            this.Controls.Add(this.pictureBox1);
            this.Name = "OutbreakSettingsPage";
            this.Size = new Size(416, 120);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVirusThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimePeriod)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
