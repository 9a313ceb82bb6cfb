using System;
using System.Diagnostics;
using System.Windows.Forms;
using PMAdminControls.Utils;

namespace PMAdminControls.CustomControls
{
    public class CommonPolicyRowImplementation
    {
        private Control m_ctlActionProperty;
        private Control m_ctlAlertActionProperty;
        private ComboBox m_cbActions;
        private string[] m_astrPolicyActionsWithProperties;
        private string[] m_astrPolicyActionsWithAlerts;
        private Int32[] m_aiMappedValues;

        /// <summary>
        /// m_ctlActionProperty - This is used to configure what happens to the scanned 
        /// item according to the policy. For example - If the policy is for some particular attachment type
        ///  , m_ctlActionProperty wil enable the user to set the attachment types to be checked for.
        /// Similarly , if the policy is for some MultiLayer detection, m_ctlActionProperty would enable
        /// user to set the count of nested attachments to be checked for.
        /// 
        /// m_ctlAlertActionProperty - This is shown in case the m_ctlActionProperty is visible , and 
        /// gives the administrator more control over what happens to the message ( to which the attachment belongs)
        /// that the attachment needs to be discarded on.
        /// 
        /// 
        /// A cbActions combo gives list of all actions that are supported by Antivirus Scanning on Exchange 2003
        /// and 2007 servers.
        /// </summary>
        /// <param name="cbActions"></param>
        /// <param name="ActionProperty"></param>
        /// <param name="AlertActionProperty"></param>
        public CommonPolicyRowImplementation(ComboBox cbActions, Control ActionProperty, Control AlertActionProperty)
        {
            m_cbActions = cbActions;
            m_ctlActionProperty = ActionProperty;
            m_ctlAlertActionProperty = AlertActionProperty;
            m_astrPolicyActionsWithProperties = new string[0];
            m_astrPolicyActionsWithAlerts = new string[0];
            m_aiMappedValues = new int[0];
        }

        public void DealWithActionButtonVisibility()
        {
            Boolean bIsValueFound = false;
            if (m_astrPolicyActionsWithProperties == null || m_cbActions.SelectedItem == null)
            {
                return;
            }
            foreach (string strActionWithProperty in m_astrPolicyActionsWithProperties)
            {
                if (m_cbActions.SelectedItem.ToString() == strActionWithProperty)
                {
                    bIsValueFound = true;
                }
            }
            if (bIsValueFound)
            {
                m_ctlActionProperty.Visible = true;
            }
            else
            {
                m_ctlActionProperty.Visible = false;
            }

            bIsValueFound = true; //default value of alertaction is enabled
            foreach (string strActionWithAlerts in m_astrPolicyActionsWithAlerts)
            {
                if (m_cbActions.SelectedItem.ToString() == strActionWithAlerts)
                {
                    bIsValueFound = false;
                    break;
                }
            }
            m_ctlAlertActionProperty.Visible = bIsValueFound;
        }

        /// <summary>
        /// This Property tells the combo box which are the actions that it should not enable
        /// the associated alert action button
        /// </summary>
        public System.Collections.Specialized.StringCollection ActionsWithoutAlerts
        {
            get
            {
                System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
                strCollection.AddRange(m_astrPolicyActionsWithAlerts);
                return strCollection;
            }
            set
            {
                if (value == null)
                {
                    m_astrPolicyActionsWithAlerts = new string[0]; //new dummy array
                    return;
                }
                m_astrPolicyActionsWithAlerts = new string[value.Count];
                value.CopyTo(m_astrPolicyActionsWithAlerts, 0);
                DealWithActionButtonVisibility();
            }
        }

        /// <summary>
        /// This property tells the Action Combo which are the items of the combo box
        /// that it should enable the associated subordinate property button. 
        /// </summary>
        public System.Collections.Specialized.StringCollection ActionsWithProperties
        {
            get
            {
                System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
                strCollection.AddRange(m_astrPolicyActionsWithProperties);
                return strCollection;
            }
            set
            {
                if (value == null)
                {
                    m_astrPolicyActionsWithProperties = new string[0]; //new dummy array
                    return;
                }
                m_astrPolicyActionsWithProperties = new string[value.Count];
                value.CopyTo(m_astrPolicyActionsWithProperties, 0);

                DealWithActionButtonVisibility();
            }
        }

        public System.Collections.Specialized.StringCollection PolicyActions
        {
            get
            {
                System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
                foreach (Object obj in m_cbActions.Items)
                {
                    strCollection.Add((string)obj);
                }
                return strCollection;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                m_cbActions.Items.Clear();
                foreach (string str in value)
                {
                    m_cbActions.Items.Add(str);
                }
                //Set the first combo value to be selected...it is always the default.
                if (value.Count != 0)
                {
                    m_cbActions.SelectedIndex = 0;
                }
            }
        }


        public Int32 SelectedActionIndex
        {
            get
            {
                return m_cbActions.SelectedIndex;
            }
            set
            {
                Int32 PreviousIndex = m_cbActions.SelectedIndex;
                try
                {
                    m_cbActions.SelectedIndex = value;
                }
                catch (ArgumentOutOfRangeException)
                {
                    m_cbActions.SelectedIndex = PreviousIndex;
                }
                DealWithActionButtonVisibility();
            }
        }

        /// <summary>
        /// This property returns the String stored in combo box.
        /// </summary>
        public String SelectedActionString
        {
            get
            {
                Debug.Assert(m_cbActions.Items.Count > 0);
                if (m_cbActions.Items.Count > 0 && m_cbActions.SelectedItem != null)
                {
                    return m_cbActions.SelectedItem.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Huge problem in the comMbo Box . it doesn't know when it is showing a new item
        /// onto the viewport. (needs to take care of the Alert , and sub-properties button visibility
        /// when a new item hove over the viewport.
        /// This function is needed for this.
        /// </summary>
        public void ComboSelectionChanged()
        {
            if (m_astrPolicyActionsWithProperties != null)
            {
                DealWithActionButtonVisibility();
            }
        }

        public Int32[] PolicyActionsMappedValues
        {
            get
            {
                return m_aiMappedValues;
            }
            set
            {
                if (value == null)
                {
                    m_aiMappedValues = new Int32[0];
                    return;
                }
                if (m_cbActions.Items.Count != value.GetLength(0))
                {
                    throw new PMACGenericException("Number of items in combo not equal to assigned array!");
                }
                foreach (Int32 iItem in value)
                {
                    if (Array.IndexOf(value, iItem) != Array.LastIndexOf(value, iItem))
                    {
                        throw new PMACGenericException("Duplicate values not allowed!");
                    }
                }
                // no checks to make sure the values are in sync with the enum. 
                // Because for each value of the enum there can be more than one item in the combo each displaying
                // some property configuarble for each action.
                m_aiMappedValues = value;
            }
        }

        public Int32 SelectedActionMappedValue
        {
            get
            {
                if (m_cbActions.SelectedIndex == -1)
                    return -1;
                return m_aiMappedValues[m_cbActions.SelectedIndex];
            }
            set
            {
                if ((m_aiMappedValues == null) || (m_aiMappedValues.GetLength(0) == 0))
                {
                    return;
                }
                Int32 index = -1;
                index = Array.IndexOf(m_aiMappedValues, value);
                if (index == -1)
                {
                    throw new PMACGenericException("Element not found in the map!");
                }
                SelectedActionIndex = index;
            }
        }
    }
}
