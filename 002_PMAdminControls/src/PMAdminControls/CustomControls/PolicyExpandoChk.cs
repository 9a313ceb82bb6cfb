/*
 * Wraps a title row, a white list-header panel, a row container and four link labels (add, remove,
 * move up, move down) into one expandable checkbox-list control. Almost every public property is a
 * pass-through to the inner title row, and each public event is raised by relaying an event from
 * the title row or a link label. Changes to the list itself go through m_PolicyListLogic, which is
 * built in the constructor from the designer-created container and link labels. After each change
 * that can alter the number of rows, the control calls SetImage with the logic's
 * IsControlsMorethanZero flag so the title row's image follows whether there are rows.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace PMAdminControls.CustomControls
{
    public partial class PolicyExpandoChk : UserControl
    {
		#region Interface properties

		// properties exposed as part of expando control's interface

		// title row background color
		[Category("Policy Expando Control"),
		Description("Row background colour.")]
        public Color TitleRowBackgroundColor
        {
            // Nothing is stored in this control; reads and writes go straight to the inner title
            // row, so a value set here takes effect immediately.
            get { return policyExpandoTitleRowChk1.RowBackgroundColor; }
            set { policyExpandoTitleRowChk1.RowBackgroundColor = value; }
        }

		// title row selected attribute
		[Category("Policy Expando Control"),
		Description("True if row is ticked, false otherwise.")]
		public bool TitleRowTickedState
		{
			get { return policyExpandoTitleRowChk1.RowSelectedState; }
			set { policyExpandoTitleRowChk1.RowSelectedState = value; }
		}

		// title row title
		[Category("Policy Expando Control"),
		Localizable(true),
		Description("Row title.")]
		public string TitleRowTitle
		{
			get { return policyExpandoTitleRowChk1.RowTitle; }
			set { policyExpandoTitleRowChk1.RowTitle = value; }
		}

		// unique control name
		[Category("Policy Expando Control"),
		Description("Unique control name assigned at creation.")]
		public string UniqueControlName
		{
			// Read-only because the name is assigned by the inner title row and this wrapper only
			// reports it.
			get { return policyExpandoTitleRowChk1.UniqueControlName; }
		}

		// actions for this row
		[
		Category("Policy Expando Control"),
		Description("Actions for this row."),
		Editor(
		"System.Windows.Forms.Design.StringCollectionEditor,System.Design",
		"System.Drawing.Design.UITypeEditor,System.Drawing"),
		DesignerSerializationVisibility(
		DesignerSerializationVisibility.Content)]
        public StringCollection TitleRowActions
        {
            // The StringCollection instance is shared with the title row rather than copied here,
            // so editing the returned collection edits the row's actions.
            get { return policyExpandoTitleRowChk1.RowActions; }
            set { policyExpandoTitleRowChk1.RowActions = value; }
        }

		// actions for this row with visible alert button
		[
		Category("Policy Expando Control"),
		Description("Actions with visible Alert property button."),
		Editor(
		"System.Windows.Forms.Design.StringCollectionEditor,System.Design",
		"System.Drawing.Design.UITypeEditor,System.Drawing"),
		DesignerSerializationVisibility(
		DesignerSerializationVisibility.Content)]
		public StringCollection TitleRowActionsWithAlerts
		{
			get { return policyExpandoTitleRowChk1.RowActionsWithoutAlerts; }
			set { policyExpandoTitleRowChk1.RowActionsWithoutAlerts = value; }
		}

		// actions for this row with visible property button
		[
		Category("Policy Expando Control"),
		Description("Actions with visible property button."),
		Editor(
		"System.Windows.Forms.Design.StringCollectionEditor,System.Design",
		"System.Drawing.Design.UITypeEditor,System.Drawing"),
		DesignerSerializationVisibility(
		DesignerSerializationVisibility.Content)]
		public StringCollection TitleRowActionsWithProperties
		{
			get { return policyExpandoTitleRowChk1.RowActionsWithProperties; }
			set { policyExpandoTitleRowChk1.RowActionsWithProperties = value; }
		}

		// currently selected action
		[Category("Policy Expando Control"),
		Description("Current selected action in the combo box.")]
		public int TitleRowActionSelectedIndex
        {
            get { return policyExpandoTitleRowChk1.RowActionSelectedIndex; }
            set { policyExpandoTitleRowChk1.RowActionSelectedIndex = value; }
        }

		// string representation of current value
		[Category("Policy Expando Control"),
		Description("String representation of the selected action.")]
		public string TitleRowActionSelectedText
        {
            // Read-only text of the current action, as reported by the title row.
            get { return policyExpandoTitleRowChk1.RowActionSelected; }
        }

		// is alert button visible
		[Category("Policy Expando Control"),
		Description("True if alert button is visible.")]
		public bool TitleRowAlertButtonVisible
        {
            get { return policyExpandoTitleRowChk1.RowAlertButtonVisible; }
            set { policyExpandoTitleRowChk1.RowAlertButtonVisible = value; }
        }

		// is property title button visible
		[Category("Policy Expando Control"),
		Description("If true, property title button is visible.")]
		public bool TItleRowTitlePropertyVisible
        {
            get { return policyExpandoTitleRowChk1.RowTitlePropertyVisible; }
            set { policyExpandoTitleRowChk1.RowTitlePropertyVisible = value; }
        }

		// is expando button visible
        [Category("Policy Expando Control"),
        DefaultValue(true),
        Description("If true, expando button is visible.")]
        public bool RowTitleExpandoVisible
        {
            get { return policyExpandoTitleRowChk1.RowTitleExpandoVisible; }
            set { policyExpandoTitleRowChk1.RowTitleExpandoVisible = value; }
        }

		// is expando button stretched
		[Category("Policy Expando Control"),
		Description("If true, expando button shows that control is expanded.")]
		public bool TitleRowExpandoStretched
        {
            get { return policyExpandoTitleRowChk1.RowExpandoStretched; }
            set { policyExpandoTitleRowChk1.RowExpandoStretched = value; }
        }

		// list header title
        [Category("Policy Expando Control"),
        Description("List header title."),
        Localizable(true)]
        public string ListHeaderTitle
        {
            get { return lListHeaderTitle.Text; }
            set { lListHeaderTitle.Text = value; }
        }

		// container of the controls
		[Category("Policy Expando Control"),
		Description("Contained controls exported through their base class.")]
		public Control.ControlCollection Rows
        {
            // Exposes the container's live collection; adding or removing controls through it does
            // not go through m_PolicyListLogic and does not call SetImage, unlike AddRow,
            // ClearAllRows and the remove link.
            get { return policyLayoutContainer1.Controls; }
        }

		// mapped values
		[Category("Policy Expando Control"),
		Description("Unique integer values mapped to each of the combo items.")]
		public int[] TitleRowActionsMappedValues
		{
			// Mapped values sit beside the action list, and TitleRowActionSelectedMappedValue
			// selects an action by one of these values rather than by index.
			get {return policyExpandoTitleRowChk1.RowActionsMappedValues;}
			set {policyExpandoTitleRowChk1.RowActionsMappedValues = value;}
		}

		// selected mapped value
		[Category("Policy Expando Control"),
		Description("Gets or sets a combo box item by mapped value.")]
		public int TitleRowActionSelectedMappedValue
		{
			get {return policyExpandoTitleRowChk1.RowActionSelectedMappedValue;}
			set {policyExpandoTitleRowChk1.RowActionSelectedMappedValue = value;}
		}


        #endregion

		#region Interface events

		// events supported by expando control

		// row is ticked event
		[Category("Policy Expando Control"),
		Description("Event fired when row is selected or ticked")]
		public event EventHandler OnTitleRowTicked;

		// action has changed event
		[Category("Policy Expando Control"),
		Description("Event fired when selection changes in the combo box with actions.")]
		public event EventHandler OnTitleRowActionSelectionChanged;

		// action property button is clicked
		[Category("Policy Expando Control"),
		Description("Event fired when action property button is clicked.")]
		public event EventHandler OnTitleRowActionPropertyClicked;

		// alert button is clicked
		[Category("Policy Expando Control"),
		Description("Event fired when alert button is clicked.")]
		public event EventHandler OnTitleRowAlertButtonClicked;

		// title property button is clicked
		[Category("Policy Expando Control"),
		Description("Event fired when title property button is clicked")]
		public event EventHandler OnTitleRowTitlePropertyClicked;

		// expando button is clicked
		[Category("Policy Expando Control"),
		Description("Event fired when expando button is clicked.")]
		public event EventHandler OnRowExpandoButtonClicked;

		// add new row 
		[Category("Policy Expando Control"),
		Description("Event fired when Add button is clicked")]
		public event EventHandler OnAddRow;

		// change has happened to the list control
		[Category("Policy Expando Control"),
		Description("Event fired when Remove, Up or Down buttons are clicked")]
		public event EventHandler OnContentChanges;

        #endregion


		// handles list logic
		private CommonPolicyListImplementation m_PolicyListLogic;

		/// <summary>
		/// Culture and font are set before InitializeComponent so that the resource lookups in it
		/// use the thread's current culture and the adjusted font.
		/// </summary>
		public PolicyExpandoChk()
		{
			// sets up language to be used 
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

			// set display font based on OS to correct regions
			PMAdminControls.Utils.Manipulations.SetFontSize(this);
			InitializeComponent();
			// The list logic must be built after InitializeComponent because it receives the
			// container and the remove, move-up and move-down link labels the designer creates;
			// every handler below depends on it.
			m_PolicyListLogic = new CommonPolicyListImplementation
				(this, this.policyLayoutContainer1, this.linklabelRemove, 
				this.linklabelMoveUp, this.linklabelMoveDown);
            
            policyExpandoTitleRowChk1.RowExpandoStretched = false;
			// Calling the expando handler directly with a collapsed state makes the container
			// start collapsed; OnRowExpandoButtonClicked has no subscribers yet during
			// construction, so nothing is raised.
			policyExpandoTitleRowChk1_OnPolicyExpandoTitleUpDown_Click(null, null);
            // The image is forced to the no-rows state afterwards, since the control always starts
            // with no rows added.
            policyExpandoTitleRowChk1.SetImage(false);

            // Resets to -1, the same value the designer assigns, leaving no action selected.
            policyExpandoTitleRowChk1.RowActionSelectedIndex = -1;
		}

		/// <summary>
		/// Retrieves rows to be added to the existing check box list control.
		/// </summary>
		/// <param name="actl">Array of controls to be added to the control.</param>
		public void AddInitRows(ISelectableControl[] actl)
		{
			// The image is refreshed after the rows are added so it reflects the new row count; an
			// empty array leaves it in the no-rows state.
			m_PolicyListLogic.AddInitRows(actl);
            policyExpandoTitleRowChk1.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
		}

		/// <summary>
		/// Clears all rows inside the group box.
		/// </summary>
		public void ClearAllRows()
		{
			m_PolicyListLogic.ClearAllRows();
            policyExpandoTitleRowChk1.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
		}

        /// <summary>
        /// Adds a new row to this control.
        /// </summary>
        /// <param name="ctl">Row to be added.</param>
        /// <returns>True if row is sucessfully added, false otherwise.</returns>
        public bool AddRow(ISelectableControl ctl)
		{
			// Only a NullReferenceException is turned into false; any other exception from
			// AddNewRow reaches the caller.
			try
			{
				m_PolicyListLogic.AddNewRow(ctl);
				policyExpandoTitleRowChk1.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
			}
			catch (NullReferenceException)
			{
				// On failure SetImage is skipped, so the image stays as it was before the call.
				return false;
			}
			return true;
		}

		private void linklabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            // This control adds nothing itself; the subscriber is expected to build a row and pass
            // it to AddRow, and with no subscriber the click only refreshes the image.
            if (OnAddRow != null)
                OnAddRow(sender, e);
           
            // add+ control can erase image restore it
            policyExpandoTitleRowChk1.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
		}

		private void linklabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Remove order matters: the rows are removed, the image is updated for the new count,
			// and only then are subscribers told the content changed.
			m_PolicyListLogic.RemoveSelected();
			policyExpandoTitleRowChk1.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
            
            if (OnContentChanges != null)
			    OnContentChanges(sender, e);
		}
		
		private void linklabelMoveUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only the selected rows are moved, through the list logic; unlike the remove path,
			// the image is not refreshed here.
			m_PolicyListLogic.MoveUpSelected();
			
            if (OnContentChanges != null)
                OnContentChanges(sender, e);
		}

		private void linklabelMoveDown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Mirrors the move-up handler with the opposite direction and the same
			// OnContentChanges notification.
			m_PolicyListLogic.MoveDownSelected();
			
            if (OnContentChanges != null)
                OnContentChanges(sender, e);
		}

		/// <summary>
		/// Handles the title row's expando button and is also called once from the constructor with
		/// null arguments, so it must not depend on sender or e.
		/// </summary>
		private void policyExpandoTitleRowChk1_OnPolicyExpandoTitleUpDown_Click(object sender, EventArgs e)
		{
			// Passes the title row's height along with the stretched flag so the list logic can
			// size the control around the title row when it expands or collapses.
			m_PolicyListLogic.ExpandControl(policyExpandoTitleRowChk1.RowExpandoStretched, policyExpandoTitleRowChk1.Height);
			policyExpandoTitleRowChk1.SetImage(m_PolicyListLogic.IsControlsMorethanZero);

			// Subscribers receive the original sender and arguments, which are null when called
			// from the constructor.
			if (OnRowExpandoButtonClicked != null)
				OnRowExpandoButtonClicked (sender, e);
		}

		private void PolicyExpandoChk_BackColorChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Each relay below forwards the title row's own sender and arguments, so subscribers see
		/// the inner row rather than this control as the sender.
		/// </summary>
		private void policyExpandoTitleRowChk1_OnRowTitlePropertyClicked(object sender, System.EventArgs e)
		{
			if (OnTitleRowTitlePropertyClicked != null)
				OnTitleRowTitlePropertyClicked (sender, e);
		}

		/// <summary>
		/// Raised when the inner row reports it was selected, which is what surfaces as
		/// OnTitleRowTicked.
		/// </summary>
		private void policyExpandoTitleRowChk1_OnRowSelected(object sender, System.EventArgs e)
		{
			if (OnTitleRowTicked != null)
				OnTitleRowTicked (sender, e);
		}

		private void policyExpandoTitleRowChk1_OnRowActionPropertyClicked(object sender, System.EventArgs e)
		{
			if (OnTitleRowActionPropertyClicked != null)
				OnTitleRowActionPropertyClicked (sender, e);
		}

		private void policyExpandoTitleRowChk1_OnRowAlertButtonClicked(object sender, System.EventArgs e)
		{
			if (OnTitleRowAlertButtonClicked != null)
				OnTitleRowAlertButtonClicked (sender, e);
		}

		/// <summary>
		/// Relays changes of the selected action; read TitleRowActionSelectedIndex or
		/// TitleRowActionSelectedMappedValue in the handler to get the new choice.
		/// </summary>
		private void policyExpandoTitleRowChk1_OnRowActionSelectionChanged(object sender, System.EventArgs e)
		{
			if (OnTitleRowActionSelectionChanged != null)
				OnTitleRowActionSelectionChanged (sender, e);
		}
	}
}
