using System;
using System.Drawing;
using System.Windows.Forms;

namespace PMAdminControls
{
    // used when need to ask user what to do with exclusions lists
    public partial class AddReplaceDialog : Form
    {
        public AddReplaceDialog(DISPLAY_TYPE displayType, String firstButton, String secondButton)
        {
            // sets up language to be used 
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // set display font based on OS to correct regions
            PMAdminControls.Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            this.Icon = PMAdminControls.Properties.Resources.puremessage;

            if (displayType == PMAdminControls.DISPLAY_TYPE.StringRegex)
            {
                this.lblStringOrRegex.Visible = true;
            }

            else if (displayType == PMAdminControls.DISPLAY_TYPE.AddReplaceList)
            {
                this.lblReplace.Visible = true;
            }

            else if (displayType == PMAdminControls.DISPLAY_TYPE.OkCancel)
            {
                this.lblReportPurge.Visible = true;
            }

            btnAdd.Text = firstButton;
            btnReplace.Text = secondButton;
        }

        public AddReplaceDialog(String labelText, String firstButton, String secondButton)
        {
            // sets up language to be used 
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // set display font based on OS to correct regions
            PMAdminControls.Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            lblReplace.Text = labelText;
            lblReplace.Visible = true;
            btnAdd.Text = firstButton;
            btnReplace.Text = secondButton;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

    }
}
