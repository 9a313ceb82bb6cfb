/*
 * Hosts one or more settings pages in a dialog and passes the dialog's button clicks to them as
 * events. The first page added fills panel1 directly. Adding a second page replaces panel1 with a
 * tab control built on demand, and the first page moves onto a tab. Pages subscribe through
 * Register to the pre-OK, OK, Cancel, Help and Restore Defaults events. Help and Restore Defaults
 * reach only handlers owned by the page on screen, and those two buttons are visible only when
 * that page has subscribed. Each added page may grow the form so its original size fits, and the
 * grown size becomes the minimum size.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections.Generic;

using PMAdminControls.Utils;
using PMAdminControls.Properties;


namespace PMAdminControls
{
    /// <summary>
    /// Containter for 'acting' pages, i.e. ones with empty/normal/OK/Cancel/?/Restore/Activate buttons or analogous in each.
    /// </summary>
    internal partial class SettingsDialog : Form, ISettingsDialogEvents
    {
        #region Inner Classes

        /// <summary>
        /// Thrown by the SelectedPage setter when the 1-based page number falls outside the pages
        /// added so far.
        /// </summary>
        internal class SettingsDialogOutOfRangeException : Exception
        {
            internal SettingsDialogOutOfRangeException(string message)
                : base(message)
            {
            }
        }

        /// <summary>
        /// Pairs a page with its window or tab title and the size its control had before docking.
        /// That size is captured in the constructor because Dock = Fill later stretches the control
        /// to fit its container.
        /// </summary>
        private class SettingsPageInfo
        {
            internal ISettingsPage page;
            internal Size originalSize;
            internal string title;

            internal SettingsPageInfo(ISettingsPage page, string title)
            {
                this.page = page;
                this.originalSize = page.Control.Size;
                this.title = title;
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Margin in pixels. AddPageToPanel grows panel1 by this much on each side. The tab control
        /// is then built by shrinking panel1's bounds by the same amount, so it lands where panel1
        /// sat before that growth.
        /// </summary>
        private const int c_nSettingsPageMargin = 10;

        #endregion

        #region Fields

        /// <summary>
        /// Pages in the order they were added. List index i matches tab index i and SelectedPage
        /// value i + 1.
        /// </summary>
        private List<SettingsPageInfo> m_listSettingsPages;
        /// <summary>
        /// Created only when the second page is added, and null while the dialog holds a single
        /// page.
        /// </summary>
        private TabControl tabControl1;

        #endregion

        #region Events

        public event EventHandler OnOK;
        /// <summary>
        /// Raised before OnOK. OnOK runs and the dialog closes only if the event args' Commit is
        /// true after all handlers run.
        /// </summary>
        public event EventHandler<PreOkEventArgs> OnPreOK;
        public event EventHandler OnCancel;
        public event EventHandler OnRestoreDefaults;
        public event EventHandler OnHelp;

        #endregion

        #region Ctor/Dispose

        /// <summary>
        /// The UI culture is set before InitializeComponent so that the resource lookups it makes
        /// pick the matching localized strings.
        /// </summary>
        public SettingsDialog()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;  // LOCALIZATION            
            Manipulations.SetFontSize(this);  // Added to address i18n/l10n issues

            InitializeComponent();
            this.Icon = Resources.puremessage;

            m_listSettingsPages = new List<SettingsPageInfo>();
        }

        /// <summary>
        /// Order matters here. The page is placed in the layout first. Register then lets it
        /// subscribe to this dialog's events. The optional buttons are updated only after the page
        /// joins the list, so their visibility reflects the handlers just registered.
        /// </summary>
        internal void AddPage(ISettingsPage iSettingsPage, string strTitle)
        {
            SettingsPageInfo spi = new SettingsPageInfo(iSettingsPage, strTitle);
            if (m_listSettingsPages.Count == 0)
            {
                AddPageToPanel(spi);
            }
            else
            {
                // On the second page, build the tab control over panel1's area, move the first
                // page onto tab 0, then discard panel1. Third and later pages skip this block and
                // just get a new tab.
                if (tabControl1 == null)
                {
                    // For example, a panel grown to (10,10,320,220) yields a tab control at
                    // (20,20,300,200).
                    Rectangle r = panel1.Bounds;
                    r.Inflate(-c_nSettingsPageMargin, -c_nSettingsPageMargin);
                    tabControl1 = new TabControl();
                    tabControl1.Parent = this;
                    tabControl1.TabIndex = 0;
                    tabControl1.Bounds = r;
                    tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);

                    AddPageToTabControl(m_listSettingsPages[0]);
                    panel1.Parent = null;  // remove panel1  -+-
                    panel1.Dispose();      //                  |
                    panel1 = null;         // --+--------------+
                }
                AddPageToTabControl(spi);
            }

            spi.page.Register(this);

            if (spi.page is ISettingsPage2)
            {
                ((ISettingsPage2)spi.page).OnDismiss += new EventHandler(SettingsDialog_OnDismiss);
            }

            this.m_listSettingsPages.Add(spi);

            UpdateVisibilityOfOptionalButtons();
        }

        /// <summary>
        /// Grows panel1 by the margin on each side, docks the page into it, and enlarges the form
        /// by any shortfall. For example, a page originally 400x250 in a 320x220 panel gives
        /// extraSize 80x30, so the form grows by 80x30. A page that fits in both directions leaves
        /// the form unchanged.
        /// </summary>
        private void AddPageToPanel(SettingsPageInfo spi)
        {
            Size extraSize = new Size();

            Rectangle r = panel1.Bounds;
            r.Inflate(c_nSettingsPageMargin, c_nSettingsPageMargin);
            panel1.Bounds = r;

            panel1.Controls.Add(spi.page.Control);
            spi.page.Control.Dock = DockStyle.Fill;

            if (spi.originalSize.Width > panel1.Width)
            {
                extraSize.Width = spi.originalSize.Width - panel1.Width;
            }
            if (spi.originalSize.Height > panel1.Height)
            {
                extraSize.Height = spi.originalSize.Height - panel1.Height;
            }
            if (!extraSize.IsEmpty)
            {
                this.Size += extraSize;
            }
            // Setting the minimum to the current size stops the user from shrinking the form below
            // what the page needed.
            this.MinimumSize = this.Size;
            this.Text = spi.title;
        }

        /// <summary>
        /// Applies the same sizing rule as AddPageToPanel, measured against the new tab page
        /// instead of panel1. The form title is not changed here, so it keeps the first page's
        /// title.
        /// </summary>
        private void AddPageToTabControl(SettingsPageInfo spi)
        {
            Size extraSize = new Size();

            TabPage newPage = new TabPage(spi.title);

            newPage.Controls.Add(spi.page.Control);

            tabControl1.Controls.Add(newPage);
            // Reading DisplayRectangle makes the tab control recompute its client area now that it
            // holds the new tab, so the bounds copied next are current.
            ForceTabControlToUpdateItsBounds(tabControl1);
            newPage.Bounds = tabControl1.DisplayRectangle;  // Mono leaves a new tab page at its default size

            spi.page.Control.Dock = DockStyle.Fill;


            if (spi.originalSize.Width > newPage.Width)
            {
                extraSize.Width = spi.originalSize.Width - newPage.Width;
            }
            if (spi.originalSize.Height > newPage.Height)
            {
                extraSize.Height = spi.originalSize.Height - newPage.Height;
            }
            if (!extraSize.IsEmpty)
            {
                this.Size += extraSize;
            }
            this.MinimumSize = this.Size;
        }

        private static void ForceTabControlToUpdateItsBounds(TabControl tabControl)
        {
            Rectangle unused = tabControl.DisplayRectangle;  // guaranteed to force an internal update
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the 1-based index of the page on screen. It is 1 when only one page exists and
        /// there is no tab control, otherwise the tab index plus one; for example, the third tab
        /// gives 3.
        /// </summary>
        internal int SelectedPage
        {
            get
            {
                int cPages = m_listSettingsPages.Count;

                if (cPages == 0)
                {
                    // Throws when no page has been added yet.
                    throw new MethodNotImplementedException("Retrieving the SelectedPage before any pages are added is not allowed.");
                }
                else if (cPages == 1)
                {
                    return 1;
                }
                else
                {
                    return tabControl1.SelectedIndex + 1;
                }
            }
            set
            {
                int cPages = m_listSettingsPages.Count;

                if ((value < 1) || (value > cPages))
                {
                    throw new SettingsDialogOutOfRangeException(
                        String.Format("{0} is an out-of-range value for SelectedPage: [1..{1}]",
                        value, cPages));
                }
                
                // With a single page the value can only be 1 and there is no tab control to move,
                // so nothing changes.
                if( cPages > 1 )
                {
                    tabControl1.SelectedIndex = value - 1;
                }
            }
        }

        #endregion

        #region Dialog Box Events

        /// <summary>
        /// Enter in a text box clicks OK with the focus left where it is, as on Windows: Mono would first
        /// make OK the active control, and pages that take Enter in a text box (OnPreOK) look at the focus.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Descend through nested containers, such as a page inside a tab page inside the tab
            // control, to find the control that actually has focus.
            Control focused = ActiveControl;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
            {
                focused = ((ContainerControl)focused).ActiveControl;
            }
            // Only Enter in a text box is handled here. Every other key, and Enter anywhere else,
            // goes through the normal dialog handling.
            if (keyData == Keys.Enter && focused is TextBoxBase)
            {
                buttonOK.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void buttonRestoreDefaults_Click(object sender, EventArgs e)
        {
            InvokeDelegate(sender, e, OnRestoreDefaults);
        }

        /// <summary>
        /// Will not close the dialog if an exception is caught
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OnPreOK lets pages validate and veto through eargs.Commit. Only if Commit is true
            // does OnOK run and the dialog get DialogResult.OK. An exception from either event is
            // shown, and the dialog stays open with DialogResult.None.
            try
            {
                PreOkEventArgs eargs = new PreOkEventArgs();

                if (this.OnPreOK != null)
                {
                    OnPreOK(this, eargs);
                }
                if (eargs.Commit)
                {
                    if (this.OnOK != null)
                    {
                        OnOK(this, null);
                    }
                    // set here, not by the button, so that a page refusing the OK keeps the dialog open under Mono too
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // None keeps ShowDialog from returning.
                    this.DialogResult = DialogResult.None;
                }
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.DLG_ERROR_ON_OK, ex.ToString());
                this.DialogResult = DialogResult.None;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Failures are reported, but the Cancel button's own DialogResult.Cancel still closes
            // the dialog.
            CancelSettingsPages();
        }

        /// <summary>
        /// Lets a page close the dialog itself. The cancel handlers run first, as if Cancel had
        /// been pressed.
        /// </summary>
        private void SettingsDialog_OnDismiss(object sender, EventArgs e)
        {
            this.CancelSettingsPages();
            this.Close();
        }

        /// <summary>
        /// Doesn't write settings files
        /// </summary>
        private void CancelSettingsPages()
        {
            // A lost server connection during cancel is ignored silently. Any other exception is
            // shown to the user, and neither kind propagates out of this method.
            try
            {
                if (OnCancel != null)
                {
                    OnCancel(this, null);
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.DLG_ERROR_ON_CANCEL, ex.ToString());
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            InvokeDelegate(sender, e, OnHelp);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Calls only the handlers whose target object is the page on screen, so Help or Restore
        /// Defaults reaches that page alone even though every page subscribes to the same event.
        /// Handlers run through reflection, so an exception they throw arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private void InvokeDelegate(object sender, EventArgs e, EventHandler eHandler)
        {
            ISettingsPage ipageCurrent = (this.m_listSettingsPages.Count == 1) ? this.m_listSettingsPages[0].page : this.m_listSettingsPages[this.SelectedPage - 1].page;
            object[] eventArgs = new object[] { sender, e };
            System.Reflection.MethodInfo methodInfo;

            foreach (Delegate currentDelegate in eHandler.GetInvocationList())
            {
                if (ipageCurrent.Equals(currentDelegate.Target))
                {
                    methodInfo = currentDelegate.Method;
                    methodInfo.Invoke(currentDelegate.Target, eventArgs);
                }
            }
        }

        /// <summary>
        /// Shows/hides some buttons depending on context:  current state of the dialog and the event handlers bound to the
        /// Restore Defaults/Help buttons' events.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateVisibilityOfOptionalButtons();
        }

        /// <summary>
        /// Called after each page is added and on each tab change. It uses the first page when only
        /// one exists, otherwise the selected tab's page.
        /// </summary>
        private void UpdateVisibilityOfOptionalButtons()
        {
            ISettingsPage ipageCurrent = (this.m_listSettingsPages.Count == 1) ? this.m_listSettingsPages[0].page : this.m_listSettingsPages[this.SelectedPage - 1].page;
            ShowButtonIfControlHandlesEvent(this.buttonRestoreDefaults, ipageCurrent, this.OnRestoreDefaults);
            ShowButtonIfControlHandlesEvent(this.buttonHelp, ipageCurrent, this.OnHelp);
        }

        /// <summary>
        /// The button is visible only if some delegate in the event's invocation list belongs to
        /// the current page. A null event, or no match, hides it.
        /// </summary>
        private static void ShowButtonIfControlHandlesEvent(Button btn, ISettingsPage currentPage, EventHandler targetEvent)
        {
            bool bShow = false;

            if (targetEvent != null)
            {
                foreach (Delegate currentDelegate in targetEvent.GetInvocationList())
                {
                    if (currentPage.Equals(currentDelegate.Target))
                    {
                        bShow = true;
                    }
                }
            }

            btn.Visible = bShow;
        }

        #endregion
    }
}
