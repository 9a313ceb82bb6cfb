/*
 * Declares managed views of COM objects for logging and reporting, so .NET code can call them. Two
 * creatable classes have extern methods with no managed body, and the runtime forwards each call
 * to the COM object registered under the class GUID, matched by dispatch ID. Two event interfaces
 * describe callbacks the COM side makes, and the delegates mirror those callback signatures. The
 * enums fix the integer values that cross the boundary. Strings travel as BSTRs, objects as
 * IDispatch pointers, and mixed data as VARIANTs, so all behaviour lives in the COM server.
 */
namespace SellaDex
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ComSourceInterfaces string is a null-separated, double-null-ended list of event
    /// interface names; here it names only _IEvteniaLogSinkEvents, so handlers attach to the
    /// callbacks declared at the bottom of the namespace.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("SellaDex._IEvteniaLogSinkEvents\0\0"), Guid("50FF9D20-5DDA-404D-AA38-EE0E73988358"), ComImport()]
    public class EvteniaLogSinkClass : IEvteniaLogSink, EvteniaLogSink
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern void MessageForLog([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// The change method crosses as its plain integer value, and lNewVal is interpreted by the
        /// server according to that choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void SetValue([In] int lID, [In, ComAliasName("SellaDex.SLS_ITEM_CHANGE_METHOD")] SLS_ITEM_CHANGE_METHOD eChangeMethod, [In] int lNewVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern int GetValue([In] int lID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void SetString([In] int lID, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString([In] int lID);
        /// <summary>
        /// varIn is marshaled as a VARIANT, so it can carry any automation type, such as an array;
        /// the server decides what layout it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void SetValuesAndStrings([In, MarshalAs(UnmanagedType.Struct)] object varIn, [In, ComAliasName("SellaDex.SLS_ITEM_CHANGE_METHOD")] SLS_ITEM_CHANGE_METHOD eChangeMethod);
        /// <summary>
        /// Because the parameter is ref with In and Out, the caller's VARIANT is sent and then
        /// replaced by whatever the server writes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void GetValuesAndStrings([In, Out, MarshalAs(UnmanagedType.Struct)] ref object pvarOut);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void RemoveAllValuesAndStrings();
    }

    /// <summary>
    /// Only these integer values, 0 and 1, reach COM, so reordering or renumbering the members
    /// would change what the server receives.
    /// </summary>
    public enum __MIDL___MIDL_itf_EvteniaLogger_0000_0000_0003
    {
        SLS_ITEM_SET_VALUE = 0,
        SLS_ITEM_DELTA = 1
    }

    [ComImport(), Guid("87667463-2047-41E8-9773-DA7A02D67FD7"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class EvteniaLoggerClass : IEvteniaLogger, EvteniaLogger
    {
        /// <summary>
        /// eLogMethod selects one destination from the enum at 76, and the level comes back as a
        /// value from the enum at 85.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: ComAliasName("SellaDex.SL_LOG_LEVEL")]
        public virtual extern SL_LOG_LEVEL GetLoggingLevel([In, ComAliasName("SellaDex.SL_LOG_METHOD")] SL_LOG_METHOD eLogMethod);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void SetLoggingLevel([In, ComAliasName("SellaDex.SL_LOG_METHOD")] SL_LOG_METHOD eLogMethod, [In, ComAliasName("SellaDex.SL_LOG_LEVEL")] SL_LOG_LEVEL eLogLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern uint GetScreenLogCount();
        /// <summary>
        /// dwLine is unsigned, so a negative index cannot be passed, and an upper bound can be read
        /// from GetScreenLogCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetScreenLogEntry([In] uint dwLine);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern void ClearScreenLog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x12)]
        public virtual extern void UpdateConfig();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x13)]
        public virtual extern void GetMessageForLog([MarshalAs(UnmanagedType.IDispatch)] out object ppDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern void WriteMessageToLog([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }

    public enum __MIDL___MIDL_itf_EvteniaLogger_0000_0000_0001
    {
        SL_LOG_METHOD_FILE = 0,
        SL_LOG_METHOD_EVENT_LOG = 1,
        SL_LOG_METHOD_ONSCREEN = 2,
        SL_LOG_METHOD_DATABASE = 3,
        /// <summary>
        /// With 0 to 3 used for real methods, MAX equals 4, one past the last method value.
        /// </summary>
        SL_LOG_METHOD_MAX = 4
    }

    public enum __MIDL___MIDL_itf_EvteniaLogger_0000_0000_0002
    {
        SL_LOG_LEVEL_ALL = 0,
        SL_LOG_LEVEL_WARNERR = 1,
        SL_LOG_LEVEL_ERR = 2,
        SL_LOG_LEVEL_NONE = 3,
        /// <summary>
        /// Levels rise from ALL at 0 to NONE at 3, and MAX is again one past the last value.
        /// </summary>
        SL_LOG_LEVEL_MAX = 4
    }

    /// <summary>
    /// ComVisible(false) keeps these handler types out of anything exported to COM; each one
    /// mirrors one callback signature so managed code can subscribe to it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEvteniaLogSinkEvents_MessageForLogEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [ComVisible(false)]
    public delegate void _IEvteniaLogSinkEvents_SetStringEventHandler([In] int lID, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewVal);

    [ComVisible(false)]
    public delegate void _IEvteniaLogSinkEvents_SetValueEventHandler([In] int lID, [In] int lNewVal);

    /// <summary>
    /// The bool a handler returns is passed back to the COM caller as the callback's result.
    /// </summary>
    [ComVisible(false)]
    public delegate bool _IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrServerName);

    [ComVisible(false)]
    public delegate void _IReporterEvents_ReceiveCollectEventHandler([In, MarshalAs(UnmanagedType.Struct)] object vtRprtRecordData);

    /// <summary>
    /// InterfaceIsIDispatch makes every call go through IDispatch::Invoke by the DispId on each
    /// method, so those IDs must match the server's.
    /// </summary>
    [ComImport(), Guid("0C9D842E-A7A1-48B2-9155-9207E8EAC47A"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IReporterEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReceiveCollect([In, MarshalAs(UnmanagedType.Struct)] object vtRprtRecordData);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool ReceiveRuntimeInfoRequired([In, MarshalAs(UnmanagedType.BStr)] string bstrServerName);
    }

    /// <summary>
    /// With no InterfaceType attribute, the interface defaults to dual; its SetValue takes no
    /// change method, unlike the class method with the same name.
    /// </summary>
    [ComImport(), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), Guid("B500247C-8882-493D-9062-AEEC9540113E")]
    public interface _IEvteniaLogSinkEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MessageForLog([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void SetValue([In] int lID, [In] int lNewVal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetString([In] int lID, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewVal);
    }
}
