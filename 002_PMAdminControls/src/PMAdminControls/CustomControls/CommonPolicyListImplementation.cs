/*
 * Manages a stack of selectable policy rows inside a PolicyLayoutContainer that sits in an
 * expandable control, and enables the Remove, Move Up and Move Down buttons to match the
 * selection. Each row's OnSelected event calls back so that only one row stays selected, and each
 * operation ends by refreshing the buttons. m_iCtlHeight holds the height the expandable control
 * should have when open. Row changes resize the control by each row and update it; ExpandControl
 * applies either this height or the caller's contracted height.
 * Every child of the container must implement ISelectableControl.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PMAdminControls.CustomControls
{
    public class CommonPolicyListImplementation
    {
        /// <summary>
        /// Expanded height of the expando; it grows and shrinks with the rows even while collapsed.
        /// </summary>
        private int m_iCtlHeight;
        private int m_iCtlHeightInitial;
        private PolicyLayoutContainer m_plc;
        private Control m_ctlRemove;
        private Control m_ctlMoveUp;
        private Control m_ctlMoveDown;
        private Control m_ctlPolicyExpando;
        private bool m_bExpanded;
        /// <summary>
        /// Only the expando is checked. The container and the three buttons must also be non-null,
        /// because DoButtonLogic runs at once and uses them.
        /// </summary>
        public CommonPolicyListImplementation(Control ctlPolicyExpando, PolicyLayoutContainer plc, Control Remove, Control MoveUp, Control MoveDown)
        {
            if (ctlPolicyExpando == null)
            {
                throw new NullReferenceException("Invalid policy expando control.");
            }

            m_plc = plc;
            m_ctlRemove = Remove;
            m_ctlMoveDown = MoveDown;
            m_ctlMoveUp = MoveUp;
            m_ctlPolicyExpando = ctlPolicyExpando;
            m_iCtlHeight = ctlPolicyExpando.Height;
            m_iCtlHeightInitial = m_iCtlHeight;

            DoButtonLogic();
            
        }

        /// <summary>
        /// Moves the selected row one place earlier in the child order; it relies on Move Up being
        /// enabled only when a non-first row is selected.
        /// </summary>
        public void MoveUpSelected()
        {
            m_plc.Controls.SetChildIndex(SelectedPolicyRowCtl, SelectedPolicyRowIndex - 1);
            DoButtonLogic();
        }

        public void MoveDownSelected()
        {
            m_plc.Controls.SetChildIndex(SelectedPolicyRowCtl, SelectedPolicyRowIndex + 1);
            DoButtonLogic();
        }

        /// <summary>
        /// Container height is rebuilt as row height times the remaining count, which assumes equal
        /// rows: three 24-pixel rows become 48. The expando shrinks by one row whatever its expanded
        /// state, as AddNewRow grows it. The selection is then cleared, which disables all three buttons.
        /// </summary>
        public void RemoveSelected()
        {
            int iRowHeight = SelectedPolicyRowCtl.Height;
            m_plc.Height = iRowHeight * (m_plc.Controls.Count - 1);
            m_ctlPolicyExpando.Height = m_ctlPolicyExpando.Height - iRowHeight;
            m_iCtlHeight = m_ctlPolicyExpando.Height;
            m_plc.Controls.RemoveAt(SelectedPolicyRowIndex);
            UnselectAllRowsExcept(null);

        }

        /// <summary>
        /// Clears the selection first, so the unselected new row leaves the buttons disabled. The
        /// expando grows by one row whatever its expanded state, and m_iCtlHeight follows it.
        /// </summary>
        public void AddNewRow(ISelectableControl ctl)
        {
            if (ctl == null)
            {
                throw new NullReferenceException("Selectable control expected!");
            }

            UnselectAllRowsExcept(null);
            m_plc.SuspendLayout();
            ctl.OnSelected += new EventHandler(OnRowSelectionHandleClicked);
            m_plc.Controls.Add(ctl.Control);
            m_plc.Height = ctl.Control.Size.Height * m_plc.Controls.Count;
            m_ctlPolicyExpando.Height = m_ctlPolicyExpando.Height + ctl.Control.Size.Height;
            m_iCtlHeight = m_ctlPolicyExpando.Height;
            m_plc.ResumeLayout();
            DoButtonLogic();


        }

        public bool IsControlsMorethanZero
        {
            get
            {
                if (m_plc.Controls.Count > 0)
                {
                    return true;                    
                }
                else
                {
                    return false;
                }
                
            }
        }

        /// <summary>
        /// Adds only rows not already in the container but subscribes every one; the container and
        /// the expando grow by each added row as in AddNewRow.
        /// </summary>
        public void AddInitRows(ISelectableControl[] actl)
        {
            foreach (ISelectableControl ctl in actl)
            {
                ctl.OnSelected += new EventHandler(OnRowSelectionHandleClicked);
                if (!m_plc.Controls.Contains(ctl.Control))
                {
                    m_plc.Controls.Add(ctl.Control);
                    m_plc.Height = ctl.Control.Size.Height * m_plc.Controls.Count;
                    m_ctlPolicyExpando.Height = m_ctlPolicyExpando.Height + ctl.Control.Size.Height;
                    m_iCtlHeight = m_ctlPolicyExpando.Height;
                }
            }
        }

        public void ClearAllRows()
        {
            UnselectAllRowsExcept(null);
            // Each pass marks the first row selected and removes it; the break leaves the foreach
            // at once, because the removal changes the collection being enumerated.
            while (m_plc.Controls.Count > 0)
            {
                ISelectableControl ctl;
                foreach (Control ctlmy in m_plc.Controls)
                {
                    ctl = ctlmy as ISelectableControl;
                    ctl.SelectedState = true;
                    RemoveSelected();
                    break;
                }
            }
            
        }

        public void ExpandControl(bool bExpanded, int iContractedHeight)
        {
            m_bExpanded = bExpanded;
            if (bExpanded)
            {
                m_ctlPolicyExpando.Height = m_iCtlHeight;
            }
            else
            {
                m_ctlPolicyExpando.Height = iContractedHeight;
            }
        }

        /// <summary>
        /// sender must be the ISelectableControl raising OnSelected; it keeps its selection while
        /// every other row is cleared.
        /// </summary>
        public void OnRowSelectionHandleClicked(object sender, System.EventArgs e)
        {
            UnselectAllRowsExcept(sender);
        }

        /// <summary>
        /// Child index of the first selected row, or -1 when none is selected; a child that is not
        /// ISelectableControl fails the cast and surfaces as a generic Exception.
        /// </summary>
        protected int SelectedPolicyRowIndex
        {
            get
            {
                
                foreach (Control ctl in m_plc.Controls)
                {
                    try
                    {
                        if (((ISelectableControl)ctl).SelectedState)
                        {
                            return m_plc.Controls.GetChildIndex(ctl);
                        }
                    }
                    catch
                    {
                        throw new Exception("Wrong type of control encountered in the container!");
                    }
                }

                return -1;
            }
            set
            {
            }
        }

        protected Control SelectedPolicyRowCtl
        {
            get
            {

                foreach (Control ctl in m_plc.Controls)
                {
                    try
                    {
                        if (((ISelectableControl)ctl).SelectedState)
                        {
                            return ctl;
                        }
                    }
                    catch
                    {                        
                        throw new Exception("Wrong type of control encountered in the container!");                    
                    }
                }
                return null;
            }
            set
            {
            }

        }

        /// <summary>
        /// Null clears every row; otherwise oExcept must be an ISelectableControl, and its Control
        /// is the one row left untouched.
        /// </summary>
        public void UnselectAllRowsExcept(object oExcept)
        {
            ISelectableControl sectlmy;
            foreach (Control ctlmy in m_plc.Controls)
            {
                sectlmy = ctlmy as ISelectableControl;
                if (oExcept != null)
                {
                    if (ctlmy != ((ISelectableControl)oExcept).Control)
                    {
                        sectlmy.SelectedState = false;                        
                    }
                }
                else
                {
                    sectlmy.SelectedState = false;
                }
            }
            DoButtonLogic();
                    
        }

        /// <summary>
        /// Everything starts disabled. A selection enables Remove, and with two or more rows it
        /// also enables Move Up unless the row is first and Move Down unless it is last. With three
        /// rows, index 0 gives Remove and Move Down; index 2 gives Remove and Move Up.
        /// </summary>
        protected void DoButtonLogic()
        {
            int index = SelectedPolicyRowIndex;
            int count = m_plc.Controls.Count;
            m_ctlRemove.Enabled = false;
            m_ctlMoveUp.Enabled = false;
            m_ctlMoveDown.Enabled = false;
            if (count > 0 && index > -1)
            {
                m_ctlRemove.Enabled = true;
                if (count > 1)
                {
                    if (index > 0)
                    {
                        m_ctlMoveUp.Enabled = true;
                    }
                    if (index < (count - 1))
                    {
                        m_ctlMoveDown.Enabled = true;
                    }
                }
            }
        }
    }
}
