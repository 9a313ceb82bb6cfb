/*
 * Edits the content-filtering policies (outbound offensive language, and internal suspected
 * attachment, restricted attachment, blocked phrase and offensive language) by keeping a list of
 * PolicyRowContents for each policy, where element 0 holds the title row's action and later
 * elements pair an exception row (cRow) with its own Action. Adding a row builds a
 * PolicyRuleExceptionRow and copies the title's action into it. The row is then appended both to
 * the on-screen section and to the list, and the policy object's ActionsArray is rebuilt from the
 * whole list. Content-change events refill the list from the section's Rows before that rebuild,
 * so the list and the UI stay in step. Title-row handlers act only when m_iacp is set, while row
 * handlers find their list entry by matching cRow against the event sender.
 */
using autoconfigLib;
using ConfigManagerLib;
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using XPExplorerBar;
using PMAdminControls.CustomControls;
using System.Security.Permissions;
using Action = autoconfigLib.Action;

namespace PMAdminControls
{
    public partial class ContentFilteringPane : UserControl,IResultPane
    {
        /// <summary>
        /// Runs when the outbound offensive-language section asks for a new exception row; every
        /// list access below assumes m_lstOutbOnOffensiveLang already holds its title entry at
        /// index 0.
        /// </summary>
        private void OutbOnOffensiveLang_OnAddRow(object sender, EventArgs e)
        {
            // The factory hands back a fresh row, so the combo contents, handlers and starting
            // selection below are set per row rather than shared.
            PolicyRuleExceptionRow r = PolicyRuleExceptionRow.DefaultRowFactory();

            // The list entry that pairs this row with its own Action; the same policy-check value
            // and admin manager are used for every exception row in this pane.
            PolicyRowContents con = new PolicyRowContents((SVX_POLICY_CHECK)1, m_iAdminManager);

            // All four combo tables come from the same helpers for every section, so each
            // exception row offers the same action choices as the other content-filtering rows.
            r.RowActions                = ComboStringContentFilteringValues();
            r.RowActionsWithProperties  = ComboStringValuesActionsWithProperties();
            r.RowActionsWithoutAlerts   = ComboStringValuesActionsWithAlerts();
            r.RowActionsMappedValues    = ComboMappedContentFilteringValues();
            // Each handler is bound to this row instance, so a later click arrives with this row
            // as sender, and the handler uses that sender to find the matching list entry.
            r.OnRowTitleClicked                     +=  new EventHandler(OutbOnOffensiveLang_OnPolicyRowTitleClicked);
            r.OnRowActionSelectionChanged           +=  new EventHandler(OutbOnOffensiveLang_OnPolicyRowActionSelectionChanged);
            r.OnRowAlertButtonClicked               +=  new EventHandler(OutbOnOffensiveLang_OnPolicyRowAlertButtonClicked);
            r.OnRowActionPropertyClicked            +=  new EventHandler(OutbOnOffensiveLang_OnPolicyRowActionPropertyClicked);
            // The row's combo starts on whatever the title row shows right now, not on a fixed
            // value, so the new row and its copied action begin in agreement.
            r.RowActionSelectedMappedValue = OutbOnOffensiveLang.TitleRowActionSelectedMappedValue;

            // Update the Action
            // The default action values for this policy item are the same values that are initially set on the Title
            // So we will have the action value for each row be initially set to the value that's on the Title
            // After that, it will be individually managed based on each row
            con.Action.ActionType       = m_lstOutbOnOffensiveLang[0].Action.ActionType;
            // Index 0 is the title entry; copying its replacement text and Alert as well as the
            // action type means a new row behaves the same as the title until it is edited.
            con.Action.ReplacementText  = m_lstOutbOnOffensiveLang[0].Action.ReplacementText;
            con.Action.Alert            = m_lstOutbOnOffensiveLang[0].Action.Alert;
            // Linking cRow to the row is what lets RefillPolicyRowContentsList and the
            // sender-matching handlers tie list entries back to rows on screen.
            con.cRow                    = r;

            // The row is added to the UI before the list, and both happen before the rebuild, so
            // the array built next counts the new row.
            OutbOnOffensiveLang.AddRow(r);
            m_lstOutbOnOffensiveLang.Add(con);
            // The array is rebuilt from the whole list rather than extended by one element, e.g. a
            // list of title plus two rows yields three actions with the title's first.
            m_OutboundContentPolicy.OnOffensiveLanguage.ActionsArray                = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnOffensiveLang);
        }

        /// <summary>
        /// Runs after the section's rows change (such as a removal); the list is brought in line
        /// with the UI first, because the array rebuild reads only the list.
        /// </summary>
        private void OutbOnOffensiveLang_OnContentChanges(object sender, EventArgs e)
        {
            // Re-syncs the list against the section's current Rows so entries whose rows are gone
            // do not reach the policy object.
            PolicyRowContents.RefillPolicyRowContentsList(m_lstOutbOnOffensiveLang, OutbOnOffensiveLang.Rows);
            // Writes the re-synced actions back onto the outbound content policy that this pane
            // edits.
            m_OutboundContentPolicy.OnOffensiveLanguage.ActionsArray                = PolicyRowContents.GetObjArrayOfActions(m_lstOutbOnOffensiveLang);
        }

        /// <summary>
        /// Opens the replacement-text dialog for the title's action, passing as second argument the
        /// first action from the default SMTP configuration's outbound offensive-language policy.
        /// </summary>
        private void OutbOnOffensiveLang_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            // With no m_iacp the title handlers do nothing, so title clicks have no effect until
            // that object is set.
            if (null == m_iacp)
                return;

            // Index 0 of the default configuration's ActionsArray is read, so that array must hold
            // at least one element or the indexer throws.
            Action A    = (Action)((object[])((OutboundPolicies)m_DefaultSmtpCfg.OutboundPolicies).ContentPolicy.OnOffensiveLanguage.ActionsArray)[0];
            // The title entry's own Action object is passed, so whatever the dialog changes lands
            // in the list that the next array rebuild reads.
            PolicyRowContents.FireTxtReplacmentDialog(m_lstOutbOnOffensiveLang[0].Action, A);
        }

        /// <summary>
        /// Keeps the title entry's ActionType in step with the title row's combo; rows added later
        /// copy this value.
        /// </summary>
        private void OutbOnOffensiveLang_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            // Same m_iacp guard as the other title handlers, so selections made before it is set
            // are not copied into the list.
            if (null == m_iacp)
                return;
            
            // The Title row has no title
            // Title row's action, change the current row's action
            m_lstOutbOnOffensiveLang[0].Action.ActionType = OutbOnOffensiveLang.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Opens the alert settings for the title entry's action.
        /// </summary>
        private void OutbOnOffensiveLang_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            // The third argument is false here and in every alert call in this pane, including the
            // ones for exception rows.
            PolicyRowContents.FireAlertCfgDialog(m_lstOutbOnOffensiveLang[0].Action, m_iacp, false);
        }

        /// <summary>
        /// A change in an exception row's action combo, resolved against the outbound
        /// offensive-language list.
        /// </summary>
        private void OutbOnOffensiveLang_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            // The sender row and the list are handed on together, because the shared
            // implementation has to find the entry whose cRow is that row.
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstOutbOnOffensiveLang);
        }

        /// <summary>
        /// A click on an exception row's title, where the users and groups for that row are chosen.
        /// </summary>
        private void OutbOnOffensiveLang_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            // The admin manager is passed along with the sender and list, the same object given to
            // each PolicyRowContents when it was created.
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstOutbOnOffensiveLang, m_iAdminManager);
        }

        /// <summary>
        /// Opens the replacement-text dialog for the exception row that raised the event.
        /// </summary>
        private void OutbOnOffensiveLang_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            Action A;
            // Entries are compared by reference to the sender, so a sender that belongs to no
            // entry opens no dialog.
            foreach (PolicyRowContents c in m_lstOutbOnOffensiveLang)
            {
                // The title entry has no cRow set in this file, so only exception entries are
                // expected to match here.
                if (c.cRow == sender)
                {
                    // The reference action comes from the default configuration, as it does in the
                    // title handler, not from the policy object being edited.
                    A = (Action)((object[])((OutboundPolicies)m_DefaultSmtpCfg.OutboundPolicies).ContentPolicy.OnOffensiveLanguage.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(c.Action, A);
                }
            }
        }

        /// <summary>
        /// Opens the alert settings for the exception row that raised the event.
        /// </summary>
        private void OutbOnOffensiveLang_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            // Same reference-match lookup as the property handler; each entry whose cRow is the
            // sender gets the dialog.
            foreach (PolicyRowContents c in m_lstOutbOnOffensiveLang)
            {
                if (c.cRow == sender)
                {
                    // Unlike the title handler, this one has no m_iacp check before passing it on.
                    PolicyRowContents.FireAlertCfgDialog(c.Action, m_iacp, false);
                }
            }
        }

        /// <summary>
        /// Same add-row sequence as the outbound section, but bound to the internal
        /// suspected-attachment section and to m_lstIntlOnSuspAtt.
        /// </summary>
        private void IntlOnSuspAtt_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow r = PolicyRuleExceptionRow.DefaultRowFactory();

            PolicyRowContents con = new PolicyRowContents((SVX_POLICY_CHECK)1, m_iAdminManager);

            r.RowActions                = ComboStringContentFilteringValues();
            r.RowActionsWithProperties  = ComboStringValuesActionsWithProperties();
            r.RowActionsWithoutAlerts   = ComboStringValuesActionsWithAlerts();
            r.RowActionsMappedValues    = ComboMappedContentFilteringValues();
            // These handlers all use m_lstIntlOnSuspAtt, so a row wired here must also be appended
            // to that list or its clicks find no entry.
            r.OnRowTitleClicked                     +=  new EventHandler(IntlOnSuspAtt_OnPolicyRowTitleClicked);
            r.OnRowActionSelectionChanged           +=  new EventHandler(IntlOnSuspAtt_OnPolicyRowActionSelectionChanged);
            r.OnRowAlertButtonClicked               +=  new EventHandler(IntlOnSuspAtt_OnPolicyRowAlertButtonClicked);
            r.OnRowActionPropertyClicked            +=  new EventHandler(IntlOnSuspAtt_OnPolicyRowActionPropertyClicked);
            r.RowActionSelectedMappedValue = IntlOnSuspAtt.TitleRowActionSelectedMappedValue;

            // Update the Action
            // The default action values for this policy item are the same values that are initially set on the Title
            // So we will have the action value for each row be initially set to the value that's on the Title
            // After that, it will be individually managed based on each row
            con.Action.ActionType       = m_lstIntlOnSuspAtt[0].Action.ActionType;
            // Copies from the suspected-attachment title entry at index 0, which must exist before
            // any row is added.
            con.Action.ReplacementText  = m_lstIntlOnSuspAtt[0].Action.ReplacementText;
            con.Action.Alert            = m_lstIntlOnSuspAtt[0].Action.Alert;
            con.cRow                    = r;

            IntlOnSuspAtt.AddRow(r);
            m_lstIntlOnSuspAtt.Add(con);
            // The rebuilt array goes onto the internal content policy, whereas the dialog
            // reference below is read from m_DefaultSmtpCfg.InternalPolicies.
            m_InternalContentPolicy.OnSuspectedAttachment.ActionsArray          = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnSuspAtt);
        }

        /// <summary>
        /// Re-syncs the suspected-attachment list with its section's rows, then rebuilds that
        /// policy's ActionsArray.
        /// </summary>
        private void IntlOnSuspAtt_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstIntlOnSuspAtt, IntlOnSuspAtt.Rows);
            m_InternalContentPolicy.OnSuspectedAttachment.ActionsArray          = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnSuspAtt);
        }

        /// <summary>
        /// Replacement-text dialog for the suspected-attachment title action.
        /// </summary>
        private void IntlOnSuspAtt_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            // Reads element 0 of the default configuration's internal suspected-attachment
            // actions, so that array must not be empty.
            Action A    = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnSuspectedAttachment.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstIntlOnSuspAtt[0].Action, A);
        }

        /// <summary>
        /// Keeps the suspected-attachment title entry's action type in step with its title combo.
        /// </summary>
        private void IntlOnSuspAtt_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;
            
            // The Title row has no title
            // Title row's action, change the current row's action
            m_lstIntlOnSuspAtt[0].Action.ActionType = IntlOnSuspAtt.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert settings for the suspected-attachment title action, skipped while m_iacp is null.
        /// </summary>
        private void IntlOnSuspAtt_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            PolicyRowContents.FireAlertCfgDialog(m_lstIntlOnSuspAtt[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Forwards an exception row's action change to the shared implementation with the
        /// suspected-attachment list.
        /// </summary>
        private void IntlOnSuspAtt_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstIntlOnSuspAtt);
        }

        /// <summary>
        /// Users-and-groups dialog for a suspected-attachment exception row.
        /// </summary>
        private void IntlOnSuspAtt_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstIntlOnSuspAtt, m_iAdminManager);
        }

        /// <summary>
        /// Finds the suspected-attachment entry owned by the sender and opens its replacement-text
        /// dialog.
        /// </summary>
        private void IntlOnSuspAtt_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            Action A;
            foreach (PolicyRowContents c in m_lstIntlOnSuspAtt)
            {
                if (c.cRow == sender)
                {
                    // The reference action is read inside the match, so nothing is read from the
                    // default configuration when no entry matches.
                    A = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnSuspectedAttachment.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(c.Action, A);
                }
            }
        }

        /// <summary>
        /// Finds the suspected-attachment entry owned by the sender and opens its alert settings.
        /// </summary>
        private void IntlOnSuspAtt_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents c in m_lstIntlOnSuspAtt)
            {
                if (c.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(c.Action, m_iacp, false);
                }
            }
        }

        /// <summary>
        /// Add-row sequence for the internal restricted-attachment section; it writes to
        /// m_lstIntlOnRestrictedAtt and OnRestrictedAttachment only.
        /// </summary>
        private void IntlOnRestrictedAtt_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow r = PolicyRuleExceptionRow.DefaultRowFactory();

            PolicyRowContents con = new PolicyRowContents((SVX_POLICY_CHECK)1, m_iAdminManager);

            r.RowActions                = ComboStringContentFilteringValues();
            r.RowActionsWithProperties  = ComboStringValuesActionsWithProperties();
            r.RowActionsWithoutAlerts   = ComboStringValuesActionsWithAlerts();
            r.RowActionsMappedValues    = ComboMappedContentFilteringValues();
            r.OnRowTitleClicked                     +=  new EventHandler(IntlOnRestrictedAtt_OnPolicyRowTitleClicked);
            r.OnRowActionSelectionChanged           +=  new EventHandler(IntlOnRestrictedAtt_OnPolicyRowActionSelectionChanged);
            r.OnRowAlertButtonClicked               +=  new EventHandler(IntlOnRestrictedAtt_OnPolicyRowAlertButtonClicked);
            r.OnRowActionPropertyClicked            +=  new EventHandler(IntlOnRestrictedAtt_OnPolicyRowActionPropertyClicked);
            // The row starts on the restricted-attachment title's current mapped value.
            r.RowActionSelectedMappedValue = IntlOnRestrictedAtt.TitleRowActionSelectedMappedValue;

            // Update the Action
            // The default action values for this policy item are the same values that are initially set on the Title
            // So we will have the action value for each row be initially set to the value that's on the Title
            // After that, it will be individually managed based on each row
            con.Action.ActionType       = m_lstIntlOnRestrictedAtt[0].Action.ActionType;
            // Copies replacement text and Alert from the restricted-attachment title entry, so the
            // new row first behaves like the title.
            con.Action.ReplacementText  = m_lstIntlOnRestrictedAtt[0].Action.ReplacementText;
            con.Action.Alert            = m_lstIntlOnRestrictedAtt[0].Action.Alert;
            con.cRow                    = r;

            IntlOnRestrictedAtt.AddRow(r);
            m_lstIntlOnRestrictedAtt.Add(con);
            // The rebuilt array includes the title action plus every restricted-attachment
            // exception row, the new one last.
            m_InternalContentPolicy.OnRestrictedAttachment.ActionsArray         = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnRestrictedAtt);
        }

        /// <summary>
        /// Re-syncs the restricted-attachment list with its rows before the array is rebuilt.
        /// </summary>
        private void IntlOnRestrictedAtt_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstIntlOnRestrictedAtt, IntlOnRestrictedAtt.Rows);
            m_InternalContentPolicy.OnRestrictedAttachment.ActionsArray         = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnRestrictedAtt);
        }

        /// <summary>
        /// Replacement-text dialog for the restricted-attachment title action.
        /// </summary>
        private void IntlOnRestrictedAtt_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            // Element 0 of the default configuration's restricted-attachment actions is the
            // reference and must exist.
            Action A    = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnRestrictedAttachment.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstIntlOnRestrictedAtt[0].Action, A);
        }

        /// <summary>
        /// Copies the restricted-attachment title combo's mapped value into the title entry.
        /// </summary>
        private void IntlOnRestrictedAtt_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;
            
            // The Title row has no title
            // Title row's action, change the current row's action
            m_lstIntlOnRestrictedAtt[0].Action.ActionType = IntlOnRestrictedAtt.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert settings for the restricted-attachment title action.
        /// </summary>
        private void IntlOnRestrictedAtt_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            PolicyRowContents.FireAlertCfgDialog(m_lstIntlOnRestrictedAtt[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Routes a restricted-attachment row's action change to the shared implementation.
        /// </summary>
        private void IntlOnRestrictedAtt_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstIntlOnRestrictedAtt);
        }

        /// <summary>
        /// Users-and-groups dialog for a restricted-attachment exception row.
        /// </summary>
        private void IntlOnRestrictedAtt_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstIntlOnRestrictedAtt, m_iAdminManager);
        }

        /// <summary>
        /// Replacement-text dialog for the restricted-attachment entry matching the sender.
        /// </summary>
        private void IntlOnRestrictedAtt_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            Action A;
            foreach (PolicyRowContents c in m_lstIntlOnRestrictedAtt)
            {
                if (c.cRow == sender)
                {
                    A = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnRestrictedAttachment.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(c.Action, A);
                }
            }
        }

        /// <summary>
        /// Alert settings for the restricted-attachment entry matching the sender.
        /// </summary>
        private void IntlOnRestrictedAtt_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents c in m_lstIntlOnRestrictedAtt)
            {
                if (c.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(c.Action, m_iacp, false);
                }
            }
        }

        /// <summary>
        /// Add-row sequence for the internal blocked-phrase section; the list used is
        /// m_lstIntlOnBlockedPhrase even though the control is IntlOnBlkdPhrase.
        /// </summary>
        private void IntlOnBlkdPhrase_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow r = PolicyRuleExceptionRow.DefaultRowFactory();

            PolicyRowContents con = new PolicyRowContents((SVX_POLICY_CHECK)1, m_iAdminManager);

            r.RowActions                = ComboStringContentFilteringValues();
            r.RowActionsWithProperties  = ComboStringValuesActionsWithProperties();
            r.RowActionsWithoutAlerts   = ComboStringValuesActionsWithAlerts();
            r.RowActionsMappedValues    = ComboMappedContentFilteringValues();
            r.OnRowTitleClicked                     +=  new EventHandler(IntlOnBlkdPhrase_OnPolicyRowTitleClicked);
            r.OnRowActionSelectionChanged           +=  new EventHandler(IntlOnBlkdPhrase_OnPolicyRowActionSelectionChanged);
            r.OnRowAlertButtonClicked               +=  new EventHandler(IntlOnBlkdPhrase_OnPolicyRowAlertButtonClicked);
            r.OnRowActionPropertyClicked            +=  new EventHandler(IntlOnBlkdPhrase_OnPolicyRowActionPropertyClicked);
            r.RowActionSelectedMappedValue = IntlOnBlkdPhrase.TitleRowActionSelectedMappedValue;

            // Update the Action
            // The default action values for this policy item are the same values that are initially set on the Title
            // So we will have the action value for each row be initially set to the value that's on the Title
            // After that, it will be individually managed based on each row
            con.Action.ActionType       = m_lstIntlOnBlockedPhrase[0].Action.ActionType;
            con.Action.ReplacementText  = m_lstIntlOnBlockedPhrase[0].Action.ReplacementText;
            con.Action.Alert            = m_lstIntlOnBlockedPhrase[0].Action.Alert;
            con.cRow                    = r;

            IntlOnBlkdPhrase.AddRow(r);
            m_lstIntlOnBlockedPhrase.Add(con);
            // Writes every blocked-phrase action, title first, onto the internal content policy.
            m_InternalContentPolicy.OnBlockedPhrase.ActionsArray                = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnBlockedPhrase);
        }

        /// <summary>
        /// Re-syncs the blocked-phrase list with the IntlOnBlkdPhrase rows and rebuilds
        /// OnBlockedPhrase.ActionsArray.
        /// </summary>
        private void IntlOnBlkdPhrase_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstIntlOnBlockedPhrase, IntlOnBlkdPhrase.Rows);
            m_InternalContentPolicy.OnBlockedPhrase.ActionsArray                = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnBlockedPhrase);
        }

        /// <summary>
        /// Replacement-text dialog for the blocked-phrase title action.
        /// </summary>
        private void IntlOnBlkdPhrase_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            // The reference is element 0 of the default configuration's blocked-phrase actions.
            Action A    = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnBlockedPhrase.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstIntlOnBlockedPhrase[0].Action, A);
        }

        /// <summary>
        /// Copies the blocked-phrase title combo's mapped value into the title entry.
        /// </summary>
        private void IntlOnBlkdPhrase_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;
            
            // The Title row has no title
            // Title row's action, change the current row's action
            m_lstIntlOnBlockedPhrase[0].Action.ActionType = IntlOnBlkdPhrase.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert settings for the blocked-phrase title action.
        /// </summary>
        private void IntlOnBlkdPhrase_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            PolicyRowContents.FireAlertCfgDialog(m_lstIntlOnBlockedPhrase[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Routes a blocked-phrase row's action change to the shared implementation.
        /// </summary>
        private void IntlOnBlkdPhrase_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstIntlOnBlockedPhrase);
        }

        /// <summary>
        /// Users-and-groups dialog for a blocked-phrase exception row.
        /// </summary>
        private void IntlOnBlkdPhrase_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstIntlOnBlockedPhrase, m_iAdminManager);
        }

        /// <summary>
        /// Replacement-text dialog for the blocked-phrase entry matching the sender.
        /// </summary>
        private void IntlOnBlkdPhrase_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            Action A;
            foreach (PolicyRowContents c in m_lstIntlOnBlockedPhrase)
            {
                if (c.cRow == sender)
                {
                    A = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnBlockedPhrase.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(c.Action, A);
                }
            }
        }

        /// <summary>
        /// Alert settings for the blocked-phrase entry matching the sender.
        /// </summary>
        private void IntlOnBlkdPhrase_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents c in m_lstIntlOnBlockedPhrase)
            {
                if (c.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(c.Action, m_iacp, false);
                }
            }
        }

        /// <summary>
        /// Add-row sequence for the internal offensive-language section; it mirrors the outbound
        /// one but edits m_InternalContentPolicy.
        /// </summary>
        private void IntlOnOffensiveLang_OnAddRow(object sender, EventArgs e)
        {
            PolicyRuleExceptionRow r = PolicyRuleExceptionRow.DefaultRowFactory();

            PolicyRowContents con = new PolicyRowContents((SVX_POLICY_CHECK)1, m_iAdminManager);

            r.RowActions                = ComboStringContentFilteringValues();
            r.RowActionsWithProperties  = ComboStringValuesActionsWithProperties();
            r.RowActionsWithoutAlerts   = ComboStringValuesActionsWithAlerts();
            r.RowActionsMappedValues    = ComboMappedContentFilteringValues();
            r.OnRowTitleClicked                     +=  new EventHandler(IntlOnOffensiveLang_OnPolicyRowTitleClicked);
            r.OnRowActionSelectionChanged           +=  new EventHandler(IntlOnOffensiveLang_OnPolicyRowActionSelectionChanged);
            r.OnRowAlertButtonClicked               +=  new EventHandler(IntlOnOffensiveLang_OnPolicyRowAlertButtonClicked);
            r.OnRowActionPropertyClicked            +=  new EventHandler(IntlOnOffensiveLang_OnPolicyRowActionPropertyClicked);
            r.RowActionSelectedMappedValue = IntlOnOffensiveLang.TitleRowActionSelectedMappedValue;

            // Update the Action
            // The default action values for this policy item are the same values that are initially set on the Title
            // So we will have the action value for each row be initially set to the value that's on the Title
            // After that, it will be individually managed based on each row
            con.Action.ActionType       = m_lstIntlOnOffensiveLang[0].Action.ActionType;
            con.Action.ReplacementText  = m_lstIntlOnOffensiveLang[0].Action.ReplacementText;
            con.Action.Alert            = m_lstIntlOnOffensiveLang[0].Action.Alert;
            con.cRow                    = r;

            IntlOnOffensiveLang.AddRow(r);
            m_lstIntlOnOffensiveLang.Add(con);
            // Only the internal offensive-language array changes; the outbound one is kept by
            // m_lstOutbOnOffensiveLang.
            m_InternalContentPolicy.OnOffensiveLanguage.ActionsArray            = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnOffensiveLang);
        }

        /// <summary>
        /// Re-syncs the internal offensive-language list and rebuilds its ActionsArray.
        /// </summary>
        private void IntlOnOffensiveLang_OnContentChanges(object sender, EventArgs e)
        {
            PolicyRowContents.RefillPolicyRowContentsList(m_lstIntlOnOffensiveLang, IntlOnOffensiveLang.Rows);
            m_InternalContentPolicy.OnOffensiveLanguage.ActionsArray            = PolicyRowContents.GetObjArrayOfActions(m_lstIntlOnOffensiveLang);
        }

        /// <summary>
        /// Replacement-text dialog for the internal offensive-language title action.
        /// </summary>
        private void IntlOnOffensiveLang_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            // The reference comes from the default configuration's internal policies, not the
            // outbound ones used by the outbound section.
            Action A    = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnOffensiveLanguage.ActionsArray)[0];
            PolicyRowContents.FireTxtReplacmentDialog(m_lstIntlOnOffensiveLang[0].Action, A);
        }

        /// <summary>
        /// Copies the internal offensive-language title combo's mapped value into the title entry.
        /// </summary>
        private void IntlOnOffensiveLang_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;
            
            // The Title row has no title
            // Title row's action, change the current row's action
            m_lstIntlOnOffensiveLang[0].Action.ActionType = IntlOnOffensiveLang.TitleRowActionSelectedMappedValue;
        }

        /// <summary>
        /// Alert settings for the internal offensive-language title action.
        /// </summary>
        private void IntlOnOffensiveLang_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (null == m_iacp)
                return;

            PolicyRowContents.FireAlertCfgDialog(m_lstIntlOnOffensiveLang[0].Action, m_iacp, false);
        }

        /// <summary>
        /// Routes an internal offensive-language row's action change to the shared implementation.
        /// </summary>
        private void IntlOnOffensiveLang_OnPolicyRowActionSelectionChanged(object sender, EventArgs e)
        {
            PolicyRowContents.ActionSelectionChangedImpl(sender, m_lstIntlOnOffensiveLang);
        }

        /// <summary>
        /// Users-and-groups dialog for an internal offensive-language exception row.
        /// </summary>
        private void IntlOnOffensiveLang_OnPolicyRowTitleClicked(object sender, EventArgs e)
        {
            PolicyRowContents.FireUsersAndGroupsIntermDialog(sender, m_lstIntlOnOffensiveLang, m_iAdminManager);
        }

        /// <summary>
        /// Replacement-text dialog for the internal offensive-language entry matching the sender.
        /// </summary>
        private void IntlOnOffensiveLang_OnPolicyRowActionPropertyClicked(object sender, EventArgs e)
        {
            Action A;
            foreach (PolicyRowContents c in m_lstIntlOnOffensiveLang)
            {
                if (c.cRow == sender)
                {
                    A = (Action)((object[])((InternalPolicies)m_DefaultSmtpCfg.InternalPolicies).ContentPolicy.OnOffensiveLanguage.ActionsArray)[0];
                    PolicyRowContents.FireTxtReplacmentDialog(c.Action, A);
                }
            }
        }

        /// <summary>
        /// Alert settings for the internal offensive-language entry matching the sender.
        /// </summary>
        private void IntlOnOffensiveLang_OnPolicyRowAlertButtonClicked(object sender, EventArgs e)
        {
            foreach (PolicyRowContents c in m_lstIntlOnOffensiveLang)
            {
                if (c.cRow == sender)
                {
                    PolicyRowContents.FireAlertCfgDialog(c.Action, m_iacp, false);
                }
            }
        }

        /// <summary>
        /// Has an empty body, so Paint events on panel1 change nothing in this pane.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// On each resize, panel1 takes its Status from the inbound enabled indicator, so the panel
        /// shows that indicator's current state.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            panel1.Status = InboundMsgsEnabledIndicator.Status;
        }

        /// <summary>
        /// On each resize, panel2 takes its Status from the outbound enabled indicator.
        /// </summary>
        private void panel2_Resize(object sender, EventArgs e)
        {
            panel2.Status = OutboundMsgsEnabledIndicator.Status;
        }

        /// <summary>
        /// On each resize, panel3 takes its Status from the internal enabled indicator.
        /// </summary>
        private void panel3_Resize(object sender, EventArgs e)
        {
            panel3.Status = InternalMsgsEnabledIndicator.Status;
        }

        /// <summary>
        /// Runs once on load, so later changes to expando3's size do not change these widths.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            // This sizes the length of the horizontal edge of bounding box for each taskpanel item 
            // The width of the task panel item is adjusted to the expando size
            // This doesn't control where the text breaks when wrapping text e.g. wrap after the 50th character.
            taskItem2.Width = expando3.DisplayRectangle.Width - 12 - taskItem2.Bounds.Left;
            // Same sizing as taskItem2, for example a display width of 400 and a left edge of 20
            // give 400 - 12 - 20 = 368.
            taskItem1.Width = expando3.DisplayRectangle.Width - 12 - taskItem1.Bounds.Left;
        }
    }
}
