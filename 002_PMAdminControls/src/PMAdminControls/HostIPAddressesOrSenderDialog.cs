/*
 * Asks for a block-list entry: either a host (an IP address or range) or a sender (an e-mail
 * address or a domain), with a comment. OK is refused while the chosen kind of entry is not valid.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// One radio button picks a host entry and the other a sender entry. UpdateControls enables
    /// only the boxes for the chosen kind; it runs at construction, on each CheckedChanged and when
    /// IsIPAddress is set. On OK, a host entry goes through HostIPAddressesDialog.ValidateIPRange
    /// and a sender through s_senderPattern, and the form closes with OK only if the chosen kind
    /// passes. Text in the disabled boxes is kept and returned but never validated.
    /// </summary>
    public class HostIPAddressesOrSenderDialog : Form
    {
        // user@domain, @domain, *@domain or a bare domain; no spaces
        private static readonly Regex s_senderPattern = new Regex(@"^([^\s@]*@)?[^\s@.]+(\.[^\s@.]+)+$");

        private RadioButton rbIPAddress;
        private Label lblFrom;
        private TextBox txtIPAddressFrom;
        private Label lblTo;
        private TextBox txtIPAddressTo;
        private RadioButton rbSender;
        private TextBox txtSender;
        private Label lblComments;
        private TextBox txtComments;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;

        public HostIPAddressesOrSenderDialog()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            UpdateControls();
        }

        /// <summary>True while the entry being edited is a host (IP address or range).</summary>
        public bool IPAddressEnabled
        {
            // Reads the same radio button as IsIPAddress, without a setter.
            get { return rbIPAddress.Checked; }
        }

        public bool IsIPAddress
        {
            get { return rbIPAddress.Checked; }
            set
            {
                // Setting a radio button to false does not check the other one, so both are set.
                // The CheckedChanged handlers may call UpdateControls again, which only repeats
                // the same settings.
                rbIPAddress.Checked = value;
                rbSender.Checked = !value;
                UpdateControls();
            }
        }

        public string IPAddressFrom
        {
            get { return txtIPAddressFrom.Text; }
            set { txtIPAddressFrom.Text = value; }
        }

        public string IPAddressTo
        {
            get { return txtIPAddressTo.Text; }
            set { txtIPAddressTo.Text = value; }
        }

        public string StrSender
        {
            get { return txtSender.Text; }
            set { txtSender.Text = value; }
        }

        public string StrComments
        {
            get { return txtComments.Text; }
            set { txtComments.Text = value; }
        }

        private void UpdateControls()
        {
            txtIPAddressFrom.Enabled = rbIPAddress.Checked;
            txtIPAddressTo.Enabled = rbIPAddress.Checked;
            txtSender.Enabled = rbSender.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the chosen kind is validated. ValidateIPRange shows its own error message, so
            // this handler adds none on that branch.
            if (rbIPAddress.Checked)
            {
                if (!HostIPAddressesDialog.ValidateIPRange(txtIPAddressFrom.Text, txtIPAddressTo.Text))
                {
                    txtIPAddressFrom.Focus();
                    return;
                }
            }
            else if (!s_senderPattern.IsMatch(txtSender.Text.Trim()))
            {
                PMMessageBox.ShowError(Resources.PROVIDE_VALID_EMAIL);
                txtSender.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.HostIPAddressesOrSenderHelp);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
            hevent.Handled = true;
        }

        private void InitializeComponent()
        {
            this.rbIPAddress = new RadioButton();
            this.lblFrom = new Label();
            this.txtIPAddressFrom = new TextBox();
            this.lblTo = new Label();
            this.txtIPAddressTo = new TextBox();
            this.rbSender = new RadioButton();
            this.txtSender = new TextBox();
            this.lblComments = new Label();
            this.txtComments = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.SuspendLayout();
            // 
            // rbIPAddress
            // 
            this.rbIPAddress.Checked = true;
            this.rbIPAddress.Location = new Point(12, 12);
            this.rbIPAddress.Name = "rbIPAddress";
            this.rbIPAddress.Size = new Size(336, 20);
            this.rbIPAddress.Text = "Host IP address or range";
            this.rbIPAddress.CheckedChanged += (o, e) => UpdateControls();
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new Point(30, 41);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(92, 20);
            this.lblFrom.Text = "From:";
            // 
            // txtIPAddressFrom
            // 
            this.txtIPAddressFrom.Location = new Point(128, 38);
            this.txtIPAddressFrom.Name = "txtIPAddressFrom";
            this.txtIPAddressFrom.Size = new Size(220, 20);
            // 
            // lblTo
            // 
            this.lblTo.Location = new Point(30, 69);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(92, 20);
            this.lblTo.Text = "To (optional):";
            // 
            // txtIPAddressTo
            // 
            this.txtIPAddressTo.Location = new Point(128, 66);
            this.txtIPAddressTo.Name = "txtIPAddressTo";
            this.txtIPAddressTo.Size = new Size(220, 20);
            // 
            // rbSender
            // 
            this.rbSender.Location = new Point(12, 98);
            this.rbSender.Name = "rbSender";
            this.rbSender.Size = new Size(336, 20);
            this.rbSender.Text = "Sender e-mail address or domain";
            this.rbSender.CheckedChanged += (o, e) => UpdateControls();
            // 
            // txtSender
            // 
            this.txtSender.Location = new Point(128, 124);
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new Size(220, 20);
            // 
            // lblComments
            // 
            this.lblComments.Location = new Point(12, 163);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new Size(110, 20);
            this.lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            this.txtComments.Location = new Point(128, 160);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new Size(220, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(111, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Resources.OK_TEXT;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(192, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new Point(273, 196);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += (o, e) => DisplayHelp();
            // 
            // HostIPAddressesOrSenderDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 231);
            this.Controls.Add(this.rbIPAddress);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.txtIPAddressFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtIPAddressTo);
            this.Controls.Add(this.rbSender);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HostIPAddressesOrSenderDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.BLOCK_LIST_PAGE_NAME;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
