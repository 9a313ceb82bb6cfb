/*
 * Generic contract that gives a business object a settable owning server-list data object.
 */
using System;

namespace PMAdminControls
{
    interface BusinessObject<PerServerAdditionalData>
    {
        ServerListData<PerServerAdditionalData> Owner { get; set; }
    }
}
