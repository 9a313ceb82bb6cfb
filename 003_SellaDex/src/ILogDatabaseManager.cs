namespace SellaDex
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("918FF873-9EA0-4D7D-9D5A-73D6E64D5DBD")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    public interface ILogDatabaseManager
    {
        
        /// <summary>
        /// 
        ///             Initialisation of the database with connection parameters and purge time.
        ///             Without this, the database is NOT usable for anything else!
        ///             This can be called more than once from multiple processes.
        ///             Failure to call this (returning a no-error or tSLAPI_PreInit_Success) will mean
        ///             the next calls will return a tSLAPI_Error_Uninitialised failure.
        ///             pDBSettings must be the address of a DBSettings class that implements the
        ///             ILogDatabaseSettings interface.
        ///         
        /// </summary>
        [DispId(1)]
        void Initialise([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDBSettingsDisp, [In()] int lPurgeDays);
        
        /// <summary>
        /// 
        ///             Starts a reading of log items from the database.
        ///             vtFilter is the log results expression. A list (array) of filter/value pairs
        ///             IMPORTANT: The array must be of type VT_UI1 | VT_ARRAY since the array contains different types
        ///             where each parameter pair is a long filter enum and different value types; this is forced by IDL.
        ///         
        /// </summary>
        /// <remarks>
        /// 
        ///             vtFilter is the log results expression. A list (array) of filter/value pairs
        /// 
        ///             pvtSearchCookie will output an opaque cookie/pointer to an Search object.
        /// 
        ///             pvtItemsCount will output the number of records matching the vtFilter expression
        /// </remarks>
        [DispId(2)]
        void StartReadingItems([In()] [MarshalAs(UnmanagedType.Struct)] object vtFilter, [MarshalAs(UnmanagedType.Struct)] out object pvtSearchCookie, [MarshalAs(UnmanagedType.Struct)] out object pvtItemsCount);
        
        /// <summary>
        /// 
        ///             Continues the reading of log items from the database.
        ///             Each item is ready to be displayed and contains everything it needs.
        ///         
        /// </summary>
        /// <remarks>
        /// 
        ///             lItemsPerPage how many records to return
        /// 
        ///             lPageNumber page number of the result set, 0-based.
        /// 
        ///             pSearchCookieDisp opaque cookie/pointer of a Search object. This must be output in pvtSearchCookie in StartReadingItems().
        /// 
        ///             pvtItemsList Will output an array/list of Item numbers -- [lItemsInArray][l1stItem#][l2ndItem#]...
        ///                               size is lItemsInArray+1
        /// </remarks>
        [DispId(3)]
        void GetNextNItems([In()] int lItemsPerPage, [In()] int lPageNumber, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pSearchCookieDisp, [MarshalAs(UnmanagedType.Struct)] out object pvtItemsList);
        
        /// <summary>
        /// 
        ///             Deletes records from the Log database when over a certain age and environment size
        ///             (this defines the maximum size of the database before records are deleted).
        ///         
        /// </summary>
        [DispId(4)]
        void Purge();
        
        /// <summary>
        /// 
        ///             Sets the number of days to keep records before being purged
        ///         
        /// </summary>
        /// <remarks>
        /// 
        ///         lDays number of days to keep records
        /// </remarks>
        [DispId(5)]
        void PurgeDays([In()] int lDays);
    }
}
