/*
 * A table-of-contents entry with an image, a title (the control's Text) and three links, each
 * raising its own event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMEmailControl
{
    public class TocPanelItemMultiLink : UserControl
    {
        private PictureBox picLink;
        private Label lblTitle;
        private LinkLabel lnkLink1;
        private LinkLabel lnkLink2;
        private LinkLabel lnkLink3;

        public event EventHandler Link1Clicked;
        public event EventHandler Link2Clicked;
        public event EventHandler Link3Clicked;

        public TocPanelItemMultiLink()
        {
            InitializeComponent();
        }

        public Bitmap LinkImage
        {
            get { return (Bitmap)picLink.Image; }
            set { picLink.Image = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }




        /// <summary>
        /// The lambdas pass the event field as it is at click time, so handlers added after
        /// construction are seen; null means no subscribers and nothing runs.
        /// </summary>
        private static void Raise(EventHandler handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Links sit at x 46, to the right of the 40-pixel picture, 20 pixels apart at y 36, 56 and
        /// 76 inside the 96-pixel-high control.
        /// </summary>
        private LinkLabel NewLink(string name, string text, int y)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Location = new Point(46, y);
            link.Name = name;
            link.Text = text;
            return link;
        }

        /// <summary>
        /// Unlike TocPanelItem, only the links raise events, each with this control as sender and
        /// EventArgs.Empty; the picture has no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.picLink = new PictureBox();
            this.lblTitle = new Label();
            this.lnkLink1 = NewLink("lnkLink1", "Website", 36);
            this.lnkLink2 = NewLink("lnkLink2", "Threat library", 56);
            this.lnkLink3 = NewLink("lnkLink3", "Technical support", 76);
            ((ISupportInitialize)(this.picLink)).BeginInit();
            this.SuspendLayout();
            // 
            // picLink
            // 
            this.picLink.Dock = DockStyle.Left;
            this.picLink.Name = "picLink";
            this.picLink.Size = new Size(40, 40);
            this.picLink.SizeMode = PictureBoxSizeMode.Zoom;
            this.picLink.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.Location = new Point(46, 12);
            this.lblTitle.Name = "lblTitle";
            // 
            // links
            // 
            this.lnkLink1.LinkClicked += (o, e) => Raise(Link1Clicked, this);
            this.lnkLink2.LinkClicked += (o, e) => Raise(Link2Clicked, this);
            this.lnkLink3.LinkClicked += (o, e) => Raise(Link3Clicked, this);
            // 
            // TocPanelItemMultiLink
            // 
            this.Controls.Add(this.lnkLink3);
            this.Controls.Add(this.lnkLink2);
            this.Controls.Add(this.lnkLink1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picLink);
            this.Name = "TocPanelItemMultiLink";
            this.Size = new Size(240, 96);
            ((ISupportInitialize)(this.picLink)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
