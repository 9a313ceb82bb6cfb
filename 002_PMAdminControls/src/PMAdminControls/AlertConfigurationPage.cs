/*
 * Keeps an Action's integer Alert bit mask in step with three check boxes: bit 1 is
 * administrators, bit 2 is recipients and bit 4 is sender. The two constructors that take a
 * backend unpack the mask into the boxes as soon as the controls exist. After Register, the host
 * dialog's OnOK event packs the boxes back into a new mask and writes it to the backend.
 * ShowAdministratorsOnly hides the recipient and sender boxes without clearing them, so their
 * checked state still counts when OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using autoconfigLib;

namespace PMAdminControls
{
    public class AlertConfigurationPage : UserControl, ISettingsPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxSender;
        private System.Windows.Forms.CheckBox checkBoxRecipients;
        private System.Windows.Forms.CheckBox checkBoxAdministrators;
        /// <summary>
        /// Records the value last given to ShowAdministratorsOnly; the setter does the actual
        /// hiding.
        /// </summary>
        private bool m_bShowAdministratorsOnly;
        private IAdminConfigProvider iAdminConfigProvider;
        /// <summary>
        /// Set only by the constructors that take a backend. Its Alert mask is read once at
        /// construction and overwritten in hostEvents_OnOK.
        /// </summary>
        private autoconfigLib.Action m_actionBackEnd;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertConfigurationPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxSender = new System.Windows.Forms.CheckBox();
            this.checkBoxRecipients = new System.Windows.Forms.CheckBox();
            this.checkBoxAdministrators = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.checkBoxSender);
            this.groupBox1.Controls.Add(this.checkBoxRecipients);
            this.groupBox1.Controls.Add(this.checkBoxAdministrators);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxSender
            // 
            resources.ApplyResources(this.checkBoxSender, "checkBoxSender");
            this.checkBoxSender.Name = "checkBoxSender";
            this.checkBoxSender.UseVisualStyleBackColor = true;
            // 
            // checkBoxRecipients
            // 
            resources.ApplyResources(this.checkBoxRecipients, "checkBoxRecipients");
            this.checkBoxRecipients.Name = "checkBoxRecipients";
            this.checkBoxRecipients.UseVisualStyleBackColor = true;
            // 
            // checkBoxAdministrators
            // 
            resources.ApplyResources(this.checkBoxAdministrators, "checkBoxAdministrators");
            this.checkBoxAdministrators.Name = "checkBoxAdministrators";
            this.checkBoxAdministrators.UseVisualStyleBackColor = true;
            // 
            // AlertConfigurationPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox1);
            this.Name = "AlertConfigurationPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public AlertConfigurationPage()
        {
            // Copies the formatting culture into the UI culture before InitializeComponent, so
            // ApplyResources loads the text and layout for that culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
        }

        public AlertConfigurationPage(autoconfigLib.Action actionBackend, 
            IAdminConfigProvider iACP)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();

            // Goes through the property rather than the field, so both optional boxes are made
            // visible explicitly.
            ShowAdministratorsOnly = false;

            m_actionBackEnd = actionBackend;
            iAdminConfigProvider = iACP;
            LoadData(m_actionBackEnd.Alert);
        }

        public AlertConfigurationPage(autoconfigLib.Action actionBackend,
            IAdminConfigProvider iACP, bool bShowAdministrators )
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            ShowAdministratorsOnly = bShowAdministrators;

            m_actionBackEnd = actionBackend;
            iAdminConfigProvider = iACP;
            LoadData(m_actionBackEnd.Alert);
        }

        /// <summary>
        /// Tests each bit on its own. For example, 5 (1 + 4) checks administrators and sender and
        /// clears recipients. Any bits above 4 are ignored.
        /// </summary>
        private void LoadData(int checkBoxValues)
        {
            if ((checkBoxValues & 1) > 0)
            {
                checkBoxAdministrators.Checked = true;
            }
            else { checkBoxAdministrators.Checked = false; }

            if ((checkBoxValues & 2) > 0)
            {
                checkBoxRecipients.Checked = true;
            }
            else { checkBoxRecipients.Checked = false; }

            if ((checkBoxValues & 4) > 0)
            {
                checkBoxSender.Checked = true;
            }
            else { checkBoxSender.Checked = false; }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, Utils.HelpFileUtils.GetHelpFilePath(), Properties.Resources.AlertConfigurationPageHelp);

        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Each call adds another subscription to both host events.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Builds the mask from zero, so any extra bits present in the loaded value are dropped
        /// when saving. For example, administrators and recipients checked gives 1 + 2 = 3.
        /// </summary>
        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            int alertCheckBoxValues = 0;

            if (checkBoxAdministrators.Checked)
            {
                alertCheckBoxValues++;
            }
            if (checkBoxRecipients.Checked)
            {
                alertCheckBoxValues = alertCheckBoxValues + 2;
            }
            if (checkBoxSender.Checked)
            {
                alertCheckBoxValues = alertCheckBoxValues + 4;
            }

            m_actionBackEnd.Alert = alertCheckBoxValues;
        }

        #endregion

        public bool ShowAdministratorsOnly
        {
            get { return m_bShowAdministratorsOnly; }
            // Only Visible changes here; the boxes keep their Checked state.
            set
            {
                checkBoxRecipients.Visible = !value;
                checkBoxSender.Visible = !value;
                m_bShowAdministratorsOnly = value;
            }
        }
    }
}
