using System;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Evtenia.Utils.IMC
{
    // What the registration and dashboard paths use in place of their Windows-only pieces when running on Mono.
    internal static class MonoRuntime
    {
        internal static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        // Mono's WCF has no message security or sessions for WSHttpBinding: there the same contracts go over BasicHttpBinding.
        internal static Binding Http(Binding binding)
        {
            return IsMono ? new BasicHttpBinding() : binding;
        }

        // Mono's WCF does not tell the service who calls it. On loopback this machine can tell: the owner of the caller's socket.
        // An invoker it can't tell stays unauthenticated.
        internal static IPrincipal LoopbackInvoker()
        {
            using (new Trace.LogFuncScope())
            {
                RemoteEndpointMessageProperty remote = null;
                if (OperationContext.Current != null && OperationContext.Current.IncomingMessageProperties.ContainsKey(RemoteEndpointMessageProperty.Name))
                {
                    remote = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                }

                IPAddress address;
                if (remote != null && IPAddress.TryParse(remote.Address, out address) && IPAddress.IsLoopback(address))
                {
                    int uid = SocketOwner(address, remote.Port);
                    Trace.LogInf(string.Format("Loopback invoker {0}:{1} is uid {2}", remote.Address, remote.Port, uid));
                    if (uid >= 0)
                    {
                        return new WindowsPrincipal(new WindowsIdentity(new IntPtr(uid), "Loopback", WindowsAccountType.Normal, true));
                    }
                }
                return new GenericPrincipal(new GenericIdentity(string.Empty), null);
            }
        }

        // The uid owning the socket bound to address:port, from the kernel's socket tables; -1 if none holds it.
        private static int SocketOwner(IPAddress address, int port)
        {
            if (address.IsIPv4MappedToIPv6)
            {
                address = address.MapToIPv4();
            }
            string[] tables = address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                ? new string[] { "/proc/net/tcp", "/proc/net/tcp6" } : new string[] { "/proc/net/tcp6" };
            string[] locals = new string[] { ProcAddress(address) + ":" + port.ToString("X4"),
                ProcAddress(address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork ? address.MapToIPv6() : address) + ":" + port.ToString("X4") };

            foreach (string table in tables)
            {
                if (!File.Exists(table))
                {
                    continue;
                }
                foreach (string line in File.ReadAllLines(table))
                {
                    // sl local_address rem_address st tx_queue:rx_queue tr:tm->when retrnsmt uid ...
                    string[] fields = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length > 7 && Array.IndexOf(locals, fields[1]) >= 0)
                    {
                        return int.Parse(fields[7]);
                    }
                }
            }
            return -1;
        }

        // An address as the kernel's tables print it: each 32-bit word in host order, in hex.
        private static string ProcAddress(IPAddress address)
        {
            byte[] bytes = address.GetAddressBytes();
            string text = string.Empty;
            for (int i = 0; i < bytes.Length; i += 4)
            {
                text += BitConverter.ToUInt32(bytes, i).ToString("X8");
            }
            return text;
        }
    }
}
