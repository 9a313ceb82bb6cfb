// Stand-in for the service's live "beacon" (the COM class beaconLib.LocalServClass, same CLSID): connected to a
// server and a job, it passes the job's counters (SetValue), string items (SetString), new message-log entries
// (MessageForLog) and new job log lines (StringForLog) to the console once a second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using beaconLib;

namespace ServiceStubs
{
    [Guid("79E20FEE-F91E-4C94-9035-2151B7F11B55")]
    public class Beacon : ILocalServ, LocalServ, _ILocalServEvents_Event
    {
        private const int RPC_S_SERVER_UNAVAILABLE = unchecked((int)0x800706ba);
        private const int c_PollMilliseconds = 1000;

        private string m_server;
        private string m_job;
        private Timer m_timer;
        private readonly object m_lock = new object();
        private readonly Dictionary<int, int> m_values = new Dictionary<int, int>();
        private readonly Dictionary<int, string> m_strings = new Dictionary<int, string>();
        private int m_logEntriesSeen;
        private long m_jobLogPosition;

        public event _ILocalServEvents_MessageForLogEventHandler MessageForLog;
        public event _ILocalServEvents_SetValueEventHandler SetValue;
        public event _ILocalServEvents_SetStringEventHandler SetString;
        public event _ILocalServEvents_StringForLogEventHandler StringForLog;

        /// <summary>Only this machine's service can be reached.</summary>
        public void ConnectToServer(string servername)
        {
            string name = (servername ?? "").Trim();
            bool local = name.Length == 0 || name == "." || string.Equals(name, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase) || string.Equals(name, "localhost", StringComparison.OrdinalIgnoreCase);
            IPAddress address;
            if (!local && IPAddress.TryParse(name, out address))
                local = IPAddress.IsLoopback(address);
            if (!local)
                throw new COMException("The server " + name + " can't be reached.", RPC_S_SERVER_UNAVAILABLE);
            m_server = name;
        }

        public void DisconnectFromServer()
        {
            DisconnectFromJob();
            m_server = null;
        }

        public void ConnectToJob(string jobid)
        {
            if (m_server == null)
                throw new InvalidOperationException("Not connected to a server.");
            SavexSrvcLib.Jobs.Check(jobid);
            DisconnectFromJob();
            lock (m_lock)
            {
                m_job = jobid;
                m_values.Clear();
                m_strings.Clear();
                m_logEntriesSeen = MessageLog.Read().Count;
                string jobLog = JobLogSink.LogFile(jobid);
                m_jobLogPosition = File.Exists(jobLog) ? new FileInfo(jobLog).Length : 0;
                m_timer = new Timer(state => Poll(), null, 0, c_PollMilliseconds);
            }
        }

        public void DisconnectFromJob()
        {
            lock (m_lock)
            {
                if (m_timer != null)
                    m_timer.Dispose();
                m_timer = null;
                m_job = null;
            }
        }

        private static string Format(MessageLogEntry e)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0:G} {1} {2}: {3} -> {4} \"{5}\" {6} {7}",
                e.Time.ToLocalTime(), e.Direction, e.Category, e.Sender, e.Recipients, e.Subject, e.ThreatName, e.Action).Replace("  ", " ");
        }

        /// <summary>Raises an event for each counter and string item that changed and each new log entry or line.</summary>
        internal void Poll()
        {
            if (!Monitor.TryEnter(m_lock))
                return;
            try
            {
                if (m_job == null)
                    return;
                foreach (var kv in MessageLog.GetCounters(m_job))
                {
                    int old;
                    if (!m_values.TryGetValue(kv.Key, out old) || old != kv.Value)
                    {
                        m_values[kv.Key] = kv.Value;
                        if (SetValue != null) SetValue(kv.Key, kv.Value);
                    }
                }
                foreach (var kv in new JobLogSink(m_job).ReadStrings())
                {
                    string old;
                    if (!m_strings.TryGetValue(kv.Key, out old) || old != kv.Value)
                    {
                        m_strings[kv.Key] = kv.Value;
                        if (SetString != null) SetString(kv.Key, kv.Value);
                    }
                }
                List<MessageLogEntry> entries = MessageLog.Read();
                foreach (MessageLogEntry e in entries.Skip(m_logEntriesSeen).Where(e => e.Job == m_job))
                    if (MessageForLog != null) MessageForLog(new MsgInfo(Format(e)));
                m_logEntriesSeen = entries.Count;
                string jobLog = JobLogSink.LogFile(m_job);
                if (File.Exists(jobLog))
                {
                    using (FileStream fs = new FileStream(jobLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        if (fs.Length < m_jobLogPosition) m_jobLogPosition = 0;
                        fs.Seek(m_jobLogPosition, SeekOrigin.Begin);
                        StreamReader r = new StreamReader(fs);
                        for (string line; (line = r.ReadLine()) != null;)
                            if (StringForLog != null) StringForLog(line);
                        m_jobLogPosition = fs.Length;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Beacon: " + ex);
            }
            finally
            {
                Monitor.Exit(m_lock);
            }
        }
    }
}
