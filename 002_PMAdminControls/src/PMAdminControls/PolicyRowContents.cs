/*
 * Keeps one policy row's action, the users it applies to and its UI row together, and converts
 * lists of such rows to and from the flat action arrays and control arrays used elsewhere. Element
 * 0 of a row list is treated as the default policy: it keeps its place in each conversion and is
 * left out of the selectable-control array. The static event helpers find the row behind a UI
 * event by comparing cRow with the sender, then update that row's Action and, for user selection,
 * its displayed title.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.CustomControls;
using PMAdminControls.Properties;
using PMAdminControls.Utils;
using Action = autoconfigLib.Action;

#endregion

namespace PMAdminControls
{
    public class PolicyRowContents
    {
        IAdminManager m_iAdminManager;
        public List<UserInfo> UserInfoList;
        public Action Action;
        public Control cRow;

        /// <summary>
        /// The policy check is stored as an int in Action.CheckSenderOrRecipient. UserInfoList
        /// starts empty, and cRow stays null until a UI row is attached.
        /// </summary>
        public PolicyRowContents(SVX_POLICY_CHECK PolicyCheck, IAdminManager iAdminManager)
        {
            Action = new ActionClass();
            UserInfoList = new List<UserInfo>();
            cRow = null;
            m_iAdminManager  = iAdminManager;
            Action.CheckSenderOrRecipient = (int) PolicyCheck;

        }

        /// <summary>
        /// Maps each user's ID to text through PMDirAdapter and joins the results with the
        /// localized list separator. An empty user list gives an empty string.
        /// </summary>
        public string GetConcatUserID()
        {
            List<string> UsrIdLst = new List<string>();

            if (UserInfoList.Count > 0)
            {
                foreach (UserInfo ui in UserInfoList)
                {
                    UsrIdLst.Add(PMDirAdapter.UserUidToString(ui.ID, m_iAdminManager));
                }
            }
            string concat = String.Join(Resources.NATLANG_LIST_SEPARATOR, UsrIdLst.ToArray());
            // The result is capped at 4096 characters, so a long list is cut mid-name rather than
            // rejected.
            return concat.Length > 4096 ?
                concat.Substring(0, 4096) : concat;
        }

        /// <summary>
        /// Replaces the list instead of clearing it, so it must be called after anything changes
        /// the action's users. Every element of AppliesToArray must be a UserInfo or the cast
        /// throws.
        /// </summary>
        public void ReloadUsrInfoList()
        {
            UserInfoList = new List<UserInfo>();
            foreach (object ui in (object[])Action.AppliesToArray)
                UserInfoList.Add((UserInfo)ui);            
        }

        /// <summary>
        /// Index 0 keeps its place and the rest are reversed: [L0, L1, L2, L3] gives [L0, L3, L2,
        /// L1]. An empty list throws at the first assignment.
        /// </summary>
        public static Object[] GetObjArrayOfActions(List<PolicyRowContents> lstPolicyRowContnt)
        {
            int num = lstPolicyRowContnt.Count;
           Object[] oa = new Object[num];
            oa[0] = lstPolicyRowContnt[0].Action;
            for (int i = 1; i < num; i++)
            {
                Action action = new ActionClass();
                action = lstPolicyRowContnt[num-i].Action;
                oa[i] = action;
            }
            return oa;
        }

        /// <summary>
        /// Reverses the ordering of GetObjArrayOfActions: [L0, L3, L2, L1] yields rows for L0, L1,
        /// L2, L3 in that order. New rows are appended to lprc without clearing it, and each row's
        /// user list is filled from its action's AppliesToArray.
        /// </summary>
        public static void ExtractActionArray(SVX_POLICY_CHECK polchk, IAdminManager iAdminManager, Object[] oa, List<PolicyRowContents> lprc)
        {
            PolicyRowContents prc = new PolicyRowContents(polchk, iAdminManager);
            prc.Action = (Action)oa[0];
            foreach (object ui in (object[])prc.Action.AppliesToArray)
            {
                prc.UserInfoList.Add((UserInfo)ui);
            }
            lprc.Add(prc);
            
            int num = oa.Length;
            for (int i = 1; i < num; i++)
            {
                prc = new PolicyRowContents(polchk, iAdminManager);
                prc.Action = (Action)oa[num-i];
                foreach (object ui in (object[])prc.Action.AppliesToArray)
                {
                    prc.UserInfoList.Add((UserInfo)ui);
                }
                lprc.Add(prc);            
            }
        }

        // Compare List<PolicyRowContents> to ctrlcol and remove the items from List<PolicyRowContents> that are not within ctrlcol
        public static void RefillPolicyRowContentsList(List<PolicyRowContents> lprc, Control.ControlCollection ctlcol)
        {
            // Needed to be used when deleting some of the Policy rows (like when ActionType is set to no action and no need to keep the row as an exception
            if (lprc == null || ctlcol == null)
                throw new PMACGenericException("Null value passed as a parameter!");

            if (ctlcol.Count >= 0)
            {
                //Have to create a new List as removing the items from lprc will raise "Collection has been modified" exception
                List<PolicyRowContents> list = new List<PolicyRowContents>();

                // The default policy at index 0 is kept even though it has no row in ctlcol, and
                // an empty lprc throws here. The remaining entries follow the order of ctlcol, and
                // controls with no matching entry add nothing.
                list.Add(lprc[0]);
                foreach (Control ptabcontrolc in ctlcol)
                {
                    foreach (PolicyRowContents prc in lprc)
                    {
                        if (prc.cRow == ptabcontrolc)
                        {
                            list.Add(prc);
                            break;
                        }
                    }

                }

                 // Can't just go "lprc = list" because lprc is a reference type and thus the item passed as a parameter won't be affected
                lprc.Clear();
                lprc.AddRange(list);
            }
        }

        public static void ActionSelectionChangedImpl(object sender, List<PolicyRowContents> polrowcont)
        {
            foreach (PolicyRowContents currprc in polrowcont)
            {
                // Every entry whose row is the sender is updated, not just the first. The sender
                // must be a PolicyRuleExceptionRow or the cast throws.
                if (currprc.cRow == sender)
                { 
                    currprc.Action.ActionType = ((PolicyRuleExceptionRow)sender).RowActionSelectedMappedValue;
                }
            }
        }

        public static void FireAlertCfgDialog(Action action, IAdminConfigProvider iacp, bool bShowAdminsOnly)
        {
            // The dialog is modal, and the using block disposes it once ShowDialog returns. The
            // dialog result is not checked.
            using (SettingsDialog settingsDialog = new SettingsDialog())
            {
                settingsDialog.AddPage(new AlertConfigurationPage(action, iacp, bShowAdminsOnly), Resources.ALERT_CONFIGURATION);

                settingsDialog.ShowDialog();
            }
        }

        public static void FireTxtReplacmentDialog(Action action, Action defaultaction)
        {
            using (SettingsDialog settingsDialog = new SettingsDialog())
            {
                settingsDialog.AddPage(new ReplacementTextPage(action, defaultaction), Resources.REPLACEMENT_TEXT);

                settingsDialog.ShowDialog();
            }
        }

        public static void FireUsersAndGroupsIntermDialog(object sender, 
            List<PolicyRowContents> policies, IAdminManager iAdminMgr)
        {            
            try
            {
                // If no row matches the sender, nothing happens.
                PolicyRowContents prc = policies.FirstOrDefault(x => x.cRow == sender);
                if (prc != null)
                {
                    if (PageManager.ShowUsersAndGroupsIntermediateDialog(prc.Action, iAdminMgr))
                    {
                        // The user list must be reloaded before the title is built, because
                        // GetConcatUserID reads UserInfoList rather than the action.
                        prc.ReloadUsrInfoList();
                        ((PolicyRuleExceptionRow)sender).RowTitle = prc.GetConcatUserID();
                    }
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // normal termination, ignore. We are disconnected from the server, so no changes will be saved
            }
            catch (Exception e)
            {
                PMMessageBox.ShowError(Resources.PANE_POLICY_ERROR_SELECTING_USERS, e.ToString());
            }
        }

        public static ISelectableControl[] ConvertPRCList2ISCArray(List<PolicyRowContents> lprc)
        {
            // A list with one entry gives an empty array, and an empty list throws because the
            // size would be -1. Each cRow must implement ISelectableControl.
            ISelectableControl[] ctrlArray = new ISelectableControl[lprc.Count - 1];        // -1 because we do not want default policy

            for (int i = 1; i < lprc.Count; i++)            // start at one
                ctrlArray[i-1] = (ISelectableControl)lprc[i].cRow;

            return ctrlArray;
        }
    }
}
