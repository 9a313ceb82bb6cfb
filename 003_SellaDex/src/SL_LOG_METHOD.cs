namespace SellaDex
{
    
    
    /// <summary>
    /// 
    ///             The targets that log messages can be written to.
    ///             
    /// </summary>
    public enum SL_LOG_METHOD
    {
        
        /// <summary>
        /// 
        ///                 Log to a file.
        ///             
        /// </summary>
        SL_LOG_METHOD_FILE,
        
        /// <summary>
        /// 
        ///                 Log to the Windows NT Event log.
        ///             
        /// </summary>
        SL_LOG_METHOD_EVENT_LOG,
        
        /// <summary>
        /// 
        ///                 Log to the screen.
        ///             
        /// </summary>
        SL_LOG_METHOD_ONSCREEN,
        
        /// <summary>
        /// 
        ///                 Log to the database.
        ///     
        /// </summary>
        SL_LOG_METHOD_DATABASE,
        
        /// <summary>
        /// 
        ///                 This defines the total number of log methods.  It must always be
        ///                 the last value in the log methods enum.
        ///             
        /// </summary>
        SL_LOG_METHOD_MAX=4,
    }
}
