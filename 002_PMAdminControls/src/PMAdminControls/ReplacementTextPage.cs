/*
 * Edits the text that an action puts in place of a removed attachment or message part. OK writes
 * it into the action; Restore Defaults shows the default action's text.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;
using Action = autoconfigLib.Action;

namespace PMAdminControls
{
    public class ReplacementTextPage : UserControl, ISettingsPage
    {
        /// <summary>
        /// OK writes into this object itself, so the caller sees the new text through its own
        /// reference to the action.
        /// </summary>
        private readonly Action m_action;
        /// <summary>
        /// This object is only read, by Restore Defaults, and is never written.
        /// </summary>
        private readonly Action m_defaultAction;
        private Label lblReplacementText;
        private TextBox txtReplacementText;

        public ReplacementTextPage(Action action, Action defaultAction)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            m_action = action;
            m_defaultAction = defaultAction;
            LoadData(m_action);
        }

        /// <summary>
        /// Used for the edited action at construction and for the default action on Restore
        /// Defaults; it changes only the text box.
        /// </summary>
        private void LoadData(Action action)
        {
            txtReplacementText.Text = Convert.ToString(action.ReplacementText);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.ReplacementTextPageHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // The default text goes into the box only, and m_action keeps its old text until OK.
            LoadData(m_defaultAction);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            // Whatever the box holds is saved, including an empty string, and line breaks are kept
            // because AcceptsReturn makes Enter insert a new line instead of pressing the dialog's
            // accept button.
            m_action.ReplacementText = txtReplacementText.Text;
        }

        #endregion

        /// <summary>
        /// The text box is anchored on all four sides, so it grows and shrinks with the page while
        /// the label stays fixed at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReplacementText = new Label();
            this.txtReplacementText = new TextBox();
            this.SuspendLayout();
            // 
            // lblReplacementText
            // 
            this.lblReplacementText.Location = new Point(8, 8);
            this.lblReplacementText.Name = "lblReplacementText";
            this.lblReplacementText.Size = new Size(400, 20);
            this.lblReplacementText.Text = Resources.REPLACEMENT_TEXT;
            // 
            // txtReplacementText
            // 
            this.txtReplacementText.AcceptsReturn = true;
            this.txtReplacementText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtReplacementText.Location = new Point(8, 32);
            this.txtReplacementText.Multiline = true;
            this.txtReplacementText.Name = "txtReplacementText";
            this.txtReplacementText.ScrollBars = ScrollBars.Vertical;
            this.txtReplacementText.Size = new Size(400, 200);
            // 
            // ReplacementTextPage
            // 
            this.Controls.Add(this.txtReplacementText);
            this.Controls.Add(this.lblReplacementText);
            this.Name = "ReplacementTextPage";
            this.Size = new Size(416, 240);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
