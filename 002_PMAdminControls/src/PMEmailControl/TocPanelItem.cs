/*
 * One entry of a table-of-contents pane: an image and a link (the control's Text); clicking
 * either raises OnTOCClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMEmailControl
{
    public class TocPanelItem : UserControl
    {
        private PictureBox picLink;
        private LinkLabel lnkTitle;

        public event EventHandler OnTOCClicked;

        public TocPanelItem()
        {
            InitializeComponent();
        }

        public Bitmap LinkImage
        {
            // The cast fails if the picture holds a non-Bitmap image; the setter below only ever
            // puts in a Bitmap or null.
            get { return (Bitmap)picLink.Image; }
            set { picLink.Image = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return lnkTitle.Text; }
            set { lnkTitle.Text = value; }
        }

        /// <summary>
        /// Shared by the picture's Click and the link's LinkClicked. Subscribers receive whichever
        /// EventArgs the source raised, plain or LinkLabelLinkClickedEventArgs, with this control
        /// as sender.
        /// </summary>
        private void Link_Clicked(object sender, EventArgs e)
        {
            if (OnTOCClicked != null)
            {
                OnTOCClicked(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.picLink = new PictureBox();
            this.lnkTitle = new LinkLabel();
            ((ISupportInitialize)(this.picLink)).BeginInit();
            this.SuspendLayout();
            // 
            // picLink
            // 
            this.picLink.Cursor = Cursors.Hand;
            this.picLink.Dock = DockStyle.Left;
            this.picLink.Name = "picLink";
            this.picLink.Size = new Size(40, 40);
            this.picLink.SizeMode = PictureBoxSizeMode.Zoom;
            this.picLink.TabStop = false;
            this.picLink.Click += new EventHandler(this.Link_Clicked);
            // 
            // lnkTitle
            // 
            this.lnkTitle.AutoSize = true;
            this.lnkTitle.Location = new Point(46, 12);
            this.lnkTitle.Name = "lnkTitle";
            this.lnkTitle.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Link_Clicked);
            // 
            // TocPanelItem
            // 
            this.Controls.Add(this.lnkTitle);
            this.Controls.Add(this.picLink);
            this.Name = "TocPanelItem";
            this.Size = new Size(240, 40);
            ((ISupportInitialize)(this.picLink)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
