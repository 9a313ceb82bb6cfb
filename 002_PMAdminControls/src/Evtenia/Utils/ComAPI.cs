/*
 * Declares the COM interop types for the Active Directory object picker dialog. A caller creates
 * DsObjectPickerClass, casts it to IDsObjectPicker, and fills DSOP_INIT_INFO with a pointer to an
 * unmanaged array of DSOP_SCOPE_INIT_INFO, one per scope to browse. It then calls Initialize
 * before InvokeDialog. The selections come back in an IDataObject, read through the clipboard
 * format registered under CFSTR_DSOP_DS_SELECTION_LIST and laid out as DS_SELECTION_LIST. The
 * static classes hold bit values that are ORed into the flag fields of these structures.
 */
using System.Runtime.InteropServices.ComTypes;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Evtenia.Utils
{
    public static class ComAPI
    {
    #pragma warning disable 1591  // don't require xml comments

        /// <summary>
        /// The interface GUID; ComImport uses it when it queries the created object for
        /// IDsObjectPicker.
        /// </summary>
        public const string IID_IDsObjectPicker = "0C87E64E-3B7A-11D2-B9E0-00C04FD8DBF7";
        /// <summary>
        /// The class GUID; constructing DsObjectPickerClass with new activates the native component
        /// under this id.
        /// </summary>
        public const string CLSID_DsObjectPicker = "17D6CCD8-3B7B-11D2-B9E0-00C04FD8DBF7";
        /// <summary>
        /// The format name to pass to RegisterClipboardFormat to get the id under which the data
        /// object holds the selection list.
        /// </summary>
        public const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
        
        /// <summary>
        /// As an IUnknown-based interface, its methods map to vtable slots in declaration order, so
        /// Initialize must stay before InvokeDialog or calls would hit the wrong slot. A failing
        /// HRESULT from either method is thrown as an exception because the methods return void.
        /// </summary>
        [ComImport, Guid(IID_IDsObjectPicker),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDsObjectPicker {
            /// <summary>
            /// Passed by ref so the structure is marshalled as a pointer; its cbSize must be set
            /// first.
            /// </summary>
            void Initialize(ref DSOP_INIT_INFO pInitInfo);
            /// <summary>
            /// Reads the user's choices only after Initialize has succeeded; hWndParent is the
            /// owner window of the modal dialog.
            /// </summary>
            void InvokeDialog(IntPtr hWndParent, out IDataObject ppdoSelections);
        }

        [ComImport, Guid(CLSID_DsObjectPicker)]
        public class DsObjectPickerClass { }

        /// <summary>
        /// The structure passed to Initialize; field order and types must match the native layout
        /// exactly.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This structure is a call parameter only.")]
        public struct DSOP_INIT_INFO {
            /// <summary>
            /// Must hold the byte size of this structure, for example from Marshal.SizeOf.
            /// </summary>
            public uint                cbSize;
            /// <summary>
            /// Null targets the local computer.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string              pwzTargetComputer;
            /// <summary>
            /// cDsScopeInfos is the number of DSOP_SCOPE_INIT_INFO entries that start at
            /// aDsScopeInfos in unmanaged memory.
            /// </summary>
            public uint cDsScopeInfos;
            public IntPtr aDsScopeInfos;
            public uint                flOptions;
            /// <summary>
            /// Zero with a zero pointer fetches no extra attributes; otherwise apwzAttributeNames
            /// points to that many wide-string pointers.
            /// </summary>
            public uint                cAttributesToFetch;
            public IntPtr apwzAttributeNames;
        }

        /// <summary>
        /// Bits for DSOP_SCOPE_INIT_INFO.flScope, ORed together, for example STARTING_SCOPE plus
        /// WANT_PROVIDER_LDAP is 0x00000005.
        /// </summary>
        public static class DSOP_SCOPE_FLAG
        {
            public const uint STARTING_SCOPE = 0x00000001;
            public const uint WANT_PROVIDER_WINNT = 0x00000002;
            public const uint WANT_PROVIDER_LDAP = 0x00000004;
            public const uint WANT_PROVIDER_GC = 0x00000008;
            public const uint WANT_SID_PATH = 0x00000010;
            public const uint WANT_DOWNLEVEL_BUILTIN_PATH = 0x00000020;
            public const uint DEFAULT_FILTER_USERS = 0x00000040;
            public const uint DEFAULT_FILTER_GROUPS = 0x00000080;
            public const uint DEFAULT_FILTER_COMPUTERS = 0x00000100;
            public const uint DEFAULT_FILTER_CONTACTS = 0x00000200;
        }
        
        /// <summary>
        /// One entry per scope in the array behind DSOP_INIT_INFO.aDsScopeInfos; each entry needs
        /// its own cbSize.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This structure is a call parameter only.")]
        public struct DSOP_SCOPE_INIT_INFO {
            public uint      cbSize;
            /// <summary>
            /// flType takes DSOP_SCOPE_TYPE bits and flScope takes DSOP_SCOPE_FLAG bits.
            /// </summary>
            public uint      flType;
            public uint      flScope;
            public DSOP_FILTER_FLAGS FilterFlags;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string    pwzDcName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string    pwzADsPath;
            /// <summary>
            /// Written back by Initialize with the result for this scope; compare it with
            /// HRESULT.S_OK.
            /// </summary>
            public int       hr;
        }

        // make sure these types from the DsObjectPicker component can be passed
        // to the control to get round some design checking
        [SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This structure is a call parameter only.")]
        public struct DSOP_FILTER_FLAGS {
            /// <summary>
            /// Embedded by value, so the three uplevel words and the downlevel word sit inline in
            /// the scope structure.
            /// </summary>
            public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
            public uint flDownlevel;
        }

        /// <summary>
        /// Bits for the fields of DSOP_UPLEVEL_FILTER_FLAGS.
        /// </summary>
        public static class DSOP_FILTER
        {
            public const uint INCLUDE_ADVANCED_VIEW = 0x00000001;
            public const uint USERS = 0x00000002;
            public const uint BUILTIN_GROUPS = 0x00000004;
            public const uint WELL_KNOWN_PRINCIPALS = 0x00000008;
            public const uint UNIVERSAL_GROUPS_DL = 0x00000010;
            public const uint UNIVERSAL_GROUPS_SE = 0x00000020;
            public const uint GLOBAL_GROUPS_DL = 0x00000040;
            public const uint GLOBAL_GROUPS_SE = 0x00000080;
            public const uint DOMAIN_LOCAL_GROUPS_DL = 0x00000100;
            public const uint DOMAIN_LOCAL_GROUPS_SE = 0x00000200;
            public const uint CONTACTS = 0x00000400;
            public const uint COMPUTERS = 0x00000800;
        }

        /// <summary>
        /// Bits for DSOP_SCOPE_INIT_INFO.flType; several may be ORed so one entry covers more than
        /// one scope type.
        /// </summary>
        public static class DSOP_SCOPE_TYPE
        {
            public const uint TARGET_COMPUTER = 0x00000001;
            public const uint UPLEVEL_JOINED_DOMAIN = 0x00000002;
            public const uint DOWNLEVEL_JOINED_DOMAIN = 0x00000004;
            public const uint ENTERPRISE_DOMAIN = 0x00000008;
            public const uint GLOBAL_CATALOG = 0x00000010;
            public const uint EXTERNAL_UPLEVEL_DOMAIN = 0x00000020;
            public const uint EXTERNAL_DOWNLEVEL_DOMAIN = 0x00000040;
            public const uint WORKGROUP = 0x00000080;
            public const uint USER_ENTERED_UPLEVEL_SCOPE = 0x00000100;
            public const uint USER_ENTERED_DOWNLEVEL_SCOPE = 0x00000200;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This structure is a call parameter only.")]
        public struct DSOP_UPLEVEL_FILTER_FLAGS {
            /// <summary>
            /// flBothModes applies whatever the domain mode; the other two fields add filters only
            /// for mixed or native mode.
            /// </summary>
            public uint flBothModes;
            public uint flMixedModeOnly;
            public uint flNativeModeOnly;
        }

        public static class DSOP_DOWNLEVEL_FILTER
        {
            /// <summary>
            /// Each value carries the 0x80000000 bit, so an OR of several, such as USERS with
            /// COMPUTERS giving 0x80000009, still has it set.
            /// </summary>
            public const uint   USERS                       = 0x80000001;
            public const uint   LOCAL_GROUPS                = 0x80000002;
            public const uint   GLOBAL_GROUPS   = 0x80000004;        
            public const uint   COMPUTERS    = 0x80000008;
            public const uint   WORLD                  = 0x80000010;
            public const uint   AUTHENTICATED_USER          = 0x80000020;
            public const uint   ANONYMOUS                   = 0x80000040;
            public const uint   BATCH                       = 0x80000080;
            public const uint   CREATOR_OWNER               = 0x80000100;
            public const uint   CREATOR_GROUP               = 0x80000200;
            public const uint   DIALUP                      = 0x80000400;
            public const uint   INTERACTIVE                 = 0x80000800;
            public const uint   NETWORK                     = 0x80001000;
            public const uint   SERVICE                     = 0x80002000;
            public const uint   SYSTEM                      = 0x80004000;
            public const uint   EXCLUDE_BUILTIN_GROUPS      = 0x80008000;
            public const uint   TERMINAL_SERVER             = 0x80010000;
            public const uint   ALL_WELLKNOWN_SIDS          = 0x80020000;
            public const uint   LOCAL_SERVICE               = 0x80040000;
            public const uint   NETWORK_SERVICE             = 0x80080000;
            public const uint   REMOTE_LOGON                = 0x80100000;
        }
        
        // make sure these types from the DsObjectPicker component can be passed
        // to the control to get round some design checking
        [SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This structure is a call parameter only.")]
        public struct DS_SELECTION
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzADsPath;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzClass;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzUPN;
            /// <summary>
            /// Points to cFetchedAttributes values, in the order of the names requested in
            /// DSOP_INIT_INFO.
            /// </summary>
            public IntPtr pvarFetchedAttributes;
            public uint flScopeType;
        }

        // make sure these types from the DsObjectPicker component can be passed
        // to the control to get round some design checking
        [SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This structure is a call parameter only.")]
        public struct DS_SELECTION_LIST {
            /// <summary>
            /// cItems gives how many DS_SELECTION entries aDsSelection holds.
            /// </summary>
            public uint cItems;
            public uint cFetchedAttributes;
            public DS_SELECTION[] aDsSelection;
        }

        public static  class HRESULT
        {
            /// <summary>
            /// Zero means success, as in the per-scope hr field.
            /// </summary>
            public const int S_OK = 0;
        }

    #pragma warning restore 1591

    }
}
