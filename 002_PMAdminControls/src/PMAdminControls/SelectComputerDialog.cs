/*
 * Asks for the server to connect to when the console can't reach the one it tried: an empty
 * name means this computer.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    public class SelectComputerDialog : Form
    {
        private Label lblServer;
        private RadioButton rbLocalComputer;
        private RadioButton rbOtherComputer;
        private TextBox txtServerName;
        private Button btnOK;
        private Button btnCancel;

        public SelectComputerDialog()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            UpdateControls();
        }

        public string ServerName
        {
            get
            {
                // While "This computer" is chosen the result is empty whatever the text box holds;
                // otherwise it is the trimmed text.
                return rbLocalComputer.Checked ? "" : txtServerName.Text.Trim();
            }
            set
            {
                // The text is set before the radio buttons, so the UpdateControls calls they
                // trigger see the new name. A null or empty value selects "This computer", and any
                // other value selects "Another computer" and fills the box.
                txtServerName.Text = value ?? "";
                rbOtherComputer.Checked = !string.IsNullOrEmpty(value);
                rbLocalComputer.Checked = string.IsNullOrEmpty(value);
                UpdateControls();
            }
        }

        private void UpdateControls()
        {
            txtServerName.Enabled = rbOtherComputer.Checked;
            // OK stays disabled while "Another computer" is chosen with a blank or all-space name,
            // so an empty ServerName can only come from the local choice.
            btnOK.Enabled = rbLocalComputer.Checked || txtServerName.Text.Trim().Length > 0;
        }

        private void InitializeComponent()
        {
            this.lblServer = new Label();
            this.rbLocalComputer = new RadioButton();
            this.rbOtherComputer = new RadioButton();
            this.txtServerName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.Location = new Point(12, 12);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(336, 20);
            this.lblServer.Text = "Select the server to connect to:";
            // 
            // rbLocalComputer
            // 
            this.rbLocalComputer.Checked = true;
            this.rbLocalComputer.Location = new Point(24, 38);
            this.rbLocalComputer.Name = "rbLocalComputer";
            this.rbLocalComputer.Size = new Size(320, 20);
            this.rbLocalComputer.Text = "This computer";
            this.rbLocalComputer.CheckedChanged += (o, e) => UpdateControls();
            // 
            // rbOtherComputer
            // 
            this.rbOtherComputer.Location = new Point(24, 62);
            this.rbOtherComputer.Name = "rbOtherComputer";
            this.rbOtherComputer.Size = new Size(320, 20);
            this.rbOtherComputer.Text = "Another computer:";
            this.rbOtherComputer.CheckedChanged += (o, e) => UpdateControls();
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new Point(42, 86);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new Size(302, 20);
            this.txtServerName.TextChanged += (o, e) => UpdateControls();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(188, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Resources.OK_TEXT;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(269, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // SelectComputerDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 157);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.rbLocalComputer);
            this.Controls.Add(this.rbOtherComputer);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectComputerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resources.PRODUCT_NAME;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
