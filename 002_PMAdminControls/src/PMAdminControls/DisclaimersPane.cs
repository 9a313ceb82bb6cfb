/*
 * Edits the outgoing-disclaimer policy in an admin console pane: it reads the back-end SMTP
 * configuration into a list of disclaimer rows, shows them as a default title row plus per-user
 * exception rows, and writes each edit straight back into the provider's back-end configuration.
 * Element 0 of that list describes the default for all outbound messages, and every later element
 * is an exception. The host must call Initialise once, then OnShow and OnHide as the pane appears
 * and disappears. A configuration change that arrives while the pane is hidden only sets a dirty
 * flag, and the reload waits for the next OnShow. Saving, reverting, help and the settings pages
 * are handed to helper classes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using PMAdminControls.CustomControls;
using PMAdminControls.Utils;

using autoconfigLib;
using SavexSrvcLib;

using Evtenia.Utils;

using PMSnapinLib;
using ConfigManagerLib;

using Microsoft.Win32;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using ComboBox = System.Windows.Forms.ComboBox;
using ListViewItem = System.Windows.Forms.ListViewItem;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using UserControl = System.Windows.Forms.UserControl;
using XPExplorerBar;
using Label = System.Windows.Forms.Label;
using ImageButton = PMAdminControls.CustomControls.ImageButton;
using DatagridExtendedHitTestInfo = PMAdminControls.CustomControls.DatagridExtendedHitTestInfo;
using DatagridExtendedToolTip = PMAdminControls.CustomControls.DatagridExtendedToolTip;

namespace PMAdminControls
{
    [ComVisible( true )]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "58810549-7FF2-4E94-A1D2-74831B55DC05" )]
    
    public partial class DisclaimersPane : UserControl, IResultPane
    {
        /// <summary>
        /// Integer values the combo boxes carry for the disclaimer action: 1 adds a disclaimer, 0
        /// does not.
        /// </summary>
        private enum BooleanMap { ETrue = 1, EFalse = 0 }
        /// <summary>
        /// Only 1 yields true; any other integer, such as 0 or 2, yields false.
        /// </summary>
        public static bool BooleanMapToBool( int i ) { return ( BooleanMap.ETrue == ( BooleanMap )i ); }
        public static int BoolToInt( bool b ) { return b ? ( int )BooleanMap.ETrue : ( int )BooleanMap.EFalse; }

        /// <summary>
        /// Set once by Initialise; a second call to Initialise throws instead of replacing it.
        /// </summary>
        private IAdminManager m_iAdminManager;
        /// <summary>
        /// Null while LoadData runs, so the title row handlers that test it ignore events raised
        /// while the controls are filled; LoadAll stores the provider again in its finally block.
        /// </summary>
        private IAdminConfigProvider m_iacp;
        /// <summary>
        /// Taken from the provider's default configuration on every LoadAll.
        /// </summary>
        private ISMTPConfig m_DefaultSmtpCfg;
        /// <summary>
        /// True between OnShow and OnHide; decides whether a configuration change reloads at once
        /// or waits.
        /// </summary>
        private bool m_bVisible;
        /// <summary>
        /// Set by a configuration change that arrives while hidden, cleared at the end of LoadAll.
        /// </summary>
        private bool m_bDirty;
        /// <summary>
        /// Index 0 is the default action tied to the title row; each entry from index 1 is an
        /// exception tied to its own row through cRow.
        /// </summary>
        private List<PolicyRowContentsDisclaimer> m_lstOutbForAllOutbMsgs;

        public DisclaimersPane()
        {
            // Makes resource lookups in InitializeComponent use the thread's formatting culture as
            // the UI language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            PMAdminControls.Utils.Manipulations.SetFontSize( this );

            InitializeComponent();

            // Must follow InitializeComponent, because the splitter position and scroll size are
            // fractions from PaneSize applied to the sizes that call sets.
            splitContainer1.SplitterDistance = ( int )( splitContainer1.Width * PaneSize.width );
            policyLayoutContainer4.AutoScrollMinSize = new System.Drawing.Size( ( int )( splitContainer1.Panel1.Width * PaneSize.scrollWidth ), ( int )( splitContainer1.Panel1.Height * PaneSize.scrollWidth ) );
        }

        private void taskItem3_Click( object sender, EventArgs e )
        {
            // The settings page receives the config provider, while the two pages below receive
            // the admin manager itself.
            PageManager.ShowDisclaimerSettingsPage( m_iAdminManager.GetAdminConfigProvider() );
        }

        private void taskItem5_Click( object sender, EventArgs e )
        {
            PageManager.ShowCustomUsersAndGroupsPage( m_iAdminManager );
        }

        private void taskItem6_Click( object sender, EventArgs e )
        {
            PageManager.ShowDirectoryServerPage( m_iAdminManager );
        }

        private void taskItem1_Click( object sender, EventArgs e )
        {
            Utils.Config.RevertChanges( this, m_iAdminManager );
        }

        private void taskItem2_Click( object sender, EventArgs e )
        {
            Utils.Config.SaveChanges( this, m_iAdminManager );
        }

        private void taskItem4_Click( object sender, EventArgs e )
        {
            m_iAdminManager.ShowContextHelp();
        }

        #region IResultPane members
        /// <summary>
        /// Called once by the host to attach the pane to its admin manager and load the
        /// configuration.
        /// </summary>
        void IResultPane.Initialise( IAdminManager iAdminManager )
        {
            // A null manager is rejected before any state changes.
            if ( iAdminManager == null )
            {
                throw new PMACGenericException( "Passed AdminMgr is null!!" );
            }

            // A second call is refused, so the manager and its event subscription are set only
            // once.
            if ( m_iAdminManager != null )
            {
                throw new PMACGenericException( "m_iAdminMgr not null! Probably second entry, not permitted!" );
            }

            m_iAdminManager = iAdminManager;
            m_iAdminManager.OnConfigChanged += new EventHandler( this.m_iAdminManager_OnConfigChanged );

            m_iacp = null;
            // Loads data only; the exception rows reach the control later, in OnShow.
            LoadAll();
        }
        #endregion

        private void m_iAdminManager_OnConfigChanged( object sender, EventArgs e )
        {
            // While hidden the reload is deferred to OnShow, which checks this flag.
            if ( !m_bVisible )
            {
                m_bDirty = true;
                return;
            }

            LoadAll();

            // LoadAll builds the exception rows but does not add them to the control, so this step
            // must follow it.
            LoadPolicyExceptionRows();
        }

        void IResultPane.OnHide()
        {
            // Saves pending configuration before the pane is marked hidden.
            Utils.CheckConfigChange.SaveConfig( m_iAdminManager );
            m_bVisible = false;
        }

        void IResultPane.OnShow()
        {
            m_bVisible = true;
            // Reloads only if a change arrived while hidden; the exception rows are handed to the
            // control on every show.
            if ( m_bDirty )
                LoadAll();
            
            LoadPolicyExceptionRows();
        }

        private void LoadPolicyExceptionRows()
        {
            // Passes the rows that LoadData built to the control, whose earlier rows LoadData
            // removed with ClearAllRows.
            OutboundForAllOutbMsgs.AddInitRows( PolicyRowContentsDisclaimer.ConvertPRCDList2ISCArray( m_lstOutbForAllOutbMsgs ) );
        }

        private void LoadAll()
        {
            // Reads the default SMTP configuration, while the data shown below comes from the
            // back-end configuration.
            m_DefaultSmtpCfg = m_iAdminManager.GetAdminConfigProvider().DefaultConfig.SmtpConfig;
            m_iacp = null;
            
            // The finally block restores the provider even if LoadData throws, so the title row
            // handlers work again afterwards.
            try
            {
                LoadData( m_iAdminManager.GetAdminConfigProvider().BackEndConfig.SmtpConfig );
            }
            finally
            {
                m_iacp = m_iAdminManager.GetAdminConfigProvider();
            }

            // Cleared after every reload, including one where LoadData caught a failure.
            m_bDirty = false;

            // Repaints the pane with the newly loaded values.
            Invalidate();
        }
                
        /// <summary>
        /// This method loads the configuration into appropriate stroages
        /// </summary>
        /// <param name="smtpcfg">SMTP configuration to load</param>
        private void LoadData( ISMTPConfig smtpcfg )
        {
            try
            {
                // Rebuilds the list first; every later step indexes it and relies on element 0
                // being present.
                ExtractDisclaimerPolicyActionArrays( smtpcfg );

                StringCollection strOutbAll = ComboStringValuesForAllOutbound();
                int[] mappedIntOutbAll = ComboMappedValuesForAllOutbound();
                StringCollection strOutbActionsWithProperties = ComboStringValuesActionsWithProperties();
                StringCollection strOutbActionsWithoutAlerts = ComboStringValuesActionsWithoutAlerts();

                OutboundForAllOutbMsgs.TitleRowActions.Clear();
                OutboundForAllOutbMsgs.TitleRowActions = strOutbAll;
                OutboundForAllOutbMsgs.TitleRowActionsWithProperties = strOutbActionsWithProperties;
                OutboundForAllOutbMsgs.TitleRowActionsWithAlerts = strOutbActionsWithoutAlerts;
                // The mapped values run parallel to the strings: index 0, add, maps to 1 and index
                // 1, do not add, maps to 0.
                OutboundForAllOutbMsgs.TitleRowActionsMappedValues = mappedIntOutbAll;
                // Example: a default action whose Type is true becomes 1, which selects the add
                // entry in the title row.
                OutboundForAllOutbMsgs.TitleRowActionSelectedMappedValue = BoolToInt( m_lstOutbForAllOutbMsgs[0].Action.Type );
                m_lstOutbForAllOutbMsgs[0].cRow = OutboundForAllOutbMsgs;

                // Old rows are removed here; the new rows are added by LoadPolicyExceptionRows.
                OutboundForAllOutbMsgs.ClearAllRows();
                if ( m_lstOutbForAllOutbMsgs.Count > 1 )
                {
                    // Starts at 1 because element 0 belongs to the title row.
                    for ( int i = 1; i < m_lstOutbForAllOutbMsgs.Count; i++ )
                    {
                        PolicyRuleExceptionRow contentRow = PolicyRuleExceptionRow.DefaultRowFactory();

                        contentRow.RowActions = strOutbAll;
                        contentRow.RowActionsWithProperties = strOutbActionsWithProperties;
                        contentRow.RowActionsWithoutAlerts = strOutbActionsWithoutAlerts;
                        contentRow.RowActionsMappedValues = mappedIntOutbAll;
                        // The row title shows the exception's users joined into one string by
                        // GetConcatUserID.
                        contentRow.RowTitle = m_lstOutbForAllOutbMsgs[i].GetConcatUserID();
                        contentRow.RowActionSelectedMappedValue = BoolToInt( m_lstOutbForAllOutbMsgs[i].Action.Type );
                        contentRow.RowAlertButtonVisible = false;
                        
                        contentRow.OnRowTitleClicked +=
                            new EventHandler( OutboundForAllOutbMsgs_OnPolicyRowTitleClicked );
                        contentRow.OnRowActionSelectionChanged +=
                            new EventHandler( this.OutboundForAllOutbMsgs_OnPolicyRowActionSelectionChanged );
                        contentRow.OnRowAlertButtonClicked +=
                            new EventHandler( this.OutboundForAllOutbMsgs_OnPolicyRowAlertButtonClicked );
                        contentRow.OnRowActionPropertyClicked +=
                            new EventHandler( this.OutboundForAllOutbMsgs_OnPolicyRowActionPropertyClicked );

                        // Binding the row lets the row handlers find this entry by comparing cRow
                        // with the sender.
                        m_lstOutbForAllOutbMsgs[i].cRow = contentRow;
                    }
                }

                // Both controls read the same Enabled flag, so the coloured banner and the
                // indicator agree.
                panel1.Status = smtpcfg.OutboundPolicies.DisclaimerPolicy.Enabled;
                OutboundMsgsEnabledIndicator.Status = smtpcfg.OutboundPolicies.DisclaimerPolicy.Enabled;
            }
            catch ( PMAdminControls.AdminManager.LostServerConnectionException )
            {
            }
            catch ( PMACGenericException ex )
            {
                // After logging, every direct child is disabled; the only child is
                // splitContainer1, so the whole pane stops taking input.
                Trace.LogErr( ex );

                foreach ( Control control in Controls )
                {
                    control.Enabled = false;
                }
            }
        }

        private void ExtractDisclaimerPolicyActionArrays( ISMTPConfig smtpcfg )
        {
            // A new list each load drops entries bound to rows from an earlier load.
            m_lstOutbForAllOutbMsgs = new List<PolicyRowContentsDisclaimer>();

            // Fills the list from the policy's OnDisclaimerArray, cast to an object array.
            PolicyRowContentsDisclaimer.ExtractDisclaimerActionArray( SVX_POLICY_CHECK.SVX_POLICY_CHECK_SMTP_MSG_COMPONENT_KEY,
                m_iAdminManager, ( object[] )smtpcfg.OutboundPolicies.DisclaimerPolicy.OnDisclaimerArray, m_lstOutbForAllOutbMsgs );
        }

        #region Disclaimer Policy methods
        /// <summary>
        /// The title row and every exception row use this order, which must match
        /// ComboMappedValuesForAllOutbound.
        /// </summary>
        private static StringCollection ComboStringValuesForAllOutbound()
        {
            return new StringCollection {
                    Properties.Resources.SVX_DISCLAIMER_ADD_DISCLAIMER,
                    Properties.Resources.SVX_DISCLAIMER_DO_NOT_ADD_DISCLAIMER
                };
        }

        /// <summary>
        /// Yields { 1, 0 }, one value for each entry of the string list above.
        /// </summary>
        private static int[] ComboMappedValuesForAllOutbound()
        {
            return new int[2]{
                    BoolToInt( true ),
                    BoolToInt( false ) 
                };
       }

        /// <summary>
        /// Returns the same two entries, in the same order, as the full action list.
        /// </summary>
        private static StringCollection ComboStringValuesActionsWithoutAlerts()
        {
                return new StringCollection {
                    Properties.Resources.SVX_DISCLAIMER_ADD_DISCLAIMER,
                    Properties.Resources.SVX_DISCLAIMER_DO_NOT_ADD_DISCLAIMER
                };
        }

        /// <summary>
        /// Only the add action offers a property dialog, which the property-click handlers open.
        /// </summary>
        private static StringCollection ComboStringValuesActionsWithProperties()
        {
            return new StringCollection {
                    Properties.Resources.SVX_DISCLAIMER_ADD_DISCLAIMER
                };
        }

        /// <summary>
        /// Adds an exception row that starts as a copy of the current default.
        /// </summary>
        private void OutboundForAllOutbMsgs_OnAddRow( object sender, EventArgs e )
        {
            PolicyRuleExceptionRow contentRow = PolicyRuleExceptionRow.DefaultRowFactory();

            PolicyRowContentsDisclaimer policyRowContents = new PolicyRowContentsDisclaimer( SVX_POLICY_CHECK.SVX_POLICY_CHECK_SMTP_MSG_COMPONENT_KEY, m_iAdminManager );

            contentRow.RowActions = ComboStringValuesForAllOutbound();
            contentRow.RowActionsWithProperties = ComboStringValuesActionsWithProperties();
            contentRow.RowActionsWithoutAlerts = ComboStringValuesActionsWithoutAlerts();
            contentRow.RowActionsMappedValues = ComboMappedValuesForAllOutbound();

            contentRow.RowAlertButtonVisible = false;

            contentRow.OnRowTitleClicked +=
                new EventHandler( OutboundForAllOutbMsgs_OnPolicyRowTitleClicked );
            contentRow.OnRowActionSelectionChanged +=
                new EventHandler( this.OutboundForAllOutbMsgs_OnPolicyRowActionSelectionChanged );
            contentRow.OnRowAlertButtonClicked +=
                new EventHandler( this.OutboundForAllOutbMsgs_OnPolicyRowAlertButtonClicked );
            contentRow.OnRowActionPropertyClicked +=
                new EventHandler( this.OutboundForAllOutbMsgs_OnPolicyRowActionPropertyClicked );

            // The new row shows the same choice as the title row.
            contentRow.RowActionSelectedMappedValue = OutboundForAllOutbMsgs.TitleRowActionSelectedMappedValue;

            // Copies the default action's type, text, HTML and location, so the new exception
            // matches the default until it is edited.
            policyRowContents.Action.Type = m_lstOutbForAllOutbMsgs[0].Action.Type;
            policyRowContents.Action.TextVersion = m_lstOutbForAllOutbMsgs[0].Action.TextVersion;
            policyRowContents.Action.HTMLVersion = m_lstOutbForAllOutbMsgs[0].Action.HTMLVersion;
            policyRowContents.Action.Location = m_lstOutbForAllOutbMsgs[0].Action.Location;

            policyRowContents.cRow = contentRow;
            // The row goes into the control and the entry goes into the list, keeping both in the
            // same order.
            OutboundForAllOutbMsgs.AddRow( contentRow );

            m_lstOutbForAllOutbMsgs.Add( policyRowContents );

            // Rewrites the whole disclaimer array in the back-end configuration after each added
            // row.
            m_iacp.BackEndConfig.SmtpConfig.OutboundPolicies.DisclaimerPolicy.OnDisclaimerArray = 
                PolicyRowContentsDisclaimer.GetObjArrayOfDisclaimerActions( m_lstOutbForAllOutbMsgs );        
        }

        private void OutboundForAllOutbMsgs_OnContentChanges( object sender, EventArgs e )
        {
            // Rebuilds the list from the control's rows, then writes the full array back to the
            // back-end configuration.
            PolicyRowContentsDisclaimer.RefillPolicyRowContentsDisclaimerList( m_lstOutbForAllOutbMsgs, OutboundForAllOutbMsgs.Rows );

            m_iacp.BackEndConfig.SmtpConfig.OutboundPolicies.DisclaimerPolicy.OnDisclaimerArray =
                    PolicyRowContentsDisclaimer.GetObjArrayOfDisclaimerActions( m_lstOutbForAllOutbMsgs );
        }

        private void OutboundForAllOutbMsgs_OnTitleRowActionPropertyClicked( object sender, EventArgs e )
        {
            // Ignored while LoadData runs, because m_iacp is null then.
            if ( m_iacp == null )
                return;

            // Opens the disclaimer dialog for the default action held in element 0.
            PolicyRowContentsDisclaimer.FireDisclaimerDialog( m_lstOutbForAllOutbMsgs[0].Action );
        }

        private void OutboundForAllOutbMsgs_OnTitleRowActionSelectionChanged( object sender, EventArgs e )
        {
            if ( m_iacp == null )
                return;

            // Example: a mapped value of 1 sets the default action's Type to true, and 0 sets it
            // to false.
            m_lstOutbForAllOutbMsgs[0].Action.Type = BooleanMapToBool( OutboundForAllOutbMsgs.TitleRowActionSelectedMappedValue );
        }

        private void OutboundForAllOutbMsgs_OnTitleRowAlertButtonClicked( object sender, EventArgs e )
        {
        }

        private void OutboundForAllOutbMsgs_OnPolicyRowActionSelectionChanged( object sender, EventArgs e )
        {
            // The shared helper finds the list entry that belongs to the sending row and updates
            // it.
            PolicyRowContentsDisclaimer.ActionSelectionChangedImpl( sender, m_lstOutbForAllOutbMsgs );
        }

        private void OutboundForAllOutbMsgs_OnPolicyRowTitleClicked( object sender, EventArgs e )
        {
            // Opens the users and groups dialog for the exception whose row title was clicked.
            PolicyRowContentsDisclaimer.FireUsersAndGroupsIntermDialog( sender, m_lstOutbForAllOutbMsgs, m_iAdminManager );
        }

        private void OutboundForAllOutbMsgs_OnPolicyRowActionPropertyClicked( object sender, EventArgs e )
        {
            // Matches the sending row by reference against each entry's cRow and opens the dialog
            // for every match.
            foreach ( PolicyRowContentsDisclaimer prc in m_lstOutbForAllOutbMsgs )
            {
                if ( prc.cRow == sender )
                {
                    PolicyRowContentsDisclaimer.FireDisclaimerDialog( prc.Action );
                }
            }
        }

        private void OutboundForAllOutbMsgs_OnPolicyRowAlertButtonClicked( object sender, EventArgs e )
        {
        }

        #endregion

        private void OutboundMsgsEnabledIndicator_LinkClicked( object sender, EventArgs e )
        {
            // Copies the indicator's Status to the banner and to the back-end Enabled flag, so the
            // change is kept when configuration is saved.
            panel1.Status = OutboundMsgsEnabledIndicator.Status;
            m_iacp.BackEndConfig.SmtpConfig.OutboundPolicies.DisclaimerPolicy.Enabled = OutboundMsgsEnabledIndicator.Status;
        }

        /// <summary>
        /// Keeps the panel status in step with the status indicator when the panel is resized,
        /// since the indicator label otherwise shows an overlapping appearance.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel1_Resize( object sender, EventArgs e )
        {
            // Reapplies the indicator's Status to the panel after every resize.
            panel1.Status = OutboundMsgsEnabledIndicator.Status;
        }
        
        /// <summary>
        /// Sets the width of the task items once the pane has been loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Load( object sender, EventArgs e )
        {
            //resize the task items to fit the width of the taskpane Set 12 for scroll bar width
            taskItem2.Width = ( expando3.DisplayRectangle.Width - 12 ) - taskItem2.Bounds.Left;
            // Example: a display width of 200 and a left edge of 10 give a width of 200 - 12 - 10
            // = 178.
            taskItem1.Width = ( expando3.DisplayRectangle.Width - 12 ) - taskItem1.Bounds.Left;
        }                
    }
}
