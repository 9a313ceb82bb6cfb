using System.Runtime.InteropServices;

namespace PureMessage
{
    [ComImport, Guid("5E85285F-C7DC-4398-A18F-1FA303D73BB8"), 
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISavexJob
    {
        /// <summary>
        /// Requests that the job be started. If the job is currently enabled 
        /// or already running, this method has no effect.  
        /// </summary>
        [DispId(1)]
        void Start();

        /// <summary>
        /// Requests the job be stopped. If the job is currently disabled or 
        /// already stopped, this method has no effect.  
        /// </summary>
        [DispId(2)]
        void Stop();

        /// <summary>
        /// Requests that the job update its configuration information.
        /// </summary>
        [DispId(3)]
        void UpdateConfig();

        /// <summary>
        /// Queries the run-time state of the job; that is, "Running", 
        /// "Stopped", "Starting", "Stopping", or "Unknown".
        /// </summary>
        [DispId(4)]
        int State { get; }

        /// <summary>
        /// Requests that an update process be started. 
        /// </summary>
        [DispId(5)]
        void StartUpdate();

        /// <summary>
        /// Requests that an in-progress update process be stopped.
        /// </summary>
        [DispId(6)]
        void StopUpdate();
    }
}
