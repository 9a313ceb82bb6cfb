/*
 * One row of the blocked attachment types tree: an optional plus/minus glyph, a check box with
 * the type's name (the control's Text), indented by IndentLabel pixels, in bold for a group, and
 * an "unavailable" mark for a type the scanner does not know.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMEmailControl
{
    public class BlockedTypeItem : UserControl
    {
        private Label lblPlusMinus;
        private CheckBox chkItem;
        private Label lblUnavailable;
        /// <summary>
        /// Indent in pixels; 0 matches the designer layout, with the glyph at x 0 and the check box
        /// at x 14.
        /// </summary>
        private int m_indent;

        public BlockedTypeItem()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return chkItem.Text; }
            set { chkItem.Text = value; }
        }

        public bool Bold
        {
            get { return chkItem.Font.Bold; }
            // The new font is built from the control's Font, not the check box's, so setting false
            // gives a Regular copy of that font.
            set { chkItem.Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular); }
        }

        public bool Checked
        {
            get { return chkItem.Checked; }
            set { chkItem.Checked = value; }
        }

        public int IndentLabel
        {
            get { return m_indent; }
            set
            {
                m_indent = value;
                lblPlusMinus.Left = m_indent;
                // The check box follows the glyph's right edge whether or not the glyph is
                // visible, which keeps rows aligned. For example, indent 20 puts the glyph at 20
                // and the box at 34.
                chkItem.Left = lblPlusMinus.Right;
            }
        }

        public bool ShowPlusMinus
        {
            get { return lblPlusMinus.Visible; }
            set { lblPlusMinus.Visible = value; }
        }

        public bool ShowUnAvaliable
        {
            get { return lblUnavailable.Visible; }
            set { lblUnavailable.Visible = value; }
        }

        private void lblPlusMinus_Click(object sender, EventArgs e)
        {
            // Flips only the glyph text, which starts as "-".
            lblPlusMinus.Text = lblPlusMinus.Text == "+" ? "-" : "+";
        }

        /// <summary>
        /// The row is 240 by 20 pixels: the glyph is 14 wide, the check box 200 wide, and the
        /// unavailable mark sits at x 216.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPlusMinus = new Label();
            this.chkItem = new CheckBox();
            this.lblUnavailable = new Label();
            this.SuspendLayout();
            // 
            // lblPlusMinus
            // 
            this.lblPlusMinus.Location = new Point(0, 2);
            this.lblPlusMinus.Name = "lblPlusMinus";
            this.lblPlusMinus.Size = new Size(14, 16);
            this.lblPlusMinus.Text = "-";
            this.lblPlusMinus.Visible = false;
            this.lblPlusMinus.Click += new EventHandler(this.lblPlusMinus_Click);
            // 
            // chkItem
            // 
            this.chkItem.Location = new Point(14, 0);
            this.chkItem.Name = "chkItem";
            this.chkItem.Size = new Size(200, 20);
            // 
            // lblUnavailable
            // 
            this.lblUnavailable.ForeColor = Color.Gray;
            this.lblUnavailable.Location = new Point(216, 2);
            this.lblUnavailable.Name = "lblUnavailable";
            this.lblUnavailable.Size = new Size(16, 16);
            this.lblUnavailable.Text = "*";
            this.lblUnavailable.Visible = false;
            // 
            // BlockedTypeItem
            // 
            this.Controls.Add(this.lblUnavailable);
            this.Controls.Add(this.chkItem);
            this.Controls.Add(this.lblPlusMinus);
            this.Name = "BlockedTypeItem";
            this.Size = new Size(240, 20);
            this.ResumeLayout(false);
        }
    }
}
