namespace SellaDex
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7F3FEC76-6097-45CF-A222-9CE4E820695B")]
    [ComSourceInterfaces(typeof(_IReporterEvents))]
    [ComImport()]
    public partial class ReporterClass : IReporter, Reporter, _IReporterEvents_Event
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
        public virtual extern void SendCollect([In()] [MarshalAs(UnmanagedType.Struct)] object vtRprtRecordData);
        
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
        public virtual extern bool SendRuntimeInfoRequired([In()] [MarshalAs(UnmanagedType.BStr)] string bstrServerName);
    }
}
