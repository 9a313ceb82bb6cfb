/*
 * Loads the content filtering pane from the admin SMTP configuration, refreshes its policy
 * exception grids and forwards task item clicks to page openers or to the shared save and revert
 * helpers. The constructor sizes the split layout according to the UI culture. Initialise binds
 * the pane to a single admin manager and loads the configuration. OnShow then fills the twelve
 * grids from the loaded lists. A config change while the pane is visible reloads at once. While
 * the pane is hidden, a change only sets m_bDirty, and the next OnShow does the reload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using PMAdminControls.Utils;

namespace PMAdminControls
{
	public partial class ContentFilteringPane : UserControl, IResultPane
	{
        #region Constructors (1) 

        public ContentFilteringPane()
        {
            // This runs before InitializeComponent so that the resources it loads use a UI culture
            // that matches the current culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
			float temp, scrolltemp;
			// LCID 1041 selects widthJa as the splitter fraction, and any other culture selects
			// width.
			if (Thread.CurrentThread.CurrentUICulture.LCID == 1041)
			{
				temp = PaneSize.widthJa;
				scrolltemp = PaneSize.scrollWidthJa;
			}
			else
			{
				temp = PaneSize.width;	
				scrolltemp = PaneSize.scrollWidth;
			}
			// The splitter distance is a fraction of the total width. For example, a width of 800
			// and a fraction of 0.25 give 200, and the int cast truncates any remainder.
			splitContainer1.SplitterDistance = (int)(splitContainer1.Width * temp);
			// This is computed after the splitter moves, so Panel1's size already reflects the new
			// distance. Both dimensions are scaled by the same scroll fraction.
			policyLayoutContainer4.AutoScrollMinSize = new Size((int)(splitContainer1.Panel1.Width * scrolltemp), (int)(splitContainer1.Panel1.Height * scrolltemp));
        }

        
        #endregion Constructors 

        #region Methods 

        #region UI event handlers

        private void taskItemChangeContentFilterSettings_Click(object sender, EventArgs e)
        {
            PageManager.ShowContentFilteringSettings(m_iAdminManager.GetAdminConfigProvider());
        }

        private void taskItem3_Click(object sender, EventArgs e)
        {
            PageManager.ShowCustomUsersAndGroupsPage(m_iAdminManager);
        }

        private void taskItem5_Click(object sender, EventArgs e)
        { 
            PageManager.ShowDirectoryServerPage(m_iAdminManager);
        }

        private void taskItem7_Click(object sender, EventArgs e)
        {
            PageManager.ShowAdministratorAlertsAddressesPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void taskItem8_Click(object sender, EventArgs e)
        {
            PageManager.ShowAlertMessageTemplates(m_iAdminManager.GetAdminConfigProvider());
        }

        private void taskItem10_Click(object sender, EventArgs e)
        {
            PageManager.ShowSubjectTagsAndXHeadersPage(m_iAdminManager);
        }

        private void taskItem1_Click(object sender, EventArgs e)
        {
			Utils.Config.RevertChanges(this, m_iAdminManager);
        }

        private void taskItem2_Click(object sender, EventArgs e)
        {
            Utils.Config.SaveChanges(this, m_iAdminManager);
        }

        private void taskItem4_Click(object sender, EventArgs e)
        {
            m_iAdminManager.ShowContextHelp();
        }

        #endregion UI event handlers

        #region IResultPane implementation
 
        /// <summary>
        /// This may run only once: a null manager or a second call throws PMACGenericException.
        /// Only the configuration is loaded here, and the grids are filled later by OnShow.
        /// </summary>
        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            if (iAdminManager == null)
            {
                throw new Utils.PMACGenericException("Passed AdminMgr is null!!");
            }

            if (m_iAdminManager != null)
            {
                throw new Utils.PMACGenericException("m_iAdminMgr not null! Probably second entry, not permitted!");
            }
            m_iAdminManager = iAdminManager;
            m_iAdminManager.OnConfigChanged += new EventHandler(m_iAdminManager_OnConfigChanged);
            m_iacp = null;
            LoadAll();
        }

        /// <summary>
        /// While the pane is hidden, the reload is deferred by setting m_bDirty. OnShow then
        /// reloads once, however many changes arrived.
        /// </summary>
        void m_iAdminManager_OnConfigChanged(object sender, EventArgs e)
        {
            if (!m_bVisible)
            {
                m_bDirty = true;
                return;
            }
            LoadAll();
            LoadPolicyExceptionRows();
        }

        void IResultPane.OnHide()
        {
            Utils.CheckConfigChange.SaveConfig(m_iAdminManager);
            // From here on, config changes only mark the pane dirty.
            m_bVisible = false;
        }

        void IResultPane.OnShow()
        {
            m_bVisible = true;
            if (m_bDirty)
            {
                LoadAll();
            }
            // The grid rows are reloaded on every show, whether or not a full reload happened.
            LoadPolicyExceptionRows();
        }
		#endregion IResultPane implementation

        /// <summary>
        /// Each grid is filled from its matching list through ConvertPRCList2ISCArray. There are
        /// four filters (suspicious attachment, restricted attachment, blocked phrase, offensive
        /// language) for each of inbound, outbound and internal mail.
        /// </summary>
        private void LoadPolicyExceptionRows()
        {
            InbOnSuspAtt.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstInbOnSuspAtt));
            InbOnRestrictedAtt.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstInbOnRestrictedAtt));
            InbOnBlkdPhrase.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstInbOnBlockedPhrase));
            InbOnOffensiveLang.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstInbOnOffensiveLang));

            OutbOnSuspAtt.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstOutbOnSuspAtt));
            OutbOnRestrictedAtt.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstOutbOnRestrictedAtt));
            OutbOnBlkdPhrase.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstOutbOnBlockedPhrase));
            OutbOnOffensiveLang.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstOutbOnOffensiveLang));

            IntlOnSuspAtt.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstIntlOnSuspAtt));
            IntlOnRestrictedAtt.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstIntlOnRestrictedAtt));
            IntlOnBlkdPhrase.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstIntlOnBlockedPhrase));
            IntlOnOffensiveLang.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstIntlOnOffensiveLang));
        }

        private void LoadAll()
        {
            // The default SMTP config is captured before the back-end config is loaded.
            m_DefaultSmtpCfg = m_iAdminManager.GetAdminConfigProvider().DefaultConfig.SmtpConfig;
            // m_iacp stays null while LoadData runs and is set again in finally, even when
            // LoadData throws. In that case the exception still propagates and m_bDirty is left
            // unchanged.
            m_iacp = null;
            try
            {
                LoadData(m_iAdminManager.GetAdminConfigProvider().BackEndConfig.SmtpConfig);
            }
            finally
            {
                m_iacp = m_iAdminManager.GetAdminConfigProvider();
            }
            // This is cleared only after a load that did not throw, so a failed load keeps a
            // pending reload for the next show.
            m_bDirty = false;
            this.Invalidate();
        }


        #endregion Methods 
    }
}
