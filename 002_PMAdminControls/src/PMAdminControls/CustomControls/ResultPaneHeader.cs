/*
 * The banner at the top of a result pane: the pane's title (Text) on the pane's colour.
 */
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Utils;

namespace PMAdminControls.CustomControls
{
    /// <summary>
    /// A single label fills the header, so Text and ForeColor are passed to that label instead of
    /// the control itself. The title's 14-point bold font takes the control's font family as it
    /// stands when InitializeComponent runs.
    /// </summary>
    public class ResultPaneHeader : UserControl
    {
        private Label lblTitle;

        public ResultPaneHeader()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
        }

        /// <summary>
        /// Shows the overridden Text in the designer's property grid.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            lblTitle.ForeColor = ForeColor;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.lblTitle.Padding = new Padding(12, 0, 0, 0);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Name = "lblTitle";
            // 
            // ResultPaneHeader
            // 
            this.Controls.Add(this.lblTitle);
            this.Dock = DockStyle.Top;
            this.Name = "ResultPaneHeader";
            this.Size = new Size(600, 55);
            this.ResumeLayout(false);
        }
    }
}
