// Stand-in for the service's counters and message log, kept in the install folder's data/ (see ServiceData.cs).
// The scanning stand-ins add to them; the console's dashboard, activity monitor and reports read them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;

namespace ServiceStubs
{
    /// <summary>One scanned message, as the service logs it.</summary>
    public class MessageLogEntry
    {
        public DateTime Time;          // UTC
        public string Server = "";
        public string Job = "";        // SavexDefs.JobName value ("SMTP", "Store", ...)
        public string Direction = "";  // "Inbound", "Outbound", "Internal"
        public string Category = "";   // "Clean", "Virus", "Spam", "BlockedSender", "BlockedHost", ...
        public string Sender = "";
        public string Recipients = ""; // separated by ';'
        public string Subject = "";
        public string ThreatName = "";
        public string Action = "";     // "Delivered", "Dropped", "Replaced", "Rejected", ...

        internal string ToLine()
        {
            return string.Join("\t", Array.ConvertAll(new[] { Time.ToString("o", CultureInfo.InvariantCulture), Server, Job, Direction, Category, Sender, Recipients, Subject, ThreatName, Action },
                s => (s ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ')));
        }

        internal static MessageLogEntry FromLine(string line)
        {
            string[] f = line.Split('\t');
            if (f.Length < 10) return null;
            return new MessageLogEntry
            {
                Time = DateTime.Parse(f[0], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                Server = f[1], Job = f[2], Direction = f[3], Category = f[4], Sender = f[5], Recipients = f[6], Subject = f[7], ThreatName = f[8], Action = f[9]
            };
        }
    }

    public static class MessageLog
    {
        private static string LogFile { get { return ServiceData.DataFile("messagelog.txt"); } }

        private static string CounterFile(string job) { return ServiceData.DataFile("counters", job + ".txt"); }

        /// <summary>Runs an action on a data file, retrying while another process holds it.</summary>
        private static T Locked<T>(string path, Func<FileStream, T> action)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                        return action(fs);
                }
                catch (IOException) when (attempt < 50)
                {
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>Logs a scanned message while report data collection is on (GeneralConfig ReportingConfig), and
        /// removes the entries older than its data expiry (days; 0 keeps them all).</summary>
        public static void Append(MessageLogEntry entry)
        {
            XmlDocument config = new XmlDocument();
            try
            {
                config.LoadXml(ServiceData.LoadConfig(ServiceData.GeneralConfig));
            }
            catch (IOException)
            {
                // no configuration installed: collect, and keep everything
            }
            XmlNode collect = config.SelectSingleNode("//ReportingConfig/EnableDataCollection"), expiry = config.SelectSingleNode("//ReportingConfig/DataExpiry");
            if (collect != null && collect.InnerText.Trim() != "1" && !string.Equals(collect.InnerText.Trim(), "true", StringComparison.OrdinalIgnoreCase))
                return;
            int days;
            if (expiry != null && int.TryParse(expiry.InnerText, out days) && days > 0)
                Purge(e => e.Time >= DateTime.UtcNow.AddDays(-days));
            Locked(LogFile, fs =>
            {
                fs.Seek(0, SeekOrigin.End);
                using (StreamWriter w = new StreamWriter(fs)) w.WriteLine(entry.ToLine());
                return 0;
            });
        }

        public static List<MessageLogEntry> Read()
        {
            return Locked(LogFile, fs =>
            {
                List<MessageLogEntry> entries = new List<MessageLogEntry>();
                using (StreamReader r = new StreamReader(fs))
                    for (string line; (line = r.ReadLine()) != null;)
                    {
                        MessageLogEntry e = MessageLogEntry.FromLine(line);
                        if (e != null) entries.Add(e);
                    }
                return entries;
            });
        }

        /// <summary>Keeps only the entries for which <paramref name="keep"/> is true; returns how many were removed.</summary>
        public static int Purge(Predicate<MessageLogEntry> keep)
        {
            return Locked(LogFile, fs =>
            {
                List<string> kept = new List<string>();
                int removed = 0;
                StreamReader r = new StreamReader(fs);
                for (string line; (line = r.ReadLine()) != null;)
                {
                    MessageLogEntry e = MessageLogEntry.FromLine(line);
                    if (e != null && keep(e)) kept.Add(line); else removed++;
                }
                fs.SetLength(0);
                using (StreamWriter w = new StreamWriter(fs)) foreach (string line in kept) w.WriteLine(line);
                return removed;
            });
        }

        private static Dictionary<int, int> ReadCounters(FileStream fs)
        {
            Dictionary<int, int> counters = new Dictionary<int, int>();
            StreamReader r = new StreamReader(fs);
            for (string line; (line = r.ReadLine()) != null;)
            {
                string[] kv = line.Split('=');
                int k, v;
                if (kv.Length == 2 && int.TryParse(kv[0], out k) && int.TryParse(kv[1], out v)) counters[k] = v;
            }
            return counters;
        }

        /// <summary>The job's counters (SavexDefs.Counter numbers) and their values.</summary>
        public static Dictionary<int, int> GetCounters(string job)
        {
            return Locked(CounterFile(job), ReadCounters);
        }

        public static void AddToCounter(string job, int counter, int delta)
        {
            Locked(CounterFile(job), fs =>
            {
                Dictionary<int, int> counters = ReadCounters(fs);
                int value;
                counters.TryGetValue(counter, out value);
                counters[counter] = value + delta;
                fs.SetLength(0);
                using (StreamWriter w = new StreamWriter(fs)) foreach (var kv in counters) w.WriteLine(kv.Key + "=" + kv.Value);
                return 0;
            });
        }

        public static void ResetCounters(string job)
        {
            Locked(CounterFile(job), fs => { fs.SetLength(0); return 0; });
        }
    }
}
