/*
 * An error message with its details (an exception's text) folded away: the details button
 * shows or hides them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls.SettingsPages
{
    public class MessageboxDetails : Form
    {
        /// <summary>
        /// Height the form gains or loses on each toggle; the text box is this less a 12-pixel
        /// margin, so it is 148 pixels tall.
        /// </summary>
        private const int c_DetailsHeight = 160;

        private PictureBox picIcon;
        private Label lblMessage;
        private Button btnOK;
        private Button btnDetails;
        private TextBox txtDetails;
        /// <summary>
        /// Starts true because InitializeComponent builds the form expanded, with client height 124
        /// + 160 = 284, and the constructor's ShowDetails(false) then collapses it.
        /// </summary>
        private bool m_bDetailsShown = true;

        public MessageboxDetails(string message, string details)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            lblMessage.Text = message;
            txtDetails.Text = details;
            ShowDetails(false);
        }

        private void ShowDetails(bool show)
        {
            // The guard keeps the resize to one step per real change; without it a repeated
            // ShowDetails(false) would take another 160 pixels off.
            if (m_bDetailsShown == show)
            {
                return;
            }
            m_bDetailsShown = show;
            txtDetails.Visible = show;
            btnDetails.Text = show ? Resources.COLLAPSE_DETAILS : Resources.EXPAND_DETAILS;
            // Only the height changes: 284 becomes 124 on collapse and goes back to 284 on expand.
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + (show ? c_DetailsHeight : -c_DetailsHeight));
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            ShowDetails(!m_bDetailsShown);
        }

        private void InitializeComponent()
        {
            this.picIcon = new PictureBox();
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.btnDetails = new Button();
            this.txtDetails = new TextBox();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = Resources.msg_error;
            this.picIcon.Location = new Point(12, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(56, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(380, 72);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(361, 92);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Resources.OK_TEXT;
            // 
            // btnDetails
            // 
            this.btnDetails.Location = new Point(12, 92);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new Size(120, 23);
            this.btnDetails.Text = Resources.EXPAND_DETAILS;
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
            // 
            // txtDetails
            // 
            this.txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDetails.Location = new Point(12, 124);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = ScrollBars.Both;
            this.txtDetails.Size = new Size(424, c_DetailsHeight - 12);
            this.txtDetails.WordWrap = false;
            // 
            // MessageboxDetails
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(448, 124 + c_DetailsHeight);
            this.Controls.Add(this.txtDetails);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageboxDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.PRODUCT_NAME;
            this.ResumeLayout(false);
        }
    }
}
