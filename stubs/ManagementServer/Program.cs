// Stand-in management server's console: ManagementServer.exe [--port PORT] [--product REGISTRATION-URL]
// then commands on standard input: register, unregister, quit (end of input quits too).
using System;
using System.ServiceModel;
using Evtenia.IMC.Registration;

namespace ManagementServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8090;
            string product = "http://localhost:8081/PME/Registration/2009/08/WC";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--product") product = args[i + 1];
                else { Console.Error.WriteLine("usage: ManagementServer.exe [--port PORT] [--product REGISTRATION-URL]"); return 2; }
            }

            using (ManagementServer server = new ManagementServer(port))
            {
                server.Output += line => Console.WriteLine(line);
                Console.WriteLine("Management server certificate {0} ({1})", server.Certificate.Subject, server.Certificate.Thumbprint);
                server.Start();
                string command;
                while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
                {
                    try
                    {
                        switch (command.Trim())
                        {
                            case "register": server.Register(product); break;
                            case "unregister": server.Unregister(product); break;
                            case "": break;
                            default: Console.WriteLine("commands: register, unregister, quit"); break;
                        }
                    }
                    catch (FaultException<RegistrationFailedFault> e)
                    {
                        Console.WriteLine("{0} refused: {1}", command.Trim(), e.Detail.Message);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("{0} failed: {1}: {2}", command.Trim(), e.GetType().Name, e.Message);
                    }
                }
                Console.WriteLine("Management server stopped");
            }
            return 0;
        }
    }
}
