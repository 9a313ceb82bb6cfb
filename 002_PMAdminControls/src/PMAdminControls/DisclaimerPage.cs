/*
 * Edits a disclaimer: its plain-text and HTML versions and where it goes in the message (at the
 * end or at the top). OK refuses an empty text or HTML version, then writes all three into the
 * disclaimer action.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// The constructor copies the DisclaimerAction's two versions and its location into the tab
    /// boxes and the radio pair. On commit, OnPreOK runs the emptiness check, shows the error,
    /// selects the tab at fault and calls DisableCommit. OnOK then writes the three values back
    /// into the same DisclaimerAction that was passed in, so nothing reaches it before OK.
    /// </summary>
    public class DisclaimerPage : UserControl, ISettingsPage
    {
        // IDisclaimerAction.Location
        private const int c_LocationEnd = 0;
        private const int c_LocationTop = 1;

        private readonly DisclaimerAction m_action;
        private TabControl tabVersions;
        private TabPage tabText;
        private TabPage tabHtml;
        private TextBox txtTextVersion;
        private TextBox txtHtmlVersion;
        private RadioButton rbLocationEnd;
        private RadioButton rbLocationTop;

        public DisclaimerPage(DisclaimerAction action)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            m_action = action;
            // Convert.ToString turns a null version into an empty string, so an action without a
            // version opens with an empty box.
            txtTextVersion.Text = Convert.ToString(action.TextVersion);
            txtHtmlVersion.Text = Convert.ToString(action.HTMLVersion);
            // Only a Location of 1 checks Top. A value of 0, any other number, or null (which
            // Convert.ToInt32 reads as 0) checks End, and saving then writes 0.
            bool top = Convert.ToInt32(action.Location) == c_LocationTop;
            rbLocationTop.Checked = top;
            rbLocationEnd.Checked = !top;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.DisclaimerPageHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Text is checked first, so when both versions are blank only the text error shows; the
        /// HTML error comes on the next OK. Trim makes whitespace-only content count as empty, but
        /// the saved text is not trimmed.
        /// </summary>
        private void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            if (txtTextVersion.Text.Trim().Length == 0)
            {
                PMMessageBox.ShowError(Resources.INVALID_TEXT_DISCLAIMER);
                tabVersions.SelectedTab = tabText;
                e.DisableCommit();
            }
            else if (txtHtmlVersion.Text.Trim().Length == 0)
            {
                PMMessageBox.ShowError(Resources.INVALID_HTML_DISCLAIMER);
                tabVersions.SelectedTab = tabHtml;
                e.DisableCommit();
            }
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            // Writes the text exactly as typed, including surrounding spaces and line breaks.
            m_action.TextVersion = txtTextVersion.Text;
            m_action.HTMLVersion = txtHtmlVersion.Text;
            m_action.Location = rbLocationTop.Checked ? c_LocationTop : c_LocationEnd;
        }

        #endregion

        /// <summary>
        /// AcceptsReturn lets Enter add a line inside the box instead of pressing the form's
        /// default button.
        /// </summary>
        private static TextBox NewVersionBox(string name)
        {
            TextBox box = new TextBox();
            box.AcceptsReturn = true;
            box.Dock = DockStyle.Fill;
            box.Multiline = true;
            box.Name = name;
            box.ScrollBars = ScrollBars.Both;
            return box;
        }

        private void InitializeComponent()
        {
            this.tabVersions = new TabControl();
            this.tabText = new TabPage();
            this.tabHtml = new TabPage();
            this.txtTextVersion = NewVersionBox("txtTextVersion");
            this.txtHtmlVersion = NewVersionBox("txtHtmlVersion");
            this.rbLocationEnd = new RadioButton();
            this.rbLocationTop = new RadioButton();
            this.tabVersions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabText
            // 
            this.tabText.Controls.Add(this.txtTextVersion);
            this.tabText.Name = "tabText";
            this.tabText.Text = "Text";
            // 
            // tabHtml
            // 
            this.tabHtml.Controls.Add(this.txtHtmlVersion);
            this.tabHtml.Name = "tabHtml";
            this.tabHtml.Text = "HTML";
            // 
            // tabVersions
            // 
            this.tabVersions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabVersions.Controls.Add(this.tabText);
            this.tabVersions.Controls.Add(this.tabHtml);
            this.tabVersions.Location = new Point(8, 8);
            this.tabVersions.Name = "tabVersions";
            this.tabVersions.SelectedIndex = 0;
            this.tabVersions.Size = new Size(420, 220);
            // 
            // rbLocationEnd
            // 
            this.rbLocationEnd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.rbLocationEnd.Location = new Point(8, 236);
            this.rbLocationEnd.Name = "rbLocationEnd";
            this.rbLocationEnd.Size = new Size(200, 20);
            this.rbLocationEnd.Text = "Add at the end of the message";
            // 
            // rbLocationTop
            // 
            this.rbLocationTop.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.rbLocationTop.Location = new Point(214, 236);
            this.rbLocationTop.Name = "rbLocationTop";
            this.rbLocationTop.Size = new Size(200, 20);
            this.rbLocationTop.Text = "Add at the top of the message";
            // 
            // DisclaimerPage
            // 
            this.Controls.Add(this.rbLocationTop);
            this.Controls.Add(this.rbLocationEnd);
            this.Controls.Add(this.tabVersions);
            this.Name = "DisclaimerPage";
            this.Size = new Size(436, 264);
            this.tabVersions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
