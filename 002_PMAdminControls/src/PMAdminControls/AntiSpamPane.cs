/*
 * Shows and edits the inbound anti-spam policy in the back-end SMTP configuration of an admin
 * manager, in two sections: one for spam and one for suspected spam. Initialise stores the
 * manager, subscribes to its config-changed event and calls LoadAll. LoadAll reads both action
 * arrays into m_lstInbOnSpam and m_lstInbOnSuspSpam and fills each section's title row and
 * exception rows, and LoadPolicyExceptionRows then puts those rows into the controls. Entry 0 of
 * each list belongs to the section's title row, and every later entry belongs to an exception row
 * that it points back to through cRow. Edits made in the sections, in the enabled indicator and in
 * the dialogs are written straight into the back-end config through m_iacp. A config change that
 * arrives while the pane is hidden only sets m_bDirty, and the reload then happens on the next
 * OnShow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Specialized;

using Evtenia;
using Evtenia.Utils;

using PMSnapinLib;
using PMAdminControls.Utils;
using PMAdminControls.CustomControls;
using PMAdminControls.Properties;

namespace PMAdminControls
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("75F54A02-18BF-4FED-98A2-573BF04243BE")]
    public partial class AntiSpamPane : System.Windows.Forms.UserControl, IResultPane
    {
        /// <summary>
        /// Set once by Initialise and never replaced. It supplies the config provider, the
        /// config-changed event and context help.
        /// </summary>
        private IAdminManager m_iAdminManager;
        /// <summary>
        /// SMTP settings of the provider's DefaultConfig, refreshed on every LoadAll. Here they are
        /// read only to get the default first action for the replacement-text dialogs.
        /// </summary>
        private autoconfigLib.ISMTPConfig m_DefaultSmtpCfg;
        /// <summary>
        /// Provider whose BackEndConfig the edit handlers write into. It is held at null while
        /// LoadAll runs LoadData, and the title-row handlers test it so that they do nothing during
        /// a load.
        /// </summary>
        private IAdminConfigProvider m_iacp;
        /// <summary>
        /// True between OnShow and OnHide. It decides whether a config change reloads at once or is
        /// deferred through m_bDirty.
        /// </summary>
        private bool m_bVisible;
        /// <summary>
        /// Set when the config changes while the pane is hidden, and cleared by a LoadAll that
        /// completes normally.
        /// </summary>
        private bool m_bDirty;
        /// <summary>
        /// Entry 0 holds the title-row action for spam, and entries 1 and up hold one exception
        /// each. These entries are rebuilt on every load and written back whole as OnSpamArray.
        /// </summary>
        private List<PolicyRowContents> m_lstInbOnSpam;
        /// <summary>
        /// Same layout as m_lstInbOnSpam, but for the suspected-spam section and
        /// OnSuspectedSpamArray.
        /// </summary>
        private List<PolicyRowContents> m_lstInbOnSuspSpam;


        #region [constructor]

        /// <summary>
        /// Used by COM hosts, which call IResultPane.Initialise before the pane does any work.
        /// </summary>
        public AntiSpamPane()
        {
            // The UI culture is set before InitializeComponent so that the
            // ComponentResourceManager used there loads its resources for the thread's current
            // culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            // The splitter is placed at a fixed fraction of the control's width, and the cast
            // truncates: a width of 801 with a factor of 0.75 gives 600.
            splitContainer1.SplitterDistance = (int)(splitContainer1.Width * PaneSize.width);
            // Both scroll dimensions use the same scrollWidth factor, taken of the left panel's
            // width and height.
            policyLayoutContainer4.AutoScrollMinSize = new Size((int)(splitContainer1.Panel1.Width * PaneSize.scrollWidth), (int)(splitContainer1.Panel1.Height * PaneSize.scrollWidth));
        }

        #endregion

        #region Methods that tie into events of XPExplorerBar.TaskPane, which uses TaskItem objects
        private void taskItem3_Click(object sender, EventArgs e)
        {
            // Gets a fresh provider from the manager, whereas the block-list and quarantine
            // handlers pass the m_iacp cached by LoadAll.
            PageManager.ShowAntiSpamSettingsPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void taskItem5_Click(object sender, EventArgs e)
        {
            PageManager.ShowCustomUsersAndGroupsPage(m_iAdminManager);
        }

        private void taskItem6_Click(object sender, EventArgs e)
        {
            PageManager.ShowDirectoryServerPage(m_iAdminManager);
        }

        private void taskItem9_Click(object sender, EventArgs e)
        {
            PageManager.ShowBlockListPage(m_iacp);
        }

        private void taskItem11_Click(object sender, EventArgs e)
        {
            PageManager.ShowAllowedSendersPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void taskItem7_Click(object sender, EventArgs e)
        {
            PageManager.ShowSubjectTagsAndXHeadersPage(m_iAdminManager);
        }

        private void taskItem12_Click(object sender, EventArgs e)
        {
            PageManager.ShowQuarantineMessageSourcePage(m_iacp);
        }

        private void taskItem1_Click(object sender, EventArgs e)
        {
            // The pane passes itself along with the manager, so the shared helper can act on this
            // pane as well as on the configuration.
            PMAdminControls.Utils.Config.RevertChanges(this, m_iAdminManager);
        }

        private void taskItem2_Click(object sender, EventArgs e)
        {
            PMAdminControls.Utils.Config.SaveChanges(this, m_iAdminManager);
        }

        private void taskItem4_Click(object sender, EventArgs e)
        {
            // The Help task item is wired to this handler in the designer, even though its name
            // does not match.
            m_iAdminManager.ShowContextHelp();
        }
        #endregion

        #region Implementation of methods that implement IResultPane

        /// <summary>
        /// May run only once per pane. A null manager throws, and so does a second call, which
        /// guards against subscribing to OnConfigChanged twice.
        /// </summary>
        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            if (iAdminManager == null)
            {
                throw new PMACGenericException("Passed AdminMgr is null!!");
            }
            if (m_iAdminManager != null)
            {
                throw new PMACGenericException("m_iAdminMgr not null! Probably second entry, not permitted!");
            }

            m_iAdminManager = iAdminManager;
            // Subscribing before the first load means a change raised during LoadAll is also seen.
            // Because m_bVisible is still false at that point, such a change only marks the pane
            // dirty.
            m_iAdminManager.OnConfigChanged += new EventHandler(m_iAdminManager_OnConfigChanged);

            m_iacp = null;
            // Rows are not added to the sections here; the first OnShow does that through
            // LoadPolicyExceptionRows.
            LoadAll();
        }

        void IResultPane.OnHide()
        {
            // Called before the visibility flag is cleared, while the pane still counts as
            // visible.
            CheckConfigChange.SaveConfig(m_iAdminManager);
            m_bVisible = false;
        }

        void IResultPane.OnShow()
        {
            m_bVisible = true;
            // Reloads from the back end only if a change was missed while hidden. Otherwise the
            // lists from the last load are kept.
            if (m_bDirty)
            {
                LoadAll();
            }
            // Runs on every show, even without a reload, so the rows built by LoadData reach the
            // sections.
            LoadPolicyExceptionRows();
        }

        #endregion

        #region Other methods
    
        /// <summary>
        /// Turns each list into the array form that AddInitRows takes. It must follow a LoadAll,
        /// because LoadData only builds the rows and clears the old ones.
        /// </summary>
        private void LoadPolicyExceptionRows()
        {
            InboundMsgsOnSpam.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstInbOnSpam));
            InboundMsgsOnSuspSpam.AddInitRows(PolicyRowContents.ConvertPRCList2ISCArray(m_lstInbOnSuspSpam));
        }

        #endregion

        #region Callback functions of Events

        private void m_iAdminManager_OnConfigChanged(object sender, EventArgs e)
        {
            // While hidden, only the flag is set, so a series of changes costs one reload at the
            // next OnShow.
            if (!m_bVisible)
            {
                m_bDirty = true;
                return;
            }
            LoadAll();
            LoadPolicyExceptionRows();
        }

        #endregion

        #region LoadData
        /// <summary>
        /// Reloads everything from the provider: it refreshes the default config, rebuilds both
        /// lists and rows, and restores m_iacp.
        /// </summary>
        private void LoadAll()
        {
            m_DefaultSmtpCfg = m_iAdminManager.GetAdminConfigProvider().DefaultConfig.SmtpConfig;

            // Keeps m_iacp null while LoadData sets the controls, so any title-row events raised
            // then do not write into the config.
            m_iacp = null;
            try
            {
                LoadData(m_iAdminManager.GetAdminConfigProvider().BackEndConfig.SmtpConfig);
            }
            finally
            {
                // The finally block restores the provider even if LoadData throws something other
                // than PMACGenericException. That exception still leaves the pane, and then
                // m_bDirty and Invalidate are skipped.
                m_iacp = m_iAdminManager.GetAdminConfigProvider();
            }

            m_bDirty = false;
            this.Invalidate();
        }
        /// <summary>
        /// Reads smtpcfg and fills both sections. The steps depend on ExtractASPolicyActionArrays
        /// running first, because every later step indexes entry 0 of each list.
        /// </summary>
        void LoadData(autoconfigLib.ISMTPConfig smtpcfg)
        {
            try
            {
                // Both lists are replaced here. The old PolicyRowContents and their rows are
                // dropped and not reused.
                ExtractASPolicyActionArrays(smtpcfg);

                StringCollection ComboStringValuesOnSpam = ComboStringValuesOnSpamF();
                int[] ComboMappedValuesOnSpam = ComboMappedValuesOnSpamF();
                StringCollection ComboStringValuesOnSuspectedSpam = ComboStringValuesOnSuspectedSpamF();
                int[] ComboMappedValuesOnSuspectedSpam = ComboMappedValuesOnSuspectedSpamF();
                StringCollection ComboStringValuesActionsWithProperties = ComboStringValuesActionsWithPropertiesF();
                StringCollection ComboStringValuesActionsWithoutAlerts = ComboStringValuesActionsWithoutAlertsF();

                //fill controls with already saved values
                InboundMsgsOnSpam.TitleRowActions.Clear();
                InboundMsgsOnSpam.TitleRowActions = ComboStringValuesOnSpam;
                InboundMsgsOnSpam.TitleRowActionsWithProperties = ComboStringValuesActionsWithProperties;
                InboundMsgsOnSpam.TitleRowActionsWithAlerts = ComboStringValuesActionsWithoutAlerts;
                InboundMsgsOnSpam.TitleRowActionsMappedValues = ComboMappedValuesOnSpam;

                InboundMsgsOnSuspSpam.TitleRowActions.Clear();
                InboundMsgsOnSuspSpam.TitleRowActions = ComboStringValuesOnSuspectedSpam;
                InboundMsgsOnSuspSpam.TitleRowActionsWithProperties = ComboStringValuesActionsWithProperties;
                InboundMsgsOnSuspSpam.TitleRowActionsWithAlerts = ComboStringValuesActionsWithoutAlerts;
                InboundMsgsOnSuspSpam.TitleRowActionsMappedValues = ComboMappedValuesOnSuspectedSpam;

                // The stored ActionType becomes the selected mapped value, so it is matched
                // against the ComboMapped*F arrays and not against combo indices.
                InboundMsgsOnSpam.TitleRowActionSelectedMappedValue = ((autoconfigLib.IAction)m_lstInbOnSpam[0].Action).ActionType;
                InboundMsgsOnSuspSpam.TitleRowActionSelectedMappedValue = ((autoconfigLib.IAction)m_lstInbOnSuspSpam[0].Action).ActionType;

                ((PolicyRowContents)m_lstInbOnSpam[0]).cRow = InboundMsgsOnSpam;
                // Clears the rows left from the previous load before new ones are built. The new
                // rows are added to the section later, by LoadPolicyExceptionRows.
                InboundMsgsOnSpam.ClearAllRows();
                // A list with only entry 0 has no exceptions, so the section keeps just its title
                // row. With three entries, the title row takes entry 0 and entries 1 and 2 become
                // two exception rows.
                if (m_lstInbOnSpam.Count > 1)
                {
                    for (int i = 1; i < m_lstInbOnSpam.Count; i++)
                    {
                        PolicyRuleExceptionRow newRow = PolicyRuleExceptionRow.DefaultRowFactory();
                        newRow.RowActions = ComboStringValuesOnSpam;
                        newRow.RowActionsWithProperties = ComboStringValuesActionsWithProperties;
                        newRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithoutAlerts;
                        newRow.RowActionsMappedValues = ComboMappedValuesOnSpam;
                        // The row title is the entry's user or group ID text, as given by
                        // GetConcatUserID.
                        newRow.RowTitle = ((PolicyRowContents)m_lstInbOnSpam[i]).GetConcatUserID();
                        newRow.RowActionSelectedMappedValue = ((autoconfigLib.IAction)m_lstInbOnSpam[i].Action).ActionType;
                        // Every row is wired to the spam handlers, which find the row's entry by
                        // reference through cRow.
                        newRow.OnRowTitleClicked += new EventHandler(InboundMsgsOnSpam_OnPolicyRowTitleClicked);
                        newRow.OnRowActionSelectionChanged += new EventHandler(InboundMsgsOnSpam_OnPolicyRowActionSelectionChanged);
                        newRow.OnRowAlertButtonClicked += new EventHandler(InboundMsgsOnSpam_OnPolicyRowAlertButtonClicked);
                        newRow.OnRowActionPropertyClicked += new EventHandler(InboundMsgsOnSpam_OnPolicyRowActionPropertyClicked);

                        ((PolicyRowContents)m_lstInbOnSpam[i]).cRow = newRow;
                    }
                }


                ((PolicyRowContents)m_lstInbOnSuspSpam[0]).cRow = InboundMsgsOnSuspSpam;
                // Same steps as the spam block above, using the suspected-spam lists and handlers.
                InboundMsgsOnSuspSpam.ClearAllRows();
                if (m_lstInbOnSuspSpam.Count > 1)
                {
                    for (int i = 1; i < m_lstInbOnSuspSpam.Count; i++)
                    {
                        PolicyRuleExceptionRow newRow = PolicyRuleExceptionRow.DefaultRowFactory();
                        newRow.RowActions = ComboStringValuesOnSuspectedSpam;
                        newRow.RowActionsWithProperties = ComboStringValuesActionsWithProperties;
                        newRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithoutAlerts;
                        newRow.RowActionsMappedValues = ComboMappedValuesOnSuspectedSpam;
                        newRow.RowTitle = ((PolicyRowContents)m_lstInbOnSuspSpam[i]).GetConcatUserID();
                        newRow.RowActionSelectedMappedValue = ((autoconfigLib.IAction)m_lstInbOnSuspSpam[i].Action).ActionType;
                        newRow.OnRowTitleClicked += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowTitleClicked);
                        newRow.OnRowActionSelectionChanged += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowActionSelectionChanged);
                        newRow.OnRowAlertButtonClicked += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowAlertButtonClicked);
                        newRow.OnRowActionPropertyClicked += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowActionPropertyClicked);

                        ((PolicyRowContents)m_lstInbOnSuspSpam[i]).cRow = newRow;
                    }
                }

                // The same Enabled flag drives both the coloured panel and the clickable
                // indicator, so the two start out in agreement.
                panel1.Status = ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)smtpcfg.InboundPolicies).AntiSpamPolicy).Enabled;
                InboundMsgsEnabledIndicator.Status = ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)smtpcfg.InboundPolicies).AntiSpamPolicy).Enabled;
            } //try
            catch (PMACGenericException e)
            {
                // This pane's only direct child is splitContainer1 (see the designer file).
                // Disabling it disables every control inside, so a failed load leaves the pane
                // read-only.
                foreach (Control c in this.Controls)
                {
                    c.Enabled = false;
                }

                Trace.LogErr(e);
            }
        }

        private static StringCollection ComboStringValuesOnSpamF()
        {
            // Five entries whose order must match the five numbers in ComboMappedValuesOnSpamF.
            return new StringCollection() {Resources.SVX_ACTION_NO_ACTION,
                Resources.SVX_ACTION_DELIVER_MSG,
                Resources.SVX_ACTION_DELETE_MSG,
                Resources.SVX_ACTION_QUAR_MSG,
                Resources.SVX_ACTION_QUAR_MSG_AND_DELIVER  };
        }

        private static int[] ComboMappedValuesOnSpamF()
        {
            // The mapped values are paired by position with ComboStringValuesOnSpamF. Stored
            // ActionType values are compared against these numbers.
            int[] valueArray = new int[] { 0, 6, 5, 3, 1 };
            return valueArray;

        }

        private static StringCollection ComboStringValuesOnSuspectedSpamF()
        {
            return new StringCollection() {Resources.SVX_ACTION_NO_ACTION, 
                Resources.SVX_ACTION_DELIVER_MSG,
                Resources.SVX_ACTION_DELETE_MSG,
                Resources.SVX_ACTION_QUAR_MSG,
                Resources.SVX_ACTION_QUAR_MSG_AND_DELIVER  };
        }

        private static int[] ComboMappedValuesOnSuspectedSpamF()
        {
            // Same numbers, in the same order, as ComboMappedValuesOnSpamF. The suspected-spam
            // add-row handler relies on this when it uses the spam lists.
            int[] valueArray = new int[] { 0, 6, 5, 3, 1 };

            return valueArray;

        }

        private static StringCollection ComboStringValuesActionsWithoutAlertsF()
        {

            return new StringCollection() {Resources.SVX_ACTION_NO_ACTION,
                Resources.SVX_ACTION_DELIVER_MSG,
                Resources.SVX_ACTION_DELETE_MSG,
                Resources.SVX_ACTION_QUAR_MSG,
                Resources.SVX_ACTION_QUAR_MSG_AND_DELIVER };
        }

        private static StringCollection ComboStringValuesActionsWithPropertiesF()
        {
            // A single entry, used as the set of actions that offer a property link.
            return new StringCollection() { Resources.SVX_ACTION_REPLACE_WITH_TXT  };
        }

        /// <summary>
        /// Both lists are filled with the same SVX_POLICY_CHECK_MIN check type, one from
        /// OnSpamArray and one from OnSuspectedSpamArray. Each array is cast to object[], so it
        /// must be a COM array of objects.
        /// </summary>
        private void ExtractASPolicyActionArrays(autoconfigLib.ISMTPConfig smtpcfg)
        {
            m_lstInbOnSpam = new List<PolicyRowContents>();
            m_lstInbOnSuspSpam = new List<PolicyRowContents>();

             PolicyRowContents.ExtractActionArray(autoconfigLib.SVX_POLICY_CHECK.SVX_POLICY_CHECK_MIN, m_iAdminManager,
                (object[])((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)smtpcfg.InboundPolicies).AntiSpamPolicy).OnSpamArray, m_lstInbOnSpam);

             PolicyRowContents.ExtractActionArray(autoconfigLib.SVX_POLICY_CHECK.SVX_POLICY_CHECK_MIN, m_iAdminManager,
                (object[])((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)smtpcfg.InboundPolicies).AntiSpamPolicy).OnSuspectedSpamArray, m_lstInbOnSuspSpam);
        }
        #endregion


        #region Callback functions for InboundMsgsEnabledIndicator

        /// <summary>
        /// Reads the indicator's Status as it is when Click is handled, copies it to the panel and
        /// writes it as the back-end Enabled flag. The list entries are not touched.
        /// </summary>
        private void InboundMsgsEnabledIndicator_LinkClicked(object sender, EventArgs e)
        {
            panel1.Status = InboundMsgsEnabledIndicator.Status;
            ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_iacp.BackEndConfig.SmtpConfig.InboundPolicies).AntiSpamPolicy).Enabled = InboundMsgsEnabledIndicator.Status;
        }

        #endregion

        #region Callback functions for handling InboundMsgsOnSpam
        /// <summary>
        /// Adds an exception row to the spam section. The new entry starts with the title row's
        /// action type, replacement text and alert.
        /// </summary>
        private void InboundMsgsOnSpam_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow newRow = PolicyRuleExceptionRow.DefaultRowFactory();
            // New logic, create it first, then populate newrow
            PolicyRowContents newPRC = new PolicyRowContents((autoconfigLib.SVX_POLICY_CHECK)(autoconfigLib.SVX_POLICY_CHECK.SVX_POLICY_CHECK_MIN), m_iAdminManager);


            newRow.RowActions = ComboStringValuesOnSpamF();
            newRow.RowActionsWithProperties = ComboStringValuesActionsWithPropertiesF();
            newRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithoutAlertsF();
            newRow.RowActionsMappedValues = ComboMappedValuesOnSpamF();
            newRow.OnRowTitleClicked += new EventHandler(InboundMsgsOnSpam_OnPolicyRowTitleClicked);
            newRow.OnRowActionSelectionChanged += new EventHandler(InboundMsgsOnSpam_OnPolicyRowActionSelectionChanged);
            newRow.OnRowAlertButtonClicked += new EventHandler(InboundMsgsOnSpam_OnPolicyRowAlertButtonClicked);
            newRow.OnRowActionPropertyClicked += new EventHandler(InboundMsgsOnSpam_OnPolicyRowActionPropertyClicked);

            // The new row shows the same selection as the title row, matching the ActionType
            // copied into the entry just below.
            newRow.RowActionSelectedMappedValue = InboundMsgsOnSpam.TitleRowActionSelectedMappedValue;

            ((autoconfigLib.IAction)newPRC.Action).ActionType = ((autoconfigLib.IAction)m_lstInbOnSpam[0].Action).ActionType;
            ((autoconfigLib.IAction)newPRC.Action).ReplacementText = ((autoconfigLib.IAction)m_lstInbOnSpam[0].Action).ReplacementText;
            ((autoconfigLib.IAction)newPRC.Action).Alert = ((autoconfigLib.IAction)m_lstInbOnSpam[0].Action).Alert; //shallow copy

            //Set back reference
            ((PolicyRowContents)newPRC).cRow = newRow;

            // The row is appended to the control and the entry to the list at the same time, which
            // keeps row order and list order aligned for RefillPolicyRowContentsList.
            InboundMsgsOnSpam.AddRow(newRow);
            // Once appended, the whole array is written back, not just the new entry, so
            // OnSpamArray again matches the list entry for entry.
            m_lstInbOnSpam.Add(newPRC);

            //Update active SMTPCfg
            ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_iacp.BackEndConfig.SmtpConfig.InboundPolicies).AntiSpamPolicy).OnSpamArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnSpam);
        }

        /// <summary>
        /// Rebuilds the list from the section's current rows and then replaces OnSpamArray. Unlike
        /// the title-row handlers, it does not test m_iacp for null.
        /// </summary>
        private void InboundMsgsOnSpam_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstInbOnSpam, InboundMsgsOnSpam.Rows);
            //Update active SMTPCfg
            ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_iacp.BackEndConfig.SmtpConfig.InboundPolicies).AntiSpamPolicy).OnSpamArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnSpam);
        }
        /// <summary>
        /// Only entry 0 changes here; the exception rows keep their own action types.
        /// </summary>
        private void InboundMsgsOnSpam_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            // Update first row config
            ((autoconfigLib.IAction)m_lstInbOnSpam[0].Action).ActionType = InboundMsgsOnSpam.TitleRowActionSelectedMappedValue;
        }

        private void InboundMsgsOnSpam_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            // Opens the alert dialog for the title-row action, passing the cached provider.
            PolicyRowContents.FireAlertCfgDialog((autoconfigLib.Action)m_lstInbOnSpam[0].Action, m_iacp, false);
        }
        private void InboundMsgsOnSpam_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            // The default action is entry 0 of the default config's OnSpamArray, so that array
            // must not be empty. It is handed to the dialog together with the title row's current
            // action.
            autoconfigLib.Action DefaultAction = (autoconfigLib.Action)((object[])((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_DefaultSmtpCfg.InboundPolicies).AntiSpamPolicy).OnSpamArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog((autoconfigLib.Action)m_lstInbOnSpam[0].Action, DefaultAction);
        }

        private void InboundMsgsOnSpam_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            // The shared helper gets the changed row as sender and the spam list, from which it
            // looks up the row's entry.
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstInbOnSpam);
        }

        private void InboundMsgsOnSpam_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            // Opens the users-and-groups dialog for the row that raised the event, working on the
            // spam list.
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstInbOnSpam, m_iAdminManager);
        }

        private void InboundMsgsOnSpam_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Matches the entry by reference through cRow. Entry 0 points at the section control and
        /// not at a row, so it never matches.
        /// </summary>
        private void InboundMsgsOnSpam_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            //Search for sender and get contents
            foreach (PolicyRowContents pc in m_lstInbOnSpam)
            {
                if ((object)((PolicyRowContents)pc).cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog((autoconfigLib.Action)pc.Action, m_iacp, false);
                }
            }
        }
        #endregion

        #region Callback functions for handling InboundMsgsOnSuspSpam
        /// <summary>
        /// Same as InboundMsgsOnSpam_OnAddRow, except that it reads entry 0 of the suspected-spam
        /// list and writes OnSuspectedSpamArray.
        /// </summary>
        private void InboundMsgsOnSuspSpam_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow newRow = PolicyRuleExceptionRow.DefaultRowFactory();
            // New logic, create it first, then populate newrow
            PolicyRowContents newPRC = new PolicyRowContents((autoconfigLib.SVX_POLICY_CHECK)(autoconfigLib.SVX_POLICY_CHECK.SVX_POLICY_CHECK_MIN), m_iAdminManager);

            newRow.RowActions = ComboStringValuesOnSpamF(); //Note not an error: Lists are the same
            newRow.RowActionsWithProperties = ComboStringValuesActionsWithPropertiesF();
            newRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithoutAlertsF();
            // The spam mapped values are used here too, and they hold the same numbers as the
            // suspected-spam values.
            newRow.RowActionsMappedValues = ComboMappedValuesOnSpamF();
            newRow.OnRowTitleClicked += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowTitleClicked);
            newRow.OnRowActionSelectionChanged += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowActionSelectionChanged);
            newRow.OnRowAlertButtonClicked += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowAlertButtonClicked);
            newRow.OnRowActionPropertyClicked += new EventHandler(InboundMsgsOnSuspSpam_OnPolicyRowActionPropertyClicked);

            newRow.RowActionSelectedMappedValue = InboundMsgsOnSuspSpam.TitleRowActionSelectedMappedValue;

            ((autoconfigLib.IAction)newPRC.Action).ActionType = ((autoconfigLib.IAction)m_lstInbOnSuspSpam[0].Action).ActionType;
            ((autoconfigLib.IAction)newPRC.Action).ReplacementText = ((autoconfigLib.IAction)m_lstInbOnSuspSpam[0].Action).ReplacementText;
            ((autoconfigLib.IAction)newPRC.Action).Alert = ((autoconfigLib.IAction)m_lstInbOnSuspSpam[0].Action).Alert; //shallow copy

            //Set back reference
            ((PolicyRowContents)newPRC).cRow = newRow;

            InboundMsgsOnSuspSpam.AddRow(newRow);
            m_lstInbOnSuspSpam.Add(newPRC);

            //Update active SMTPCfg
            ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_iacp.BackEndConfig.SmtpConfig.InboundPolicies).AntiSpamPolicy).OnSuspectedSpamArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnSuspSpam);
        }

        /// <summary>
        /// Rebuilds the suspected-spam list from its section's rows and then replaces
        /// OnSuspectedSpamArray.
        /// </summary>
        private void InboundMsgsOnSuspSpam_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstInbOnSuspSpam, InboundMsgsOnSuspSpam.Rows);
            //Update active SMTPCfg
            ((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_iacp.BackEndConfig.SmtpConfig.InboundPolicies).AntiSpamPolicy).OnSuspectedSpamArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnSuspSpam);
        }
        /// <summary>
        /// Like the spam version, this returns during a load and otherwise changes only entry 0's
        /// ActionType.
        /// </summary>
        private void InboundMsgsOnSuspSpam_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            ((autoconfigLib.IAction)m_lstInbOnSuspSpam[0].Action).ActionType = InboundMsgsOnSuspSpam.TitleRowActionSelectedMappedValue;
        }

        private void InboundMsgsOnSuspSpam_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            PolicyRowContents.FireAlertCfgDialog((autoconfigLib.Action)m_lstInbOnSuspSpam[0].Action, m_iacp, false);
        }
        private void InboundMsgsOnSuspSpam_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            // Entry 0 of the default OnSuspectedSpamArray supplies the default for the
            // replacement-text dialog.
            autoconfigLib.Action DefaultAction = (autoconfigLib.Action)((object[])((autoconfigLib.IAntiSpamPolicy)((autoconfigLib.IInboundPolicies)m_DefaultSmtpCfg.InboundPolicies).AntiSpamPolicy).OnSuspectedSpamArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog((autoconfigLib.Action)m_lstInbOnSuspSpam[0].Action, DefaultAction);
        }

        private void InboundMsgsOnSuspSpam_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            // Hands the changed row and the suspected-spam list to the shared selection helper.
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstInbOnSuspSpam);
        }

        private void InboundMsgsOnSuspSpam_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            // Opens the users-and-groups dialog for the suspected-spam row that raised the event.
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstInbOnSuspSpam, m_iAdminManager);
        }

        private void InboundMsgsOnSuspSpam_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Searches only the suspected-spam list, so a row from the spam section is never matched
        /// here.
        /// </summary>
        private void InboundMsgsOnSuspSpam_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            //Search for sender and get contents
            foreach (PolicyRowContents pc in m_lstInbOnSuspSpam)
            {
                if ((object)((PolicyRowContents)pc).cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog((autoconfigLib.Action)pc.Action, m_iacp, false);
                }
            }
        }
        #endregion

        #region On resizing of resultpane contents
        /// <summary>
        /// On every resize, the panel takes its Status from the indicator again, so the two stay in
        /// agreement after layout changes.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            panel1.Status = InboundMsgsEnabledIndicator.Status;
        }
        #endregion

        #region On Load of Form
        private void form_Load(object sender, EventArgs e)
        {
            // Stretches the Save and Revert items to 12 pixels short of expando3's inner right
            // edge. A display width of 200 with the item's left at 10 gives a width of 178.
            taskItem2.Width = expando3.DisplayRectangle.Width - 12 - taskItem2.Bounds.Left;
            taskItem1.Width = expando3.DisplayRectangle.Width - 12 - taskItem1.Bounds.Left;
        }
        #endregion
    }
}
