/*
 * Provides a one-line policy row made of a title label, an actions combo box, alert and property
 * links, and an expand/collapse arrow button, all laid out by the designer code. Action-related
 * state is handed to a CommonPolicyRowImplementation built over the combo box and two of the link
 * labels, and the RowAction properties forward to it. Clicks and combo changes become the row's
 * own events. The row paints its own filled background and one-pixel border from
 * RowBackgroundColor and RowFrameBorderColor.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Properties;

namespace PMAdminControls.CustomControls
{
    public partial class PolicyExpandoTitleRowLbl : UserControl
    {
        [Category("Policy Row")]
        [Description("Event fired when row is selected or ticked")]
        public event EventHandler OnRowSelected;

        [Category("Policy Row")]
        [Description("Event fired when selection changes in the combo box with actions.")]
        public event EventHandler OnRowActionSelectionChanged;

        [Category("Policy Row")]
        [Description("Event fired when action property button is clicked.")]
        public event EventHandler OnRowActionPropertyClicked;

        [Category("Policy Row")]
        [Description("Event fired when alert button is clicked.")]
        public event EventHandler OnRowAlertButtonClicked;

        [Category("Policy Row")]
        [Description("Event fired when title property button is clicked")]
        public event EventHandler OnRowTitlePropertyClicked;

        [Category("Policy Row")]
        [Description("Event fired when expando button is clicked.")]
        public event EventHandler OnRowExpandoButtonClicked;

        /// <summary>
        /// Holds the expando state: true once the button has toggled the arrow to the up position.
        /// SetImage and RowExpandoStretched both read it.
        /// </summary>
        bool m_bExpandoArrowsUp = false;

        Color m_colorBgrnd;
        Color m_colorBorder;

        /// <summary>
        /// Every action-related property and the combo selection handler go through this object.
        /// </summary>
        CommonPolicyRowImplementation m_ActionsBehavior;

        public PolicyExpandoTitleRowLbl()
        {
            // ========================================================================================
            // Force this thread to use the culture and therefore the language of the user.
            // ========================================================================================
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Set font size for whole of PM
            PMAdminControls.Utils.Manipulations.SetFontSize(this);

            // Runs after the UI culture is set, so ApplyResources in the designer code loads
            // resources for that culture.
            InitializeComponent();

            // put on the down arrow
            SetImage(false);

            // Need to make the name unique to fix a localisation problem
            // with several controls of this type on the same form.

            this.Name = this.Name + Guid.NewGuid().ToString();

            // Must come after InitializeComponent, because cbActions and the link labels are
            // created there.
            m_ActionsBehavior = new CommonPolicyRowImplementation(cbActions, linklabelActionProperty, linklabelAlert);

        }

        /// <summary>
        /// Chooses one of four arrow images: red when isRowPresent is true, otherwise blue,
        /// pointing up or down according to m_bExpandoArrowsUp. A button click only flips the flag,
        /// so the shown arrow changes only when this method runs again.
        /// </summary>
        public void SetImage(bool isRowPresent)
        {
           
            if (isRowPresent)
            {
                if (m_bExpandoArrowsUp)
                    btnUpDown.BackgroundImage = global::PMAdminControls.Properties.Resources.expandoredup;
                else
                    btnUpDown.BackgroundImage = global::PMAdminControls.Properties.Resources.expandoreddown;
            }
            else
            {
                if (m_bExpandoArrowsUp)
                    btnUpDown.BackgroundImage = global::PMAdminControls.Properties.Resources.expandoblueup;
                else
                    btnUpDown.BackgroundImage = global::PMAdminControls.Properties.Resources.expandobluedown;
            }
        }

        private void btnUpDown_Click(object sender, EventArgs e)
        {
            // The flag flips before the event fires, so handlers that read RowExpandoStretched see
            // the new state.
            this.m_bExpandoArrowsUp = !this.m_bExpandoArrowsUp;
            // Each event is checked for null before it is raised, because an event with no
            // subscribers is null.
            if (OnRowExpandoButtonClicked != null)
            {
                OnRowExpandoButtonClicked(this, null);
            }
            panel1.Focus();
        }

        // events

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (OnRowSelected != null)
            {
                OnRowSelected(this, null);
            }
        }

        private void cbActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shared behaviour reacts to the new selection before subscribers are told about
            // it.
            m_ActionsBehavior.ComboSelectionChanged();

            if (OnRowActionSelectionChanged != null)
            {
                OnRowActionSelectionChanged(this, null);
            }
        }

        private void btnActionProperty_Click(object sender, EventArgs e)
        {
            if (OnRowActionPropertyClicked != null)
            {
                OnRowActionPropertyClicked(this, null);
            }
        }

        private void btnAlert_Click(object sender, EventArgs e)
        {
            if (OnRowAlertButtonClicked != null)
            {
                OnRowAlertButtonClicked(this, null);
            }
        }

        private void btnTitleProperty_Click(object sender, EventArgs e)
        {
            if (OnRowTitlePropertyClicked != null)
            {
                // Unlike the other row events, this one passes on the clicked link label as sender
                // along with the original event args. It is wired to Click rather than
                // LinkClicked.
                OnRowTitlePropertyClicked(sender, e);
            }
        }

        // properties

        [Category("Policy Row")]
        [Description("Row background colour.")]
        public Color RowBackgroundColor
        {
            get { return m_colorBgrnd; }
            set
            {
                // Color.Empty falls back to SkyBlue; only a non-empty colour triggers a repaint
                // here.
                if (value == Color.Empty)
                    m_colorBgrnd = System.Drawing.Color.SkyBlue;
                else
                {
                    m_colorBgrnd = value;
                    this.Invalidate();
                }
            }
        }

        [Category("Policy Row")]
        [Description("Selected row background colour.")]
        public Color RowBackgroundColorSelected
        {
            // Stored directly in the control's BackColor rather than in a field.
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        [Category("Policy Row")]
        [Description("Control border frame colour.")]
        public Color RowFrameBorderColor
        {
            get { return m_colorBorder; }
            set
            {
                m_colorBorder = value;
                this.Invalidate();
            }
        }

        [Category("Policy Row")]
        [Description("Row title.")]
        [Localizable(true)]
        public String RowTitle
        {
            get { return lblRowTitle.Text; }
            set
            {
                lblRowTitle.Text = value;
            }
        }

        [Category("Policy Row")]
        [Description("Actions for this row.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public StringCollection RowActions
        {
            // Forwarded to the behaviour object, which holds the action lists; the other action
            // properties below forward to it in the same way.
            get { return m_ActionsBehavior.PolicyActions; }
            set { m_ActionsBehavior.PolicyActions = value; }
        }

        [Category("Policy Row")]
        [Description("Actions with visible Alert button.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection RowActionsWithoutAlerts
        {
            get { return m_ActionsBehavior.ActionsWithoutAlerts; }
            set { m_ActionsBehavior.ActionsWithoutAlerts = value; }
        }

        [Category("Policy Row")]
        [Description("Actions with visible property button.")]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design", "System.Drawing.Design.UITypeEditor,System.Drawing")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection RowActionsWithProperties
        {
            get { return m_ActionsBehavior.ActionsWithProperties; }
            set { m_ActionsBehavior.ActionsWithProperties = value; }

        }

        [Category("Policy Row")]
        [Description("True if alert button is visible.")]
        public Boolean RowAlertButtonVisible
        {
            get { return this.linklabelAlert.Visible; }
            set { this.linklabelAlert.Visible = value; }
        }

        [Category("Policy Row")]
        [Description("Unique control name assigned at creation.")]
        public String UniqueControlName
        {
            // Returns the name that carries the GUID suffix added in the constructor, so it
            // differs between rows of this type on the same form.
            get { return this.Name; }
        }

        [Category("Policy Row")]
        [Description("Current selected action in the combo box.")]
        public Int32 RowActionSelectedIndex
        {
            get { return m_ActionsBehavior.SelectedActionIndex; }
            set { m_ActionsBehavior.SelectedActionIndex = value; }
        }

        [Category("Policy Row")]
        [Description("String representation of the selected action.")]
        public String RowActionSelected
        {
            get { return m_ActionsBehavior.SelectedActionString; }
        }


        [Category("Policy Row")]
        [Description("If true, property title button is visible.")]
        public Boolean RowTitlePropertyVisible
        {
            get { return this.linklabelTitleProperty.Visible; }
            set { this.linklabelTitleProperty.Visible = value; }
        }
        
        [Category("Policy Row")]
        [Description("If true, expando button is visible.")]
        [DefaultValue(true)]
        public Boolean RowTitleExpandoVisible
        {
            get { return this.btnUpDown.Visible; }
            set { this.btnUpDown.Visible = value; }
        }

        [Category("Policy Row")]
        [Description("Unique integer values mapped to each of the combo items.")]
        public Int32[] RowActionsMappedValues
        {
            get { return m_ActionsBehavior.PolicyActionsMappedValues; }
            set { m_ActionsBehavior.PolicyActionsMappedValues = value; }
        }

        [Category("Policy Row")]
        [Description("Gets or sets a combo box item by mapped value.")]
        public Int32 RowActionSelectedMappedValue
        {
            // Lets callers select an action by its mapped integer instead of by its combo index.
            get { return m_ActionsBehavior.SelectedActionMappedValue; }
            set { m_ActionsBehavior.SelectedActionMappedValue = value; }
        }

        [Category("Policy Row")]
        [Description("If true, expando button shows that control is expanded.")]
        public Boolean RowExpandoStretched
        {
            // Reports the toggle state kept by btnUpDown_Click. Assignments are ignored, so
            // callers cannot set the arrow direction through this property.
            get { return m_bExpandoArrowsUp; }
            set
            {
            }
        }
        
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // BackColor is set to Transparent on every background paint, so a value given through
            // RowBackgroundColorSelected lasts only until the next paint.
            this.BackColor = System.Drawing.Color.Transparent;

            Color back = m_colorBgrnd;
            Color border = m_colorBorder;

            using (System.Drawing.Brush bgbrush = new SolidBrush(back))
            using (System.Drawing.Brush borderbrush = new SolidBrush(border))
            using (Pen borderpen = new System.Drawing.Pen(borderbrush, 1))
            {
                Rectangle r = new Rectangle();
                // One less than the client size keeps the one-pixel border inside the control. For
                // example, a 535x27 client gives a 534x26 rectangle whose outline covers pixels 0
                // to 534 across and 0 to 26 down.
                r.Width = ClientRectangle.Width - 1;
                r.Height = ClientRectangle.Height - 1;

                // Fill first, then the border, so the outline is drawn on top of the fill.
                e.Graphics.FillRectangle(bgbrush, ClientRectangle);
                e.Graphics.DrawRectangle(borderpen, r);
            }
        }
    }
}
