// Stand-in for the service's storage: the install folder (HKLM\SOFTWARE\Evtenia\MMEx\InstallPath),
// its shipped defaultconfig/ and the runtime data/ folder (saved configuration, counters, message log, ...).
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace ServiceStubs
{
    public static class ServiceData
    {
        public const string InstallKey = @"SOFTWARE\Evtenia\MMEx";
        public const string InstallValue = "InstallPath";

        /// <summary>The four configuration documents of the service.</summary>
        public const string SMTPConfig = "SMTPConfig", StoreConfig = "StoreConfig", GeneralConfig = "GeneralConfig", LocalConfig = "LocalConfig";

        /// <summary>Sets InstallPath to the folder above the running program's bin/ when it is missing (the installer's part).</summary>
        public static void EnsureInstallPath()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
            {
                if (key.GetValue(InstallValue) == null)
                {
                    string bin = Path.GetDirectoryName(Assembly.GetEntryAssembly() != null ? Assembly.GetEntryAssembly().Location : typeof(ServiceData).Assembly.Location);
                    key.SetValue(InstallValue, Path.GetFullPath(Path.Combine(bin, "..")));
                }
            }
        }

        public static string InstallPath
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InstallKey))
                {
                    string path = key == null ? null : key.GetValue(InstallValue) as string;
                    if (string.IsNullOrEmpty(path))
                        throw new InvalidOperationException("The install folder is not set: HKLM\\" + InstallKey + "\\" + InstallValue);
                    return path;
                }
            }
        }

        public static string DataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(InstallPath, "data")).FullName; }
        }

        public static string DataFile(params string[] parts)
        {
            string path = Path.Combine(DataPath, Path.Combine(parts));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        public static string LoadDefaultConfig(string name)
        {
            return File.ReadAllText(Path.Combine(InstallPath, "defaultconfig", name + ".xml"));
        }

        /// <summary>The saved configuration document, or the default one where none was saved.</summary>
        public static string LoadConfig(string name)
        {
            string saved = Path.Combine(DataPath, "config", name + ".xml");
            return File.Exists(saved) ? File.ReadAllText(saved) : LoadDefaultConfig(name);
        }

        public static void SaveConfig(string name, string xml)
        {
            File.WriteAllText(DataFile("config", name + ".xml"), xml);
        }
    }
}
