/*
 * Reads the content policy of an SMTP configuration and mirrors it into three groups of expandable
 * controls (inbound, outbound and internal), each with four checks. ExtractCFPolicyActionArrays
 * must run first: it builds one list of PolicyRowContents per check, with element 0 holding the
 * title-row action, and caches the policy objects that the handlers write back to. Tick and status
 * handlers keep each group's master indicator in step with its four check controls through
 * DoCheckboxLogic, and write Enabled flags directly into the cached policy objects. Row handlers
 * add exception rows and keep each list and the policy's ActionsArray in sync. Other handlers open
 * alert, replacement-text, user and settings dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static PMAdminControls.AdminManager;
using autoconfigLib;
using PMAdminControls.CustomControls;
using PMAdminControls.Utils;
namespace PMAdminControls
{
    public partial class ContentFilteringPane: System.Windows.Forms.UserControl,IResultPane

    {
        /// <summary>
        /// Rebuilds all twelve action lists from smtpcfg and caches the three content policy
        /// objects and their twelve check objects. Every handler below reads these fields, so this
        /// must run before any control event can fire. Each list is a fresh instance, so entries
        /// from an earlier load are dropped rather than merged.
        /// </summary>
        void ExtractCFPolicyActionArrays(ISMTPConfig smtpcfg)
        {
            //Inbound
            m_lstInbOnSuspAtt = new List<PolicyRowContents>();
            m_lstInbOnRestrictedAtt = new List<PolicyRowContents>();
            m_lstInbOnBlockedPhrase = new List<PolicyRowContents>();
            m_lstInbOnOffensiveLang = new List<PolicyRowContents>();

            // ExtractActionArray receives the check's ActionsArray cast to Object[] and fills the
            // given list. The handlers later read element 0 of each list as the title-row action,
            // so none of these lists may be empty once this method returns.
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInboundPolicies)smtpcfg.InboundPolicies).ContentPolicy).OnSuspectedAttachment).ActionsArray, m_lstInbOnSuspAtt);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInboundPolicies)smtpcfg.InboundPolicies).ContentPolicy).OnRestrictedAttachment).ActionsArray, m_lstInbOnRestrictedAtt);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedPhrase)((IContentPolicy)((IInboundPolicies)smtpcfg.InboundPolicies).ContentPolicy).OnBlockedPhrase).ActionsArray, m_lstInbOnBlockedPhrase);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedPhrase)((IContentPolicy)((IInboundPolicies)smtpcfg.InboundPolicies).ContentPolicy).OnOffensiveLanguage).ActionsArray, m_lstInbOnOffensiveLang);

            //Outbound
            m_lstOutbOnSuspAtt = new List<PolicyRowContents>();
            m_lstOutbOnRestrictedAtt = new List<PolicyRowContents>();
            m_lstOutbOnBlockedPhrase = new List<PolicyRowContents>();
            m_lstOutbOnOffensiveLang = new List<PolicyRowContents>();

            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IOutboundPolicies)smtpcfg.OutboundPolicies).ContentPolicy).OnSuspectedAttachment).ActionsArray, m_lstOutbOnSuspAtt);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IOutboundPolicies)smtpcfg.OutboundPolicies).ContentPolicy).OnRestrictedAttachment).ActionsArray, m_lstOutbOnRestrictedAtt);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedPhrase)((IContentPolicy)((IOutboundPolicies)smtpcfg.OutboundPolicies).ContentPolicy).OnBlockedPhrase).ActionsArray, m_lstOutbOnBlockedPhrase);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedPhrase)((IContentPolicy)((IOutboundPolicies)smtpcfg.OutboundPolicies).ContentPolicy).OnOffensiveLanguage).ActionsArray, m_lstOutbOnOffensiveLang);

            //Internal
            m_lstIntlOnSuspAtt = new List<PolicyRowContents>();
            m_lstIntlOnRestrictedAtt = new List<PolicyRowContents>();
            m_lstIntlOnBlockedPhrase = new List<PolicyRowContents>();
            m_lstIntlOnOffensiveLang = new List<PolicyRowContents>();

            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInternalPolicies)smtpcfg.InternalPolicies).ContentPolicy).OnSuspectedAttachment).ActionsArray, m_lstIntlOnSuspAtt);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInternalPolicies)smtpcfg.InternalPolicies).ContentPolicy).OnRestrictedAttachment).ActionsArray, m_lstIntlOnRestrictedAtt);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedPhrase)((IContentPolicy)((IInternalPolicies)smtpcfg.InternalPolicies).ContentPolicy).OnBlockedPhrase).ActionsArray, m_lstIntlOnBlockedPhrase);
            PolicyRowContents.ExtractActionArray(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager, (Object[])((IOnGenericBlockedPhrase)((IContentPolicy)((IInternalPolicies)smtpcfg.InternalPolicies).ContentPolicy).OnOffensiveLanguage).ActionsArray, m_lstIntlOnOffensiveLang);

            // These cached objects are the ones that edits are written to. The handlers below read
            // m_DefaultSmtpCfg only to supply the second argument of the replacement-text dialog.
            m_InboundContentPolicy = ((IInboundPolicies)smtpcfg.InboundPolicies).ContentPolicy;
            m_OutboundContentPolicy = ((IOutboundPolicies)smtpcfg.OutboundPolicies).ContentPolicy;
            m_InternalContentPolicy = ((IInternalPolicies)smtpcfg.InternalPolicies).ContentPolicy;

            //Inbound
            m_gbaInbOnSuspAtt = ((IContentPolicy)m_InboundContentPolicy).OnSuspectedAttachment;
            m_gbaInbOnRestrictedAtt = ((IContentPolicy)m_InboundContentPolicy).OnRestrictedAttachment;
            m_gbpInbOnBlockedPhrase = ((IContentPolicy)m_InboundContentPolicy).OnBlockedPhrase;
            m_gbpInbOnOffensiveLang = ((IContentPolicy)m_InboundContentPolicy).OnOffensiveLanguage;

            //Outbound
            m_gbaOutbOnSuspAtt = ((IContentPolicy)m_OutboundContentPolicy).OnSuspectedAttachment;
            m_gbaOutbOnRestrictedAtt = ((IContentPolicy)m_OutboundContentPolicy).OnRestrictedAttachment;
            m_gbpOutbOnBlockedPhrase = ((IContentPolicy)m_OutboundContentPolicy).OnBlockedPhrase;
            m_gbpOutbOnOffensiveLang = ((IContentPolicy)m_OutboundContentPolicy).OnOffensiveLanguage;
            //Internal
            m_gbaIntlOnSuspAtt = ((IContentPolicy)m_InternalContentPolicy).OnSuspectedAttachment;
            m_gbaIntlOnRestrictedAtt = ((IContentPolicy)m_InternalContentPolicy).OnRestrictedAttachment;
            m_gbpIntlOnBlockedPhrase = ((IContentPolicy)m_InternalContentPolicy).OnBlockedPhrase;
            m_gbpIntlOnOffensiveLang = ((IContentPolicy)m_InternalContentPolicy).OnOffensiveLanguage;

        }

        /// <summary>
        /// Opens a modal settings dialog with two pages, attachment types followed by attachment
        /// names. Both pages are bound to m_iacp and to the policy type scpt, and the window is
        /// titled strDialogName. A lost server connection is swallowed without a message. Any other
        /// exception is shown with its full text, and the pane carries on.
        /// </summary>
        void ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE scpt, string strDialogName)
        {
            try
            {
                SettingsDialog settingsDlg = new SettingsDialog();
                settingsDlg.AddPage(new BlockedAttachmentTypesPage(m_iacp, m_iAdminManager, scpt), PMAdminControls.Properties.Resources.ATTACHMENT_TYPES_PAGE_NAME);
                settingsDlg.AddPage(new BlockedAttachmentNamesPage(m_iacp, scpt), PMAdminControls.Properties.Resources.ATTACHMENT_NAMES_PAGE_NAME);
                settingsDlg.Text = strDialogName;
                settingsDlg.ShowDialog();
            }

            catch (AdminManager.LostServerConnectionException) { }
            catch (Exception e)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.PANE_ERROR_SHOWING_DIALOG, e.ToString());
            }
        }

        /// <summary>
        /// Follows the same pattern as ShowTitlePropertyPage but with a single BlockedPhrasesPage,
        /// and DialogName serves as both the page name and the window title. SetFocus is called
        /// once the page has been added and before ShowDialog blocks. Failures are handled the same
        /// way: a lost connection is ignored and any other exception is reported.
        /// </summary>
        void ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE scpt, string DialogName)
        {
            try
            {
                SettingsDialog settingsDlg = new SettingsDialog();
                BlockedPhrasesPage page = new BlockedPhrasesPage(m_iacp, scpt);
                settingsDlg.AddPage(page, DialogName);
                page.SetFocus();
                settingsDlg.Text = DialogName;
                settingsDlg.ShowDialog();
            }
            catch (AdminManager.LostServerConnectionException) { }
            catch (Exception e)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.PANE_ERROR_SHOWING_DIALOG, e.ToString());
            }
        }

        /// <summary>
        /// The twelve title-property handlers differ only in the SVX_CONTENT_POLICY_TYPE and the
        /// resource title they pass. Suspicious and restricted attachment checks open the two-page
        /// attachment dialog, while blocked phrase and offensive language checks open the phrase
        /// page.
        /// </summary>
        private void InbOnSuspAtt_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED, PMAdminControls.Properties.Resources.INBOUND_SUSPICIOUS_TYPE_PAGE_TITLE);
        }

        private void InbOnRestrictedAtt_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED, PMAdminControls.Properties.Resources.INBOUND_RESTRICTED_TYPE_PAGE_TITLE);
        }

        private void InbOnBlkdPhrase_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_BLOCKED, PMAdminControls.Properties.Resources.INBOUND_BLOCKED_PHRASES_PAGE_TITLE);
        }

        private void InbOnOffensiveLang_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_OFFENSIVE, PMAdminControls.Properties.Resources.INBOUND_OFFENSIVE_LANGUAGE_PAGE_TITLE);
        }

        private void OutbOnSuspAtt_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED, PMAdminControls.Properties.Resources.OUTBOUND_SUSPICIOUS_TYPE_PAGE_TITLE);
        }

        private void OutbOnRestrictedAtt_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED, PMAdminControls.Properties.Resources.OUTBOUND_RESTRICTED_TYPE_PAGE_TITLE);
        }

        private void OutbOnBlkdPhrase_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_BLOCKED, PMAdminControls.Properties.Resources.OUTBOUND_BLOCKED_PHRASES_PAGE_TITLE);
        }

        private void OutbOnOffensiveLang_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_OFFENSIVE, PMAdminControls.Properties.Resources.OUTBOUND_OFFENSIVE_LANGUAGE_PAGE_TITLE);
        }

        private void IntlOnSuspAtt_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED, PMAdminControls.Properties.Resources.INTERNAL_SUSPICIOUS_TYPE_PAGE_TITLE);
        }

        private void IntlOnRestrictedAtt_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowTitlePropertyPage(SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED, PMAdminControls.Properties.Resources.INTERNAL_RESTRICTED_TYPE_PAGE_TITLE);
        }

        private void IntlOnBlkdPhrase_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_BLOCKED, PMAdminControls.Properties.Resources.INTERNAL_BLOCKED_PHRASES_PAGE_TITLE);
        }

        private void IntlOnOffensiveLang_OnTitleRowTitlePropertyClicked(object sender, System.EventArgs e)
        {
            ShowBlockedPhrasesPage(SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_OFFENSIVE, PMAdminControls.Properties.Resources.INTERNAL_OFFENSIVE_LANGUAGE_PAGE_TITLE);
        }

        /// <summary>
        /// Keeps a group's master indicator and its check controls consistent. When bMasterChanged
        /// is true, the master's Status is pushed to every control; otherwise the master is derived
        /// from the controls. m_bCheckboxLogicLock blocks re-entry, because setting
        /// TitleRowTickedState here may raise tick events whose handlers call back into this
        /// method. Nothing happens until the pane has an m_iacp.
        /// </summary>
        void DoCheckboxLogic(PolicyExpandoChk[] apecSlaves, StatusIndicator Master, bool bMasterChanged)
        {
            if (apecSlaves==null)
                return;

            if (m_bCheckboxLogicLock)
                return;

            if (m_iacp == null)
                return;
            try
            {
                this.m_bCheckboxLogicLock = true;

                // Example: the master is switched off while four controls are ticked, so each
                // control gets TitleRowTickedState false. If that raises a tick event, the
                // handler's own call returns early on the lock, but it still writes its check's
                // Enabled flag.
                if (bMasterChanged)
                {
                    foreach (PolicyExpandoChk pexp in apecSlaves)
                    {
                        pexp.TitleRowTickedState = Master.Status;
                    }
                }
                else
                {
                    // The loop starts at 1 and compares each control with the first. Example: with
                    // states true, false, true, true, index 1 differs, so the master is set to
                    // true and the method returns, while the finally block still clears the lock.
                    // With a single control the loop is skipped.
                    for (int i = 1; i < apecSlaves.GetLength(0); i++)
                    {
                        if (apecSlaves[0].TitleRowTickedState != apecSlaves[i].TitleRowTickedState)
                        {
                            Master.Status = true;
                            return;
                        }
                    }
                    // Only reached when every control agrees. For example, four unticked controls
                    // turn the master off, and four ticked controls turn it on.
                    Master.Status = apecSlaves[0].TitleRowTickedState;
                }
            }
            finally
            {
                // Clearing the lock in finally covers every exit, including the early return
                // inside the loop and any exception. Without it, the group would stop
                // synchronising for the rest of the session.
                this.m_bCheckboxLogicLock = false;
            }
        }


        /// <summary>
        /// The header panel is updated first, then every inbound control is forced to the master's
        /// new state.
        /// </summary>
        private void InboundMsgsEnabledIndicator_Click(object sender, System.EventArgs e)
        {
            ChangeInboundMsgsHeaderStatus();
            DoCheckboxLogic(m_apecInboundCtls, InboundMsgsEnabledIndicator, true);
        }

        /// <summary>
        /// Called from both the click handler and the status-changed handler, so panel1 always
        /// shows the indicator's current status.
        /// </summary>
        void ChangeInboundMsgsHeaderStatus()
        {
            this.panel1.Status = this.InboundMsgsEnabledIndicator.Status;
        }

        /// <summary>
        /// Each tick handler first recomputes the group master, then copies the control's own
        /// ticked state into the check's Enabled flag. The Enabled write happens even when
        /// DoCheckboxLogic returns early because of the lock or a null m_iacp.
        /// </summary>
        private void InbOnSuspAtt_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInboundCtls, InboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedAttachment)m_gbaInbOnSuspAtt).Enabled = InbOnSuspAtt.TitleRowTickedState;
        }

        private void InbOnRestrictedAtt_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInboundCtls, InboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedAttachment)m_gbaInbOnRestrictedAtt).Enabled = InbOnRestrictedAtt.TitleRowTickedState;
        }

        private void InbOnBlkdPhrase_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInboundCtls, InboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedPhrase)m_gbpInbOnBlockedPhrase).Enabled = InbOnBlkdPhrase.TitleRowTickedState;
        }

        private void InbOnOffensiveLang_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInboundCtls, InboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedPhrase)m_gbpInbOnOffensiveLang).Enabled = InbOnOffensiveLang.TitleRowTickedState;
        }

        /// <summary>
        /// Same as the inbound click handler, but for the outbound group: it uses m_apecOutoundCtls
        /// and updates panel2.
        /// </summary>
        private void OutboundMsgsEnabledIndicator_Click(object sender, System.EventArgs e)
        {
            ChangeOutboundHeaderStatus();
            DoCheckboxLogic(m_apecOutoundCtls, OutboundMsgsEnabledIndicator, true);
        }

        void ChangeOutboundHeaderStatus()
        {
            this.panel2.Status = this.OutboundMsgsEnabledIndicator.Status;
        }

        private void OutbOnSuspAtt_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecOutoundCtls, OutboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedAttachment)m_gbaOutbOnSuspAtt).Enabled = OutbOnSuspAtt.TitleRowTickedState;
        }

        private void OutbOnRestrictedAtt_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecOutoundCtls, OutboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedAttachment)m_gbaOutbOnRestrictedAtt).Enabled = OutbOnRestrictedAtt.TitleRowTickedState;
        }

        private void OutbOnBlkdPhrase_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecOutoundCtls, OutboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedPhrase)m_gbpOutbOnBlockedPhrase).Enabled = OutbOnBlkdPhrase.TitleRowTickedState;
        }

        private void OutbOnOffensiveLang_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecOutoundCtls, OutboundMsgsEnabledIndicator, false);
            ((IOnGenericBlockedPhrase)m_gbpOutbOnOffensiveLang).Enabled = OutbOnOffensiveLang.TitleRowTickedState;
        }

        /// <summary>
        /// Same as the inbound click handler, but for the internal group: it uses
        /// m_apecInternalCtls and updates panel3.
        /// </summary>
        private void InternalMsgsEnabledIndicator_Click(object sender, System.EventArgs e)
        {
            ChangeInternalHeaderStatus();
            DoCheckboxLogic(m_apecInternalCtls, InternalMsgsEnabledIndicator, true);
        }

        void ChangeInternalHeaderStatus()
        {
            this.panel3.Status = this.InternalMsgsEnabledIndicator.Status;
        }

        private void IntlOnSuspAtt_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInternalCtls, InternalMsgsEnabledIndicator, false);
            ((IOnGenericBlockedAttachment)m_gbaIntlOnSuspAtt).Enabled = IntlOnSuspAtt.TitleRowTickedState;
        }

        private void IntlOnRestrictedAtt_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInternalCtls, InternalMsgsEnabledIndicator, false);
            ((IOnGenericBlockedAttachment)m_gbaIntlOnRestrictedAtt).Enabled = IntlOnRestrictedAtt.TitleRowTickedState;
        }

        private void IntlOnBlkdPhrase_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInternalCtls, InternalMsgsEnabledIndicator, false);
            ((IOnGenericBlockedPhrase)m_gbpIntlOnBlockedPhrase).Enabled = IntlOnBlkdPhrase.TitleRowTickedState;
        }

        private void IntlOnOffensiveLang_OnTitleRowTicked(object sender, System.EventArgs e)
        {
            DoCheckboxLogic(m_apecInternalCtls, InternalMsgsEnabledIndicator, false);
            ((IOnGenericBlockedPhrase)m_gbpIntlOnOffensiveLang).Enabled = IntlOnOffensiveLang.TitleRowTickedState;
        }

        /// <summary>
        /// Writes the whole inbound content policy's Enabled flag from the indicator. While m_iacp
        /// is null it returns before touching either the header panel or the policy.
        /// </summary>
        private void InboundMsgsEnabledIndicator_OnStatusChanged(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            ChangeInboundMsgsHeaderStatus();

            ((IContentPolicy)m_InboundContentPolicy).Enabled = InboundMsgsEnabledIndicator.Status;
        }

        private void OutboundMsgsEnabledIndicator_OnStatusChanged(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            ChangeOutboundHeaderStatus();
            ((IContentPolicy)m_OutboundContentPolicy).Enabled = OutboundMsgsEnabledIndicator.Status;
        }

        private void InternalMsgsEnabledIndicator_OnStatusChanged(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            ChangeInternalHeaderStatus();
            ((IContentPolicy)m_InternalContentPolicy).Enabled = InternalMsgsEnabledIndicator.Status;
        }

        #region SUSPECTED ATTACHMENTS
        /// <summary>
        /// Adds an exception row to the inbound suspicious-attachment check. The new row starts
        /// with the title row's selected action. Its entry takes the ActionType, ReplacementText
        /// and Alert of list element 0, so every new row begins as a copy of the current default.
        /// The list is then converted back into ActionsArray, so the policy matches the screen
        /// straight away.
        /// </summary>
        private void InbOnSuspAtt_OnAddRow(object sender, System.EventArgs e)
        {
            PolicyRuleExceptionRow prRow = PolicyRuleExceptionRow.DefaultRowFactory();
            PolicyRowContents prc = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager);

            prRow.RowActions = ComboStringContentFilteringValues();
            prRow.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            prRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            prRow.RowActionsMappedValues = ComboMappedContentFilteringValues();

            // All four row events go to handlers that find the row's entry by comparing sender
            // against cRow. The entry must therefore be linked through cRow and added to the list
            // before the row is used.
            prRow.OnRowTitleClicked += new System.EventHandler(InbOnSuspAtt_OnPolicyRowTitleClicked);
            prRow.OnRowActionSelectionChanged += new System.EventHandler(InbOnSuspAtt_OnPolicyRowActionSelectionChanged);
            prRow.OnRowAlertButtonClicked += new System.EventHandler(InbOnSuspAtt_OnPolicyRowAlertButtonClicked);
            prRow.OnRowActionPropertyClicked += new System.EventHandler(InbOnSuspAtt_OnPolicyRowActionPropertyClicked);

            prRow.RowActionSelectedMappedValue =  InbOnSuspAtt.TitleRowActionSelectedMappedValue;

            prc.Action.ActionType = m_lstInbOnSuspAtt[0].Action.ActionType;
            prc.Action.ReplacementText = m_lstInbOnSuspAtt[0].Action.ReplacementText;
            prc.Action.Alert = m_lstInbOnSuspAtt[0].Action.Alert;

            // The list keeps the title entry at index 0, followed by exception rows in the order
            // they were added. This is the order GetObjArrayOfActions receives.
            prc.cRow = prRow;
            InbOnSuspAtt.AddRow(prRow);
            m_lstInbOnSuspAtt.Add(prc);

            ((IOnGenericBlockedAttachment)((IContentPolicy)m_InboundContentPolicy).OnSuspectedAttachment).ActionsArray = (Object[])PolicyRowContents.GetObjArrayOfActions(m_lstInbOnSuspAtt);

        }

        /// <summary>
        /// Treats the control's Rows as the source of truth. Whenever the control reports a content
        /// change, the list is refilled from those rows and ActionsArray is rewritten from the
        /// refilled list.
        /// </summary>
        private void InbOnSuspAtt_OnContentChanges(object sender, System.EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstInbOnSuspAtt, InbOnSuspAtt.Rows);
            ((IOnGenericBlockedAttachment)((IContentPolicy)m_InboundContentPolicy).OnSuspectedAttachment).ActionsArray = (Object[])PolicyRowContents.GetObjArrayOfActions(m_lstInbOnSuspAtt);
        }

        /// <summary>
        /// Opens the replacement-text dialog for the title action. The second argument is the first
        /// action of the same check read from m_DefaultSmtpCfg, not from the configuration being
        /// edited. An empty default ActionsArray would make the [0] index throw.
        /// </summary>
        private void InbOnSuspAtt_OnTitleRowActionPropertyClicked(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            autoconfigLib.Action ActionToFillEmail;
            ActionToFillEmail = (autoconfigLib.Action)((Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInboundPolicies)m_DefaultSmtpCfg.InboundPolicies).ContentPolicy).OnSuspectedAttachment).ActionsArray)[0];

            PolicyRowContents.FireTxtReplacmentDialog(m_lstInbOnSuspAtt[0].Action, ActionToFillEmail);
        }

        /// <summary>
        /// Stores the combo's mapped value, not its display index, as the title entry's ActionType.
        /// Only list element 0 changes here; ActionsArray is not rebuilt by this handler.
        /// </summary>
        private void InbOnSuspAtt_OnTitleRowActionSelectionChanged(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            m_lstInbOnSuspAtt[0].Action.ActionType = InbOnSuspAtt.TitleRowActionSelectedMappedValue;
        }
      
        /// <summary>
        /// Opens the alert configuration dialog for the title action, passing false in the same way
        /// the per-row alert handler does.
        /// </summary>
        private void InbOnSuspAtt_OnTitleRowAlertButtonClicked(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            PolicyRowContents.FireAlertCfgDialog(m_lstInbOnSuspAtt[0].Action, m_iacp, false);
        }

        /// <summary>
        /// ActionSelectionChangedImpl receives the sender row together with the list, so it can
        /// find and update the matching entry.
        /// </summary>
        private void InbOnSuspAtt_OnPolicyRowActionSelectionChanged(object sender, System.EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstInbOnSuspAtt);
        }

        /// <summary>
        /// Clicking a row title opens the users and groups dialog for that row's entry in this
        /// list.
        /// </summary>
        private void InbOnSuspAtt_OnPolicyRowTitleClicked(object sender, System.EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstInbOnSuspAtt, m_iAdminManager);
        }

        /// <summary>
        /// Linear search by reference: casting cRow to object makes == compare identity. If no
        /// entry matches, nothing opens. The default action passed to the dialog is always the
        /// suspicious-attachment check's first action from m_DefaultSmtpCfg, whichever row was
        /// clicked.
        /// </summary>
        private void InbOnSuspAtt_OnPolicyRowActionPropertyClicked(object sender, System.EventArgs e)
        {
            foreach (PolicyRowContents prc in m_lstInbOnSuspAtt)
            {
                if ((object)prc.cRow == sender)
                {
                    autoconfigLib.Action ActionToFillEmail;
                    ActionToFillEmail = (autoconfigLib.Action)((Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInboundPolicies)m_DefaultSmtpCfg.InboundPolicies).ContentPolicy).OnSuspectedAttachment).ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(prc.Action, ActionToFillEmail);
                }
            }
        }

        /// <summary>
        /// Uses the same reference search as the property handler, and opens the alert dialog for
        /// the matching row's action only.
        /// </summary>
        private void InbOnSuspAtt_OnPolicyRowAlertButtonClicked(object sender, System.EventArgs e)
        {
            foreach (PolicyRowContents prc in m_lstInbOnSuspAtt)
            {
                if ((object)prc.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(prc.Action, m_iacp, false);
                }
            }
        }

        #endregion

        #region RESTRICTED ATTACHMENTS
        /// <summary>
        /// Mirrors InbOnSuspAtt_OnAddRow for restricted attachments, using m_lstInbOnRestrictedAtt
        /// and the OnRestrictedAttachment check. Index 0 again supplies the defaults, and
        /// ActionsArray is rebuilt after the entry is appended.
        /// </summary>
        private void InbOnRestrictedAtt_OnAddRow(object sender, System.EventArgs e)
        {
            PolicyRuleExceptionRow prRow = PolicyRuleExceptionRow.DefaultRowFactory();
            PolicyRowContents prc = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager);

            prRow.RowActions = ComboStringContentFilteringValues();
            prRow.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            prRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            prRow.RowActionsMappedValues = ComboMappedContentFilteringValues();

            prRow.OnRowTitleClicked += new System.EventHandler(InbOnRestrictedAtt_OnPolicyRowTitleClicked);
            prRow.OnRowActionSelectionChanged += new System.EventHandler(InbOnRestrictedAtt_OnPolicyRowActionSelectionChanged);
            prRow.OnRowAlertButtonClicked += new System.EventHandler(InbOnRestrictedAtt_OnPolicyRowAlertButtonClicked);
            prRow.OnRowActionPropertyClicked += new System.EventHandler(InbOnRestrictedAtt_OnPolicyRowActionPropertyClicked);

            prRow.RowActionSelectedMappedValue = InbOnRestrictedAtt.TitleRowActionSelectedMappedValue;

            prc.Action.ActionType = m_lstInbOnRestrictedAtt[0].Action.ActionType;
            prc.Action.ReplacementText = m_lstInbOnRestrictedAtt[0].Action.ReplacementText;
            prc.Action.Alert = m_lstInbOnRestrictedAtt[0].Action.Alert;

            prc.cRow = prRow;
            InbOnRestrictedAtt.AddRow(prRow);
            m_lstInbOnRestrictedAtt.Add(prc);

            ((IOnGenericBlockedAttachment)((IContentPolicy)m_InboundContentPolicy).OnRestrictedAttachment).ActionsArray = (Object[])PolicyRowContents.GetObjArrayOfActions(m_lstInbOnRestrictedAtt);
        }

        /// <summary>
        /// Refills the restricted-attachment list from the control's rows, then writes it back into
        /// the OnRestrictedAttachment ActionsArray so the policy and the screen stay in step.
        /// </summary>
        private void InbOnRestrictedAtt_OnContentChanges(object sender, System.EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstInbOnRestrictedAtt, InbOnRestrictedAtt.Rows);
            ((IOnGenericBlockedAttachment)((IContentPolicy)m_InboundContentPolicy).OnRestrictedAttachment).ActionsArray = (Object[])PolicyRowContents.GetObjArrayOfActions(m_lstInbOnRestrictedAtt);
        }

        /// <summary>
        /// Opens the replacement-text dialog for the restricted-attachment title action. The
        /// reference action is element 0 of the restricted check in m_DefaultSmtpCfg, which must
        /// not be empty.
        /// </summary>
        private void InbOnRestrictedAtt_OnTitleRowActionPropertyClicked(object sender, System.EventArgs e)
        {
            if (m_iacp == null)
                return;

            autoconfigLib.Action ActionToFillEmail;
            ActionToFillEmail = (autoconfigLib.Action)((Object[])((IOnGenericBlockedAttachment)((IContentPolicy)((IInboundPolicies)m_DefaultSmtpCfg.InboundPolicies).ContentPolicy).OnRestrictedAttachment).ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstInbOnRestrictedAtt[0].Action, ActionToFillEmail);
        }
        #endregion

    }
}
