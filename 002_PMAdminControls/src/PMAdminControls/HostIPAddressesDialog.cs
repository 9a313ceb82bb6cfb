/*
 * Asks for a host IP address or an address range (from, optional to) with a comment; OK is
 * refused while the addresses are not valid or the range runs backwards.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Evtenia.Utils;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// The owner fills in the three text properties before showing the dialog and reads them after
    /// OK. OK runs ValidateIPRange on the raw box texts and closes the dialog only when it passes.
    /// Otherwise, focus returns to the From box and the dialog stays open.
    /// HostIPAddressesOrSenderDialog reuses ValidateIPRange for its host entries.
    /// </summary>
    public class HostIPAddressesDialog : Form
    {
        private Label lblFrom;
        private TextBox txtIPAddressFrom;
        private Label lblTo;
        private TextBox txtIPAddressTo;
        private Label lblComments;
        private TextBox txtComments;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;

        public HostIPAddressesDialog()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
        }

        /// <summary>
        /// Returns the text exactly as typed, spaces included. Only the validation works on a
        /// trimmed copy.
        /// </summary>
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

        public string StrComments
        {
            get { return txtComments.Text; }
            set { txtComments.Text = value; }
        }

        /// <summary>
        /// Checks a single address or a range, telling the user what is wrong; the end of a range
        /// must lie above its start.
        /// </summary>
        internal static bool ValidateIPRange(string ipFrom, string ipTo)
        {
            // Null is treated like an empty box, and surrounding spaces are ignored for the checks
            // only.
            ipFrom = (ipFrom ?? "").Trim();
            ipTo = (ipTo ?? "").Trim();
            // From is always checked, and To only when it is given. A bad address in either box
            // gets the same message.
            if (!EmailUtils.IsValidIP(ipFrom) || (ipTo.Length > 0 && !EmailUtils.IsValidIP(ipTo)))
            {
                PMMessageBox.ShowError(Resources.PROVIDE_VALID_IP);
                return false;
            }
            if (ipTo.Length > 0 && !EmailUtils.CheckIPRange(ipFrom, ipTo))
            {
                PMMessageBox.ShowError(Resources.IP_TO_SHOULD_BE_GREATER_THAN_FROM);
                return false;
            }
            return true;
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so the form stays open unless this handler sets
        /// one.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateIPRange(txtIPAddressFrom.Text, txtIPAddressTo.Text))
            {
                txtIPAddressFrom.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.HostIPAddressesHelp);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
            hevent.Handled = true;
        }

        private void InitializeComponent()
        {
            this.lblFrom = new Label();
            this.txtIPAddressFrom = new TextBox();
            this.lblTo = new Label();
            this.txtIPAddressTo = new TextBox();
            this.lblComments = new Label();
            this.txtComments = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new Point(12, 15);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(110, 20);
            this.lblFrom.Text = "IP address (from):";
            // 
            // txtIPAddressFrom
            // 
            this.txtIPAddressFrom.Location = new Point(128, 12);
            this.txtIPAddressFrom.Name = "txtIPAddressFrom";
            this.txtIPAddressFrom.Size = new Size(220, 20);
            // 
            // lblTo
            // 
            this.lblTo.Location = new Point(12, 43);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(110, 20);
            this.lblTo.Text = "To (optional):";
            // 
            // txtIPAddressTo
            // 
            this.txtIPAddressTo.Location = new Point(128, 40);
            this.txtIPAddressTo.Name = "txtIPAddressTo";
            this.txtIPAddressTo.Size = new Size(220, 20);
            // 
            // lblComments
            // 
            this.lblComments.Location = new Point(12, 71);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new Size(110, 20);
            this.lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            this.txtComments.Location = new Point(128, 68);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new Size(220, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(111, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Resources.OK_TEXT;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(192, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new Point(273, 104);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += (o, e) => DisplayHelp();
            // 
            // HostIPAddressesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 139);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.txtIPAddressFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtIPAddressTo);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HostIPAddressesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.TRUSTED_RELAYS_PAGE_NAME;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
