namespace SellaDex
{
    
    
    /// <summary>
    /// 
    ///             The levels of messages that are logged.
    ///             
    /// </summary>
    public enum SL_LOG_LEVEL
    {
        
        /// <summary>
        /// 
        ///                 Log all messages.
        ///             
        /// </summary>
        SL_LOG_LEVEL_ALL,
        
        /// <summary>
        /// 
        ///                 Log only warnings and errors.
        ///             
        /// </summary>
        SL_LOG_LEVEL_WARNERR,
        
        /// <summary>
        /// 
        ///                 Log only errors.
        ///             
        /// </summary>
        SL_LOG_LEVEL_ERR,
        
        /// <summary>
        /// 
        ///                 Log nothing.
        ///             
        /// </summary>
        SL_LOG_LEVEL_NONE,
        
        /// <summary>
        /// 
        ///                 This defines the total number of log levels.  It must always be
        ///                 the last value in the log levels enum.
        ///             
        /// </summary>
        SL_LOG_LEVEL_MAX=4,
    }
}
