/*
 * A message that the user can ask not to see again: the check box clears the setting that
 * PMMessageBox tests before showing this kind of message (the save warning or the failed-beacon
 * message) and saves the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls.SettingsPages
{
    public class ConfigSaveWarningDialog : Form
    {
        /// <summary>
        /// Chooses which Settings flag the check box clears when OK is clicked.
        /// </summary>
        private readonly CheckedMessageBox m_type;
        private PictureBox picIcon;
        private Label lblMessage;
        private CheckBox chkDontShowAgain;
        private Button btnOK;

        public ConfigSaveWarningDialog(CheckedMessageBox type, string message)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            m_type = type;
            lblMessage.Text = message;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When the box is unchecked nothing is written; either way the dialog closes.
            if (chkDontShowAgain.Checked)
            {
                // A type other than the two listed cases changes no flag but is still saved.
                switch (m_type)
                {
                    case CheckedMessageBox.CONFIG_SAVE:
                        Settings.Default.SHOW_SAVE_WARNING = false;
                        break;
                    case CheckedMessageBox.BECON_FAILED:
                        Settings.Default.SHOW_BECON_FAILED_MESSAGE = false;
                        break;
                }
                // Save persists the user-scoped flag, so the message stays hidden in later
                // sessions as well as this one.
                Settings.Default.Save();
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.picIcon = new PictureBox();
            this.lblMessage = new Label();
            this.chkDontShowAgain = new CheckBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = SystemIcons.Warning.ToBitmap();
            this.picIcon.Location = new Point(12, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(56, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(340, 80);
            // 
            // chkDontShowAgain
            // 
            this.chkDontShowAgain.Location = new Point(56, 100);
            this.chkDontShowAgain.Name = "chkDontShowAgain";
            this.chkDontShowAgain.Size = new Size(250, 20);
            this.chkDontShowAgain.Text = "Do not show this message again";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(321, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Resources.OK_TEXT;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // ConfigSaveWarningDialog
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(408, 161);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkDontShowAgain);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigSaveWarningDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.PRODUCT_NAME;
            this.ResumeLayout(false);
        }
    }
}
