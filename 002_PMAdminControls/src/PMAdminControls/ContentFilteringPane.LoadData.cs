/*
 * Fills the content-filtering pane from an SMTP configuration object. After the policy data is
 * extracted, twelve expando controls (four rules each for inbound, outbound and internal mail)
 * receive the shared action labels, the parallel numeric action values, and the subsets of actions
 * that carry properties or alerts. Entry 0 of each rule list sets its control's title-row action,
 * the rule object's Enabled flag sets the title tick, and each direction's policy sets its band
 * indicators. Entries from index 1 onward become exception rows wired to that rule's handlers and
 * stored back on their list entries. A PMACGenericException during loading is logged and leaves
 * the pane's direct child controls disabled.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Evtenia;
using Evtenia.Utils;

using PMAdminControls.Properties;
using PMAdminControls.CustomControls;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    public partial class ContentFilteringPane : System.Windows.Forms.UserControl, IResultPane
    {
        /// <summary>
        /// Loads the pane in a fixed order: group the controls, extract policy data, hand out the
        /// combo contents, select the default actions and tick states, set the band status, then
        /// build the exception rows. Each rule list holds its default rule at index 0 and per-user
        /// exceptions after it. For example, a list with three entries yields one title-row
        /// selection and two exception rows. Old rows are cleared before rebuilding, so the
        /// exception rows come only from the current lists.
        /// </summary>
        private void LoadData(autoconfigLib.ISMTPConfig smtpcfg)
        {
            // Only PMACGenericException is handled below. Any other exception type propagates to
            // the caller, and every assignment made before the failure stays on the controls.
            try
            {
                // release the pecs which keep the grouping
                m_apecInboundCtls = new PolicyExpandoChk[]{InbOnSuspAtt, InbOnRestrictedAtt, InbOnBlkdPhrase, InbOnOffensiveLang};
                // The inbound array above and these two keep the same rule order: suspect
                // attachments, restricted attachments, blocked phrase, offensive language. So
                // position 2 of any of the three arrays is always that direction's blocked-phrase
                // control.
                m_apecOutoundCtls= new PolicyExpandoChk[] {OutbOnSuspAtt, OutbOnRestrictedAtt, OutbOnBlkdPhrase, OutbOnOffensiveLang};
                m_apecInternalCtls= new PolicyExpandoChk[] {IntlOnSuspAtt, IntlOnRestrictedAtt, IntlOnBlkdPhrase, IntlOnOffensiveLang};

                // Must run before everything that follows. From here on, the rule lists
                // (m_lst...), the rule objects whose Enabled flags drive the title ticks
                // (m_gba..., m_gbp...) and the three direction policies are only read from
                // instance fields. This method never assigns them itself.
                ExtractCFPolicyActionArrays(smtpcfg);

                // string values for combo box actions...

                StringCollection GenContentFilteringActions =  ComboStringContentFilteringValues();
                // Parallel to the label collection: position N of this array is the stored action
                // value for label N. For example, a stored ActionType of 5 lines up with the
                // fourth label (delete message), and 0 lines up with the first (no action).
                int[] anContentFilteringActions = ComboMappedContentFilteringValues();
                // Subset of labels whose action has extra properties; it holds only the
                // replace-with-text label.
                StringCollection WithPropActions = ComboStringValuesActionsWithProperties();
                // Built by ComboStringValuesActionsWithAlerts, so it holds only the no-action
                // label. Title rows receive it as their alerts subset, and exception rows receive
                // it as RowActionsWithoutAlerts.
                StringCollection WithAlerts = ComboStringValuesActionsWithAlerts();

                // The same four collection and array instances go to all twelve controls and to
                // every exception row below. Adding or reordering an action therefore belongs in
                // the helper methods, so that every rule offers the same choices. The title-row
                // list is cleared before the shared collection is assigned.
                InbOnSuspAtt.TitleRowActions.Clear();
                InbOnSuspAtt.TitleRowActions = GenContentFilteringActions;
                InbOnSuspAtt.TitleRowActionsWithProperties = WithPropActions;
                InbOnSuspAtt.TitleRowActionsWithAlerts = WithAlerts;
                InbOnSuspAtt.TitleRowActionsMappedValues = anContentFilteringActions;
                
                InbOnRestrictedAtt.TitleRowActions.Clear();
                InbOnRestrictedAtt.TitleRowActions = GenContentFilteringActions;
                InbOnRestrictedAtt.TitleRowActionsWithProperties = WithPropActions;
                InbOnRestrictedAtt.TitleRowActionsWithAlerts = WithAlerts;
                InbOnRestrictedAtt.TitleRowActionsMappedValues = anContentFilteringActions;

                InbOnBlkdPhrase.TitleRowActions.Clear();
                InbOnBlkdPhrase.TitleRowActions = GenContentFilteringActions;
                InbOnBlkdPhrase.TitleRowActionsWithProperties = WithPropActions;
                InbOnBlkdPhrase.TitleRowActionsWithAlerts = WithAlerts;
                InbOnBlkdPhrase.TitleRowActionsMappedValues = anContentFilteringActions;

                InbOnOffensiveLang.TitleRowActions.Clear();
                InbOnOffensiveLang.TitleRowActions = GenContentFilteringActions;
                InbOnOffensiveLang.TitleRowActionsWithProperties = WithPropActions;
                InbOnOffensiveLang.TitleRowActionsWithAlerts = WithAlerts;
                InbOnOffensiveLang.TitleRowActionsMappedValues = anContentFilteringActions;

                // Outbound controls get exactly the same four values as the inbound ones; only the
                // target controls differ.
                OutbOnSuspAtt.TitleRowActions.Clear();
                OutbOnSuspAtt.TitleRowActions = GenContentFilteringActions;
                OutbOnSuspAtt.TitleRowActionsWithProperties = WithPropActions;
                OutbOnSuspAtt.TitleRowActionsWithAlerts = WithAlerts;
                OutbOnSuspAtt.TitleRowActionsMappedValues = anContentFilteringActions;

                OutbOnRestrictedAtt.TitleRowActions.Clear();
                OutbOnRestrictedAtt.TitleRowActions = GenContentFilteringActions;
                OutbOnRestrictedAtt.TitleRowActionsWithProperties = WithPropActions;
                OutbOnRestrictedAtt.TitleRowActionsWithAlerts = WithAlerts;
                OutbOnRestrictedAtt.TitleRowActionsMappedValues = anContentFilteringActions;

                OutbOnBlkdPhrase.TitleRowActions.Clear();
                OutbOnBlkdPhrase.TitleRowActions = GenContentFilteringActions;
                OutbOnBlkdPhrase.TitleRowActionsWithProperties = WithPropActions;
                OutbOnBlkdPhrase.TitleRowActionsWithAlerts = WithAlerts;
                OutbOnBlkdPhrase.TitleRowActionsMappedValues = anContentFilteringActions;

                OutbOnOffensiveLang.TitleRowActions.Clear();
                OutbOnOffensiveLang.TitleRowActions = GenContentFilteringActions;
                OutbOnOffensiveLang.TitleRowActionsWithProperties = WithPropActions;
                OutbOnOffensiveLang.TitleRowActionsWithAlerts = WithAlerts;
                OutbOnOffensiveLang.TitleRowActionsMappedValues = anContentFilteringActions;

                // Internal controls complete the set of twelve, again with the same shared
                // instances.
                IntlOnSuspAtt.TitleRowActions.Clear();
                IntlOnSuspAtt.TitleRowActions = GenContentFilteringActions;
                IntlOnSuspAtt.TitleRowActionsWithProperties = WithPropActions;
                IntlOnSuspAtt.TitleRowActionsWithAlerts = WithAlerts;
                IntlOnSuspAtt.TitleRowActionsMappedValues = anContentFilteringActions;

                IntlOnRestrictedAtt.TitleRowActions.Clear();
                IntlOnRestrictedAtt.TitleRowActions = GenContentFilteringActions;
                IntlOnRestrictedAtt.TitleRowActionsWithProperties = WithPropActions;
                IntlOnRestrictedAtt.TitleRowActionsWithAlerts = WithAlerts;
                IntlOnRestrictedAtt.TitleRowActionsMappedValues = anContentFilteringActions;

                IntlOnBlkdPhrase.TitleRowActions.Clear();
                IntlOnBlkdPhrase.TitleRowActions = GenContentFilteringActions;
                IntlOnBlkdPhrase.TitleRowActionsWithProperties = WithPropActions;
                IntlOnBlkdPhrase.TitleRowActionsWithAlerts = WithAlerts;
                IntlOnBlkdPhrase.TitleRowActionsMappedValues = anContentFilteringActions;

                IntlOnOffensiveLang.TitleRowActions.Clear();
                IntlOnOffensiveLang.TitleRowActions = GenContentFilteringActions;
                IntlOnOffensiveLang.TitleRowActionsWithProperties = WithPropActions;
                IntlOnOffensiveLang.TitleRowActionsWithAlerts = WithAlerts;
                IntlOnOffensiveLang.TitleRowActionsMappedValues = anContentFilteringActions;
                // default first gereric is the default for the whole Expando button

                InbOnSuspAtt.TitleRowActionSelectedMappedValue = m_lstInbOnSuspAtt[0].Action.ActionType;
                // Index 0 of each list is the rule's default entry, and its ActionType picks the
                // title row's action through the mapped values. Each list must therefore hold at
                // least one entry, or this indexing fails before any tick state or band status is
                // set.
                InbOnRestrictedAtt.TitleRowActionSelectedMappedValue = m_lstInbOnRestrictedAtt[0].Action.ActionType;
                InbOnBlkdPhrase.TitleRowActionSelectedMappedValue = m_lstInbOnBlockedPhrase[0].Action.ActionType;
                InbOnOffensiveLang.TitleRowActionSelectedMappedValue = m_lstInbOnOffensiveLang[0].Action.ActionType;

                OutbOnSuspAtt.TitleRowActionSelectedMappedValue = m_lstOutbOnSuspAtt[0].Action.ActionType;
                OutbOnRestrictedAtt.TitleRowActionSelectedMappedValue = m_lstOutbOnRestrictedAtt[0].Action.ActionType;
                OutbOnBlkdPhrase.TitleRowActionSelectedMappedValue = m_lstOutbOnBlockedPhrase[0].Action.ActionType;
                OutbOnOffensiveLang.TitleRowActionSelectedMappedValue = m_lstOutbOnOffensiveLang[0].Action.ActionType;

                IntlOnSuspAtt.TitleRowActionSelectedMappedValue = m_lstIntlOnSuspAtt[0].Action.ActionType;
                IntlOnRestrictedAtt.TitleRowActionSelectedMappedValue = m_lstIntlOnRestrictedAtt[0].Action.ActionType;
                IntlOnBlkdPhrase.TitleRowActionSelectedMappedValue = m_lstIntlOnBlockedPhrase[0].Action.ActionType;
                IntlOnOffensiveLang.TitleRowActionSelectedMappedValue = m_lstIntlOnOffensiveLang[0].Action.ActionType;

                // default generic is the default for the whole Expando button check state

                InbOnSuspAtt.TitleRowTickedState = m_gbaInbOnSuspAtt.Enabled; 
                // Tick states come from the rule objects' Enabled flags, not from the list
                // entries. A rule's default action and its on/off state are therefore read from
                // different fields. Attachment rules use the m_gba... objects, while phrase and
                // language rules use the m_gbp... objects.
                InbOnRestrictedAtt.TitleRowTickedState = m_gbaInbOnRestrictedAtt.Enabled;
                InbOnBlkdPhrase.TitleRowTickedState = m_gbpInbOnBlockedPhrase.Enabled;
                InbOnOffensiveLang.TitleRowTickedState = m_gbpInbOnOffensiveLang.Enabled;

                OutbOnSuspAtt.TitleRowTickedState = m_gbaOutbOnSuspAtt.Enabled;   
                OutbOnRestrictedAtt.TitleRowTickedState = m_gbaOutbOnRestrictedAtt.Enabled; 
                OutbOnBlkdPhrase.TitleRowTickedState = m_gbpOutbOnBlockedPhrase.Enabled; 
                OutbOnOffensiveLang.TitleRowTickedState = m_gbpOutbOnOffensiveLang.Enabled; 

                IntlOnSuspAtt.TitleRowTickedState = m_gbaIntlOnSuspAtt.Enabled;   
                IntlOnRestrictedAtt.TitleRowTickedState = m_gbaIntlOnRestrictedAtt.Enabled;
                IntlOnBlkdPhrase.TitleRowTickedState = m_gbpIntlOnBlockedPhrase.Enabled;
                IntlOnOffensiveLang.TitleRowTickedState = m_gbpIntlOnOffensiveLang.Enabled; 

                // Enable band buttons

                panel1.Status = m_InboundContentPolicy.Enabled;
                // panel1, panel2 and panel3 follow the inbound, outbound and internal policies in
                // that order. Each panel shares its flag with the matching enabled indicator, so
                // both show the same state after loading.
                InboundMsgsEnabledIndicator.Status = m_InboundContentPolicy.Enabled;

                panel2.Status = m_OutboundContentPolicy.Enabled;
                OutboundMsgsEnabledIndicator.Status = m_OutboundContentPolicy.Enabled;

                panel3.Status = m_InternalContentPolicy.Enabled;
                InternalMsgsEnabledIndicator.Status = m_InternalContentPolicy.Enabled;

                // Load the Exclusions UI...

                // Inbound...

                // Suspect Attachments Rule Exceptions:

                m_lstInbOnSuspAtt[0].cRow = InbOnSuspAtt;  // first list item, create the title for the default row
                // Removes rows left from earlier loading. The title row itself remains and is now
                // linked to entry 0 through cRow, so every list entry, default or exception,
                // points to the control that shows it.
                InbOnSuspAtt.ClearAllRows();

                if (m_lstInbOnSuspAtt.Count > 1)  // only do this if there are actually some exceptions
                {
                    for (int i = 1; i < m_lstInbOnSuspAtt.Count; i++) // second list item : start of exceptions
                    {
                        // Each exception starts from a fresh factory row and then receives the
                        // same shared labels, mapped values and subsets as the title rows, so it
                        // offers identical choices.
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts =WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions;
                        // The row title is the entry's concatenated user ID. The selected action
                        // is that entry's own ActionType, which can differ from the default at
                        // index 0.
                        er.RowTitle = m_lstInbOnSuspAtt[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstInbOnSuspAtt[i].Action.ActionType;
                        // These four handlers belong to the inbound suspect-attachment rule. Every
                        // later section repeats this block with its own control's handlers, so a
                        // copied section must rename all four, or its row events would reach this
                        // rule's handlers.
                        er.OnRowTitleClicked += new System.EventHandler(this.InbOnSuspAtt_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.InbOnSuspAtt_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.InbOnSuspAtt_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.InbOnSuspAtt_OnPolicyRowActionPropertyClicked);
                        // The row is not added to the expando control in this method. The
                        // reference stored on entry i is the only one kept here, and it ties the
                        // user's exception to its row for later reads.
                        m_lstInbOnSuspAtt[i].cRow = er;
                    }
                }

                // Restricted Attachments Rule Exceptions:

                m_lstInbOnRestrictedAtt[0].cRow = InbOnRestrictedAtt;
                // Same steps as the suspect-attachment section: title row linked to entry 0, old
                // rows cleared, one handler-wired row per entry from index 1.
                InbOnRestrictedAtt.ClearAllRows();

                if (m_lstInbOnRestrictedAtt.Count > 1)
                {
                    for (int i = 1; i < m_lstInbOnRestrictedAtt.Count; i++)
                    {
                        // Restricted-attachment exception rows get the same shared combo contents
                        // but are wired to the InbOnRestrictedAtt handlers.
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstInbOnRestrictedAtt[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstInbOnRestrictedAtt[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.InbOnRestrictedAtt_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.InbOnRestrictedAtt_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.InbOnRestrictedAtt_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.InbOnRestrictedAtt_OnPolicyRowActionPropertyClicked);
                        m_lstInbOnRestrictedAtt[i].cRow = er;
                    }
                }
                // Blocked Phrases Rule Exceptions:

                m_lstInbOnBlockedPhrase[0].cRow = InbOnBlkdPhrase;
                // Blocked-phrase rule: entry 0 drives the title row, and later entries become rows
                // wired to the InbOnBlkdPhrase handlers.
                InbOnBlkdPhrase.ClearAllRows();

                if (m_lstInbOnBlockedPhrase.Count > 1)
                {
                    for (int i = 1; i < m_lstInbOnBlockedPhrase.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstInbOnBlockedPhrase[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstInbOnBlockedPhrase[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.InbOnBlkdPhrase_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.InbOnBlkdPhrase_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.InbOnBlkdPhrase_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.InbOnBlkdPhrase_OnPolicyRowActionPropertyClicked);
                        m_lstInbOnBlockedPhrase[i].cRow = er;
                    }
                }

                // Offensive Language Rule Exceptions:

                m_lstInbOnOffensiveLang[0].cRow = InbOnOffensiveLang;
                // Offensive-language rule: the last inbound section, following the same entry-0
                // and index-1-onward split.
                InbOnOffensiveLang.ClearAllRows();

                if (m_lstInbOnOffensiveLang.Count > 1)
                {
                    for (int i = 1; i < m_lstInbOnOffensiveLang.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstInbOnOffensiveLang[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstInbOnOffensiveLang[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.InbOnOffensiveLang_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.InbOnOffensiveLang_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.InbOnOffensiveLang_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.InbOnOffensiveLang_OnPolicyRowActionPropertyClicked);
                        m_lstInbOnOffensiveLang[i].cRow = er;
                    }
                }
                // Outbound...

                // Suspect Attachments Rule Exceptions:

                m_lstOutbOnSuspAtt[0].cRow = OutbOnSuspAtt;  // first list item, create the title for the default row
                // Outbound sections repeat the inbound steps against the Outb controls, their
                // lists and their handlers.
                OutbOnSuspAtt.ClearAllRows();

                if (m_lstOutbOnSuspAtt.Count > 1)  // only do this if there are actually some exceptions
                {
                    for (int i = 1; i < m_lstOutbOnSuspAtt.Count; i++) // second list item : start of exceptions
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts; ;
                        er.RowActionsMappedValues = anContentFilteringActions; ;                  
                        er.RowTitle = m_lstOutbOnSuspAtt[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstOutbOnSuspAtt[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.OutbOnSuspAtt_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.OutbOnSuspAtt_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.OutbOnSuspAtt_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.OutbOnSuspAtt_OnPolicyRowActionPropertyClicked);
                        m_lstOutbOnSuspAtt[i].cRow = er;
                    }
                }

                // Restricted Attachments Rule Exceptions:

                m_lstOutbOnRestrictedAtt[0].cRow = OutbOnRestrictedAtt;
                // Restricted-attachment outbound rule; rows use the OutbOnRestrictedAtt handlers.
                OutbOnRestrictedAtt.ClearAllRows();

                if (m_lstOutbOnRestrictedAtt.Count > 1)
                {
                    for (int i = 1; i < m_lstOutbOnRestrictedAtt.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstOutbOnRestrictedAtt[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstOutbOnRestrictedAtt[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.OutbOnRestrictedAtt_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnPolicyRowActionPropertyClicked);
                        m_lstOutbOnRestrictedAtt[i].cRow = er;
                    }
                }

                // Blocked Phrases Rule Exceptions:

                m_lstOutbOnBlockedPhrase[0].cRow = OutbOnBlkdPhrase;
                // Blocked-phrase outbound rule; rows use the OutbOnBlkdPhrase handlers.
                OutbOnBlkdPhrase.ClearAllRows();

                if (m_lstOutbOnBlockedPhrase.Count > 1)
                {
                    for (int i = 1; i < m_lstOutbOnBlockedPhrase.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstOutbOnBlockedPhrase[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstOutbOnBlockedPhrase[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.OutbOnBlkdPhrase_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnPolicyRowActionPropertyClicked);
                        m_lstOutbOnBlockedPhrase[i].cRow = er;
                    }
                }

                // Offensive Language Rule Exceptions:

                m_lstOutbOnOffensiveLang[0].cRow = OutbOnOffensiveLang;
                // Offensive-language outbound rule; rows use the OutbOnOffensiveLang handlers.
                OutbOnOffensiveLang.ClearAllRows();

                if (m_lstOutbOnOffensiveLang.Count > 1)
                {
                    for (int i = 1; i < m_lstOutbOnOffensiveLang.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstOutbOnOffensiveLang[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstOutbOnOffensiveLang[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.OutbOnOffensiveLang_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.OutbOnOffensiveLang_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.OutbOnOffensiveLang_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.OutbOnOffensiveLang_OnPolicyRowActionPropertyClicked);
                        m_lstOutbOnOffensiveLang[i].cRow = er;
                    }
                }

                // Internal...

                // Suspect Attachments Rule Exceptions:

                m_lstIntlOnSuspAtt[0].cRow = IntlOnSuspAtt;  // first list item, create the title for the default row
                // Internal sections repeat the same steps against the Intl controls, their lists
                // and their handlers.
                IntlOnSuspAtt.ClearAllRows();

                if (m_lstIntlOnSuspAtt.Count > 1)  // only do this if there are actually some exceptions
                {
                    for (int i = 1; i < m_lstIntlOnSuspAtt.Count; i++) // second list item : start of exceptions
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;                 
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;                  
                        er.RowTitle = m_lstIntlOnSuspAtt[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstIntlOnSuspAtt[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.IntlOnSuspAtt_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.IntlOnSuspAtt_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.IntlOnSuspAtt_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.IntlOnSuspAtt_OnPolicyRowActionPropertyClicked);
                        m_lstIntlOnSuspAtt[i].cRow = er;
                    }
                }

                // Restricted Attachments Rule Exceptions:

                m_lstIntlOnRestrictedAtt[0].cRow = IntlOnRestrictedAtt;
                // Restricted-attachment internal rule; rows use the IntlOnRestrictedAtt handlers.
                IntlOnRestrictedAtt.ClearAllRows();

                if (m_lstIntlOnRestrictedAtt.Count > 1)
                {
                    for (int i = 1; i < m_lstIntlOnRestrictedAtt.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstIntlOnRestrictedAtt[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstIntlOnRestrictedAtt[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.IntlOnRestrictedAtt_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnPolicyRowActionPropertyClicked);
                        m_lstIntlOnRestrictedAtt[i].cRow = er;
                    }
                }

                // Blocked Phrases Rule Exceptions:

                m_lstIntlOnBlockedPhrase[0].cRow = IntlOnBlkdPhrase;
                // Blocked-phrase internal rule; rows use the IntlOnBlkdPhrase handlers.
                IntlOnBlkdPhrase.ClearAllRows();

                if (m_lstIntlOnBlockedPhrase.Count > 1)
                {
                    for (int i = 1; i < m_lstIntlOnBlockedPhrase.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstIntlOnBlockedPhrase[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstIntlOnBlockedPhrase[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.IntlOnBlkdPhrase_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnPolicyRowActionPropertyClicked);
                        m_lstIntlOnBlockedPhrase[i].cRow = er;
                    }
                }

                // Offensive Language Rule Exceptions:

                m_lstIntlOnOffensiveLang[0].cRow = IntlOnOffensiveLang;
                // Offensive-language internal rule, the last of the twelve. Once its rows are
                // built, every list entry in the pane refers to a row.
                IntlOnOffensiveLang.ClearAllRows();

                if (m_lstIntlOnOffensiveLang.Count > 1)
                {
                    for (int i = 1; i < m_lstIntlOnOffensiveLang.Count; i++)
                    {
                        PolicyRuleExceptionRow er = PolicyRuleExceptionRow.DefaultRowFactory();
                        er.RowActions = GenContentFilteringActions;
                        er.RowActionsWithProperties = WithPropActions;
                        er.RowActionsWithoutAlerts = WithAlerts;
                        er.RowActionsMappedValues = anContentFilteringActions; ;
                        er.RowTitle = m_lstIntlOnOffensiveLang[i].GetConcatUserID();
                        er.RowActionSelectedMappedValue = m_lstIntlOnOffensiveLang[i].Action.ActionType;
                        er.OnRowTitleClicked += new System.EventHandler(this.IntlOnOffensiveLang_OnPolicyRowTitleClicked);
                        er.OnRowActionSelectionChanged += new System.EventHandler(this.IntlOnOffensiveLang_OnPolicyRowActionSelectionChanged);
                        er.OnRowAlertButtonClicked += new System.EventHandler(this.IntlOnOffensiveLang_OnPolicyRowAlertButtonClicked);
                        er.OnRowActionPropertyClicked += new System.EventHandler(this.IntlOnOffensiveLang_OnPolicyRowActionPropertyClicked);
                        // After this loop, entry i of the list refers to the row titled with that
                        // entry's user ID, for every i from 1 to Count minus 1.
                        m_lstIntlOnOffensiveLang[i].cRow = er;
                    }
                }
            }
            catch (PMACGenericException pmex)
            {
                // The exception is logged before the controls are disabled, so a failed load
                // leaves a record as well as an unusable pane.
                Trace.LogErr(pmex);

                // Only the direct children in Controls are disabled; in Windows Forms, nested
                // controls inherit the disabled state from their parent. Values assigned before
                // the failure are not reset.
                foreach (Control ctl in Controls)
                    ctl.Enabled = false;
            }
        }
        /// <summary>
        /// Returns a new one-entry collection on each call, holding only the no-action label.
        /// LoadData uses it both as the title rows' alerts subset and as the exception rows'
        /// RowActionsWithoutAlerts.
        /// </summary>
        private StringCollection ComboStringValuesActionsWithAlerts()
        {
            return new StringCollection {  Resources.SVX_ACTION_NO_ACTION };
        }

        /// <summary>
        /// Numeric action values paired by position with the labels from
        /// ComboStringContentFilteringValues. Both must keep six entries in the same order for each
        /// label to store its own action.
        /// </summary>
        private static int[] ComboMappedContentFilteringValues()
        {
            // The order follows the labels, not numeric size: 0 no action, 6 deliver, 4 replace
            // with text, 5 delete, 3 quarantine, 1 quarantine and deliver. The value 2 does not
            // appear, so a stored ActionType of 2 has no matching label in this list.
            int[] anContentFilteringActions = new int[]            
                {
                    0, 
                    6,
                    4,
                    5, 
                    3, 
                    1 
                };
            return anContentFilteringActions;
        }

        /// <summary>
        /// Label order here defines each combo position. Reordering this list without reordering
        /// the value array would make a label store a different action's value.
        /// </summary>
        private static StringCollection ComboStringContentFilteringValues()
        {
            // Builds a new collection on every call. Within one load, all controls and rows still
            // share the single instance that LoadData keeps in GenContentFilteringActions.
            return new StringCollection 
            {  
                Resources.SVX_ACTION_NO_ACTION, 
                Resources.SVX_ACTION_DELIVER_MSG,
                Resources.SVX_ACTION_REPLACE_WITH_TXT,
                Resources.SVX_ACTION_DELETE_MSG,
                Resources.SVX_ACTION_QUAR_MSG, 
                Resources.SVX_ACTION_QUAR_MSG_AND_DELIVER 
            };           
        }

        /// <summary>
        /// A single-entry subset: only the replace-with-text label is listed among the actions with
        /// properties. Its text must match the full list's entry, since both come from the same
        /// resource.
        /// </summary>
        private static StringCollection  ComboStringValuesActionsWithProperties()
        {
            return new StringCollection {   Resources.SVX_ACTION_REPLACE_WITH_TXT };
        }
    }
}
