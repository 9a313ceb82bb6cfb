// Stand-in for the service's ReportManagerLib: the reports, their options and their data, computed from the
// service's message log (MessageLog.Read) and quarantine folder (data/quarantine). Arrays are [column, row] as
// the console reads them; numbers are the report ids, option masks and text resource ids the console knows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ServiceStubs;

namespace ReportManagerLib
{
    public enum EDisplayType
    {
        eDisplayNone = 0,
        eDisplayText = 1,
        eDisplayLocalisedString = 2,
        eDisplayPercent = 3,
        eDisplayPower2 = 4,
        eDisplayAsDateOnly = 5,
        eDisplayAsDayOnly = 6,
        eDisplayAsMonthOnly = 7
    }

    public interface IRprtManager
    {
        object GetReportCategories();
        object GetReportNames();
        object GetReportInfo(int reportId);
        object GetReportMetaData(int lID, int lFormat, int lServerMode, int lJobMode, int lDirection, int lAggregation);
        object GetReportData(int lId, DateTime periodStart, DateTime periodEnd, int lFormat, int lServerMode, string serverName, object serverGroup, int lJobMode, int lDirection, int lAggregation, int lDuration, int lTopNSize);
        object GetAverageDailyVolumes(int lServerMode, string serverName, string groupName, int lJobMode, int lDirection, short[] requiredCategories);
        object GetDailyQuarItemCounts(int lExtraDays, int lServerMode, string serverName, string group, int lJobMode, int lDirection, bool padding, short[] quarDbFolderCategories, out object outparam);
        object GetDailyRtfs(int lExtraDays, int lServerMode, string serverName, object group, string instance, int lJobMode, int lDirection, bool padding, short[] quarCategories, out object outparam);
        object GetMessageCounts(DateTime dStart, int lServerMode, string serverName, string groupName, int lJobMode, int lDirection, int lDuration, short[] requiredCategories, out object outparam);
        void PurgeDays(int days);
    }

    [CoClass(typeof(RprtManagerClass))]
    public interface RprtManager : IRprtManager
    {
    }

    public class RprtManagerClass : IRprtManager, RprtManager
    {
        // Option masks: formats, servers, jobs, directions, aggregations.
        public const int FormatPie = 1, FormatBar = 2, FormatTable = 4, FormatLine = 8, FormatRibbon = 16;
        public const int ServersAll = 1, ServerOne = 2, ServersEach = 4;
        public const int JobAll = 1, JobSmtp = 64, JobStore = 256;
        public const int DirectionAll = 1, DirectionInternal = 2, DirectionInbound = 4, DirectionOutbound = 8;
        public const int AggregateDay = 1, AggregateMonth = 2;

        /// <summary>Message categories: log category name, bit, text resource id, colour. Bit 1 stands for every message.</summary>
        private static readonly object[][] s_Categories =
        {
            new object[] { "Clean", 2, 12000, "0-160-0" }, new object[] { "Virus", 4, 12001, "200-0-0" },
            new object[] { "Encrypted", 8, 12004, "128-0-128" }, new object[] { "RestrictedAttachment", 16, 12006, "255-128-0" },
            new object[] { "SuspiciousAttachment", 32, 12007, "255-200-0" }, new object[] { "BlockedPhrase", 64, 12014, "0-128-128" },
            new object[] { "OffensiveLanguage", 128, 12015, "128-64-0" }, new object[] { "ScanError", 256, 12002, "128-128-128" },
            new object[] { "Spam", 512, 12008, "0-73-144" }, new object[] { "SuspectedSpam", 1024, 12009, "100-149-237" },
            new object[] { "BlockedHost", 2048, 12012, "64-64-64" }, new object[] { "BlockedSender", 4096, 12013, "160-160-160" },
        };
        private const int c_Virus = 4, c_Spam = 512 | 1024, c_Content = 16 | 32 | 64 | 128;

        private static readonly string[] s_Palette = { "0-73-144", "200-0-0", "0-160-0", "255-128-0", "128-0-128", "0-128-128", "128-128-128", "255-200-0" };

        private enum Kind { Categories, Volumes, Top, QuarantineSize }

        private class Report
        {
            public int Id, NameId, Category, Mask, KeyHeading;
            public Kind Kind;
            public Func<MessageLogEntry, IEnumerable<string>> Keys;
        }

        private static readonly Func<MessageLogEntry, IEnumerable<string>> s_Threat = e => new[] { e.ThreatName };
        private static readonly Func<MessageLogEntry, IEnumerable<string>> s_Sender = e => new[] { e.Sender };
        private static readonly Func<MessageLogEntry, IEnumerable<string>> s_Recipients = e => e.Recipients.Split(';').Select(r => r.Trim());

        // Report categories (id, text resource id) and reports (id, name, category, messages counted, kind, key).
        private static readonly int[][] s_ReportCategories = { new[] { 1, 13000 }, new[] { 2, 13001 }, new[] { 3, 13002 }, new[] { 4, 13003 }, new[] { 5, 13004 }, new[] { 6, 13005 } };
        private static readonly Report[] s_Reports =
        {
            new Report { Id = 1, NameId = 10000, Category = 2, Mask = 1, Kind = Kind.Categories },
            new Report { Id = 2, NameId = 10001, Category = 6, Kind = Kind.QuarantineSize },
            new Report { Id = 3, NameId = 10011, Category = 6, Kind = Kind.QuarantineSize },
            new Report { Id = 4, NameId = 10010, Category = 1, Mask = 1, Kind = Kind.Volumes },
            new Report { Id = 5, NameId = 10023, Category = 3, Mask = c_Virus, Kind = Kind.Volumes },
            new Report { Id = 6, NameId = 10008, Category = 3, Mask = c_Virus, Kind = Kind.Top, KeyHeading = 11007, Keys = s_Threat },
            new Report { Id = 7, NameId = 10009, Category = 4, Mask = c_Spam, Kind = Kind.Volumes },
            new Report { Id = 8, NameId = 10015, Category = 5, Mask = c_Content, Kind = Kind.Volumes },
            new Report { Id = 9, NameId = 10004, Category = 3, Mask = c_Virus, Kind = Kind.Top, KeyHeading = 11002, Keys = s_Recipients },
            new Report { Id = 10, NameId = 10005, Category = 4, Mask = c_Spam, Kind = Kind.Top, KeyHeading = 11002, Keys = s_Recipients },
            new Report { Id = 11, NameId = 10021, Category = 2, Mask = 2048, Kind = Kind.Top, KeyHeading = 11014, Keys = s_Sender },
            new Report { Id = 12, NameId = 10022, Category = 2, Mask = 4096, Kind = Kind.Top, KeyHeading = 11015, Keys = s_Sender },
            new Report { Id = 13, NameId = 10019, Category = 5, Mask = 64, Kind = Kind.Top, KeyHeading = 11019, Keys = s_Threat },
            new Report { Id = 14, NameId = 10020, Category = 5, Mask = 128, Kind = Kind.Top, KeyHeading = 11019, Keys = s_Threat },
        };

        private static Report Find(int id)
        {
            Report report = s_Reports.FirstOrDefault(r => r.Id == id);
            if (report == null)
                throw new ArgumentException("Unknown report " + id, "lID");
            return report;
        }

        /// <summary>The category bit of a logged message (0 where the log names no known category).</summary>
        public static int CategoryBit(MessageLogEntry entry)
        {
            object[] category = s_Categories.FirstOrDefault(c => string.Equals((string)c[0], entry.Category, StringComparison.OrdinalIgnoreCase));
            return category == null ? 0 : (int)category[1];
        }

        private static bool InCategories(MessageLogEntry entry, int mask)
        {
            return (mask & 1) != 0 || (CategoryBit(entry) & mask) != 0;
        }

        /// <summary>Whether a logged message is in the servers, job and direction chosen.</summary>
        public static bool Selected(MessageLogEntry entry, int serverMode, string serverName, IEnumerable<string> servers, int jobMode, int direction)
        {
            if (serverMode == ServerOne ? !string.IsNullOrEmpty(serverName) && !string.Equals(entry.Server, serverName, StringComparison.OrdinalIgnoreCase)
                : servers != null && servers.Any() && !servers.Contains(entry.Server, StringComparer.OrdinalIgnoreCase))
                return false;
            if ((jobMode & JobAll) == 0 && !((jobMode & JobSmtp) != 0 && entry.Job == SavexDefs.JobName.SAVEX_SMTP_JOBNAME
                || (jobMode & JobStore) != 0 && entry.Job == SavexDefs.JobName.SAVEX_RTSTORE_JOBNAME))
                return false;
            return (direction & DirectionAll) != 0 || (direction & DirectionInternal) != 0 && entry.Direction == "Internal"
                || (direction & DirectionInbound) != 0 && entry.Direction == "Inbound" || (direction & DirectionOutbound) != 0 && entry.Direction == "Outbound";
        }

        private static List<MessageLogEntry> Entries(DateTime start, DateTime end, int serverMode, string serverName, IEnumerable<string> servers, int jobMode, int direction)
        {
            return MessageLog.Read().Where(e => e.Time.ToLocalTime() >= start && e.Time.ToLocalTime() < end
                && Selected(e, serverMode, serverName, servers, jobMode, direction)).ToList();
        }

        private static object[,] Table(List<object[]> rows, int columns)
        {
            object[,] table = new object[columns, rows.Count];
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < columns; c++)
                    table[c, r] = rows[r][c];
            return table;
        }

        public object GetReportCategories()
        {
            return Table(s_ReportCategories.Select(c => new object[] { c[0], c[1] }).ToList(), 2);
        }

        /// <summary>Rows of report id, name text id, title text id and category id.</summary>
        public object GetReportNames()
        {
            return Table(s_Reports.Select(r => new object[] { r.Id, r.NameId, r.NameId + 100, r.Category }).ToList(), 4);
        }

        /// <summary>Rows of server modes, jobs, directions, formats, aggregations and whether it is a top-N report.</summary>
        public object GetReportInfo(int reportId)
        {
            Report report = Find(reportId);
            int jobs = report.Kind == Kind.QuarantineSize ? JobAll : JobAll | JobSmtp | JobStore;
            int directions = report.Kind == Kind.QuarantineSize ? DirectionAll : DirectionAll | DirectionInternal | DirectionInbound | DirectionOutbound;
            List<object[]> rows = new List<object[]>();
            switch (report.Kind)
            {
                case Kind.Categories:
                    rows.Add(new object[] { ServersAll | ServerOne, jobs, directions, FormatPie | FormatBar | FormatTable, 0, false });
                    rows.Add(new object[] { ServersEach, jobs, directions, FormatBar | FormatTable, 0, false });
                    break;
                case Kind.Volumes:
                    rows.Add(new object[] { ServersAll | ServerOne, jobs, directions, FormatBar | FormatLine | FormatTable | FormatRibbon, AggregateDay | AggregateMonth, false });
                    rows.Add(new object[] { ServersEach, jobs, directions, FormatBar | FormatLine | FormatTable, AggregateDay | AggregateMonth, false });
                    break;
                case Kind.Top:
                    // no pie: the console draws pie slices only for category keys
                    rows.Add(new object[] { ServersAll | ServerOne, jobs, directions, FormatBar | FormatTable, 0, true });
                    break;
                case Kind.QuarantineSize:
                    rows.Add(new object[] { ServersAll | ServerOne, jobs, directions, FormatBar | FormatLine | FormatTable, AggregateDay, false });
                    break;
            }
            return Table(rows, 6);
        }

        /// <summary>Per column: heading (text id), display type or categories (object[3, n]: key, text id, colour),
        /// render flags (1: show every key or period), colours, units.</summary>
        public object GetReportMetaData(int lID, int lFormat, int lServerMode, int lJobMode, int lDirection, int lAggregation)
        {
            Report report = Find(lID);
            object[] palette = s_Palette.Cast<object>().ToArray();
            object[] count = { 11003, EDisplayType.eDisplayNone, 0, null, 1 };
            object[] server = { 11001, EDisplayType.eDisplayText, 0, palette, 1 };
            object[] period = { 11009, EDisplayType.eDisplayAsDateOnly, 1, palette, 1 };
            List<object[]> columns = new List<object[]>();
            switch (report.Kind)
            {
                case Kind.Categories:
                    object[,] categories = Table(s_Categories.Select(c => new object[] { c[1].ToString(), c[2], c[3] }).ToList(), 3);
                    if (lServerMode == ServersEach) columns.Add(server);
                    columns.Add(new object[] { 11000, categories, 1, null, 1 });
                    columns.Add(count);
                    break;
                case Kind.Volumes:
                    columns.Add(period);
                    if (lServerMode == ServersEach) columns.Add(server);
                    columns.Add(count);
                    break;
                case Kind.Top:
                    columns.Add(new object[] { report.KeyHeading, EDisplayType.eDisplayText, 0, palette, 1 });
                    columns.Add(count);
                    break;
                case Kind.QuarantineSize:
                    columns.Add(period);
                    columns.Add(new object[] { 11004, EDisplayType.eDisplayPower2, 0, null, 1024 });
                    break;
            }
            return Table(columns, 5);
        }

        private static DateTime PeriodOf(DateTime utc, int aggregation)
        {
            DateTime local = utc.ToLocalTime().Date;
            return aggregation == AggregateMonth ? new DateTime(local.Year, local.Month, 1) : local;
        }

        public object GetReportData(int lId, DateTime periodStart, DateTime periodEnd, int lFormat, int lServerMode, string serverName, object serverGroup, int lJobMode, int lDirection, int lAggregation, int lDuration, int lTopNSize)
        {
            Report report = Find(lId);
            IEnumerable<string> servers = serverGroup as string[];
            if (report.Kind == Kind.QuarantineSize)
            {
                int days = (int)Math.Ceiling((periodEnd.Date - periodStart.Date).TotalDays);
                DateTime[] dates = Enumerable.Range(0, Math.Max(days, 0)).Select(d => periodStart.Date.AddDays(d)).Where(d => d <= DateTime.Today).ToArray();
                return Table(dates.Select(d => new object[] { d, QuarantineKB(d) }).Where(r => (int)r[1] > 0).ToList(), 2);
            }
            List<MessageLogEntry> entries = Entries(periodStart, periodEnd, lServerMode, serverName, servers, lJobMode, lDirection)
                .Where(e => InCategories(e, report.Mask)).ToList();
            bool each = lServerMode == ServersEach;
            switch (report.Kind)
            {
                case Kind.Categories:
                    return each
                        ? Table(entries.GroupBy(e => new { Server = e.Server.ToUpperInvariant(), Bit = CategoryBit(e) }).Where(g => g.Key.Bit != 0)
                            .OrderBy(g => g.Key.Server).ThenBy(g => g.Key.Bit).Select(g => new object[] { g.First().Server, (short)g.Key.Bit, g.Count() }).ToList(), 3)
                        : Table(entries.GroupBy(CategoryBit).Where(g => g.Key != 0).OrderBy(g => g.Key).Select(g => new object[] { (short)g.Key, g.Count() }).ToList(), 2);
                case Kind.Volumes:
                    return each
                        ? Table(entries.GroupBy(e => new { Period = PeriodOf(e.Time, lAggregation), Server = e.Server.ToUpperInvariant() })
                            .OrderBy(g => g.Key.Period).ThenBy(g => g.Key.Server).Select(g => new object[] { g.Key.Period, g.First().Server, g.Count() }).ToList(), 3)
                        : Table(entries.GroupBy(e => PeriodOf(e.Time, lAggregation)).OrderBy(g => g.Key).Select(g => new object[] { g.Key, g.Count() }).ToList(), 2);
                default:
                    IEnumerable<object[]> top = entries.SelectMany(report.Keys).Where(k => !string.IsNullOrEmpty(k))
                        .GroupBy(k => k, StringComparer.OrdinalIgnoreCase).OrderByDescending(g => g.Count()).ThenBy(g => g.Key, StringComparer.OrdinalIgnoreCase)
                        .Select(g => new object[] { g.Key, g.Count() });
                    return Table((lTopNSize > 0 ? top.Take(lTopNSize) : top).ToList(), 2);
            }
        }

        /// <summary>Counts per required category (bit 1: every message) in periods of <paramref name="lDuration"/> minutes
        /// from <paramref name="dStart"/> (today when it is DateTime(0)) for one day, up to now; outparam holds the periods' starts.</summary>
        public object GetMessageCounts(DateTime dStart, int lServerMode, string serverName, string groupName, int lJobMode, int lDirection, int lDuration, short[] requiredCategories, out object outparam)
        {
            DateTime start = dStart.Ticks == 0 ? DateTime.Today : dStart;
            DateTime now = DateTime.Now;
            List<DateTime> periods = new List<DateTime>();
            for (DateTime p = start; p < start.AddDays(1) && p <= now; p = p.AddMinutes(lDuration))
                periods.Add(p);
            List<MessageLogEntry> entries = Entries(start, start.AddDays(1), lServerMode, serverName, null, lJobMode, lDirection);
            object[,] counts = new object[requiredCategories.Length, periods.Count];
            object[,] dates = new object[1, periods.Count];
            for (int p = 0; p < periods.Count; p++)
            {
                dates[0, p] = periods[p];
                DateTime from = periods[p], to = periods[p].AddMinutes(lDuration);
                List<MessageLogEntry> inPeriod = entries.Where(e => e.Time.ToLocalTime() >= from && e.Time.ToLocalTime() < to).ToList();
                for (int c = 0; c < requiredCategories.Length; c++)
                    counts[c, p] = inPeriod.Count(e => InCategories(e, requiredCategories[c]));
            }
            outparam = dates;
            return counts;
        }

        /// <summary>Per required category, the messages per day from the first logged day up to today.</summary>
        public object GetAverageDailyVolumes(int lServerMode, string serverName, string groupName, int lJobMode, int lDirection, short[] requiredCategories)
        {
            List<MessageLogEntry> entries = Entries(DateTime.MinValue, DateTime.MaxValue, lServerMode, serverName, null, lJobMode, lDirection);
            object[,] averages = new object[1, requiredCategories.Length];
            int days = entries.Count == 0 ? 1 : (int)(DateTime.Today - entries.Min(e => e.Time.ToLocalTime().Date)).TotalDays + 1;
            for (int c = 0; c < requiredCategories.Length; c++)
                averages[0, c] = entries.Count(e => InCategories(e, requiredCategories[c])) / days;
            return averages;
        }

        /// <summary>KB held in quarantine at the end of the day.</summary>
        private static int QuarantineKB(DateTime day)
        {
            long bytes = QuarantineManagerLib.QuarManagerClass.Items().Where(f => f.LastWriteTime < day.Date.AddDays(1)).Sum(f => f.Length);
            return (int)((bytes + 1023) / 1024);
        }

        private static DateTime[] Days(int extraDays)
        {
            return Enumerable.Range(0, extraDays + 1).Select(d => DateTime.Today.AddDays(d - extraDays)).ToArray();
        }

        /// <summary>The quarantine's size (KB) at the end of each day from <paramref name="lExtraDays"/> days ago to today;
        /// without padding, only days when it held anything.</summary>
        public object GetDailyRtfs(int lExtraDays, int lServerMode, string serverName, object group, string instance, int lJobMode, int lDirection, bool padding, short[] quarCategories, out object outparam)
        {
            List<object[]> rows = Days(lExtraDays).Select(d => new object[] { d, QuarantineKB(d) }).Where(r => padding || (int)r[1] > 0).ToList();
            object[,] table = Table(rows, 2);
            object[,] dates = new object[1, rows.Count], sizes = new object[1, rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                dates[0, i] = table[0, i];
                sizes[0, i] = table[1, i];
            }
            outparam = dates;
            return sizes;
        }

        /// <summary>[category, day, 0]: items held at the end of the day, [category, day, 1]: their size (KB). Quarantined
        /// items carry no category here, so only bit 1 (every item) counts them.</summary>
        public object GetDailyQuarItemCounts(int lExtraDays, int lServerMode, string serverName, string group, int lJobMode, int lDirection, bool padding, short[] quarDbFolderCategories, out object outparam)
        {
            List<FileInfo> items = QuarantineManagerLib.QuarManagerClass.Items();
            DateTime[] days = Days(lExtraDays).Where(d => padding || items.Any(f => f.LastWriteTime < d.AddDays(1))).ToArray();
            object[,,] counts = new object[quarDbFolderCategories.Length, days.Length, 2];
            object[,] dates = new object[1, days.Length];
            for (int d = 0; d < days.Length; d++)
            {
                dates[0, d] = days[d];
                List<FileInfo> held = items.Where(f => f.LastWriteTime < days[d].AddDays(1)).ToList();
                for (int c = 0; c < quarDbFolderCategories.Length; c++)
                {
                    bool all = (quarDbFolderCategories[c] & 1) != 0;
                    counts[c, d, 0] = all ? held.Count : 0;
                    counts[c, d, 1] = all ? (int)((held.Sum(f => f.Length) + 1023) / 1024) : 0;
                }
            }
            outparam = dates;
            return counts;
        }

        /// <summary>Removes the message log entries older than <paramref name="days"/> days.</summary>
        public void PurgeDays(int days)
        {
            if (days < 0)
                throw new ArgumentOutOfRangeException("days");
            DateTime cutoff = DateTime.UtcNow.AddDays(-days);
            MessageLog.Purge(e => e.Time >= cutoff);
        }
    }
}
