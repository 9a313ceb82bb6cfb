namespace SellaDex
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("952A2F14-B3AB-4C0C-B94B-36DF464C83CA")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    public interface IReporter
    {
        
        /// <summary>
        /// 
        ///             Called from logging API to send a new collection record to collection
        ///             vtRprtRecordData points to a ReportRecord.
        ///             Once sent, the log/reporting now owns this record and may change/free
        ///             this memory object and the calling object should have nothing further
        ///             to do with it.
        ///         
        /// </summary>
        [DispId(1)]
        void SendCollect([In()] [MarshalAs(UnmanagedType.Struct)] object vtRprtRecordData);
        
        /// <summary>
        /// 
        ///             Called from logging API to report back the total number of managed computers
        ///             (at last updated time).
        ///             Returns true if succesful.
        ///         
        /// </summary>
        /// <param name="bstrServerName">
        /// 
        ///             Server to update
        ///         
        /// </param>
        [DispId(2)]
        bool SendRuntimeInfoRequired([In()] [MarshalAs(UnmanagedType.BStr)] string bstrServerName);
    }
}
