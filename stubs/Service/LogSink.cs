// Stand-in for the service's log sink (SellaDex.IEvteniaLogSink, handed out by ISavex.GetStatus) over one job's
// counters (MessageLog.GetCounters/AddToCounter, SavexDefs.Counter numbers), string items and log lines in data/,
// and a log message (SellaDex.IMsgInfo, declared in 003) that the sink and the beacon hand to the console.
using System;
using System.Collections.Generic;
using System.IO;
using SellaDex;

namespace ServiceStubs
{
    public class MsgInfo : IMsgInfo
    {
        private readonly string m_text;

        public MsgInfo(string text)
        {
            m_text = text;
        }

        public string FormattedString { get { return m_text; } }
    }

    public class JobLogSink : IEvteniaLogSink
    {
        private readonly string m_job;

        public JobLogSink(string job)
        {
            m_job = job;
        }

        /// <summary>The job's log lines (what MessageForLog writes); the beacon passes new ones on.</summary>
        public static string LogFile(string job) { return ServiceData.DataFile("log", job + ".log"); }

        private string StringsFile { get { return ServiceData.DataFile("counters", m_job + ".strings.txt"); } }

        public void MessageForLog(object pDisp)
        {
            File.AppendAllText(LogFile(m_job), ((IMsgInfo)pDisp).FormattedString.TrimEnd('\r', '\n') + Environment.NewLine);
        }

        public void SetValue(int lID, SLS_ITEM_CHANGE_METHOD eChangeMethod, int lNewVal)
        {
            MessageLog.AddToCounter(m_job, lID, eChangeMethod == SLS_ITEM_CHANGE_METHOD.SLS_ITEM_DELTA ? lNewVal : lNewVal - GetValue(lID));
        }

        public int GetValue(int lID)
        {
            int value;
            MessageLog.GetCounters(m_job).TryGetValue(lID, out value);
            return value;
        }

        internal Dictionary<int, string> ReadStrings()
        {
            Dictionary<int, string> strings = new Dictionary<int, string>();
            if (File.Exists(StringsFile))
                foreach (string line in File.ReadAllLines(StringsFile))
                {
                    int sep = line.IndexOf('='), id;
                    if (sep > 0 && int.TryParse(line.Substring(0, sep), out id)) strings[id] = line.Substring(sep + 1);
                }
            return strings;
        }

        public void SetString(int lID, string bstrNewVal)
        {
            Dictionary<int, string> strings = ReadStrings();
            strings[lID] = (bstrNewVal ?? "").Replace('\r', ' ').Replace('\n', ' ');
            List<string> lines = new List<string>();
            foreach (var kv in strings) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(StringsFile, lines.ToArray());
        }

        public string GetString(int lID)
        {
            string value;
            return ReadStrings().TryGetValue(lID, out value) ? value : "";
        }

        /// <summary>varIn: object[2, n] of item numbers and values.</summary>
        public void SetValuesAndStrings(object varIn, SLS_ITEM_CHANGE_METHOD eChangeMethod)
        {
            object[,] pairs = (object[,])varIn;
            for (int i = 0; i < pairs.GetLength(1); i++)
            {
                if (pairs[1, i] is string)
                    SetString(Convert.ToInt32(pairs[0, i]), (string)pairs[1, i]);
                else
                    SetValue(Convert.ToInt32(pairs[0, i]), eChangeMethod, Convert.ToInt32(pairs[1, i]));
            }
        }

        /// <summary>pvarOut: object[2, n] whose item numbers are filled in with their values.</summary>
        public void GetValuesAndStrings(ref object pvarOut)
        {
            object[,] pairs = (object[,])pvarOut;
            Dictionary<int, int> counters = MessageLog.GetCounters(m_job);
            for (int i = 0; i < pairs.GetLength(1); i++)
            {
                int value;
                counters.TryGetValue(Convert.ToInt32(pairs[0, i]), out value);
                pairs[1, i] = value;
            }
        }

        public void RemoveAllValuesAndStrings()
        {
            MessageLog.ResetCounters(m_job);
            File.Delete(StringsFile);
        }
    }
}
