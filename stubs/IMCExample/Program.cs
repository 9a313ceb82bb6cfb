// Stand-in for the service's part towards IMCManager (the service creates it through COM): after the installer's part it
// creates the IMCManager, opens registration for this machine and then takes commands on standard input:
//   status         IsIMCRegistered and GetProductInstanceGuid
//   send FILE      SendDashboardMessage with the file's XML
//   wait SECONDS   pause (for scripted runs)
//   quit           CloseRegistration and exit (end of input too)
// IMCExample.exe [--cluster NAME] [--port PORT]   (NAME defaults to localhost: this machine on loopback)
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Evtenia.PureMessage.IMC;

namespace IMCExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string cluster = "localhost";
            string port = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--cluster") cluster = args[i + 1];
                else if (args[i] == "--port") port = args[i + 1];
                else { Console.Error.WriteLine("usage: IMCExample.exe [--cluster NAME] [--port PORT]"); return 2; }
            }

            Installer.InstallComputer(cluster, port);
            Installer.InstallAdministrator(Environment.UserName);

            IIMCManager manager = new IMCManager();
            manager.OpenRegistration(cluster);
            Console.WriteLine("Registration open for {0}", cluster);

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] command = line.Trim().Split(new char[] { ' ' }, 2);
                try
                {
                    switch (command[0])
                    {
                        case "status":
                            bool registered;
                            string guid;
                            manager.IsIMCRegistered(out registered);
                            manager.GetProductInstanceGuid(out guid);
                            Console.WriteLine("Registered: {0}, product instance {1}", registered, guid);
                            break;
                        case "send":
                            manager.SendDashboardMessage(File.ReadAllText(command[1]));
                            Console.WriteLine("SendDashboardMessage({0}) returned", command[1]);
                            break;
                        case "wait":
                            Thread.Sleep(TimeSpan.FromSeconds(double.Parse(command[1])));
                            break;
                        case "":
                            break;
                        default:
                            Console.WriteLine("commands: status, send FILE, wait SECONDS, quit");
                            break;
                    }
                }
                catch (COMException e)
                {
                    Console.WriteLine("{0} failed: 0x{1:X8} {2}", command[0], e.ErrorCode, e.Message);
                }
                catch (Exception e)
                {
                    Console.WriteLine("{0} failed: {1}: {2}", command[0], e.GetType().Name, e.Message);
                }
            }

            manager.CloseRegistration();
            Console.WriteLine("Registration closed");
            // The service's process ends with all its threads (after a failed send Mono's WCF client can leave one running).
            Environment.Exit(0);
            return 0;
        }
    }
}
