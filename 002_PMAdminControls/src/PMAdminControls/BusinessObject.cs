using System;

namespace PMAdminControls
{
    interface BusinessObject<PerServerAdditionalData> where PerServerAdditionalData : ICloneable, new()
    {
        ServerListData<PerServerAdditionalData> Owner { get; set; }
    }
}
