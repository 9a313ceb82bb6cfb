/*
 * Result pane, visible to COM, with links to the directory server, custom users and groups, and
 * quarantine source pages, plus task items for save, revert and help. The host must call
 * IResultPane.Initialise before the links are used, since their handlers read the manager and
 * provider stored there. Leaving the pane saves the configuration. Background painting is
 * suppressed, and OnPaint draws a cached bitmap sized to the client area.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using PMSnapinLib;

namespace PMAdminControls
{
    [ComVisible(true), Guid("82FC7010-7A5F-4214-B192-35723511406C"), ClassInterface(ClassInterfaceType.None)]
    public partial class UsersAndGroupsTocPane : UserControl, IResultPane
    {
        /// <summary>
        /// Fetched in Initialise; only the quarantine link uses it.
        /// </summary>
        private IAdminConfigProvider iAdminConfigProvider;
        private IAdminManager m_iAdminManager;
        /// <summary>
        /// Created lazily in OnPaint at client size, and dropped in OnSizeChanged so the next paint
        /// recreates it at the new size.
        /// </summary>
        private Bitmap _backBuffer;

        public UsersAndGroupsTocPane()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            PMAdminControls.Utils.Manipulations.SetFontSize(this);

            InitializeComponent();
            // The splitter sits at a fraction of the container width: width 800 with a factor of
            // 0.7 gives 560. Both scroll minimums use scrollWidth.
            this.splitContainer1.SplitterDistance = (int)(this.splitContainer1.Width * PMAdminControls.Utils.PaneSize.width);
            this.splitContainer1.Panel1.AutoScrollMinSize = new System.Drawing.Size((int)((double)splitContainer1.Panel1.Width * PMAdminControls.Utils.PaneSize.scrollWidth), (int)((double)splitContainer1.Panel1.Height * PMAdminControls.Utils.PaneSize.scrollWidth));
            this.SetStyle(
            ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.DoubleBuffer |
            ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void tocPanelItem1_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowDirectoryServerPage(m_iAdminManager);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A zero-sized client area would make the Bitmap constructor throw, so only the base
            // paint runs.
            if (this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
            {
                base.OnPaint(e);
                return;
            }
            if (_backBuffer == null)
            {
                _backBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            }

            using (Graphics g = Graphics.FromImage(_backBuffer))
            {
            }

            // draw cached backbuffer to screen 
            e.Graphics.DrawImageUnscaled(_backBuffer, 0, 0);
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // do nothing here - all painting done in OnPaint() using the double buffer pattern
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (_backBuffer != null)
            {
                _backBuffer.Dispose();
                _backBuffer = null;
            }
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Exceptions from opening the page are logged here, not left to escape the click event.
        /// </summary>
        private void tocPanelItem3_OnTOCClicked(object sender, EventArgs e)
        {
            try
            {
                PageManager.ShowCustomUsersAndGroupsPage(m_iAdminManager);
            }
            catch (Exception exc)
            {
                Evtenia.Utils.Trace.LogErr(exc);
            }
        }

        private void tocPanelItem4_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowQuarantineMessageSourcePage(iAdminConfigProvider);
        }

        #region IResultPane Members
        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            this.m_iAdminManager = iAdminManager;
            this.iAdminConfigProvider = iAdminManager.GetAdminConfigProvider();
            // The quarantine link is shown only when the server reports spam capability.
            if (iAdminManager.ServerHasSpamCapability())
            {
                tocPanelItem4.Visible = true;
            }
            else
            {
                tocPanelItem4.Visible = false;
            }
        }

        /// <summary>
        /// Leaving the pane hands the admin manager to CheckConfigChange.SaveConfig.
        /// </summary>
        void IResultPane.OnHide()
        {
            Utils.CheckConfigChange.SaveConfig(m_iAdminManager);
        }
        
        void IResultPane.OnShow()
        {
        }
        #endregion

        private void taskItemSave_Click(object sender, EventArgs e)
        {
            PMAdminControls.Utils.Config.SaveChanges(this, this.m_iAdminManager);
        }

        private void taskItemRevert_Click(object sender, EventArgs e)
        {
            PMAdminControls.Utils.Config.RevertChanges(this, this.m_iAdminManager);
        }

        private void taskItemGetHelp_Click(object sender, EventArgs e)
        {
            m_iAdminManager.ShowContextHelp();
        }

        /// <summary>
        /// Stretches each task item to the expando's display width minus its left offset and a
        /// 12-pixel margin: width 200 with left 10 gives 178.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            taskItemSave.Width = expando2.DisplayRectangle.Width - taskItemSave.Bounds.Left - 12;
            taskItemRevert.Width = expando2.DisplayRectangle.Width - taskItemRevert.Bounds.Left - 12;
        }
    }
}
