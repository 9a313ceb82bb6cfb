namespace SellaDex
{
    
    
    /// <summary>
    /// 
    ///             Filter for result orderings.
    ///             This filter is used with tFilterVariant parameter
    ///             being a long which is the address of a ELogDatabase_SortBy value.
    ///         
    /// </summary>
    public enum ELogDatabaseSortBy
    {
        
        /// <summary>
        /// 
        ///                 Time order. Start with the newest entries, matching
        ///                 records will be in descending order going backwards
        ///                 in time
        ///             
        /// </summary>
        ELogSortBy_Time_NewToOld,
        
        /// <summary>
        /// 
        ///                 Time order. Start with the oldest entries, matching
        ///                 records will be in ascending order going forwards
        ///                 in time.
        ///             
        /// </summary>
        ELogSortBy_Time_OldToNew,
    }
}
