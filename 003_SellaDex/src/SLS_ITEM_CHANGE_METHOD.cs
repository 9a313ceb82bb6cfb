namespace SellaDex
{
    
    
    /// <summary>
    /// 
    ///             Change method, this is how lVal is used in the wrapper.
    ///         
    /// </summary>
    public enum SLS_ITEM_CHANGE_METHOD
    {
        
        /// <summary>
        /// 
        ///                 Set the item value.
        ///             
        /// </summary>
        SLS_ITEM_SET_VALUE,
        
        /// <summary>
        /// 
        ///                 Change current value by value (can be -1, 0, +1 etc. depending on the sink's API)
        ///             
        /// </summary>
        SLS_ITEM_DELTA,
    }
}
