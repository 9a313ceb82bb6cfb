using System;

using PMAdminControls.Utils;

namespace PMAdminControls.CustomControls {
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using PMAdminControls.Properties;


    /// <summary>
    /// Implements a policy expando control with title only.
    /// </summary>
    public partial class PolicyExpandoTitleRowChk : UserControl {
        #region private members
        private bool m_bExpandoArrowsUp;
        private Color m_colorBgrnd;
        private Color m_colorBorder;
        private CommonPolicyRowImplementation m_ActionsBehavior;
        #endregion

        #region constructor/destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyExpandoTitleRowChk"/> class.
        /// </summary>
        public PolicyExpandoTitleRowChk() {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            SetImage(false);
            this.Name = this.Name + System.Guid.NewGuid().ToString();

            //Implements common functionality of the all policy controls
            m_ActionsBehavior = new CommonPolicyRowImplementation(cbActions, linklabelActionProperty,linklabelAlert);
        }
        #endregion
        #region public members

        public void SetImage(bool isRowPresent)
        {
            if (isRowPresent)
            {
                if (m_bExpandoArrowsUp)
                    btnUpDown.BackgroundImage = Resources.expandoredup;
                else
                    btnUpDown.BackgroundImage = Resources.expandoreddown;
            }
            else
            {//default - blue
                if (m_bExpandoArrowsUp)
                    btnUpDown.BackgroundImage = Resources.expandoblueup;
                else
                    btnUpDown.BackgroundImage = Resources.expandobluedown;
            }
        }

        #endregion
        #region property methods
        /// <summary>
        /// Gets or sets the color of the row background.
        /// </summary>
        /// <value>The color of the row background.</value>
        [Description("Row background colour.")]
        [Category("Policy Row")]
        public Color RowBackgroundColor {
            set {
                if(value == Color.Empty) {
                    m_colorBgrnd = Color.SkyBlue;
                }
                else {
                    m_colorBgrnd = value;
                    Invalidate();
                }
            }
            get {
                return m_colorBgrnd;
            }
        }

        /// <summary>
        /// Gets or sets the color of the Selected row background.
        /// </summary>
        /// <value>The color of the Selected row background.</value>
        [Description("Selected row background colour.")]
        [Category("Policy Row")]
        public Color RowBackgroundColorSelected {
            set {
                BackColor = value;
            }
            get {
                return BackColor;
            }
        }

        /// <summary>
        /// Gets or sets the color of the row frame border.
        /// </summary>
        /// <value>The color of the row frame border.</value>
        [Description("Control border frame colour.")]
        [Category("Policy Row")]
        public Color RowFrameBorderColor {
            get {
                return m_colorBorder;
            }
            set {
                m_colorBorder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets <b>true</b> if the expando button is in the down position.
        /// </summary>
        /// <value>If <b>true</b> expando button shows 'down' state</value>
        [Description("If true, expando button shows that control is expanded.")]
        [Category("Policy Row")]
        public bool RowExpandoStretched {
            get {
                return m_bExpandoArrowsUp;
            }
            set {
            }
        }

        /// <summary>
        /// Gets or sets <b>true</b> if the row is selected.
        /// </summary>
        /// <value><b>true</b> if the row is selected; otherwise, <b>false</b>.</value>
        [Description("True if row is selected, false otherwise.")]
        [Category("Policy Row")]
        public bool RowSelectedState {
            get {
                return checkBox1.Checked;
            }
            set {
                checkBox1.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the row title.
        /// </summary>
        /// <value>The row title.</value>
        [Localizable(true)]
        [Category("Policy Row")]
        [Description("Row title.")]
        public string RowTitle {
            get {
                return checkBox1.Text;
            }
            set {
                checkBox1.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the items for actions with alert button not visible.
        /// </summary>
        /// <value>The collection of strings.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Policy Row")]
        [Description("Actions with visible Alert property button.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        public StringCollection RowActionsWithoutAlerts {
            get {
                return m_ActionsBehavior.ActionsWithoutAlerts;
            }
            set {
                m_ActionsBehavior.ActionsWithoutAlerts = value;
            }
        }

        /// <summary>
        /// Gets or sets the items for actions with property button visible.
        /// </summary>
        /// <value>The collection of strings.</value>
        [Description("Actions with visible property button.")]
        [Category("Policy Row")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        public StringCollection RowActionsWithProperties {
            get {
                return m_ActionsBehavior.ActionsWithProperties;
            }
            set {
                m_ActionsBehavior.ActionsWithProperties = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of strings of actions.
        /// </summary>
        /// <value>The collection of strings.</value>
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
         [Category("Policy Row")]
         [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
         [Description("Actions for this row.")]
         public StringCollection RowActions {
            get {
                return m_ActionsBehavior.PolicyActions;
            }
            set {
                m_ActionsBehavior.PolicyActions = value;
            }
        }

        /// <summary>
        /// Shows or hides the alert button.
        /// </summary>
        /// <value><c>true</c> if the alert button is visible; otherwise, <c>false</c>.</value>
        /// <remarks>Hides the alert button if one does not exist for the policy.</remarks>
        [Category("Policy Row"), Description("True if alert button is visible.")]
        public bool RowAlertButtonVisible {
            set {
                linklabelAlert.Visible = value;
            }
            get {
                return linklabelAlert.Visible;
            }
        }

        /// <summary>
        /// Gets the name of the control.
        /// </summary>
        /// <value>The name of the control.</value>
        [Description("Unique control name assigned at creation.")]
        [Category("Policy Row")]
        public string UniqueControlName {
            get {
                return Name;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected action in the combo box.
        /// </summary>
        /// <value>The index of the selected action.</value>
        [Description("Current selected action in the combo box.")]
        [Category("Policy Row")]
        public int RowActionSelectedIndex {
            get {
                return m_ActionsBehavior.SelectedActionIndex;
            }
            set {
                m_ActionsBehavior.SelectedActionIndex = value;
            }
        }

        /// <summary>
        /// Gets the selected action string.
        /// </summary>
        /// <value>The selected action string.</value>
        [Description("String representation of the selected action.")]
        [Category("Policy Row")]
        public string RowActionSelected {
            get {
                return (string)m_ActionsBehavior.SelectedActionString;
            }
        }

        /// <summary>
        /// Make the title textbox read only or editable.
        /// </summary>
        /// <value>The row title read only.</value>
        [Description("If true, property title button is visible.")]
        [Category("Policy Row")]
        public bool RowTitlePropertyVisible {
            get {
                return linklabelTitleProperty.Visible;
            }
            set {
                linklabelTitleProperty.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the expando button state.
        /// </summary>
        /// <value><b>true</b> if the expando button is visible; otherwise, <b>false</b>.</value>
        [Description("If true, expando button is visible.")]
        [Category("Policy Row")]
        [DefaultValue(true)]
        public bool RowTitleExpandoVisible {
            get {
                return btnUpDown.Visible;
            }
            set {
                btnUpDown.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the mapped values for listed actions.
        /// </summary>
        /// <value>The integers mapped values.</value>
        [Description("Unique integer values mapped to each of the combo items.")]
        [Category("Policy Row")]
        public int[] RowActionsMappedValues {
            get {
                return m_ActionsBehavior.PolicyActionsMappedValues;
            }
            set {
                m_ActionsBehavior.PolicyActionsMappedValues = value;
            }
        }

        /// <summary>
        /// Gets or sets a comb box item by mapped value.
        /// </summary>
        /// <value>The index of the selected action.</value>
        [Category("Policy Row")]
        [Description("Gets or sets a combo box item by mapped value.")]
        public int RowActionSelectedMappedValue
        {
            get
            {
                return m_ActionsBehavior.SelectedActionMappedValue;
            }
            set
            {
                m_ActionsBehavior.SelectedActionMappedValue = value;
            }
        }
        #endregion
        #region public events
        /// <summary>
        /// Occurs when 'selected row' is changed by user action.
        /// </summary>
        /// <value>The on row selected.</value>
        [Category("Policy Row")]
        [Description("Event fired when row is selected or ticked")]
        public event EventHandler OnRowSelected;

        /// <summary>
        /// Occurs when 'selected index in the list of actions' is changed by user action.
        /// </summary>
        /// <value>The on row action selection changed.</value>
        [Category("Policy Row")]
        [Description("Event fired when selection changes in the combo box with actions.")]
        public event EventHandler OnRowActionSelectionChanged;

        /// <summary>
        /// Occurs when SPL or Title properties button is invoked.
        /// </summary>
        /// <value>The on row action property clicked.</value>
        [Category("Policy Row")]
        [Description("Event fired when action property button is clicked.")]
        public event EventHandler OnRowActionPropertyClicked;

        /// <summary>
        /// Occurs when 'alert' property button is invoked.
        /// </summary>
        /// <value>The on row alert button clicked.</value>
        [Description("Event fired when alert button is clicked.")]
        [Category("Policy Row")]
        public event EventHandler OnRowAlertButtonClicked;

        /// <summary>
        /// Occurs when 'title' property button is invoked.
        /// </summary>
        /// <value>The on row title property clicked.</value>
        [Description("Event fired when title property button is clicked")]
        [Category("Policy Row")]
        public event EventHandler OnRowTitlePropertyClicked;

        /// <summary>
        /// Occurs when 'expando' button is invoked.
        /// </summary>
        /// <value>The on row expando button clicked.</value>
        [Category("Policy Row")]
        [Description("Event fired when expando button is clicked.")]
        public event EventHandler OnRowExpandoButtonClicked;
        #endregion

        private void btnUpDown_Click(object sender, EventArgs e) {
            m_bExpandoArrowsUp = !m_bExpandoArrowsUp;
            if(OnRowExpandoButtonClicked != null) {
                OnRowExpandoButtonClicked(this,null);
            }
            panel1.Focus();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            if(OnRowSelected != null) {
                OnRowSelected(this,null);
            }
        }

        private void cbActions_SelectedIndexChanged(object sender, EventArgs e) {
            m_ActionsBehavior.ComboSelectionChanged();
            if(OnRowActionSelectionChanged != null) {
                OnRowActionSelectionChanged(this,null);
            }
        }

        private void btnActionProperty_Click(object sender, EventArgs e) {
            if(OnRowActionPropertyClicked != null) {
                OnRowActionPropertyClicked(this,null);
            }
        }

        private void btnAlert_Click(object sender, EventArgs e) {
            if(OnRowAlertButtonClicked != null) {
                OnRowAlertButtonClicked(this,null);
            }
        }

        private void btnTitleProperty_Click(object sender, EventArgs e) {
            if(OnRowTitlePropertyClicked != null) {
                OnRowTitlePropertyClicked(sender,e);
            }
        }

        #region graphics
        protected override void OnPaintBackground(PaintEventArgs e) {
            BackColor = Color.Transparent;

            // Now Draw your Background.. 

            // Create our 'points' for the background. 
            Color background = m_colorBgrnd;
            Color borderColor = m_colorBorder;
            using(Brush b = new SolidBrush(background))
            using(Brush borderBrush = new SolidBrush(borderColor))
            using(Pen grayPen = new Pen(borderBrush,1))
            {
                Rectangle rect = new Rectangle();
                rect.Location = new System.Drawing.Point();
                rect.Width = ClientRectangle.Width-1;
                rect.Height = ClientRectangle.Height-1;

                e.Graphics.FillRectangle(b,ClientRectangle);
                e.Graphics.DrawRectangle(grayPen,rect);
            }
        }
        #endregion
    }
}
