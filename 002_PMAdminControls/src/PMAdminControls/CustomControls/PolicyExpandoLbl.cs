using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMAdminControls.CustomControls
{
    public partial class PolicyExpandoLbl : UserControl
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// Initializes and positions the controls.
        /// </summary>
        public PolicyExpandoLbl()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            PMAdminControls.Utils.Manipulations.SetFontSize(this);

            InitializeComponent();

            //create & localize 'common implementation'
            m_PolicyListLogic = new CommonPolicyListImplementation(this,
                policyLayoutContainer1,
                linklabelRemove,
                linklabelMoveUp,
                linklabelMoveDown);

            policyExpandoTitleRowLbl.RowExpandoStretched = false;

            //when expando, move label, add/rem, move and place all in their positions
            policyExpandoTitleRowChk1_OnPolicyExpandoTitleUpDown_Click(null, null);
            policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);

            policyExpandoTitleRowLbl.RowActionSelectedIndex = -1;
        }

        #endregion

        #region Public members positioning and managing contained controls

        /// <summary>
        /// Method for adding initialization elements to the list
        /// </summary>
        /// <param name="actl">initialization array</param>
        public void AddInitRows(ISelectableControl[] actl)
        {
            m_PolicyListLogic.AddInitRows(actl);
            policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
        }

        /// <summary>
        /// Clears all rows from the list.
        /// </summary>
        public void ClearAllRows()
        {
            m_PolicyListLogic.ClearAllRows();
            policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
        }

        /// <summary>
        /// Adds new row to the list and repositions all related controls.
        /// </summary>
        /// <param name="ctl">Added row.</param>
        /// <returns>True if row added without exception.</returns>
        public bool AddRow(ISelectableControl ctl)
        {
            try
            {
                m_PolicyListLogic.AddNewRow(ctl);
                policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
            }
            catch (NullReferenceException)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Public properties calling methods in contained controls

        /// <summary>
        /// Title rows background colour.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Row background colour.")]
        public Color TitleRowBackgroundColor
        {
            get { return policyExpandoTitleRowLbl.RowBackgroundColor; }
            set { policyExpandoTitleRowLbl.RowBackgroundColor = value; }
        }
        /// <summary>
        /// Policy expando control: TitleRow title property.
        /// </summary>
        [Localizable(true)]
        [Category("Policy Expando Control")]
        [Description("Row title.")]
        public String TitleRowTitle
        {
            get { return policyExpandoTitleRowLbl.RowTitle; }
            set { policyExpandoTitleRowLbl.RowTitle = value; }
        }

        /// <summary>
        /// Property used as a unique row identifier.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Unique control name assigned at creation.")]
        public String UniqueControlName
        {
            get { return policyExpandoTitleRowLbl.UniqueControlName; }
        }

        /// <summary>
        /// Property visible by design as comboitems
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Actions for this row.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection TitleRowActions
        {
            get { return policyExpandoTitleRowLbl.RowActions; }
            set { policyExpandoTitleRowLbl.RowActions = value; }
        }

        /// <summary>
        /// Property describes the options with the alert buttons.
        /// Clicking on buttons makes alerts visible.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Actions with visible property button.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection TitleRowActionsWithAlerts
        {
            get { return policyExpandoTitleRowLbl.RowActionsWithoutAlerts; }
            set { policyExpandoTitleRowLbl.RowActionsWithoutAlerts = value; }
        }

        /// <summary>
        /// Property describes the options with the property buttons.
        /// Clicking on buttons makes child properties visible.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Actions with visible property button.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection TitleRowActionsWithProperties
        {
            get { return policyExpandoTitleRowLbl.RowActionsWithProperties; }
            set { policyExpandoTitleRowLbl.RowActionsWithProperties = value; }
        }

        /// <summary>
        /// Combo box item property of the TitledRow contained in the control.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Current selected action in the combo box.")]
        public int TitleRowActionSelectedIndex
        {
            get { return policyExpandoTitleRowLbl.RowActionSelectedIndex; }
            set { policyExpandoTitleRowLbl.RowActionSelectedIndex = value; }
        }

        /// <summary>
        /// String representation of the selected action.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("String representation of the selected action.")]
        public String TitleRowActionSelectedText
        {
            get { return policyExpandoTitleRowLbl.RowActionSelected; }
        }

        /// <summary>
        /// Alert button visibility property.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("True if alert button is visible.")]
        public bool TitleRowAlertButtonVisible
        {
            get { return policyExpandoTitleRowLbl.RowAlertButtonVisible; }
            set { policyExpandoTitleRowLbl.RowAlertButtonVisible = value; }
        }

        /// <summary>
        /// Title property button visibility.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("If true, property title button is visible.")]
        public bool TItleRowTitlePropertyVisible
        {
            set { policyExpandoTitleRowLbl.RowTitlePropertyVisible = value; }
            get { return policyExpandoTitleRowLbl.RowTitlePropertyVisible; }
        }

        /// <summary>
        /// Expando button visibility property.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("If true, expando button shows that control is expanded.")]
        public bool TitleRowExpandoStretched
        {
            get { return policyExpandoTitleRowLbl.RowExpandoStretched; }
            set { policyExpandoTitleRowLbl.RowExpandoStretched = value; }
        }

        #endregion

        #region List High level properties

        /// <summary>
        /// List header title.
        /// </summary>
        [Localizable(true)]
        [Category("Policy Expando Control")]
        [Description("List header title.")]
        public String ListHeaderTitle
        {
            get { return lListHeaderTitle.Text; }
            set { lListHeaderTitle.Text = value; }
        }

        /// <summary>
        /// List rows in a user friendly way.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Contained controls exported through their base class.")]
        public Control.ControlCollection Rows
        {
            get { return this.policyLayoutContainer1.Controls; }
        }

        /// <summary>
        /// True if expando button is visible(true).
        /// Property exported from the TitleRow.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("If true, expando button is visible.")]
        [DefaultValue(true)]
        public bool RowTitleExpandoVisible
        {
            set { policyExpandoTitleRowLbl.RowTitleExpandoVisible = value; }
            get { return policyExpandoTitleRowLbl.RowTitleExpandoVisible; }
        }

        /// <summary>
        /// Property visible by design as comboitems
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Unique integer values mapped to each of the combo items.")]
        public int[] TitleRowActionsMappedValues
        {
            set { policyExpandoTitleRowLbl.RowActionsMappedValues = value; }
            get { return policyExpandoTitleRowLbl.RowActionsMappedValues; }
        }

        /// <summary>
        /// Combo box items selected and visualized
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Gets or sets a combo box item by mapped value.")]
        public int TitleRowActionSelectedMappedValue
        {
            get { return policyExpandoTitleRowLbl.RowActionSelectedMappedValue; }
            set { policyExpandoTitleRowLbl.RowActionSelectedMappedValue = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event fired when row is selected or ticked,
        /// meaning not only when checked but also when dissapears and
        /// disables other check boxes. This is rethrown when underlaying event is thrown!
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when row is selected or ticked")]
        public event EventHandler OnTitleRowTicked;

        /// <summary>
        /// Event fired when selection in the combo box with actions is changed.
        /// Rethrows when the underlaying event is thrown.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when selection changes in the combo box with actions.")]
        public event EventHandler OnTitleRowActionSelectionChanged;

        /// <summary>
        /// Event fired when action property button is clicked.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when action property button is clicked.")]
        public event EventHandler OnTitleRowActionPropertyClicked;

        /// <summary>
        /// Event fired when alert button is clicked.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when alert button is clicked.")]
        public event EventHandler OnTitleRowAlertButtonClicked;

        /// <summary>
        /// Event fired when title property button is clicked
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when title property button is clicked")]
        public event EventHandler OnTitleRowTitlePropertyClicked;

        /// <summary>
        /// Event fired when expando button is clicked.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when expando button is clicked.")]
        public event EventHandler OnRowExpandoButtonClicked;

        /// <summary>
        /// Event fired when Add button is clicked.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when Add button is clicked")]
        public event EventHandler OnAddRow;

        /// <summary>
        /// Event fired when Remove Up or Down buttons are clicked.
        /// </summary>
        [Category("Policy Expando Control")]
        [Description("Event fired when Remove, Up or Down buttons are clicked")]
        public event EventHandler OnContentChanges;

        /// <summary>
        /// Event called when Add link is clicked.
        /// </summary>
        private void linklabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnAddRow != null) OnAddRow(sender, e);

            policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);
        }

        /// <summary>
        /// Event called when Remove link is clicked.
        /// Removes one visible element from the list of contained elements.
        /// </summary>
        private void linklabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_PolicyListLogic.RemoveSelected();
            policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);

            if (OnContentChanges != null) OnContentChanges(sender, e);
        }

        /// <summary>
        /// Event called when MoveUp is selected.
        /// Moves the element up, for example for 1 position.
        /// </summary>
        private void linklabelMoveUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_PolicyListLogic.MoveUpSelected();
            if (OnContentChanges != null) OnContentChanges(sender, e);
        }

        /// <summary>
        /// Event called when MoveDown is selected.
        /// Moves the element down, for example for 1 position.
        /// </summary>
        private void linklabelMoveDown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_PolicyListLogic.MoveDownSelected();
            if (OnContentChanges != null) OnContentChanges(sender, e);
        }

        /// <summary>
        /// Event called when expando button is clicked.
        /// Repositions the list and add and remove, move up and move down controls, if needed
        /// </summary>
        private void policyExpandoTitleRowChk1_OnPolicyExpandoTitleUpDown_Click(object sender, EventArgs e)
        {
            m_PolicyListLogic.ExpandControl(
                policyExpandoTitleRowLbl.RowExpandoStretched,
                policyExpandoTitleRowLbl.Height);

            policyExpandoTitleRowLbl.SetImage(m_PolicyListLogic.IsControlsMorethanZero);

            if (OnRowExpandoButtonClicked != null) OnRowExpandoButtonClicked(sender, e);
        }

        /// <summary>
        /// Background colour change handler; does nothing.
        /// </summary>
        private void PolicyExpandoChk_BackColorChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Method fires when title property clicked.
        /// </summary>
        private void policyExpandoTitleRowChk1_OnRowTitlePropertyClicked(object sender, EventArgs e)
        {
            if (OnTitleRowTitlePropertyClicked != null)
                OnTitleRowTitlePropertyClicked(sender, e);
        }

        /// <summary>
        /// Method fires when row is selected or ticked.
        /// </summary>
        private void policyExpandoTitleRowChk1_OnRowSelected(object sender, EventArgs e)
        {
            if (OnTitleRowTicked != null)
                OnTitleRowTicked(sender, e);
        }

        /// <summary>
        /// Method fires when action property is clicked.
        /// </summary>
        private void policyExpandoTitleRowChk1_OnRowActionPropertyClicked(object sender, EventArgs e)
        {
            if (OnTitleRowActionPropertyClicked != null)
                OnTitleRowActionPropertyClicked(sender, e);
        }

        /// <summary>
        /// Method fires when title alert button is clicked.
        /// </summary>
        private void policyExpandoTitleRowChk1_OnRowAlertButtonClicked(object sender, EventArgs e)
        {
            if (OnTitleRowAlertButtonClicked != null)
                OnTitleRowAlertButtonClicked(sender, e);
        }

        /// <summary>
        /// Method fires when selection of action changes.
        /// </summary>
        private void policyExpandoTitleRowChk1_OnRowActionSelectionChanged(object sender, EventArgs e)
        {
            if (OnTitleRowActionSelectionChanged != null)
                OnTitleRowActionSelectionChanged(sender, e);
        }
        
        #endregion
    }
}
