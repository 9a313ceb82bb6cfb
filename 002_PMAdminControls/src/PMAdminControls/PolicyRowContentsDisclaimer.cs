using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PMAdminControls
{
    /// <summary>
    /// Class to hold standard data for a policy page row
    /// </summary>
    public class PolicyRowContentsDisclaimer
    {
        // Private load varialbes
        private IAdminManager m_iAdminManager;

        // Public
        /// <summary>
        /// The list of user Infos in the Disclaimer
        /// </summary>
        public List<autoconfigLib.UserInfo> UserInfoList;

        /// <summary>
        /// The back-end DisclaimerAction object that holds the details about this RuleException
        /// </summary>
        public autoconfigLib.DisclaimerAction Action;

        /// <summary>
        /// The Control (row) for this policy check/action set.
        /// </summary>
        public System.Windows.Forms.Control cRow;

        /// <summary>
        /// Constructor that sets the policy check for the DisclaimerAction
        /// </summary>
        /// <param name="PolicyCheck">The type of check, whether this disclaimer is for outbound or inbound messages.</param>
        /// <param name="iAdminManager">Our global admin manager interface.</param>
        public PolicyRowContentsDisclaimer(autoconfigLib.SVX_POLICY_CHECK PolicyCheck, IAdminManager iAdminManager)
        {
            Action = new autoconfigLib.DisclaimerActionClass();
            UserInfoList = new List<autoconfigLib.UserInfo>();
            cRow = null;

            m_iAdminManager = iAdminManager;

            ((autoconfigLib.IDisclaimerAction)Action).CheckSenderOrRecipient = (int)PolicyCheck;
        }

        /////////////////////////////////////////////////////
        // Static Methods
        /////////////////////////////////////////////////////
        /// <summary>
        /// GetConcatUserID turnds the UserInfoList of this disclaimer into a string, not including the four 
        /// reserved edit-in-cell lists.
        /// </summary>
        /// <returns>The user info list as a string</returns>
        public string GetConcatUserID()
        {
            List<string> entryList = new List<string>();

            if (UserInfoList.Count > 0)
            {
                foreach (autoconfigLib.UserInfo UsrInfo in UserInfoList)
                {
                    entryList.Add(PMDirAdapter.UserUidToString(((autoconfigLib.IUserInfo)UsrInfo).ID, m_iAdminManager));
                }
            }

            // Join the objects AND test to make sure we haven't gone over 4096 chars.
            string joinedOj = string.Join(
                PMAdminControls.Properties.Resources.NATLANG_LIST_SEPARATOR,
                entryList.ToArray());

            if (joinedOj.Length > 4096)
            {
                return joinedOj.Substring(0, 4096);
            }
            else
            {
                return joinedOj;
            }
        }

        /// <summary>
        /// Get a disclaimer rule set (object[])inthe correct order
        /// </summary>
        /// <param name="lstPolicyRowContnt">The policy row contents list to convert</param>
        /// <returns>The object array</returns>
        public static object[] GetObjArrayOfDisclaimerActions(List<PolicyRowContentsDisclaimer> lstPolicyRowContnt)
        {
            int pcnt = lstPolicyRowContnt.Count;
            object[] objarr = new object[pcnt];

            objarr[0] = lstPolicyRowContnt[0].Action;

            // For every policy item after the first, insert into
            //   the object array in reverse order...
            for (int idx = 1; idx < pcnt; idx++)
            {
                autoconfigLib.DisclaimerAction polact = new autoconfigLib.DisclaimerActionClass();
                polact = lstPolicyRowContnt[pcnt - idx].Action;

                objarr[idx] = polact;
            }

            return objarr;
        }


        /// <summary>
        /// ExtractDisclaimerActionArray takes an array of object that is returned from the back-end
        /// and splits it into a List of PolicyRowContentsDisclaimer for management within this UI.
        /// </summary>
        /// <param name="polchk">The policy check for each row's actions</param>
        /// <param name="iAdminManager">The global admin manager interface</param>
        /// <param name="oa">The Object array to convert</param>
        /// <param name="lprc">The list to ADD the strongly typed rows to</param>
        public static void ExtractDisclaimerActionArray(
            autoconfigLib.SVX_POLICY_CHECK polchk,
            IAdminManager iAdminManager,
            object[] oa,
            List<PolicyRowContentsDisclaimer> lprc)
        {
            PolicyRowContentsDisclaimer prc;

            // Do the first row.
            //  (Add any details from SVX_TRUST_AND_AUTH_ADMIN to this instance of the policy)
            prc = new PolicyRowContentsDisclaimer(polchk, iAdminManager);
            prc.Action = (autoconfigLib.DisclaimerAction)oa[0];
            foreach (Object usrInf in (Object[])((autoconfigLib.IDisclaimerAction)prc.Action).AppliesToArray)
            {
                prc.UserInfoList.Add((autoconfigLib.UserInfo)usrInf);
            }

            lprc.Add(prc);

            // Now, reverse the order so that the next row is pretty much the reverse order
            //  of the object array.
            int oalen = oa.Length;
            for (int gg = 1; gg < oalen; ++gg)
            {
                prc = new PolicyRowContentsDisclaimer(polchk, iAdminManager);
                prc.Action = (autoconfigLib.DisclaimerAction)oa[oalen - gg];
                // (Add any details from SVX_TRUST_AND_AUTH_ADMIN to this instance of the policy)
                foreach (Object usrInf in (Object[])((autoconfigLib.IDisclaimerAction)prc.Action).AppliesToArray)
                {
                    prc.UserInfoList.Add((autoconfigLib.UserInfo)usrInf);
                }

                lprc.Add(prc);
            }
        }

        /// <summary>
        /// RefillPolicyRowContentsList takes an empty List that has maintained its general order
        /// of items and, using the control collection, orders it based on the placement of the rows
        /// in line with the placement of there contents in the control collection.
        /// </summary>
        /// <param name="lprc">The PolicyRowContentDisclaimer list</param>
        /// <param name="ctlcol">The control collection</param>
        public static void RefillPolicyRowContentsDisclaimerList(List<PolicyRowContentsDisclaimer> lprc,
            Control.ControlCollection ctlcol)
        {
            if (null == lprc || null == ctlcol)
            {
                throw new Utils.PMACGenericException("Null value passed as a parameter!");
            }

            if (0 <= ctlcol.Count)
            {
                List<PolicyRowContentsDisclaimer> prcTemp = new List<PolicyRowContentsDisclaimer>();
                // it's the first one always
                prcTemp.Add(lprc[0]);

                foreach (Control cRow in ctlcol)
                {
                    foreach (PolicyRowContentsDisclaimer cPrc in lprc)
                    {
                        if (cPrc.cRow == cRow)
                        {
                            prcTemp.Add(cPrc);
                            break;
                        }
                    }
                }

                // *********
                // And now remake the original list...
                lprc.Clear();
                lprc.AddRange(prcTemp);
            }
        }

        /// <summary>
        /// ReloadUsrInfoList rebuilds the UserInfoList from the users the DisclaimerAction applies to.
        /// </summary>
        public void ReloadUsrInfoList()
        {
            UserInfoList = new List<autoconfigLib.UserInfo>();
            // (Add any details from SVX_TRUST_AND_AUTH_ADMIN to this instance of the policy)
            foreach (Object usrInf in (Object[])((autoconfigLib.IDisclaimerAction)Action).AppliesToArray)
            {
                UserInfoList.Add((autoconfigLib.UserInfo)usrInf);
            }
        }


        /// <summary>
        /// ActionSelectionChangedImpl is the static implementation for both the DisclaimersPage and the MalwarePage to 
        /// imitate the OnRowActionSelectionChanged function for a selection change. It sets the type of the disclaimer 
        /// action based on the user's selection.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="polrowcont">The list of disclaimers.</param>
        public static void ActionSelectionChangedImpl(object sender, List<PolicyRowContentsDisclaimer> polrowcont)
        {
            foreach (PolicyRowContentsDisclaimer prc in polrowcont)
            {
                if (prc.cRow == sender)
                {
                    ((autoconfigLib.IDisclaimerAction)prc.Action).Type = 
                        DisclaimersPane.BooleanMapToBool(((CustomControls.PolicyRuleExceptionRow)sender).RowActionSelectedMappedValue);
                }
            }
        }


        /// <summary>
        /// FireDisclaimerDialog invokes a settings dialog with a single page to edit the text for a DisclaimerAction
        /// </summary>
        /// <param name="discact">The disclaimer action whose text is about to be edited</param>
        public static void FireDisclaimerDialog(autoconfigLib.DisclaimerAction discact)
        {
            // We're done with this invoke, so just dispose it.
            using (SettingsDialog diag = new SettingsDialog())
            {
                diag.AddPage(new DisclaimerPage(discact), Properties.Resources.DISCLAIMER_PAGE_NAME);

                diag.ShowDialog();
            }
        }

        /// <summary>
        /// FireUsersAndGroupsIntermDialog does just that. It's both stand-alone for the moment
        /// and common for both the MalwarePage and the DisclaimersPage
        /// </summary>
        /// <param name="sender">The triggering for the event</param>
        /// <param name="iAdminMgr">The global admin manager interface</param>
        /// <param name="policies">The list of disclaimers</param>
        public static void FireUsersAndGroupsIntermDialog(object sender, 
            List<PolicyRowContentsDisclaimer> policies, IAdminManager iAdminMgr)
        {
            try
            {
                var first = policies.FirstOrDefault(prc => prc.cRow == sender);
                if (null != first)
                {
                    // Show users for this row's policy
                    if (PageManager.ShowUsersAndGroupsIntermediateDialog(first.Action, iAdminMgr))
                    {
                        // Reload the user lists in the policy and the policy summary
                        first.ReloadUsrInfoList();
                        
                        // Now get the concated user string
                        ((CustomControls.PolicyRuleExceptionRow)sender).RowTitle = first.GetConcatUserID();
                    }
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                return;
            }

            catch (Exception e)
            {
                PMAdminControls.Utils.PMMessageBox.ShowError(
                    PMAdminControls.Properties.Resources.PANE_POLICY_ERROR_SELECTING_USERS,
                    e.ToString());
                // leave, who cares...
                return;
            }
        }

        /// <summary>
        /// ConvertPRCDList2ISCArray exists to take the List of PolicyRowContentsDisclaimer objects and
        /// get all but the first one. They don't move. At all.
        /// </summary>
        /// <param name="lprcd">The list of disclaimers</param>
        /// <returns>An array of all but the first disclaimer in the list</returns>
        public static CustomControls.ISelectableControl[] ConvertPRCDList2ISCArray(List<PolicyRowContentsDisclaimer> lprcd)
        {
            CustomControls.ISelectableControl[] rval = new CustomControls.ISelectableControl[lprcd.Count - 1];

            for (int gg = 1; gg < lprcd.Count; ++gg)
            {
                rval[gg - 1] = (CustomControls.ISelectableControl)lprcd[gg].cRow;
            }

            return rval;
        }
    }
}
