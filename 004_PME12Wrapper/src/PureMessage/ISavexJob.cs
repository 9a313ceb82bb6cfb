using System;
using System.Runtime.InteropServices;

namespace PureMessage
{
    /// <remarks>
    /// Interop definition for C# code, because .NET does not handle circular dependencies well.
    /// </remarks>
    [ComImport, Guid("5E85285F-C7DC-4398-A18F-1FA303D73BB8"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISavexJob
    {
        [DispId(1)]
        void Start();
        [DispId(2)]
        void Stop();
        [DispId(3)]
        void UpdateConfig();
        [DispId(4)]
        Int32 State
        {
            get;
        }
        [DispId(5)]
        void StartUpdate();
        [DispId(6)]
        void StopUpdate();
    }
}
