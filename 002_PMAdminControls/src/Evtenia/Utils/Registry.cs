/*
 * Reads single registry values from a backslash path whose first segment names a hive and whose
 * last segment names the value, either on the local machine or on a named remote machine. The
 * string overloads split off the hive, map its short or long name to a root key, and hand the
 * remainder to the key-based GetValue, which opens the subkey and reads the value. Malformed paths
 * and unknown hives raise InvalidParameterException; a missing key or value raises
 * PathNotFoundException. Combine joins two path pieces with one backslash at the seam.
 */
using System;
using Microsoft.Win32;

namespace Evtenia.Utils
{
    internal static class Registry
    {
        internal class InvalidParameterException : Exception
        {
            public InvalidParameterException(string message) : base(message)
            {

            }
        }

        internal class PathNotFoundException : Exception
        {
            public PathNotFoundException(string message) : base(message)
            {

            }            
        }

        /// <summary>
        /// Example: "HKLM\\SOFTWARE\\Foo\\Bar" gives hive "HKLM" and remainder
        /// "SOFTWARE\\Foo\\Bar". The root key from GetHive is not disposed here, unlike in the
        /// remote overload.
        /// </summary>
        internal static object GetValue(string path)
        {
            int separatorIndex = path.IndexOf('\\');
            if(separatorIndex == -1)
            {
                throw new InvalidParameterException("path must be of the form 'HiveKey\\[SubKey\\]Value'");
            }

            string hive = path.Substring(0, separatorIndex);
            return GetValue(path.Substring(separatorIndex + 1), GetHive(hive));
        }

        internal static object GetValue(string path, string machineName)
        {
            int separatorIndex = path.IndexOf('\\');
            if (separatorIndex == -1)
            {
                throw new InvalidParameterException("path must be of the form 'HiveKey\\[SubKey\\]Value'");
            }

            string hive = path.Substring(0, separatorIndex);
            // A remote root key is opened on every call and released by this using once the value
            // has been read.
            using (RegistryKey remoteKey = GetHive(hive, machineName))
            {
                return GetValue(path.Substring(separatorIndex + 1), remoteKey);
            }
        }

        private static RegistryKey GetHive(string hive)
        {
            // Matching is case-sensitive and only three hives are accepted, so "hklm" or "HKU"
            // throws.
            switch (hive)
            {
                case "HKCR":
                case "HKEY_CLASSES_ROOT":
                    return Microsoft.Win32.Registry.ClassesRoot;

                case "HKLM":
                case "HKEY_LOCAL_MACHINE":
                    return Microsoft.Win32.Registry.LocalMachine;

                case "HKCU":
                case "HKEY_CURRENT_USER":
                    return Microsoft.Win32.Registry.CurrentUser;

                default:
                    throw new InvalidParameterException(String.Format("An invalid hive '{0}' was specified.", hive));
            }
        }
		
		private static RegistryKey GetHive(string hive, string machineName)
        {            
		    RegistryHive rh;
		    switch (hive)
            {
                case "HKCR":
                case "HKEY_CLASSES_ROOT":
                    rh = RegistryHive.ClassesRoot;
					break;
                case "HKLM":
                case "HKEY_LOCAL_MACHINE":
                    rh = RegistryHive.LocalMachine;
					break;
                case "HKCU":
                case "HKEY_CURRENT_USER":
                    rh = RegistryHive.CurrentUser;
					break;
                default:
                    throw new InvalidParameterException(String.Format("An invalid hive '{0}' was specified.", hive));
            }

			return RegistryKey.OpenRemoteBaseKey(rh,machineName);
        }

        /// <summary>
        /// Splits at the last backslash: "SOFTWARE\\Foo\\Bar" opens subkey "SOFTWARE\\Foo" and
        /// reads value "Bar"; without a backslash the whole string is the value name and the subkey
        /// path is empty. A trailing backslash yields an empty value name, which reads the key's
        /// default value.
        /// </summary>
        internal static object GetValue(string path, RegistryKey baseKey)
        {
            string valueName = "";

            int lastSeparatorIndex = path.LastIndexOf('\\');
            if (lastSeparatorIndex == -1)
            {
                valueName = path;
                path = "";
            }
            else
            {
                valueName = path.Substring(lastSeparatorIndex + 1);
                path = path.Substring(0, lastSeparatorIndex);
            }

            // OpenSubKey opens the key read-only and returns null when it does not exist.
            RegistryKey subKey = baseKey.OpenSubKey(path);

            if (subKey == null)
            {
                throw new PathNotFoundException(String.Format("Failed to open registry key at {0}\\{1}", baseKey.Name, path));
            }

            object val;
            using (subKey)
            {
                val = subKey.GetValue(valueName);
            }

            // A null result means the named value is absent from the key.
            if (val == null)
            {
                throw new PathNotFoundException(String.Format("Failed to open registry value at {0}\\{1}:{2}", baseKey.Name, path, valueName));
            }

            return val;
        }

        /// <summary>
        /// All trailing backslashes of the left part and all leading ones of the right part are
        /// trimmed, so "A\\" plus "\\B" gives "A\\B"; an empty right part gives "A\\".
        /// </summary>
        internal static string Combine(string lhsPath, string rhsPath)
        {
            string formatString = "{0}\\{1}";
            string lhsTrimmed = lhsPath.TrimEnd('\\');
            string rhsTrimmed = rhsPath.TrimStart('\\');

            return String.Format(formatString, lhsTrimmed, rhsTrimmed);
        }
    }
}
