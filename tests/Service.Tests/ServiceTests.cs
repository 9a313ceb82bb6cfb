// The rules the console's jobs rest on in the service's libraries: report data from the message log (C7, C12, C14),
// custom users and groups (C20-C22), quarantine housekeeping (C15), job start/stop and counter reset (C9, C10),
// on a temporary install folder.
using System;
using System.IO;
using System.Linq;
using PMDirectoryLib;
using ReportManagerLib;
using SavexSrvcLib;
using ServiceStubs;
using Xunit;
using JOB_STATUS = SavexDefs.JobStatus.SVX_JOB_STATUS;

/// <summary>
/// xUnit builds a new instance for every test, so each test gets its own install and report
/// manager, and the install is released in Dispose.
/// </summary>
public class ServiceTests : IDisposable
{
    private readonly TestInstall m_testInstall = new TestInstall();
    private readonly RprtManagerClass m_reports = new RprtManagerClass();
    /// <summary>
    /// Fixed once per run, so a test that crosses midnight still works with one day.
    /// </summary>
    private static readonly DateTime Today = DateTime.Today;

    public void Dispose()
    {
        m_testInstall.Dispose();
    }

    /// <summary>
    /// Stores the time as UTC; the defaults put an entry on MX1's SMTP job.
    /// </summary>
    private static void Log(DateTime local, string category, string server = "MX1", string job = "SMTP", string threat = "", string recipients = "bob@example.com")
    {
        MessageLog.Append(new MessageLogEntry { Time = local.ToUniversalTime(), Server = server, Job = job, Direction = "Inbound", Category = category, ThreatName = threat, Recipients = recipients });
    }

    /// <summary>
    /// The report id, period, server choice, job, aggregation and top count are parameters, and the
    /// other GetReportData arguments stay fixed. The result is indexed [column, row].
    /// </summary>
    private object[,] Data(int report, DateTime from, DateTime to, int serverMode = 2, string server = "MX1", int job = 1, int aggregation = 0, int top = 10)
    {
        return (object[,])m_reports.GetReportData(report, from, to, 4, serverMode, server, new string[0], job, 1, aggregation, 1440, top);
    }

    private static object[] Column(object[,] table, int column)
    {
        // GetLength(1) is the row count, so this lists one column from top to bottom.
        return Enumerable.Range(0, table.GetLength(1)).Select(r => table[column, r]).ToArray();
    }

    [Fact]
    public void CategoryReportCountsEachCategoryOfTheChosenServerAndJob()
    {
        // MX1 logs one clean message and two EICAR viruses on SMTP plus one virus on Realtime
        // Store; MX2 logs one spam.
        Log(Today.AddHours(1), "Clean");
        Log(Today.AddHours(2), "Virus", threat: "EICAR");
        Log(Today.AddHours(3), "Virus", threat: "EICAR");
        Log(Today.AddHours(4), "Spam", server: "MX2");
        Log(Today.AddHours(5), "Virus", job: "Realtime Store");

        object[,] one = Data(1, Today, Today.AddDays(1), job: 64);
        // With job 64 the Realtime Store virus is left out, giving two category rows with codes 2
        // and 4 as shorts, counting 1 and 2.
        Assert.Equal(new object[] { (short)2, (short)4 }, Column(one, 0));
        Assert.Equal(new object[] { 1, 2 }, Column(one, 1));

        object[,] each = Data(1, Today, Today.AddDays(1), serverMode: 4, server: "");
        // Per-server mode adds a server column, giving three columns: server, category and count.
        Assert.Equal(3, each.GetLength(0));
        Assert.Equal(new object[] { "MX1", "MX1", "MX2" }, Column(each, 0));
        // With the default job the Realtime Store virus joins the two SMTP ones, so MX1's second
        // row counts 3.
        Assert.Equal(new object[] { 1, 3, 1 }, Column(each, 2));
    }

    [Fact]
    public void VolumesArePerDayOrMonthWithinTheHalfOpenPeriod()
    {
        // Yesterday's 01:00 and 23:00 entries lie in [yesterday, today); the entry two days back
        // and the one at today's midnight do not.
        Log(Today.AddDays(-2), "Clean");
        Log(Today.AddDays(-1).AddHours(23), "Clean");
        Log(Today.AddDays(-1).AddHours(1), "Clean");
        Log(Today, "Clean");

        object[,] days = Data(4, Today.AddDays(-1), Today, aggregation: 1);
        Assert.Equal(new object[] { Today.AddDays(-1) }, Column(days, 0));
        Assert.Equal(new object[] { 2 }, Column(days, 1));

        // Month buckets are dated on the first of their month. Whether the four entries span one
        // month or two, their counts add up to 4.
        object[,] months = Data(4, Today.AddDays(-2), Today.AddDays(1), aggregation: 2);
        Assert.Equal(4, Column(months, 1).Sum(v => (int)v));
        Assert.All(Column(months, 0), d => Assert.Equal(1, ((DateTime)d).Day));
    }

    [Fact]
    public void TopNReportsTheMostFrequentFirst()
    {
        // A is logged once, B twice and C three times, so top 2 keeps C then B.
        foreach (string virus in new[] { "A", "B", "B", "C", "C", "C" })
            Log(Today.AddHours(1), "Virus", threat: virus);

        object[,] top = Data(6, Today, Today.AddDays(1), top: 2);
        Assert.Equal(new object[] { "C", "B" }, Column(top, 0));
        Assert.Equal(new object[] { 3, 2 }, Column(top, 1));
    }

    [Fact]
    public void MessageCountsArePerRequiredCategoryAndPeriodOfToday()
    {
        Log(DateTime.Now, "Virus");
        Log(DateTime.Now, "SuspectedSpam");
        Log(DateTime.Now.AddDays(-1), "Clean");

        object dates;
        // The last date column is the current hour's period. The three requested categories count
        // 2, 1 and 1 there, and yesterday's clean entry does not reach it.
        object[,] counts = (object[,])m_reports.GetMessageCounts(new DateTime(0), 2, "MX1", "", 64, 1, 60, new short[] { 1, 4, 1536 }, out dates);
        int last = counts.GetUpperBound(1);
        Assert.Equal(DateTime.Now.Hour, ((DateTime)((object[,])dates)[0, last]).Hour);
        Assert.Equal(new object[] { 2, 1, 1 }, Enumerable.Range(0, 3).Select(c => counts[c, last]).ToArray());
    }

    [Fact]
    public void PurgeDaysRemovesOnlyOlderLogEntriesAndQuarantinedItems()
    {
        Log(DateTime.Now.AddDays(-10), "Clean");
        Log(DateTime.Now.AddDays(-1), "Clean");
        // The ten-day-old entry is removed and the one-day-old entry is kept.
        m_reports.PurgeDays(5);
        Assert.Single(MessageLog.Read());

        string quarantine = QuarantineManagerLib.QuarManagerClass.QuarantinePath;
        File.WriteAllText(Path.Combine(quarantine, "old.eml"), "x");
        // Backdating the write time makes this file ten days old for the purge, while the other
        // file keeps its current time.
        File.SetLastWriteTimeUtc(Path.Combine(quarantine, "old.eml"), DateTime.UtcNow.AddDays(-10));
        File.WriteAllText(Path.Combine(quarantine, "new.eml"), "x");
        new QuarantineManagerLib.QuarManagerClass().PurgeDays(5);
        Assert.Equal(new[] { "new.eml" }, Directory.GetFiles(quarantine).Select(Path.GetFileName).ToArray());
    }

    [Fact]
    public void CustomUsersAndGroupsAreFoundByIdAndAddressAndDeletedFromGroups()
    {
        IPMDirectory directory = new PMDirectoryClass();
        IPMDirectoryObject user = (IPMDirectoryObject)directory.CreateObject(EObjectTypes.OBJTYPE_USER);
        user.Name = "Bob";
        user.EmailAddress = "bob@example.com";
        user.EmailAliases = new[] { "robert@example.com" };
        user.SaveChanges();
        IPMDirectoryObject group = (IPMDirectoryObject)directory.CreateObject(EObjectTypes.enumObjectGroup);
        group.Name = "Staff";
        ((IPMDirectoryObjects)group.Members).AddObject(directory.GetObjectFromUniqueIdentifier(user.UniqueIdentifier));
        group.SaveChanges();

        // The alias is matched with a different case, and the lookup returns an array of
        // identifiers.
        Assert.Equal(new[] { user.UniqueIdentifier }, (string[])directory.GetObjectFromEmailAddress("ROBERT@example.com"));
        IPMDirectoryObject found = (IPMDirectoryObject)directory.GetObjectFromUniqueIdentifier(group.UniqueIdentifier);
        Assert.Equal(EObjectTypes.enGroup, found.Type);
        Assert.Equal(1, ((IPMDirectoryObjects)found.Members).Count);
        // The pattern * finds both objects; st* finds only the group Staff, so matching ignores
        // case.
        Assert.Equal(2, ((IPMDirectoryObjects)directory.GetObjects("*", "", true)).Count);
        Assert.Equal(1, ((IPMDirectoryObjects)directory.GetObjects("st*", "", true)).Count);

        user.Delete();
        Assert.Null(directory.GetObjectFromUniqueIdentifier(user.UniqueIdentifier));
        // Deleting the user also empties the group's member list.
        Assert.Equal(0, ((IPMDirectoryObjects)((IPMDirectoryObject)directory.GetObjectFromUniqueIdentifier(group.UniqueIdentifier)).Members).Count);
    }

    [Fact]
    public void JobsRunUntilStoppedAndCountersResetThroughTheLogSink()
    {
        ISavex savex = new SavexMgrClass();
        // Jobs start out running. Stopping SMTP leaves Realtime Store running, and an unknown job
        // name reports unavailable.
        Assert.Equal(JOB_STATUS.SVX_JOB_STATE_RUNNING, (JOB_STATUS)savex.GetJobState("SMTP"));
        savex.StopJob("SMTP");
        Assert.Equal(JOB_STATUS.SVX_JOB_STATE_STOPPED, (JOB_STATUS)savex.GetJobState("SMTP"));
        Assert.Equal(JOB_STATUS.SVX_JOB_STATE_RUNNING, (JOB_STATUS)savex.GetJobState("Realtime Store"));
        savex.StartJob("SMTP");
        Assert.Equal(JOB_STATUS.SVX_JOB_STATE_RUNNING, (JOB_STATUS)savex.GetJobState("SMTP"));
        Assert.Equal(JOB_STATUS.SVX_JOB_STATE_UNAVAILABLE, (JOB_STATUS)savex.GetJobState("Other"));

        MessageLog.AddToCounter("SMTP", 4, 7);
        SellaDex.IEvteniaLogSink sink = (SellaDex.IEvteniaLogSink)savex.GetStatus("SMTP");
        // The first row holds counter id 4 and the second row receives its value; after the call
        // it holds the 7 added above.
        object pairs = new object[,] { { 4 }, { 0 } };
        sink.GetValuesAndStrings(ref pairs);
        Assert.Equal(7, ((object[,])pairs)[1, 0]);
        // Setting the value 0 for id 4 resets the stored counter.
        sink.SetValuesAndStrings(new object[,] { { 4 }, { 0 } }, SellaDex.SLS_ITEM_CHANGE_METHOD.SLS_ITEM_SET_VALUE);
        Assert.Equal(0, MessageLog.GetCounters("SMTP")[4]);
    }
}
