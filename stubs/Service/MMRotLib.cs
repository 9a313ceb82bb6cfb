// Stand-in for the service's MMRotLib: the table in which agents register their job objects (PureMessage.ISavexJob)
// for the service to drive. The table lives in this process; RotInstance names the service instance it belongs to.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MMRotLib
{
    public interface IMMRotHandle
    {
        string RotInstance { get; }
        string InsertJobIF(string jobName, int id, object job);
        void RemoveJobIF(string jobName, int id);
        void DisplayTable();
    }

    [CoClass(typeof(MMRotHandleClass))]
    public interface MMRotHandle : IMMRotHandle { }

    public class MMRotHandleClass : IMMRotHandle, MMRotHandle
    {
        private static readonly string s_instance = Guid.NewGuid().ToString("B");
        private static readonly Dictionary<string, PureMessage.ISavexJob> s_jobs = new Dictionary<string, PureMessage.ISavexJob>();

        public string RotInstance { get { return s_instance; } }

        public string InsertJobIF(string jobName, int id, object job)
        {
            lock (s_jobs)
                s_jobs[jobName + "#" + id] = (PureMessage.ISavexJob)job;
            return s_instance;
        }

        public void RemoveJobIF(string jobName, int id)
        {
            lock (s_jobs)
                s_jobs.Remove(jobName + "#" + id);
        }

        public void DisplayTable()
        {
            lock (s_jobs)
                foreach (KeyValuePair<string, PureMessage.ISavexJob> job in s_jobs)
                    System.Diagnostics.Trace.WriteLine("MMRot " + s_instance + ": " + job.Key + " state " + job.Value.State);
        }

    }
}
