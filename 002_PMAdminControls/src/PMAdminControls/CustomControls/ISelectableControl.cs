/*
 * Contract for a user control that exposes a settable selected state and raises an event when
 * selected.
 */
using System;
using System.Windows.Forms;

namespace PMAdminControls.CustomControls
{
    public interface ISelectableControl
    {
        event EventHandler OnSelected;

        bool SelectedState { set; get;}
        UserControl Control {get;}
    }
}
