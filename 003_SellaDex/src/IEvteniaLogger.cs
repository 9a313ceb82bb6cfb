namespace SellaDex
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("BEC9EC38-1248-46EE-B680-484FA2A1BAAB")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    public interface IEvteniaLogger
    {
        
        /// <summary>
        /// 
        ///             Gets the log level of the specified log method
        ///         
        /// </summary>
        [DispId(3)]
        [return: ComAliasName("SellaDex.SL_LOG_LEVEL")]
        SL_LOG_LEVEL GetLoggingLevel([In()] [ComAliasName("SellaDex.SL_LOG_METHOD")] SL_LOG_METHOD eLogMethod);
        
        /// <summary>
        /// 
        ///             Sets the log level for the specified log method
        ///         
        /// </summary>
        [DispId(4)]
        void SetLoggingLevel([In()] [ComAliasName("SellaDex.SL_LOG_METHOD")] SL_LOG_METHOD eLogMethod, [In()] [ComAliasName("SellaDex.SL_LOG_LEVEL")] SL_LOG_LEVEL eLogLevel);
        
        /// <summary>
        /// 
        ///             Gets the number of lines in the screen log.
        ///         
        /// </summary>
        [DispId(8)]
        uint GetScreenLogCount();
        
        /// <summary>
        /// 
        ///             Retrieves a log entry from the screen log given a
        ///             line number.
        ///         
        /// </summary>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetScreenLogEntry([In()] uint dwLine);
        
        /// <summary>
        /// 
        ///             Clears the screen log and writes a special entry to
        ///             the top of the screen log to state it has been cleared.
        ///         
        /// </summary>
        [DispId(10)]
        void ClearScreenLog();
        
        /// <summary>
        /// 
        ///             Updates the configuration with the real settings.  Also, any running sinks
        ///             are also notified to update.
        ///         
        /// </summary>
        [DispId(18)]
        void UpdateConfig();
        
        /// <summary>
        /// 
        ///             This is used by the log sink interface to actually
        ///             send the log message.
        ///         
        /// </summary>
        [DispId(19)]
        void GetMessageForLog([MarshalAs(UnmanagedType.IDispatch)] out object ppDisp);
        
        /// <summary>
        /// 
        ///             If you need to use the logger directly, then use this method to write the
        ///             log message.
        ///         
        /// </summary>
        [DispId(20)]
        void WriteMessageToLog([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }
}
