/*
 * Shows the message store anti-virus policy as an on/off indicator and two action rows (infected
 * and encrypted attachments), and writes the administrator's choices straight back into the admin
 * manager's back-end config. IResultPane.Initialise must be called once before anything else; it
 * subscribes to config-change notifications and does the first load. A change that arrives while
 * the pane is hidden only sets a dirty flag, and the reload happens on the next OnShow. m_iacp
 * doubles as a write guard: it stays null while LoadData fills the controls, so the selection
 * events that filling raises are not written back into the policy.
 */
using autoconfigLib;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PMAdminControls.CustomControls;
using PMAdminControls.Properties;
using Evtenia.Utils;

namespace PMAdminControls
{
	/// <summary>
	/// Displays a pane of Exchange store anti-virus scan settings.
	/// </summary>
	/// 
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("01B81328-570E-4EC7-8FA4-C6CBFE51AB1F")]
	public partial class ExchangeAntiVirusPane : UserControl, IResultPane
	{
		/// <summary>
		/// Set only by Initialise; a second Initialise throws, so this never changes once set.
		/// </summary>
		private IAdminManager m_iAdminManager;
        /// <summary>
        /// Default store config, passed to the text replacement dialogs alongside the current
        /// action.
        /// </summary>
        private IExchangeStoreConfig m_DefaultExchgCfg;
		/// <summary>
		/// Null while controls are being loaded, so the row handlers return without writing; it is
		/// set to the provider once loading ends.
		/// </summary>
		private IAdminConfigProvider m_iacp;
		private bool m_bVisible;
		/// <summary>
		/// Set when a config change arrives while the pane is hidden, so OnShow knows to reload.
		/// </summary>
		private bool m_bDirty = false;

		/// <summary>
		/// Each list is rebuilt on every load and holds exactly one row; the handlers always read
		/// index 0.
		/// </summary>
		private List<PolicyRowContents> m_lstEISSOnInfection;
		private List<PolicyRowContents> m_lstEISSOnEncryptedAtt;
		

		/// <summary>
		/// Constructor for the ExchangeAntiVirusPane.
		/// </summary>
		public ExchangeAntiVirusPane()
		{
			// Runs before InitializeComponent, so ApplyResources looks up resources in the current
			// culture.
			Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			PMAdminControls.Utils.Manipulations.SetFontSize(this);
			InitializeComponent();
			//Code added to make layout container responsive to the changes made in layout container.
			this.splitContainer1.SplitterDistance = ((int)(this.splitContainer1.Width * PMAdminControls.Utils.PaneSize.width));
			// Scroll minimum is derived from Panel1's size after the splitter has moved.
			this.policyLayoutContainer4.AutoScrollMinSize = new System.Drawing.Size((int)(this.splitContainer1.Panel1.Width * PMAdminControls.Utils.PaneSize.scrollWidth), (int)(this.splitContainer1.Panel1.Height * PMAdminControls.Utils.PaneSize.scrollWidth));
		}

		/// <summary>
		/// This task pad control on the RHS of the display allows the administrator to change the scan settings.
		/// this just starts the property dialog.
		/// </summary>
		private void taskItem3_Click(object sender, System.EventArgs e)
		{
			PageManager.ShowExchangeStoreAntiVirusSettingsPage(m_iAdminManager.GetAdminConfigProvider());
		}

		/// <summary>
		/// This taskpad control starts the addresses dialog
		/// </summary>
		private void taskItem7_Click(object sender, System.EventArgs e)
		{
			PageManager.ShowAdministratorAlertsAddressesPage(m_iAdminManager.GetAdminConfigProvider());
		}

		/// <summary>
		/// This taskpad control starts the outbreak settings dialog
		/// </summary>
		private void taskItem9_Click(object sender, System.EventArgs e)
		{
			PageManager.ShowOutbreakSettingsPage(m_iAdminManager.GetAdminConfigProvider());
		}

		/// <summary>
		/// Cancel any updates made
		/// </summary>
		private void taskItem1_Click(object sender, System.EventArgs e)
		{
			Utils.Config.RevertChanges(this, m_iAdminManager);
		}


		/// <summary>
		/// Base router to save the policy
		/// </summary>
		private void taskItem2_Click(object sender, System.EventArgs e)
		{
			PMAdminControls.Utils.Config.SaveChanges(this, m_iAdminManager);
		}

		/// <summary>
		/// Base router to select and execute context help
		/// </summary>
		private void taskItem4_Click(object sender, System.EventArgs e)
		{
			m_iAdminManager.ShowContextHelp();
		}


		#region IResultPane Members

		#region Public IResultPane Methods

		/// <summary>
		/// Requires a non-null manager and allows only one call; the subscription below is made
		/// only once.
		/// </summary>
		void IResultPane.Initialise(IAdminManager iAdminManager)
		{
			if(null == iAdminManager)
				throw new PMAdminControls.Utils.PMACGenericException("Passed AdminMgr is null!!");
			if(null != m_iAdminManager)
				throw new PMAdminControls.Utils.PMACGenericException("m_iAdminMgr not null! Probably second entry, not permitted!");
			this.m_iAdminManager = iAdminManager;
            m_iAdminManager.OnConfigChanged += new EventHandler(m_iAdminManager_OnConfigChanged);
			// Blocks writes until LoadAll's finally block sets the provider.
			m_iacp = null;   //Prevent writes
			LoadAll();
		}



        /// <summary>
        /// Reloads at once when the pane is visible; otherwise the reload waits until OnShow.
        /// </summary>
        void m_iAdminManager_OnConfigChanged(object sender, EventArgs e)
        {
            if (!m_bVisible)
            {
                m_bDirty = true;
                return;
            }
            LoadAll();
        }

		/// <summary>
		/// Called when the result pane is hiden.  Checks to see if the configuration has been changed.  if it has
		/// then it will lauch a dialog box allowing the administrator to save the policy if they wish.
		/// </summary>
        void IResultPane.OnHide()
		{
            // The save prompt runs before the pane is marked hidden.
            PMAdminControls.Utils.CheckConfigChange.SaveConfig(m_iAdminManager);
			this.m_bVisible = false;
		}

		void IResultPane.OnShow()
		{
			this.m_bVisible = true;
            if (this.m_bDirty)
            {
                LoadAll();
            }
		}

		private void LoadAll()
		{
			m_DefaultExchgCfg =
				m_iAdminManager.GetAdminConfigProvider().DefaultConfig.ExchangeStoreConfig;
			// Cleared again here because LoadAll is also reached from config-change and show
			// events.
			m_iacp = null;
			try
			{
				LoadData(m_iAdminManager.GetAdminConfigProvider().BackEndConfig.ExchangeStoreConfig);
			}
			finally
			{
				// In a finally block, so writes are re-enabled even if LoadData throws; in that
				// case the dirty flag below stays set.
				m_iacp = m_iAdminManager.GetAdminConfigProvider();
			}
			this.m_bDirty = false;
			this.Invalidate();
		}

		private void LoadData(IExchangeStoreConfig exchgstorecfg)
		{
			try
			{
				// Must run first, because the selected values below read index 0 of the rebuilt
				// lists.
				ExtractESAVPolicyActionArrays(exchgstorecfg);

				StringCollection eis10 = ComboStringValuesEISSOnInfection();
				int[] mv10 = ComboMappedValuesEISSOnInfection();
				StringCollection eis11 = ComboStringValuesEISSOnEncryptedAtt();
				int[] mv11 = ComboMappedValuesEISSOnEncryptedAtt();

				StringCollection ewp = ComboStringValuesActionsWithProperties();

				// The old action list is cleared before a new collection is assigned.
				EISSOnInfection.TitleRowActions.Clear();
				EISSOnInfection.TitleRowActions = eis10;
				EISSOnInfection.TitleRowActionsWithProperties =	ewp;
				EISSOnInfection.TitleRowActionsMappedValues = mv10;

				EISSOnEncryptedAtt.TitleRowActions.Clear();
				EISSOnEncryptedAtt.TitleRowActions = eis11;
				EISSOnEncryptedAtt.TitleRowActionsWithProperties = ewp;
				EISSOnEncryptedAtt.TitleRowActionsMappedValues = mv11;

				// The action type is looked up in the mapped values; for example, type 4 selects
				// the second entry of {0, 4, 2}, the replace-with-text string.
				EISSOnInfection.TitleRowActionSelectedMappedValue =
					((IAction)((PolicyRowContents)m_lstEISSOnInfection[0]).Action).ActionType;

				EISSOnEncryptedAtt.TitleRowActionSelectedMappedValue =
					((IAction)((PolicyRowContents)m_lstEISSOnEncryptedAtt[0]).Action).ActionType;

				// The panel colour and the indicator are both driven from the same Enabled flag.
				panel1.Status = ((IStoreAntiVirusPolicy)exchgstorecfg.StoreAntiVirusPolicy).Enabled;
				InfStoreScanEnabledIndicator.Status = ((IStoreAntiVirusPolicy)exchgstorecfg.StoreAntiVirusPolicy).Enabled;
			}
			catch(PMAdminControls.Utils.PMACGenericException exmpg)
			{
				Trace.LogErr(exmpg);
				// Only direct children are disabled; in Windows Forms a disabled parent disables
				// everything inside it.
				foreach (Control control in Controls) //disable all controls
					control.Enabled = false;
			}
		}

		private static System.Collections.Specialized.StringCollection ComboStringValuesEISSOnInfection()
		{
			return new StringCollection() { Resources.SVX_ACTION_NO_ACTION, 
				Resources.SVX_ACTION_REPLACE_WITH_TXT,
				Resources.SVX_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT };
		}

		/// <summary>
		/// Runs parallel to the string list: entry i in the combo stores value i, so the third
		/// string maps to 2.
		/// </summary>
		private static int[] ComboMappedValuesEISSOnInfection()
		{
			return new int[3] { 0, 4, 2 };
		}

		private static System.Collections.Specialized.StringCollection ComboStringValuesEISSOnEncryptedAtt()
		{
			return new StringCollection() { Resources.SVX_ACTION_NO_ACTION, 
				Resources.SVX_ACTION_REPLACE_WITH_TXT,
				Resources.SVX_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT };
		}

		private static int[] ComboMappedValuesEISSOnEncryptedAtt()
		{
			return new int[3] { 0, 4, 2 };
		}



		/// <summary>
		/// Returns the action strings that have properties in the drop down boxes.
		/// </summary>
		private static System.Collections.Specialized.StringCollection ComboStringValuesActionsWithProperties()
		{
			// Actions in this list show a property link in a row; the no-action entry has none.
			return new StringCollection() { Resources.SVX_ACTION_REPLACE_WITH_TXT, Resources.SVX_ACTION_QUAR_ATTACH_AND_REPLACE_WITH_TXT};
		}

		/// <summary>
		/// Each row copies the action's AppliesToArray into its user list; every element must be a
		/// UserInfo or the cast throws.
		/// </summary>
		private void ExtractESAVPolicyActionArrays(IExchangeStoreConfig exchgstorecfg)
		{
			m_lstEISSOnInfection = new List<PolicyRowContents>();
			m_lstEISSOnEncryptedAtt = new List<PolicyRowContents>();

			{
				PolicyRowContents plrc = new PolicyRowContents(SVX_POLICY_CHECK.Config, m_iAdminManager);
				plrc.Action = ((IStoreAntiVirusPolicy)exchgstorecfg.StoreAntiVirusPolicy).OnInfected;
				foreach (object o in (object[])((IAction)plrc.Action).AppliesToArray)
				{
					plrc.UserInfoList.Add((UserInfo)o);
				}
				m_lstEISSOnInfection.Add(plrc);
			}

			{
				PolicyRowContents plrc = new PolicyRowContents(SVX_POLICY_CHECK.Config, m_iAdminManager);
				plrc.Action = ((IStoreAntiVirusPolicy)exchgstorecfg.StoreAntiVirusPolicy).OnEncryptedAttachment;
				foreach (object o in (object[])((IAction)plrc.Action).AppliesToArray)
				{
					plrc.UserInfoList.Add((UserInfo)o);
				}
				m_lstEISSOnEncryptedAtt.Add(plrc);
			}
		}
		#endregion

		#endregion

		#region Inner control event handlers

		/// <summary>
		/// Toggling copies the indicator state to the panel and writes Enabled into the back-end
		/// policy at once.
		/// </summary>
		private void InfStoreScanEnabledIndicator_LinkClicked(object sender, EventArgs e)
		{
			panel1.Status = InfStoreScanEnabledIndicator.Status;
			((IStoreAntiVirusPolicy)m_iacp.BackEndConfig.ExchangeStoreConfig.StoreAntiVirusPolicy).Enabled = InfStoreScanEnabledIndicator.Status;

		}

		/// <summary>
		/// Opens the text replacement dialog for the live action, with the default OnInfected
		/// action passed as the second argument.
		/// </summary>
		private void EISSOnInfection_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
		{
			if (null == m_iacp)
				return;
			PolicyRowContents.FireTxtReplacmentDialog(m_lstEISSOnInfection[0].Action, ((IStoreAntiVirusPolicy)m_DefaultExchgCfg.StoreAntiVirusPolicy).OnInfected);
		}

		/// <summary>
		/// Stores the mapped value, not the combo index; for example, picking the third entry
		/// writes 2.
		/// </summary>
		private void EISSOnInfection_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
		{
			if (null == m_iacp)
				return;
			((IAction)m_lstEISSOnInfection[0].Action).ActionType = EISSOnInfection.TitleRowActionSelectedMappedValue;
		}

		private void EISSOnInfection_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
		{
			if (null == m_iacp)
				return;
			// Alert settings are edited on the live action through the current provider.
			PolicyRowContents.FireAlertCfgDialog(m_lstEISSOnInfection[0].Action, m_iacp, true);
		}

		private void EISSOnEncryptedAtt_OnTitleRowActionPropertyClicked(object sender, EventArgs e)
		{
			if (null == m_iacp)
				return;
			// Same as the infected row, but paired with the default OnEncryptedAttachment action.
			PolicyRowContents.FireTxtReplacmentDialog(m_lstEISSOnEncryptedAtt[0].Action, ((IStoreAntiVirusPolicy)m_DefaultExchgCfg.StoreAntiVirusPolicy).OnEncryptedAttachment);
		}

		private void EISSOnEncryptedAtt_OnTitleRowActionSelectionChanged(object sender, EventArgs e)
		{
			if (null == m_iacp)
				return;
			((IAction)m_lstEISSOnEncryptedAtt[0].Action).ActionType = EISSOnEncryptedAtt.TitleRowActionSelectedMappedValue;
		}
		private void EISSOnEncryptedAtt_OnTitleRowAlertButtonClicked(object sender, EventArgs e)
		{
			if (null == m_iacp)
				return;
			PolicyRowContents.FireAlertCfgDialog(m_lstEISSOnEncryptedAtt[0].Action, m_iacp, true);
		}

		/// <summary>
		/// Re-applies the indicator state after a resize, so the panel keeps showing the current
		/// status.
		/// </summary>
		private void panel1_Resize(object sender, EventArgs e)
		{
			this.panel1.Status = this.InfStoreScanEnabledIndicator.Status;
		}

		/// <summary>
		/// Stretches the save and revert items to the expando's inner width less a 12-pixel margin;
		/// for example, a width of 200 with Left 20 gives 168.
		/// </summary>
		private void form_Load(object sender, EventArgs e)
		{
			taskItem2.Width = this.expando3.DisplayRectangle.Width - 12 - taskItem2.Bounds.Left;
			taskItem1.Width = this.expando3.DisplayRectangle.Width - 12 - taskItem1.Bounds.Left;
		}

		#endregion
	}
}
