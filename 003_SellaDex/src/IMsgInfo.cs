namespace SellaDex
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A log message as the log sink and the beacon hand it to MessageForLog.
    /// </summary>
    [ComImport(), Guid("6C0B3D52-8E4A-4F5B-9D1E-2A7C5B9E0F31"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMsgInfo
    {
        [DispId(1)]
        string FormattedString { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
