/*
 * A selectable WinForms row with a radio button, a title link, an action combo box and two action
 * links, which reports what the user does through its own events. Handling of the action list,
 * including which actions show the property and alert links, is handed to a
 * CommonPolicyRowImplementation that the constructor builds around the combo and the two links.
 * Selection is one flag that every click path toggles. The toggle also mirrors the flag to the
 * radio button and picks the colour that OnPaintBackground fills with. Clicks on the panel, the
 * table, the radio button or the title raise OnSelected, while the links and the combo raise their
 * own events with null event arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Specialized;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using PMAdminControls.Utils;
using PMAdminControls.Properties;

namespace PMAdminControls.CustomControls
{
    public partial class PolicyRuleExceptionRow : UserControl, ISelectableControl
    {
        private Color m_colorBgrndSelected;
        private Color m_colorBgrnd;
        private Color m_colorBorder;
        /// <summary>
        /// The colour OnPaintBackground actually paints. It is set only by the selection toggle and
        /// by the RowBackgroundColor setter, and it follows m_colorBgrndSelected or m_colorBgrnd
        /// depending on m_bRowSelected.
        /// </summary>
        private Color m_colorCurrentBgrnd;
        private bool m_bRowSelected;
        /// <summary>
        /// Owns the combo's action list and the visibility logic of the two action links; most
        /// action properties below simply forward to it.
        /// </summary>
        CommonPolicyRowImplementation m_ActionsBehavior;
        private string m_strDefaultLinkLabelName;

        public PolicyRuleExceptionRow()
        {
            // Makes resource lookups on this thread use the same culture as formatting. This
            // changes the UI culture for everything else running on the thread too, not only for
            // this control.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            // Runs before InitializeComponent, so it acts on the control itself before the
            // designer's child controls exist.
            Utils.Manipulations.SetFontSize(this);

            InitializeComponent();
            // The setter also writes the default into the title link, so a new row shows it until
            // RowTitle is assigned.
            this.RowDefaultTitle = Resources.SELECT_USERS_OR_GROUPS;
            // Captures the designer's White background as the unselected colour. This must happen
            // before the first paint, because OnPaintBackground switches BackColor to transparent.
            m_colorBgrnd = this.BackColor;
            m_ActionsBehavior = new CommonPolicyRowImplementation(cbActions, linklabelActionProperty, linklabelAlert);
        }

        private void cbActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ComboSelectionChanged runs before listeners are notified, so handlers of
            // OnRowActionSelectionChanged see whatever state it has already updated.
            m_ActionsBehavior.ComboSelectionChanged();
            if (OnRowActionSelectionChanged != null) OnRowActionSelectionChanged(this, null);
        }

        private void btnActionProperty_Click(object sender, EventArgs e)
        {
            // Raises the same event as linklabelActionProperty_LinkClicked.
            if (OnRowActionPropertyClicked != null) OnRowActionPropertyClicked(this, null);
        }

        private void btnAlert_Click(object sender, EventArgs e)
        {
            // Raises the same event as linklabelAlert_LinkClicked.
            if (OnRowAlertButtonClicked != null) OnRowAlertButtonClicked(this, null);
        }

        private void llRowName_TextChanged(object sender, EventArgs e)
        {
            // An emptied title falls back to RowDefaultTitle. The reassignment fires this handler
            // again, but with non-empty text when a default exists, so it stops there.
            if (llRowName.Text.Length == 0)
            {
                llRowName.Text = RowDefaultTitle;
            }
        }

        private void RowSelectedPropertyChanged()
        {
            // Flips the flag rather than setting it, so a caller wanting a fixed state must first
            // store the opposite value, as RowSelectedState does. Example: flag false becomes
            // true, the radio button is checked, the background becomes m_colorBgrndSelected and a
            // repaint is queued.
            m_bRowSelected = !m_bRowSelected;
            radioButton1.Checked = m_bRowSelected;
            if (m_bRowSelected)
                m_colorCurrentBgrnd = m_colorBgrndSelected;
            else
                m_colorCurrentBgrnd = m_colorBgrnd;
            this.Invalidate();
        }

        private void LinkLabelRowName_Resize(object sender, EventArgs e)
        {
            // Keeps the whole current title clickable after the label's size changes.
            llRowName.LinkArea = new LinkArea(0, llRowName.Text.Length);
        }
        #region "Properties"
        
        [
       Category("Policy Row"),
       Description("Event fired when row title is clicked.")
      ]
        public event EventHandler OnRowTitleClicked;

        [
       Category("Policy Row"),
       Description("Event fired when selection changes in the combo box with actions.")
      ]
        public event EventHandler OnRowActionSelectionChanged;

        [
       Category("Policy Row"),
       Description("Event fired when action property button is clicked.")
      ]
        public event EventHandler OnRowActionPropertyClicked;

        [
       Category("Policy Row"),
       Description("Event fired when alert button is clicked.")
      ]
        public event EventHandler OnRowAlertButtonClicked;

        [
       Category("Policy Row"),
       Description("Row background colour.")
      ]
        public Color RowBackgroundColor
        {
            get
            {
                return m_colorBgrnd;
            }
            set
            {
                // Color.Empty is stored as White. Only a non-empty value also updates the painted
                // colour and repaints. While the row is selected, the new colour waits until the
                // next deselect.
                if (value == Color.Empty)
                {
                    m_colorBgrnd = Color.White;
                }
                else
                {
                    m_colorBgrnd = value;
                    if (!m_bRowSelected)
                        m_colorCurrentBgrnd = m_colorBgrnd;
                    this.Invalidate();
                }
            }
        }

        [
       Category("Policy Row"),
       Description("Selected row background colour.")
        ]
        public Color RowBackgroundColorSelected
        {
            get
            {
                return m_colorBgrndSelected;
            }
            set
            {
                // Only stored here; it is painted after the next toggle into the selected state.
                m_colorBgrndSelected = value;
            }
        }

        [
       Category("Policy Row"),
       Description("True if row is selected, false otherwise.")
        ]
        public bool RowSelectedState
        {
            get
            {
                return m_bRowSelected;
            }
            set
            {
                // Stores the opposite value so that the toggle lands on the requested one: value
                // true makes the flag false, and the toggle turns it true. No OnSelected is raised
                // on this path.
                m_bRowSelected = !value;
                RowSelectedPropertyChanged();
            }
        }

        [
       Category("Policy Row"),
       Description("Control border frame colour.")
        ]
        public Color RowFrameBorderColor
        {
            get
            {
                return m_colorBorder;
            }
            set
            {
                // As with RowBackgroundColor, Empty is stored as Silver without a repaint.
                if (value == Color.Empty)
                {
                    m_colorBorder = Color.Silver;
                }
                else
                {
                    m_colorBorder = value;
                    this.Invalidate();
                }
            }
        }

        [
       Category("Policy Row"),
       Description("Row title.")
        ]
        public string RowTitle
        {
            get
            {
                return llRowName.Text;
            }
            set
            {
               string strTitle = value;

               // An empty value makes TextChanged substitute RowDefaultTitle. That is why the link
               // area below is measured from llRowName.Text and not from strTitle.
               llRowName.Text = strTitle;

               llRowName.LinkArea = new LinkArea(0, llRowName.Text.Length); // Make the whole line bold - underlined
               llRowName.Invalidate();
            }
        }

        [
       Category("Policy Row"),
       Description("Actions with visible property button."),
       Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design",
              "System.Drawing.Design.UITypeEditor,System.Drawing"),
       System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
      ]
        public StringCollection RowActionsWithProperties
        {
            get
            {
                // In design mode the getter returns null and the setter discards the value, so the
                // designer never reads or writes the behaviour object's list.
                if (!DesignMode)
                    return m_ActionsBehavior.ActionsWithProperties;
                else
                    return null;
            }
            set
            {
                if(!DesignMode)
                    m_ActionsBehavior.ActionsWithProperties = value;
            }
        }

        [
       Category("Policy Row"),
       Description("Actions with Alert visible property button."),
       Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design",
              "System.Drawing.Design.UITypeEditor,System.Drawing"),
       System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
      ]
        public StringCollection RowActionsWithoutAlerts
        {
            get
            {
                if (!DesignMode)
                    return m_ActionsBehavior.ActionsWithoutAlerts;
                else
                    return null;
            }
            set
            {
                if (!DesignMode)
                    m_ActionsBehavior.ActionsWithoutAlerts = value;
            }
        }

        [
       Category("Policy Row"),
       Description("Actions for this row."),
       Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design",
              "System.Drawing.Design.UITypeEditor,System.Drawing"),
       System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
      ]
        public StringCollection RowActions
        {
            get
            {
                // Unlike the two lists above, this one is passed through in design mode as well.
                return m_ActionsBehavior.PolicyActions;
            }
            set
            {
                m_ActionsBehavior.PolicyActions = value;
            }
        }

        [
       Category("Policy Row"),
       Description("True if alert button is visible.")
        ]
        public bool RowAlertButtonVisible
        {
            get
            {
                return linklabelAlert.Visible;
            }
            set
            {
                linklabelAlert.Visible = value;
            }
        }
        [
       Category("Policy Row"),
       Description("Current selected action in the combo box.")
        ]
        public int RowActionSelectedIndex
        {
            get
            {
                return m_ActionsBehavior.SelectedActionIndex;
            }
            set
            {
                m_ActionsBehavior.SelectedActionIndex = value;
            }
        }

        [
       Category("Policy Row"),
       Description("Row title in case row is created without one.")
        ]
        public string RowDefaultTitle
        {
            get
            {
                return m_strDefaultLinkLabelName;
            }
            set
            {
                // Null or empty values are ignored and the previous default is kept. An accepted
                // value also replaces the current title at once.
                if (value != null && value.Length > 0)
                {
                    m_strDefaultLinkLabelName = value;
                    llRowName.Text = m_strDefaultLinkLabelName;
                }
            }
        }

        [
       Category("Policy Row"),
       Description("Unique control name assigned at creation.")
        ]
        public string UniqueControlName
        {
            get
            {
                // Simply the control's Name, so uniqueness depends on whoever assigns Name.
                return this.Name;
            }
        }

        [
       Category("Policy Row"),
       Description("String representation of the selected action.")
        ]
        public string RowActionSelected
        {
            get
            {
                return m_ActionsBehavior.SelectedActionString;
            }
        }
        [
       Category("Policy Row"),
       Description("Unique integer values mapped to each of the combo items.")
        ]
        public int [] RowActionsMappedValues
        {
            get
            {
                return m_ActionsBehavior.PolicyActionsMappedValues;
            }
            set
            {
                m_ActionsBehavior.PolicyActionsMappedValues = value;
            }
        }

        [
       Category("Policy Row"),
       Description("Gets or sets a combo box item by mapped value.")
        ]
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

        #region "ISelectableControl"
        public bool SelectedState
        {
            get
            {
                return RowSelectedState;
            }
            set
            {
                // Goes through RowSelectedState, whose toggle already invalidates, so this call
                // only repeats the request. Changes made from code raise no OnSelected.
                RowSelectedState = value;
                Invalidate();
            }
        }

        public UserControl Control
        {
            get
            {
                return this;
            }
        }
        
        [
       Category("Policy Row"),
       Description("Event fired when the row is selected")
      ]
        public event EventHandler OnSelected;
        #endregion "ISelectableControl"
        #endregion "Properties"

        #region "Overrides"
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Switches BackColor to transparent on every paint. The visible fill comes from
            // m_colorCurrentBgrnd instead.
            this.BackColor = Color.Transparent;
            Color colorBgrnd = m_colorCurrentBgrnd;

            Brush brushBgrnd = new SolidBrush(colorBgrnd);
            Color colorBorder = m_colorBorder;

            Brush brushBorder = new SolidBrush(colorBorder);
            Pen penBorder = new Pen(brushBorder,
                       1.0f);

            // Fills the whole client area, then draws a one-pixel line along the bottom pixel row,
            // so the border colour appears only as a separator under the row. Example: in a 600×27
            // row the line runs from (0,26) to (600,26).
            e.Graphics.FillRectangle(brushBgrnd, ClientRectangle);
            e.Graphics.DrawLine(penBorder, 0, this.Height - 1, this.Width, this.Height - 1);
            // The pen and both brushes are created and released on every paint.
            penBorder.Dispose();
            brushBorder.Dispose();
            brushBgrnd.Dispose();
        }
        #endregion "Overrides"

        #region "Public and internal methods"
        public static PolicyRuleExceptionRow DefaultRowFactory()
        {
            PolicyRuleExceptionRow row = new PolicyRuleExceptionRow();
            StringCollection vWithAlerts = new StringCollection();

            // The action names "1", "2" and "3" become the combo's action list through RowActions,
            // and "2" is the only action listed with a visible property link.
            vWithAlerts.AddRange(new string[] {(1).ToString(),
                                               (2).ToString(),
                                               (3).ToString()});
          
            StringCollection vWithProps = new StringCollection();
            vWithProps.AddRange(new string[] { (2).ToString() });

            row.RowActions = vWithAlerts;
            row.RowActionsWithProperties = vWithProps;

            // Layout is suspended while margins, visibility and colours are set, then resumed once
            // before the row is returned.
            row.SuspendLayout();
            row.Margin = new Padding(0);
            row.RowAlertButtonVisible = true;
            row.RowBackgroundColor = Color.White;
            row.RowFrameBorderColor = Color.Silver;
            row.RowBackgroundColorSelected = Color.LightGray;
            // Applied last, after the colours are set: the flag is stored as true, then toggled to
            // false, which copies the White unselected colour into the painted background.
            row.RowSelectedState = false;

            row.ResumeLayout();
            return row;
        }
        #endregion "Public and internal methods"

        #region "Events"
        private void llRowName_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An unselected row is first selected through llRowName_Click, which also raises
            // OnSelected. A row that is already selected stays selected, and only
            // OnRowTitleClicked is raised.
            if (!m_bRowSelected)
            {
                llRowName_Click(sender, e);
            }

            if (OnRowTitleClicked != null) OnRowTitleClicked(this, null);
        }

        private void linklabelActionProperty_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnRowActionPropertyClicked != null) OnRowActionPropertyClicked(this, null);
        }

        private void linklabelAlert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnRowAlertButtonClicked != null) OnRowAlertButtonClicked(this, null);
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            // Every click path toggles, so clicking an already selected row deselects it.
            // OnSelected is raised after the state has changed, in both directions.
            this.RowSelectedPropertyChanged();
            if (OnSelected != null) OnSelected(this, null);
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            // Same toggle and notification as the radio button path.
            this.RowSelectedPropertyChanged();
            if (OnSelected != null) OnSelected(this, null);
        }

        private void tableLayoutPanel1_Click(object sender, EventArgs e)
        {
            // Same toggle and notification as the radio button path.
            this.RowSelectedPropertyChanged();
            if (OnSelected != null) OnSelected(this, null);
        }

        private void llRowName_Click(object sender, EventArgs e)
        {
            // Also reached from llRowName_LinkClick when the row is not yet selected.
            this.RowSelectedPropertyChanged();
            if (OnSelected != null) OnSelected(this, null);
        }

        private void tableLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Needs the parent's width, so nothing happens before the row has been added to a
            // parent.
            if (this.Parent != null)
            {
                this.tableLayoutPanel1.SuspendLayout();

                // The space left in the parent after the table's horizontal margins and the radio
                // button's right edge. Example: parent 600, margins 3+3, radio button at Left 3
                // with width 17 gives 600 − 6 − 20 = 574.
                int iWidthOfForeignControls = 
                                this.Parent.Width - this.tableLayoutPanel1.Margin.Left - this.tableLayoutPanel1.Margin.Right -
                                this.radioButton1.Left - this.radioButton1.Width;

                if(iWidthOfForeignControls < this.tableLayoutPanel1.Width)
                {
                   this.tableLayoutPanel1.Width = tableLayoutPanel1.Width;
                }

                this.tableLayoutPanel1.ResumeLayout();
            }
        }
        #endregion
    }
}
