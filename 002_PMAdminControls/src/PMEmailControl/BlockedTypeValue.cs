/*
 * The size column of a blocked attachment type row: a text box holding the largest size let
 * through, or nothing where the row has no size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PMEmailControl
{
    public class BlockedTypeValue : UserControl
    {
        private TextBox txtSize;

        public BlockedTypeValue()
        {
            InitializeComponent();
        }

        public string BlockedSize
        {
            get { return txtSize.Text; }
            set { txtSize.Text = value; }
        }

        public bool ShowTextBox
        {
            get { return txtSize.Visible; }
            set { txtSize.Visible = value; }
        }

        private void InitializeComponent()
        {
            this.txtSize = new TextBox();
            this.SuspendLayout();
            // 
            // txtSize
            // 
            this.txtSize.Dock = DockStyle.Fill;
            this.txtSize.Name = "txtSize";
            // 
            // BlockedTypeValue
            // 
            this.Controls.Add(this.txtSize);
            this.Name = "BlockedTypeValue";
            this.Size = new Size(80, 20);
            this.ResumeLayout(false);
        }
    }
}
