// Stand-in for the service's SavexSrvcLib (the service manager object), the part the Exchange agents call:
// whether a job is enabled and the mail sender manager (MailSendingLib.cs).
using System;
using System.Runtime.InteropServices;

namespace SavexSrvcLib
{
    /// <summary>A job's state; the values are those of SavexDefs.JobStatus.SVX_JOB_STATUS.</summary>
    public enum FilterSrvcState
    {
        FilterSrvcStateStopped = 1,
        FilterSrvcStateRunning = 2
    }

    public partial interface ISavex
    {
        bool IsJobEnabled(string jobName);
        object GetMailSenderMgr();
    }

    [Guid("0A1B2C3D-0000-4000-8000-5A7E0000E001")]
    public partial class SavexMgrClass : ISavex
    {
        /// <summary>Whether the job runs (the state StartJob/StopJob keep, SavexSrvcLib.cs).</summary>
        public bool IsJobEnabled(string jobName)
        {
            return Jobs.GetState(jobName) == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_RUNNING;
        }

        public object GetMailSenderMgr()
        {
            return new MailSendingLib.MailSenderMgrClass();
        }
    }
}
