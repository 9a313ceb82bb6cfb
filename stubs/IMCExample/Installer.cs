// Stand-in for the product installer's part the management-server link relies on: the per-machine registry key that the
// registration web service opens (HKLM\SOFTWARE\Evtenia\MMEx\<computer or cluster name>), the registration web service's
// port, and, under Mono, the local product administrators group holding the installing user (Mono maps a role to the local
// group of that name; groupadd refuses the spaces in it, so the group line is written as an installer writes it).
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace IMCExample
{
    public static class Installer
    {
        public const string ProductKey = @"SOFTWARE\Evtenia\MMEx";
        public const string AdministratorsGroup = ProductSpecific.PRODUCT_ADMINISTRATOR_GROUP;

        /// <summary>Creates the computer's key; sets the registration web service port when one is given.</summary>
        public static void InstallComputer(string computerClusterName, string port)
        {
            using (RegistryKey computer = Registry.LocalMachine.CreateSubKey(ProductKey + "\\" + computerClusterName))
            {
                if (port != null)
                {
                    using (RegistryKey imc = computer.CreateSubKey("IMC"))
                    {
                        imc.SetValue("PMRegWebSvcPort", port, RegistryValueKind.String);
                    }
                }
            }
        }

        /// <summary>Under Mono: adds user to the local product administrators group, creating the group when missing.</summary>
        public static void InstallAdministrator(string user, string groupFile = "/etc/group")
        {
            if (Type.GetType("Mono.Runtime") == null || !File.Exists(groupFile))
            {
                return;
            }
            string[] lines = File.ReadAllLines(groupFile);
            int index = Array.FindIndex(lines, l => l.Split(':')[0] == AdministratorsGroup);
            if (index < 0)
            {
                int gid = lines.Select(l => l.Split(':')).Where(f => f.Length > 2).Select(f => int.Parse(f[2])).Where(g => g >= 1000 && g < 60000)
                    .DefaultIfEmpty(999).Max() + 1;
                File.AppendAllText(groupFile, string.Format("{0}:x:{1}:{2}\n", AdministratorsGroup, gid, user));
                return;
            }
            string[] fields = lines[index].Split(':');
            string[] members = fields[3].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (!members.Contains(user))
            {
                fields[3] = string.Join(",", members.Concat(new string[] { user }));
                lines[index] = string.Join(":", fields);
                File.WriteAllLines(groupFile, lines);
            }
        }
    }
}
