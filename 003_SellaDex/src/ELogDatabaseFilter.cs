namespace SellaDex
{
    
    
    /// <summary>
    /// 
    ///             Log Filter Type. 
    ///             This defines what parameters are set in tFilterVariant of function
    ///             tSLAPI_Err (WINAPI *Init)( const ILogDatabaseSettings *pDBSettings, long lPurgeDays ) throw();
    ///         
    /// </summary>
    public enum ELogDatabaseFilter
    {
        
        /// <summary>
        /// 
        ///             Sort by. This is the only mandatory parameter.
        ///             tFilterVariant must be set with ELogDatabaseSortBy value
        ///         
        /// </summary>
        eLogFlt_SortBy,
        
        /// <summary>
        /// 
        ///             Filter by server name.
        ///             tFilterVariant parameter must be the address of a std::string
        ///             which contains an exact match for the server name.
        ///         
        /// </summary>
        eLogFlt_Server_Is,
        
        /// <summary>
        /// 
        ///             Start of time filter
        ///             tFilterVariant parameter must be the address of a
        ///             SAVISciLog::tTimeStamp structure.
        ///         
        /// </summary>
        eLogFlt_Time_InfLimit,
        
        /// <summary>
        /// 
        ///             End of time filter
        ///             tFilterVariant parameter must be the address of a
        ///             SAVISciLog::tTimeStamp structure.
        ///         
        /// </summary>
        eLogFlt_Time_SupLimit,
        
        /// <summary>
        /// 
        ///             Filter by containing search string.
        ///             tFilterVariant parameter must be the address of a std::string
        ///             which will be used to filter the log strings. Only
        ///             results which contain this text will be returned.
        ///         
        /// </summary>
        eLogFlt_LogString_Like,
        
        /// <summary>
        /// 
        ///             Filter by Log level
        ///             tFilterVariant parameter must be a long enum defining level, will only give matches for that exact level
        ///         
        /// </summary>
        eLogFlt_LogLevel_Is,
        
        /// <summary>
        /// 
        ///             Filter by Job Name
        ///             tFilterVariant parameter must be a long enum defining Job Type, will only give matches for that exact job
        ///         
        /// </summary>
        eLogFlt_JobName_Is,
    }
}
