/*
 * Handles the events of six content-filtering policy sections, three inbound and three outbound,
 * each shown as a title row plus optional exception rows. Every section keeps a list of
 * PolicyRowContents: entry 0 belongs to the title row, and each later entry points through cRow at
 * one PolicyRuleExceptionRow control. Title-row handlers edit entry 0's Action directly and do
 * nothing while m_iacp is null. Exception-row handlers find their entry by matching the sender
 * against cRow, then hand it to shared PolicyRowContents helpers. When rows are added or a
 * section's rows change, that section's ActionsArray on the inbound or outbound content policy is
 * rebuilt from the list, so the list must be updated first.
 */
using System;
using System.Windows.Forms;
using autoconfigLib;
using Microsoft.Win32;
using System.Resources;
using PMAdminControls.CustomControls;
using SavexSrvcLib;


namespace PMAdminControls
{
    public partial class ContentFilteringPane : System.Windows.Forms.UserControl, IResultPane
    {
        #region TitleRow for InbOnRestrictedAtt

        /// <summary>
        /// Copies the title row's selected mapped action value into entry 0, which holds the
        /// section's default action. Exception entries keep their own ActionType.
        /// </summary>
        private void InbOnRestrictedAtt_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            // While m_iacp is unset, selection changes leave entry 0 untouched.
            if (m_iacp == null)
            {
                return;
            }

            // Index 0 is assumed present: every list starts with the title entry, and exception
            // entries are only ever appended after it.
            m_lstInbOnRestrictedAtt[0].Action.ActionType = InbOnRestrictedAtt.TitleRowActionSelectedMappedValue;

        }

        /// <summary>
        /// Opens the alert configuration dialog for the title row's Action, entry 0, passing m_iacp
        /// and false. The early return keeps the dialog closed while m_iacp is null.
        /// </summary>
        private void InbOnRestrictedAtt_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            PolicyRowContents.FireAlertCfgDialog(m_lstInbOnRestrictedAtt[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Passes the changed exception row and this section's list to the shared helper. All six
        /// sections use the same helper and differ only in the list they pass.
        /// </summary>
        private void InbOnRestrictedAtt_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstInbOnRestrictedAtt);
        }

        /// <summary>
        /// Clicking an exception row's title opens the users-and-groups dialog through the shared
        /// helper, given the clicked row, this section's list and m_iAdminManager.
        /// </summary>
        private void InbOnRestrictedAtt_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstInbOnRestrictedAtt, m_iAdminManager);
        }

        /// <summary>
        /// Finds the list entry whose cRow is the clicked row and opens the replacement-text dialog
        /// for its Action. The matching default action from m_DefaultSmtpCfg is passed alongside
        /// it.
        /// </summary>
        private void InbOnRestrictedAtt_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            autoconfigLib.Action MappedAction;

            foreach (PolicyRowContents o in m_lstInbOnRestrictedAtt)
            {
                // Matching compares references. The loop does not stop at the first match, so
                // every entry pointing at the same row control would open its own dialog.
                if (o.cRow == sender)
                {
                    // ActionsArray is cast to object[] and element 0 is taken as this check's
                    // default Action. A value that is not an object[] throws InvalidCastException,
                    // and an empty array throws IndexOutOfRangeException.
                    MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.InboundPolicies.ContentPolicy.OnRestrictedAttachment.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(o.Action, MappedAction);
                }
            }
        }

        /// <summary>
        /// Uses the same sender lookup, but opens the alert dialog for the matching entry's Action,
        /// with the same m_iacp and false arguments as the title row.
        /// </summary>
        private void InbOnRestrictedAtt_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents o in m_lstInbOnRestrictedAtt)
            {
                if (o.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(o.Action, m_iacp, false);
                }
            }
        }

        #endregion

        #region TitleRow for InbOnBlkdPhrase

        /// <summary>
        /// Adds an exception row to the inbound blocked-phrase section. The new control is wired to
        /// this section's handlers, and its list entry starts as a copy of the title row's action
        /// type, replacement text and alert. For example, with two exception rows already present,
        /// the list grows from three entries to four. The new entry at index 3 carries the title's
        /// three values until the user changes them.
        /// </summary>
        private void InbOnBlkdPhrase_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow pr = PolicyRuleExceptionRow.DefaultRowFactory();
            // The entry is built for the inbound direction; the outbound sections pass
            // SVX_POLICY_CHECK_OUTBOUND instead.
            PolicyRowContents newPolTitleRow = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager);

            // All four combo lists come from the same helpers used by every section, so exception
            // rows in every section offer the same choices and mapped values.
            pr.RowActions = ComboStringContentFilteringValues();
            pr.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            pr.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            pr.RowActionsMappedValues = ComboMappedContentFilteringValues();

            // Handlers are attached when the row is created, so events from this row reach this
            // section's list and not another section's.
            pr.OnRowTitleClicked += new EventHandler(InbOnBlkdPhrase_OnPolicyRowTitleClicked);
            pr.OnRowActionSelectionChanged += new EventHandler(InbOnBlkdPhrase_OnPolicyRowActionSelectionChanged);
            pr.OnRowAlertButtonClicked += new EventHandler(InbOnBlkdPhrase_OnPolicyRowAlertButtonClicked);
            pr.OnRowActionPropertyClicked += new EventHandler(InbOnBlkdPhrase_OnPolicyRowActionPropertyClicked);
            // The row's combo starts on the title row's current selection, which agrees with the
            // ActionType copied into the entry below.
            pr.RowActionSelectedMappedValue = InbOnBlkdPhrase.TitleRowActionSelectedMappedValue;

            // Only ActionType, ReplacementText and Alert are carried over from entry 0. Any other
            // Action settings keep what the PolicyRowContents constructor gave them.
            newPolTitleRow.Action.ActionType = m_lstInbOnBlockedPhrase[0].Action.ActionType;
            newPolTitleRow.Action.ReplacementText = m_lstInbOnBlockedPhrase[0].Action.ReplacementText;
            newPolTitleRow.Action.Alert = m_lstInbOnBlockedPhrase[0].Action.Alert;
            // cRow links the entry to its control; every sender lookup in the exception-row
            // handlers depends on it.
            newPolTitleRow.cRow = pr;

            // The control is added first. The list is appended before the array is rebuilt, so the
            // new row's action is included.
            InbOnBlkdPhrase.AddRow(pr);
            m_lstInbOnBlockedPhrase.Add(newPolTitleRow);
            // Replaces the policy's ActionsArray with one built from the whole list, so the stored
            // actions follow list order, title entry first.
            m_InboundContentPolicy.OnBlockedPhrase.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnBlockedPhrase);
        }

        /// <summary>
        /// Runs when the section's rows change. The list is first brought back in line with the
        /// control's Rows, then the array is rebuilt; in the reverse order the policy would keep
        /// the previous set of actions.
        /// </summary>
        private void InbOnBlkdPhrase_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstInbOnBlockedPhrase, InbOnBlkdPhrase.Rows);
            m_InboundContentPolicy.OnBlockedPhrase.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnBlockedPhrase);
        }

        /// <summary>
        /// Title-row replacement-text edit: entry 0's Action is paired with element 0 of the
        /// default configuration's inbound blocked-phrase array.
        /// </summary>
        private void InbOnBlkdPhrase_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            // The m_iacp guard applies here too, even though the dialog call itself does not take
            // m_iacp.
            if (m_iacp == null)
            {
                return;
            }
            autoconfigLib.Action MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.InboundPolicies.ContentPolicy.OnBlockedPhrase.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstInbOnBlockedPhrase[0].Action, MappedAction);
        }

        /// <summary>
        /// Only entry 0's ActionType changes; ReplacementText and Alert are edited through their
        /// own dialogs.
        /// </summary>
        private void InbOnBlkdPhrase_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            m_lstInbOnBlockedPhrase[0].Action.ActionType = InbOnBlkdPhrase.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert settings for the section default are read from and written to entry 0's Action.
        /// </summary>
        private void InbOnBlkdPhrase_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            PolicyRowContents.FireAlertCfgDialog(m_lstInbOnBlockedPhrase[0].Action, m_iacp, false);
        }

        /// <summary>
        /// The sender is the exception row whose combo changed.
        /// </summary>
        private void InbOnBlkdPhrase_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstInbOnBlockedPhrase);
        }

        private void InbOnBlkdPhrase_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstInbOnBlockedPhrase, m_iAdminManager);
        }

        /// <summary>
        /// The default action is read inside the loop, so the cast and index run only when a row
        /// matches.
        /// </summary>
        private void InbOnBlkdPhrase_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            autoconfigLib.Action MappedAction;
            foreach (PolicyRowContents o in m_lstInbOnBlockedPhrase)
            {
                if (o.cRow == sender)
                {
                    // The default comes from the inbound blocked-phrase array, matching this
                    // section's direction and check.
                    MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.InboundPolicies.ContentPolicy.OnBlockedPhrase.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(o.Action, MappedAction);
                }
            }
        }

        /// <summary>
        /// Opens alert settings only for entries whose cRow is the clicked row; the title entry is
        /// never edited from here.
        /// </summary>
        private void InbOnBlkdPhrase_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents o in m_lstInbOnBlockedPhrase)
            {
                if (o.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(o.Action, m_iacp, false);
                }
            }
        }
        #endregion

        #region TitleRow for InbOnOffensiveLang

        /// <summary>
        /// Follows the same steps as the inbound blocked-phrase add, but against the
        /// offensive-language list and policy property.
        /// </summary>
        private void InbOnOffensiveLang_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow pr = PolicyRuleExceptionRow.DefaultRowFactory();
            PolicyRowContents newPolTitleRow = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_INBOUND, m_iAdminManager);

            pr.RowActions = ComboStringContentFilteringValues();
            pr.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            pr.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            pr.RowActionsMappedValues = ComboMappedContentFilteringValues();

            pr.OnRowTitleClicked += new EventHandler(InbOnOffensiveLang_OnPolicyRowTitleClicked);
            pr.OnRowActionSelectionChanged += new EventHandler(InbOnOffensiveLang_OnPolicyRowActionSelectionChanged);
            pr.OnRowAlertButtonClicked += new EventHandler(InbOnOffensiveLang_OnPolicyRowAlertButtonClicked);
            pr.OnRowActionPropertyClicked += new EventHandler(InbOnOffensiveLang_OnPolicyRowActionPropertyClicked);
            pr.RowActionSelectedMappedValue = InbOnOffensiveLang.TitleRowActionSelectedMappedValue;

            // The new entry inherits the offensive-language title row's current settings, not
            // those of any other section.
            newPolTitleRow.Action.ActionType = m_lstInbOnOffensiveLang[0].Action.ActionType;
            newPolTitleRow.Action.ReplacementText = m_lstInbOnOffensiveLang[0].Action.ReplacementText;
            newPolTitleRow.Action.Alert = m_lstInbOnOffensiveLang[0].Action.Alert;
            newPolTitleRow.cRow = pr;

            // The row is added to the control before the list and the array, as in every section.
            InbOnOffensiveLang.AddRow(pr);
            m_lstInbOnOffensiveLang.Add(newPolTitleRow);
            // Each section rebuilds only its own property on the shared content policy; here that
            // is OnOffensiveLanguage.
            m_InboundContentPolicy.OnOffensiveLanguage.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnOffensiveLang);
        }

        /// <summary>
        /// Resyncs the list from InbOnOffensiveLang.Rows, then writes the refreshed array back to
        /// the policy.
        /// </summary>
        private void InbOnOffensiveLang_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstInbOnOffensiveLang, InbOnOffensiveLang.Rows);
            m_InboundContentPolicy.OnOffensiveLanguage.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstInbOnOffensiveLang);
        }

        /// <summary>
        /// Title-row replacement text for offensive language, paired with element 0 of the default
        /// inbound offensive-language actions.
        /// </summary>
        private void InbOnOffensiveLang_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            autoconfigLib.Action MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.InboundPolicies.ContentPolicy.OnOffensiveLanguage.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstInbOnOffensiveLang[0].Action, MappedAction);
        }

        /// <summary>
        /// Writes the title combo's mapped value into the offensive-language default entry.
        /// </summary>
        private void InbOnOffensiveLang_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            m_lstInbOnOffensiveLang[0].Action.ActionType = InbOnOffensiveLang.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert dialog for the offensive-language default action; it is skipped while m_iacp is
        /// null.
        /// </summary>
        private void InbOnOffensiveLang_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            PolicyRowContents.FireAlertCfgDialog(m_lstInbOnOffensiveLang[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Exception-row action changes go through the shared helper with this section's list.
        /// </summary>
        private void InbOnOffensiveLang_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstInbOnOffensiveLang);
        }

        /// <summary>
        /// Opens users and groups for the clicked offensive-language exception row.
        /// </summary>
        private void InbOnOffensiveLang_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstInbOnOffensiveLang, m_iAdminManager);
        }

        /// <summary>
        /// Looks up the clicked row and opens replacement-text editing against the default
        /// offensive-language action.
        /// </summary>
        private void InbOnOffensiveLang_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            autoconfigLib.Action MappedAction;
            foreach (PolicyRowContents o in m_lstInbOnOffensiveLang)
            {
                if (o.cRow == sender)
                {
                    MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.InboundPolicies.ContentPolicy.OnOffensiveLanguage.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(o.Action, MappedAction);
                }
            }
        }

        /// <summary>
        /// Opens the alert dialog for the offensive-language exception entry that owns the clicked
        /// row.
        /// </summary>
        private void InbOnOffensiveLang_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents o in m_lstInbOnOffensiveLang)
            {
                if (o.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(o.Action, m_iacp, false);
                }
            }
        }
        #endregion

        #region TitleRow for OutbOnSuspAtt

        /// <summary>
        /// Outbound add for suspected attachments. Entries use SVX_POLICY_CHECK_OUTBOUND, and the
        /// rebuilt array goes to m_OutboundContentPolicy.
        /// </summary>
        private void OutbOnSuspAtt_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow pr = PolicyRuleExceptionRow.DefaultRowFactory();
            PolicyRowContents newPolTitleRow = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager);

            pr.RowActions = ComboStringContentFilteringValues();
            pr.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            pr.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            pr.RowActionsMappedValues = ComboMappedContentFilteringValues();

            pr.OnRowTitleClicked += new EventHandler(OutbOnSuspAtt_OnPolicyRowTitleClicked);
            pr.OnRowActionSelectionChanged += new EventHandler(OutbOnSuspAtt_OnPolicyRowActionSelectionChanged);
            pr.OnRowAlertButtonClicked += new EventHandler(OutbOnSuspAtt_OnPolicyRowAlertButtonClicked);
            pr.OnRowActionPropertyClicked += new EventHandler(OutbOnSuspAtt_OnPolicyRowActionPropertyClicked);
            pr.RowActionSelectedMappedValue = OutbOnSuspAtt.TitleRowActionSelectedMappedValue;

            // The starting values come from the outbound suspected-attachment title entry.
            newPolTitleRow.Action.ActionType = m_lstOutbOnSuspAtt[0].Action.ActionType;
            newPolTitleRow.Action.ReplacementText = m_lstOutbOnSuspAtt[0].Action.ReplacementText;
            newPolTitleRow.Action.Alert = m_lstOutbOnSuspAtt[0].Action.Alert;
            newPolTitleRow.cRow = pr;

            OutbOnSuspAtt.AddRow(pr);
            m_lstOutbOnSuspAtt.Add(newPolTitleRow);
            // The new entry's action lands at the end of the array because it was appended to the
            // list last.
            m_OutboundContentPolicy.OnSuspectedAttachment.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnSuspAtt);
        }

        /// <summary>
        /// Keeps OnSuspectedAttachment's array in step with the control's current rows.
        /// </summary>
        private void OutbOnSuspAtt_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstOutbOnSuspAtt, OutbOnSuspAtt.Rows);
            m_OutboundContentPolicy.OnSuspectedAttachment.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnSuspAtt);
        }

        /// <summary>
        /// Title-row replacement text for suspected attachments; it needs m_iacp to be set.
        /// </summary>
        private void OutbOnSuspAtt_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            // Defaults are read from OutboundPolicies on m_DefaultSmtpCfg rather than
            // InboundPolicies, matching the section's direction.
            autoconfigLib.Action MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstOutbOnSuspAtt[0].Action, MappedAction);
        }

        /// <summary>
        /// Updates only the outbound suspected-attachment default entry.
        /// </summary>
        private void OutbOnSuspAtt_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            m_lstOutbOnSuspAtt[0].Action.ActionType = OutbOnSuspAtt.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert dialog for the suspected-attachment default action.
        /// </summary>
        private void OutbOnSuspAtt_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            PolicyRowContents.FireAlertCfgDialog(m_lstOutbOnSuspAtt[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Delegates exception-row action changes with the suspected-attachment list.
        /// </summary>
        private void OutbOnSuspAtt_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstOutbOnSuspAtt);
        }

        /// <summary>
        /// Users-and-groups dialog for the clicked suspected-attachment exception row.
        /// </summary>
        private void OutbOnSuspAtt_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstOutbOnSuspAtt, m_iAdminManager);
        }

        /// <summary>
        /// Replacement-text dialog for the matching exception entry, with the outbound default as
        /// reference.
        /// </summary>
        private void OutbOnSuspAtt_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            autoconfigLib.Action MappedAction;
            foreach (PolicyRowContents o in m_lstOutbOnSuspAtt)
            {
                if (o.cRow == sender)
                {
                    MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(o.Action, MappedAction);
                }
            }
        }

        /// <summary>
        /// Alert dialog for the matching suspected-attachment exception entry.
        /// </summary>
        private void OutbOnSuspAtt_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents o in m_lstOutbOnSuspAtt)
            {
                if (o.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(o.Action, m_iacp, false);
                }
            }
        }
        #endregion

        #region TitleRow for OutbOnRestrictedAtt

        /// <summary>
        /// Outbound add for restricted attachments, using the same wiring and copying as the other
        /// sections.
        /// </summary>
        private void OutbOnRestrictedAtt_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow pr = PolicyRuleExceptionRow.DefaultRowFactory();
            PolicyRowContents newPolTitleRow = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager);
            pr.RowActions = ComboStringContentFilteringValues();
            pr.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            pr.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            pr.RowActionsMappedValues = ComboMappedContentFilteringValues();

            pr.OnRowTitleClicked += new EventHandler(OutbOnRestrictedAtt_OnPolicyRowTitleClicked);
            pr.OnRowActionSelectionChanged += new EventHandler(OutbOnRestrictedAtt_OnPolicyRowActionSelectionChanged);
            pr.OnRowAlertButtonClicked += new EventHandler(OutbOnRestrictedAtt_OnPolicyRowAlertButtonClicked);
            pr.OnRowActionPropertyClicked += new EventHandler(OutbOnRestrictedAtt_OnPolicyRowActionPropertyClicked);
            pr.RowActionSelectedMappedValue = OutbOnRestrictedAtt.TitleRowActionSelectedMappedValue;

            // Copies the restricted-attachment title entry's action type, replacement text and
            // alert.
            newPolTitleRow.Action.ActionType = m_lstOutbOnRestrictedAtt[0].Action.ActionType;
            newPolTitleRow.Action.ReplacementText = m_lstOutbOnRestrictedAtt[0].Action.ReplacementText;
            newPolTitleRow.Action.Alert = m_lstOutbOnRestrictedAtt[0].Action.Alert;
            newPolTitleRow.cRow = pr;

            OutbOnRestrictedAtt.AddRow(pr);
            m_lstOutbOnRestrictedAtt.Add(newPolTitleRow);
            // Rebuilds OnRestrictedAttachment on the outbound policy from the full list.
            m_OutboundContentPolicy.OnRestrictedAttachment.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnRestrictedAtt);
        }

        /// <summary>
        /// Runs after rows change: the list is refilled first, then the array is rewritten.
        /// </summary>
        private void OutbOnRestrictedAtt_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstOutbOnRestrictedAtt, OutbOnRestrictedAtt.Rows);
            m_OutboundContentPolicy.OnRestrictedAttachment.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnRestrictedAtt);
        }

        /// <summary>
        /// Title-row replacement text for outbound restricted attachments.
        /// </summary>
        private void OutbOnRestrictedAtt_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            // Element 0 of the outbound restricted-attachment defaults is assumed to exist and to
            // be an Action.
            autoconfigLib.Action MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstOutbOnRestrictedAtt[0].Action, MappedAction);
        }

        /// <summary>
        /// Sets the outbound restricted-attachment default action type from the title combo.
        /// </summary>
        private void OutbOnRestrictedAtt_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            m_lstOutbOnRestrictedAtt[0].Action.ActionType = OutbOnRestrictedAtt.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert dialog for the outbound restricted-attachment default action.
        /// </summary>
        private void OutbOnRestrictedAtt_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            PolicyRowContents.FireAlertCfgDialog(m_lstOutbOnRestrictedAtt[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Shared helper call with the outbound restricted-attachment list.
        /// </summary>
        private void OutbOnRestrictedAtt_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstOutbOnRestrictedAtt);
        }

        /// <summary>
        /// Users-and-groups dialog for the clicked outbound restricted-attachment row.
        /// </summary>
        private void OutbOnRestrictedAtt_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstOutbOnRestrictedAtt, m_iAdminManager);
        }

        /// <summary>
        /// Pairs the matching exception entry with the outbound restricted-attachment default for
        /// text editing.
        /// </summary>
        private void OutbOnRestrictedAtt_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            autoconfigLib.Action MappedAction;
            foreach (PolicyRowContents o in m_lstOutbOnRestrictedAtt)
            {
                if (o.cRow == sender)
                {
                    MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(o.Action, MappedAction);
                }
            }
        }

        /// <summary>
        /// Alert dialog for the matching outbound restricted-attachment exception.
        /// </summary>
        private void OutbOnRestrictedAtt_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents o in m_lstOutbOnRestrictedAtt)
            {
                if (o.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(o.Action, m_iacp, false);
                }
            }
        }
        #endregion

        #region TitleRow for OutbOnBlkdPhrase

        /// <summary>
        /// Outbound add for blocked phrases. It mirrors the inbound version but with the outbound
        /// direction and the outbound policy.
        /// </summary>
        private void OutbOnBlkdPhrase_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow pr = PolicyRuleExceptionRow.DefaultRowFactory();
            PolicyRowContents newPolTitleRow = new PolicyRowContents(SVX_POLICY_CHECK.SVX_POLICY_CHECK_OUTBOUND, m_iAdminManager);
            pr.RowActions = ComboStringContentFilteringValues();
            pr.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            pr.RowActionsWithoutAlerts = ComboStringValuesActionsWithAlerts();
            pr.RowActionsMappedValues = ComboMappedContentFilteringValues();

            pr.OnRowTitleClicked += new EventHandler(OutbOnBlkdPhrase_OnPolicyRowTitleClicked);
            pr.OnRowActionSelectionChanged += new EventHandler(OutbOnBlkdPhrase_OnPolicyRowActionSelectionChanged);
            pr.OnRowAlertButtonClicked += new EventHandler(OutbOnBlkdPhrase_OnPolicyRowAlertButtonClicked);
            pr.OnRowActionPropertyClicked += new EventHandler(OutbOnBlkdPhrase_OnPolicyRowActionPropertyClicked);
            pr.RowActionSelectedMappedValue = OutbOnBlkdPhrase.TitleRowActionSelectedMappedValue;

            // The new entry starts from the outbound blocked-phrase title row's settings.
            newPolTitleRow.Action.ActionType = m_lstOutbOnBlockedPhrase[0].Action.ActionType;
            newPolTitleRow.Action.ReplacementText = m_lstOutbOnBlockedPhrase[0].Action.ReplacementText;
            newPolTitleRow.Action.Alert = m_lstOutbOnBlockedPhrase[0].Action.Alert;
            newPolTitleRow.cRow = pr;

            OutbOnBlkdPhrase.AddRow(pr);
            m_lstOutbOnBlockedPhrase.Add(newPolTitleRow);
            // Writes the rebuilt array to m_OutboundContentPolicy.OnBlockedPhrase, leaving the
            // inbound blocked-phrase array alone.
            m_OutboundContentPolicy.OnBlockedPhrase.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnBlockedPhrase);
        }

        /// <summary>
        /// Refills the outbound blocked-phrase list from its control, then updates the policy
        /// array.
        /// </summary>
        private void OutbOnBlkdPhrase_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstOutbOnBlockedPhrase, OutbOnBlkdPhrase.Rows);
            m_OutboundContentPolicy.OnBlockedPhrase.ActionsArray = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnBlockedPhrase);
        }

        /// <summary>
        /// Title-row replacement text for outbound blocked phrases, paired with the outbound
        /// default.
        /// </summary>
        private void OutbOnBlkdPhrase_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }
            autoconfigLib.Action MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.OutboundPolicies.ContentPolicy.OnBlockedPhrase.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstOutbOnBlockedPhrase[0].Action, MappedAction);
        }

        /// <summary>
        /// Stores the title combo's mapped value as the outbound blocked-phrase default action
        /// type.
        /// </summary>
        private void OutbOnBlkdPhrase_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            m_lstOutbOnBlockedPhrase[0].Action.ActionType = OutbOnBlkdPhrase.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert dialog for the outbound blocked-phrase default action.
        /// </summary>
        private void OutbOnBlkdPhrase_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (m_iacp == null)
            {
                return;
            }

            PolicyRowContents.FireAlertCfgDialog(m_lstOutbOnBlockedPhrase[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Shared action-change helper with the outbound blocked-phrase list.
        /// </summary>
        private void OutbOnBlkdPhrase_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstOutbOnBlockedPhrase);
        }

        /// <summary>
        /// Users-and-groups dialog for the clicked outbound blocked-phrase row.
        /// </summary>
        private void OutbOnBlkdPhrase_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstOutbOnBlockedPhrase, m_iAdminManager);
        }

        private void OutbOnBlkdPhrase_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            autoconfigLib.Action MappedAction;
            foreach (PolicyRowContents o in m_lstOutbOnBlockedPhrase)
            {
                if (o.cRow == sender)
                {
                    // The reference action comes from the outbound blocked-phrase defaults,
                    // element 0.
                    MappedAction = (autoconfigLib.Action)((object[])m_DefaultSmtpCfg.OutboundPolicies.ContentPolicy.OnBlockedPhrase.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(o.Action, MappedAction);
                }
            }
        }

        /// <summary>
        /// Alert dialog for the outbound blocked-phrase exception entry matched by its row control.
        /// </summary>
        private void OutbOnBlkdPhrase_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents o in m_lstOutbOnBlockedPhrase)
            {
                if (o.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(o.Action, m_iacp, false);
                }
            }
        }

        #endregion
    }
}
