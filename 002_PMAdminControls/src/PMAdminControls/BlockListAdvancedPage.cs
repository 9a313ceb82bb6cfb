using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMAdminControls
{
    /// <summary>
    /// Summary description for global "Block List Advanced" Page
    /// </summary>    
    public class BlockListAdvancedPage : UserControl, ISettingsPage
    {
        #region Members

        private enum SVX_BLOCKED_HOST_OR_SENDER_ACTIONS
        {
            SVX_DROP_CONN_WITH_RESP = 0,
            SVX_DROP_CONN_WITHOUT_RESP = 1
        };

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBlockedHostSMTPResponse;
        private System.Windows.Forms.TextBox txtBlockedHostSMTPCode;
        private System.Windows.Forms.RadioButton rdBlockedHostWithoutResponse;
        private System.Windows.Forms.RadioButton rdBlockedHostWithResponse;

        private global::PMAdminControls.IAdminConfigProvider iAdminConfigProvider;

        #endregion Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockListAdvancedPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBlockedHostSMTPResponse = new System.Windows.Forms.TextBox();
            this.txtBlockedHostSMTPCode = new System.Windows.Forms.TextBox();
            this.rdBlockedHostWithoutResponse = new System.Windows.Forms.RadioButton();
            this.rdBlockedHostWithResponse = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtBlockedHostSMTPResponse);
            this.groupBox1.Controls.Add(this.txtBlockedHostSMTPCode);
            this.groupBox1.Controls.Add(this.rdBlockedHostWithoutResponse);
            this.groupBox1.Controls.Add(this.rdBlockedHostWithResponse);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtBlockedHostSMTPResponse
            // 
            resources.ApplyResources(this.txtBlockedHostSMTPResponse, "txtBlockedHostSMTPResponse");
            this.txtBlockedHostSMTPResponse.Name = "txtBlockedHostSMTPResponse";
            this.txtBlockedHostSMTPResponse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBlockedHostSMTPResponse_KeyPress);
            // 
            // txtBlockedHostSMTPCode
            // 
            resources.ApplyResources(this.txtBlockedHostSMTPCode, "txtBlockedHostSMTPCode");
            this.txtBlockedHostSMTPCode.Name = "txtBlockedHostSMTPCode";
            this.txtBlockedHostSMTPCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBlockedHostSMTPCode_KeyPress);
            // 
            // rdBlockedHostWithoutResponse
            // 
            resources.ApplyResources(this.rdBlockedHostWithoutResponse, "rdBlockedHostWithoutResponse");
            this.rdBlockedHostWithoutResponse.Name = "rdBlockedHostWithoutResponse";
            this.rdBlockedHostWithoutResponse.UseVisualStyleBackColor = true;
            this.rdBlockedHostWithoutResponse.CheckedChanged += new System.EventHandler(this.rdBlockedHostWithoutResponse_CheckedChanged);
            // 
            // rdBlockedHostWithResponse
            // 
            resources.ApplyResources(this.rdBlockedHostWithResponse, "rdBlockedHostWithResponse");
            this.rdBlockedHostWithResponse.Checked = true;
            this.rdBlockedHostWithResponse.Name = "rdBlockedHostWithResponse";
            this.rdBlockedHostWithResponse.TabStop = true;
            this.rdBlockedHostWithResponse.UseVisualStyleBackColor = true;
            // 
            // BlockListAdvancedPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "BlockListAdvancedPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// The constructor
        /// </summary>
        public BlockListAdvancedPage(IAdminConfigProvider iACP)
        {
            // Use the current culture for the UI
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            // Correct the font size for this Locale
            Utils.Manipulations.SetFontSize(this);   

            InitializeComponent();

            Utils.Validations.ValidateParam(iACP);
            // Save, so I don't have to pass this into events later.
            iAdminConfigProvider = iACP;
            LoadDataFromConfig(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// Load data from the passed config
        /// </summary>
        /// <param name="iConfig">the IConfig to load the data from</param>
        private void LoadDataFromConfig(IConfig iConfig)
        {
            // load the data from cinfig first
            this.txtBlockedHostSMTPCode.Text = iConfig.SmtpConfig.BlockList.BlockedHostResponseCode.ToString(System.Globalization.CultureInfo.CurrentCulture);
            this.txtBlockedHostSMTPResponse.Text = iConfig.SmtpConfig.BlockList.BlockedHostResponseString;

            switch (iConfig.SmtpConfig.BlockList.BlockedHostAction)
            {
                case (int)SVX_BLOCKED_HOST_OR_SENDER_ACTIONS.SVX_DROP_CONN_WITH_RESP:
                    this.rdBlockedHostWithResponse.Checked = true;
                    break;

                case (int)SVX_BLOCKED_HOST_OR_SENDER_ACTIONS.SVX_DROP_CONN_WITHOUT_RESP:
                    this.rdBlockedHostWithoutResponse.Checked = true;
                    break;
                default:
                    // unexpected value
                    break;
            }
        }

        /// <summary>
        /// OnHelpRequested event handler.
        /// </summary>
        /// <param name="hevent">Event arg containing the mouse position</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Gets the path of the source code documentation file and displays help
        /// </summary>
        private void DisplayHelp()
        {
            System.Windows.Forms.Help.ShowHelp(this, PMAdminControls.Utils.HelpFileUtils.GetHelpFilePath(),
                PMAdminControls.Properties.Resources.BlockListAdvancedPageHelp);
        }

        #region ISettingsPage Members

        /// <summary>
        /// The property returns the form itself.
        /// </summary>
        UserControl ISettingsPage.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Register the events fired from the settings dialog.
        /// </summary>
        /// <param name="hostEvents">The list of events fired
        /// </param>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
        }
        #endregion

        #region events

        /// <summary>
        /// Event handler for PreOK event.
        /// </summary>
        /// <param name="sender">Identifies who raised the event.</param>
        /// <param name="e">PreOkEventArgs.</param>
        private void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            // Validate the blocked host response code is 3 characters and a number
            int blockedHostCode;
            if (txtBlockedHostSMTPCode.Text.Trim().Length != 3 ||
                !int.TryParse(txtBlockedHostSMTPCode.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out blockedHostCode))
            {
                //Show error message & Focus to invalid control
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.BLOCKED_LIST_ADVANCE_PAGE_ERROR_SMTP_CODE_LENTH);

                txtBlockedHostSMTPCode.SelectAll();
                txtBlockedHostSMTPCode.Focus();

                e.DisableCommit();
            }
        }

        /// <summary>
        /// Event handler for OnHelp event.
        /// </summary>
        /// <param name="sender">Identifies who raised the event.</param>
        /// <param name="e">EventArgs.</param>
        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Event handler for ON Restore Default button clik.
        /// </summary>
        /// <param name="sender">Identifies who raised the event.</param>
        /// <param name="e">EventArgs.</param>
        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            LoadDataFromConfig(iAdminConfigProvider.DefaultConfig);
        }

        /// <summary>
        /// Event handler for OK button clik.
        /// </summary>
        /// <param name="sender">Identifies who raised the event.</param>
        /// <param name="e">EventArgs.</param>
        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            // store user entered data into IConfig object.
            iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedHostResponseCode = int.Parse(txtBlockedHostSMTPCode.Text, System.Globalization.CultureInfo.CurrentCulture);
            iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedHostResponseString = txtBlockedHostSMTPResponse.Text;

            if (this.rdBlockedHostWithResponse.Checked == true)
            {
                iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedHostAction = (int)SVX_BLOCKED_HOST_OR_SENDER_ACTIONS.SVX_DROP_CONN_WITH_RESP;
            }
            else
            {
                iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedHostAction = (int)SVX_BLOCKED_HOST_OR_SENDER_ACTIONS.SVX_DROP_CONN_WITHOUT_RESP;
            }
        }

        /// <summary>
        /// Event handler for the check change of the without-response option
        /// </summary>
        /// <param name="sender">Identifies who raised the event.</param>
        /// <param name="e">EventArgs.</param>
        private void rdBlockedHostWithoutResponse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdBlockedHostWithoutResponse.Checked)
            {
                // no response, can't enter SMTP code or response message
                this.txtBlockedHostSMTPCode.Enabled = false;
                this.txtBlockedHostSMTPResponse.Enabled = false;
            }
            else
            {
                // response, enable SMTP code and response message for inpute
                this.txtBlockedHostSMTPCode.Enabled = true;
                this.txtBlockedHostSMTPResponse.Enabled = true;
            }
        }

        private void txtBlockedHostSMTPResponse_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 0) || (e.KeyChar > (char)127))
            {
                e.Handled = true;
            }
        }

        private void txtBlockedHostSMTPCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // only allow numbers and backspace!
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        #endregion

    }
}
