// Stand-in for the service's protocol engine (PMProtocolEngineLib): on a connection it rejects a client whose IP
// lies in one of the SMTP configuration's block-list host ranges, with the configured response code and text, or
// has the connection dropped (BlockedHostAction = 1); each blocked host adds to the counters and the message log.
using System;
using System.Net;
using System.Runtime.InteropServices;
using ServiceStubs;

namespace PMProtocolEngineLib
{
    public enum PROTOCOL_CMD_STATUS { PROTOCOL_CMD_STATUS_REJECT = 1 }

    /// <summary>A protocol command handed to the engine (007 PME12Cmd implements it).</summary>
    public interface IPMProtocolCmd
    {
        string ClientIPAddress { get; }
        PROTOCOL_CMD_STATUS CommandStatus { get; set; }
        string FullCommand { get; }
        string ResponseString { set; }
        uint SMTPStatusCode { set; }
        void NotifyAsyncCompletion();
    }

    public interface IPMProtocolEngine
    {
        void Configure(bool bEnable, string strInstance);
        /// <summary>True when the engine completes the command later itself (NotifyAsyncCompletion).</summary>
        bool ProcessCommand(IPMProtocolCmd cmd);
        void UpdateConfig();
    }

    [CoClass(typeof(PMProtocolEngineClass))]
    public interface PMProtocolEngine : IPMProtocolEngine { }

    public class PMProtocolEngineClass : IPMProtocolEngine, PMProtocolEngine
    {
        private autoconfigLib.SMTPConfigClass m_config;

        public void Configure(bool bEnable, string strInstance)
        {
            UpdateConfig();
        }

        public void UpdateConfig()
        {
            autoconfigLib.SMTPConfigClass config = new autoconfigLib.SMTPConfigClass();
            config.XML = ServiceData.LoadConfig(ServiceData.SMTPConfig);
            m_config = config;
        }

        public bool ProcessCommand(IPMProtocolCmd cmd)
        {
            autoconfigLib.IBlockList blockList = m_config.BlockList;
            string ip = cmd.ClientIPAddress;
            foreach (autoconfigLib.IIPAddressRange range in (object[])blockList.BlockedHostsListArray)
            {
                if (!InRange(ip, range.StartIPAddress, range.EndIPAddress)) continue;
                bool drop = blockList.BlockedHostAction == 1;
                cmd.CommandStatus = PROTOCOL_CMD_STATUS.PROTOCOL_CMD_STATUS_REJECT;
                if (!drop)
                {
                    cmd.SMTPStatusCode = (uint)blockList.BlockedHostResponseCode;
                    cmd.ResponseString = blockList.BlockedHostResponseString;
                }
                MessageLog.AddToCounter(SavexDefs.JobName.SAVEX_SMTP_JOBNAME, (int)SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_BLOCKED_HOSTS_COUNT, 1);
                MessageLog.Append(new MessageLogEntry
                {
                    Time = DateTime.UtcNow, Server = Environment.MachineName, Job = SavexDefs.JobName.SAVEX_SMTP_JOBNAME,
                    Direction = "Inbound", Category = "BlockedHost", Sender = ip, Action = drop ? "Dropped" : "Rejected"
                });
                break;
            }
            return false;
        }

        /// <summary>Whether <paramref name="ip"/> lies in [start, end] (a single address when end is empty).</summary>
        internal static bool InRange(string ip, string start, string end)
        {
            IPAddress a, s, e;
            if (!IPAddress.TryParse(ip ?? "", out a) || !IPAddress.TryParse((start ?? "").Trim(), out s)) return false;
            if (!IPAddress.TryParse(string.IsNullOrWhiteSpace(end) ? start.Trim() : end.Trim(), out e)) return false;
            if (a.IsIPv4MappedToIPv6) a = a.MapToIPv4();
            return Compare(s, a) <= 0 && Compare(a, e) <= 0;
        }

        private static int Compare(IPAddress x, IPAddress y)
        {
            byte[] bx = x.GetAddressBytes(), by = y.GetAddressBytes();
            if (bx.Length != by.Length) return bx.Length < by.Length ? -2 : 2; // different families never match
            for (int i = 0; i < bx.Length; i++)
                if (bx[i] != by[i]) return bx[i] < by[i] ? -1 : 1;
            return 0;
        }
    }
}
