// Stand-in for the service's SavexSrvcLib (the service manager object), the part the admin console calls:
// capabilities, cluster name, the managers it hands out (configuration, directory, quarantine, reports, scanner,
// store scan), job state (kept in data/jobs/), outbreak and update status (data/outbreak/, data/update.txt, written
// by whatever runs the jobs), the job's log sink, and the machine's version information.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;
using ServiceStubs;
using JOB_STATUS = SavexDefs.JobStatus.SVX_JOB_STATUS;
using OUTBREAK_STATUS = SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS;
using UPDATE_STATUS = SavexDefs.UpdateStatus.SVX_UPDATE_STATUS;

namespace SavexSrvcLib
{
    /// <summary>
    /// Each call reads fresh from files, the registry or /proc, and every Get method that hands out
    /// a manager returns a new instance. A job whose state file is missing or unparsable reads as
    /// running, while an unknown job name reads as unavailable from GetState but throws from
    /// StartJob, StopJob, GetOutbreakStatus and GetStatus through Check. An update file without
    /// exactly two parsable fields gives the unknown state and a null time. Product, engine and
    /// data versions all report this assembly's version.
    /// </summary>
    public enum EComputerClusterNameFormat
    {
        enComputerClusterNamePhysicalNetbios = 0
    }

    public partial interface ISavex
    {
        object GetCapablities();
        string GetComputerClusterName(EComputerClusterNameFormat eFormat);
        object GetConfigManager();
        object GetDirectoryService();
        object GetQuarantineManager();
        object GetReportManager();
        IScannerSvcMgr GetScannerSvcMgr();
        object GetJobState(string jobName);
        object GetOutbreakStatus(string jobName);
        object GetStatus(string jobname);
        ISavStoreScanManager GetStoreScanManager();
        void GetUpdateStatus(out object status, out object time);
        IVersionInfo GetVersionInfo();
        void StartJob(string jobName);
        void StopJob(string jobName);
        void UpdateConfig(int configTypes);
    }

    public partial class SavexMgrClass : ISavex
    {
        // PMX_CAPS bits: anti-spam, SMTP and Exchange store are installed, with their SMTP and realtime store scanning jobs
        // (whether a job runs is its job state, not a capability).
        private const int c_CapsAntiSpam = 2, c_CapsSmtp = 4, c_CapsExchange = 16, c_CapsSmtpScanning = 65536, c_CapsStoreScanning = 131072;

        public object GetCapablities()
        {
            return c_CapsAntiSpam | c_CapsSmtp | c_CapsExchange | c_CapsSmtpScanning | c_CapsStoreScanning;
        }

        public string GetComputerClusterName(EComputerClusterNameFormat eFormat)
        {
            return Environment.MachineName;
        }

        public object GetConfigManager()
        {
            return new ConfigManagerLib.ConfigMgrClass();
        }

        public object GetDirectoryService()
        {
            return new PMDirectoryLib.PMDirectoryClass();
        }

        public object GetQuarantineManager()
        {
            return new QuarantineManagerLib.QuarManagerClass();
        }

        public object GetReportManager()
        {
            return new ReportManagerLib.RprtManagerClass();
        }

        public IScannerSvcMgr GetScannerSvcMgr()
        {
            return new ScannerSvcMgrClass();
        }

        public object GetJobState(string jobName)
        {
            return (int)Jobs.GetState(jobName);
        }

        public object GetOutbreakStatus(string jobName)
        {
            Jobs.Check(jobName);
            return (int)(File.Exists(ServiceData.DataFile("outbreak", jobName + ".txt")) ? OUTBREAK_STATUS.OUTBREAK_PRESENT : OUTBREAK_STATUS.OUTBREAK_NOT_PRESENT);
        }

        public object GetStatus(string jobname)
        {
            Jobs.Check(jobname);
            return new JobLogSink(jobname);
        }

        public ISavStoreScanManager GetStoreScanManager()
        {
            return new SavStoreScanManagerClass();
        }

        /// <summary>The last update's result and time, as the updater writes them to data/update.txt ("status;time").</summary>
        public void GetUpdateStatus(out object status, out object time)
        {
            string path = ServiceData.DataFile("update.txt");
            string[] fields = File.Exists(path) ? File.ReadAllText(path).Trim().Split(';') : new string[0];
            int value;
            DateTime when;
            if (fields.Length == 2 && int.TryParse(fields[0], out value) &&
                DateTime.TryParse(fields[1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out when))
            {
                status = value;
                time = when;
            }
            else
            {
                status = (int)UPDATE_STATUS.SVX_UPDATE_STATE_UNKNOWN;
                time = null;
            }
        }

        public IVersionInfo GetVersionInfo()
        {
            return new VersionInfoClass();
        }

        public void StartJob(string jobName)
        {
            Jobs.SetState(jobName, JOB_STATUS.SVX_JOB_STATE_RUNNING);
        }

        public void StopJob(string jobName)
        {
            Jobs.SetState(jobName, JOB_STATUS.SVX_JOB_STATE_STOPPED);
        }

        /// <summary>Reloads the saved configuration documents of the given CONFIG_TYPE bits; a document that does not load fails.</summary>
        public void UpdateConfig(int configTypes)
        {
            string[] names = { ServiceData.GeneralConfig, ServiceData.StoreConfig, ServiceData.SMTPConfig, ServiceData.LocalConfig };
            for (int bit = 0; bit < names.Length; bit++)
            {
                if ((configTypes & (1 << bit)) != 0)
                    new XmlDocument().LoadXml(ServiceData.LoadConfig(names[bit]));
            }
        }
    }

    /// <summary>The service's job states, kept in data/jobs/ (a job runs until it is stopped).</summary>
    public static class Jobs
    {
        public static readonly string[] Names = { SavexDefs.JobName.SAVEX_SMTP_JOBNAME, SavexDefs.JobName.SAVEX_RTSTORE_JOBNAME };

        internal static void Check(string jobName)
        {
            if (!Names.Contains(jobName))
                throw new ArgumentException("Unknown job: " + jobName, "jobName");
        }

        public static JOB_STATUS GetState(string jobName)
        {
            if (!Names.Contains(jobName))
                return JOB_STATUS.SVX_JOB_STATE_UNAVAILABLE;
            string path = ServiceData.DataFile("jobs", jobName + ".txt");
            JOB_STATUS state;
            return File.Exists(path) && Enum.TryParse(File.ReadAllText(path).Trim(), out state) ? state : JOB_STATUS.SVX_JOB_STATE_RUNNING;
        }

        public static void SetState(string jobName, JOB_STATUS state)
        {
            Check(jobName);
            File.WriteAllText(ServiceData.DataFile("jobs", jobName + ".txt"), state.ToString());
        }
    }

    public interface IScannerSvcMgr
    {
        object GetTFTList();
    }

    /// <summary>The scanner's catalogue of true file types: rows of group, type name and threat level (0 none .. 3 high).</summary>
    public class ScannerSvcMgrClass : IScannerSvcMgr
    {
        private static readonly object[][] s_FileTypes =
        {
            new object[] { "Executables", "Windows executable (EXE)", 3u }, new object[] { "Executables", "Windows library (DLL)", 3u },
            new object[] { "Executables", "DOS program (COM)", 3u }, new object[] { "Executables", "Screen saver (SCR)", 3u },
            new object[] { "Executables", "Windows installer (MSI)", 3u }, new object[] { "Executables", "Java archive (JAR)", 2u },
            new object[] { "Scripts", "Batch file (BAT, CMD)", 3u }, new object[] { "Scripts", "Visual Basic script (VBS)", 3u },
            new object[] { "Scripts", "JavaScript (JS)", 3u }, new object[] { "Scripts", "Windows script file (WSF)", 3u },
            new object[] { "Scripts", "HTML application (HTA)", 3u }, new object[] { "Scripts", "PowerShell script (PS1)", 3u },
            new object[] { "Documents", "Microsoft Word document (DOC)", 2u }, new object[] { "Documents", "Microsoft Excel workbook (XLS)", 2u },
            new object[] { "Documents", "Microsoft PowerPoint presentation (PPT)", 2u }, new object[] { "Documents", "Rich text (RTF)", 1u },
            new object[] { "Documents", "Adobe PDF document (PDF)", 1u }, new object[] { "Documents", "Plain text (TXT)", 0u },
            new object[] { "Archives", "ZIP archive (ZIP)", 1u }, new object[] { "Archives", "RAR archive (RAR)", 1u },
            new object[] { "Archives", "Gzip archive (GZ)", 1u }, new object[] { "Archives", "Cabinet archive (CAB)", 2u },
            new object[] { "Images", "JPEG image (JPG)", 0u }, new object[] { "Images", "GIF image (GIF)", 0u },
            new object[] { "Images", "PNG image (PNG)", 0u }, new object[] { "Images", "Bitmap image (BMP)", 0u },
            new object[] { "Audio and video", "MP3 audio (MP3)", 0u }, new object[] { "Audio and video", "Windows media (WMV, WMA)", 0u },
            new object[] { "Audio and video", "MPEG video (MPG)", 0u }, new object[] { "Audio and video", "AVI video (AVI)", 0u },
        };

        public object GetTFTList()
        {
            object[,] list = new object[s_FileTypes.Length, 3];
            for (int i = 0; i < s_FileTypes.Length; i++)
                for (int j = 0; j < 3; j++)
                    list[i, j] = s_FileTypes[i][j];
            return list;
        }
    }

    public interface ISavStoreScanManager
    {
        void ForceStoreRescan();
    }

    /// <summary>Asks the store scanner to rescan every item: the request time goes to data/storescan/rescan.txt for the store job.</summary>
    public class SavStoreScanManagerClass : ISavStoreScanManager
    {
        public void ForceStoreRescan()
        {
            if (Jobs.GetState(SavexDefs.JobName.SAVEX_RTSTORE_JOBNAME) != JOB_STATUS.SVX_JOB_STATE_RUNNING)
                throw new COMException("The store scanning job is not running.");
            File.WriteAllText(ServiceData.DataFile("storescan", "rescan.txt"), DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        }
    }

    public interface IVersionInfo
    {
        object GetAvailablePhysicalMemory();
        object GetAvailableVirtualMemory();
        string GetExchangeServerVersion();
        object GetFreePhysicalMemory();
        object GetFreeVirtualMemory();
        object GetIDEList();
        string GetIISVersion();
        string GetOSVersion();
        string GetProcessorAddressWidth();
        string GetProcessorCount();
        string GetProcessorDescription();
        string GetProcessorName();
        string GetProductPublicVersion();
        string GetProductReleaseStatus();
        string GetSpamDataVersion();
        string GetSpamEngineVersion();
        string GetSystemDefaultLanguage();
        string GetThreatDetectionDataVersion();
        string GetThreatDetectionEngineVersion();
        string GetTotalDetectableThreatCount();
        string GetUserDefaultLanguage();
    }

    /// <summary>This machine's system information (Windows: registry and GlobalMemoryStatusEx; elsewhere: /proc and /etc),
    /// and the service's own version data (this assembly's version; its scanner knows the EICAR test string only).</summary>
    public class VersionInfoClass : IVersionInfo
    {
        private static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        [StructLayout(LayoutKind.Sequential)]
        private struct MEMORYSTATUSEX
        {
            public uint dwLength, dwMemoryLoad;
            public ulong ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile, ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer);

        /// <summary>Total and free physical and virtual memory in KB.</summary>
        private static ulong[] Memory()
        {
            if (IsWindows)
            {
                MEMORYSTATUSEX status = new MEMORYSTATUSEX { dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX)) };
                GlobalMemoryStatusEx(ref status);
                return new[] { status.ullTotalPhys / 1024, status.ullAvailPhys / 1024, status.ullTotalVirtual / 1024, status.ullAvailVirtual / 1024 };
            }
            Dictionary<string, ulong> info = new Dictionary<string, ulong>();
            foreach (string line in ProcFile("/proc/meminfo"))
            {
                string[] kv = line.Split(':');
                ulong value;
                if (kv.Length == 2 && ulong.TryParse(kv[1].Replace("kB", "").Trim(), out value)) info[kv[0].Trim()] = value;
            }
            Func<string, ulong> get = key => info.ContainsKey(key) ? info[key] : 0;
            return new[] { get("MemTotal"), get("MemAvailable"), get("MemTotal") + get("SwapTotal"), get("MemAvailable") + get("SwapFree") };
        }

        private static string[] ProcFile(string path)
        {
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        private static string CpuInfo(string key)
        {
            string line = ProcFile("/proc/cpuinfo").FirstOrDefault(l => l.Split(':')[0].Trim() == key);
            return line == null ? "" : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        private static string RegistryString(string key, string value)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
                return k == null || k.GetValue(value) == null ? "" : k.GetValue(value).ToString();
        }

        public object GetAvailablePhysicalMemory() { return Memory()[0]; }
        public object GetFreePhysicalMemory() { return Memory()[1]; }
        public object GetAvailableVirtualMemory() { return Memory()[2]; }
        public object GetFreeVirtualMemory() { return Memory()[3]; }

        public string GetExchangeServerVersion()
        {
            string setup = @"SOFTWARE\Microsoft\Exchange\Setup";
            string major = RegistryString(setup, "MsiProductMajor");
            return major.Length == 0 ? "" : string.Join(".", major, RegistryString(setup, "MsiProductMinor"), RegistryString(setup, "MsiBuildMajor"), RegistryString(setup, "MsiBuildMinor"));
        }

        public string GetIISVersion()
        {
            string major = RegistryString(@"SOFTWARE\Microsoft\InetStp", "MajorVersion");
            return major.Length == 0 ? "" : major + "." + RegistryString(@"SOFTWARE\Microsoft\InetStp", "MinorVersion");
        }

        public string GetOSVersion()
        {
            string pretty = ProcFile("/etc/os-release").Where(l => l.StartsWith("PRETTY_NAME=")).Select(l => l.Substring(12).Trim('"')).FirstOrDefault();
            return pretty == null ? Environment.OSVersion.VersionString : pretty + " (" + Environment.OSVersion.VersionString + ")";
        }

        public object GetIDEList() { return null; }

        public string GetProcessorAddressWidth() { return Environment.Is64BitOperatingSystem ? "64" : "32"; }

        public string GetProcessorCount() { return Environment.ProcessorCount.ToString(CultureInfo.InvariantCulture); }

        public string GetProcessorDescription()
        {
            return IsWindows ? Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? ""
                : string.Format("{0} Family {1} Model {2} Stepping {3}", CpuInfo("vendor_id"), CpuInfo("cpu family"), CpuInfo("model"), CpuInfo("stepping"));
        }

        public string GetProcessorName()
        {
            return IsWindows ? RegistryString(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString") : CpuInfo("model name");
        }

        private static string OwnVersion { get { return typeof(VersionInfoClass).Assembly.GetName().Version.ToString(); } }

        public string GetProductPublicVersion() { return OwnVersion; }
        public string GetProductReleaseStatus()
        {
            object[] config = typeof(VersionInfoClass).Assembly.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
            return config.Length > 0 ? ((AssemblyConfigurationAttribute)config[0]).Configuration : "";
        }
        public string GetThreatDetectionEngineVersion() { return OwnVersion; }
        public string GetThreatDetectionDataVersion() { return OwnVersion; }
        public string GetTotalDetectableThreatCount() { return "1"; }
        public string GetSpamEngineVersion() { return OwnVersion; }
        public string GetSpamDataVersion() { return OwnVersion; }
        public string GetSystemDefaultLanguage() { return CultureInfo.InstalledUICulture.DisplayName; }
        public string GetUserDefaultLanguage() { return CultureInfo.CurrentCulture.DisplayName; }
    }
}
