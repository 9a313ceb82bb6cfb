// Stand-in for the service's QuarantineManagerLib: the quarantine is the install folder's data/quarantine/,
// one file per quarantined item (its last-write time is when it was quarantined); PurgeDays removes old items.
using System;
using System.Collections.Generic;
using System.IO;
using ServiceStubs;

namespace QuarantineManagerLib
{
    public enum SVX_QUAR_REASON_FOR_SUBMISSION
    {
        SUBMIT_REASON_VIRUS = 0,
        SUBMIT_REASON_NOT_SPAM = 1,
        SUBMIT_REASON_IS_SPAM = 2
    }

    public interface IQuarManager
    {
        void PurgeDays(int days);
    }

    public class QuarManagerClass : IQuarManager
    {
        public static string QuarantinePath
        {
            get { return Directory.CreateDirectory(Path.Combine(ServiceData.DataPath, "quarantine")).FullName; }
        }

        /// <summary>The quarantined items, oldest first.</summary>
        public static List<FileInfo> Items()
        {
            List<FileInfo> items = new List<FileInfo>(new DirectoryInfo(QuarantinePath).GetFiles("*", SearchOption.AllDirectories));
            items.Sort((a, b) => a.LastWriteTimeUtc.CompareTo(b.LastWriteTimeUtc));
            return items;
        }

        /// <summary>Removes the items quarantined more than <paramref name="days"/> days ago.</summary>
        public void PurgeDays(int days)
        {
            if (days < 0)
                throw new ArgumentOutOfRangeException("days");
            DateTime cutoff = DateTime.UtcNow.AddDays(-days);
            foreach (FileInfo item in Items())
            {
                if (item.LastWriteTimeUtc < cutoff)
                    item.Delete();
            }
        }
    }
}
