/*
 * COM-visible admin manager contract with a fixed GUID. It is initialised with a snap-in, connects
 * or reconnects to a named server, applies, reverts or imports configuration, and reports changes
 * through OnConfigChanged. Callers can query the connected server's capabilities, name, group and
 * database version. Work is passed through the Call overloads, and the second overload also takes
 * actions for the server going down and coming up.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace PMAdminControls
{
    [ComVisible(true)]
    [Guid("181CE64A-30CB-4F78-B3E1-A93EC4782AD3")]
    public interface IAdminManager
    {
        void Initialise(PMSnapinLib.IPMSnapin iPMSnapin);

        void ReconnectToServer();

        void ConnectToServer(bool attemptSilentConnection, string serverName);

        void ApplyChanges();

        void RevertChanges();

        bool IsConfigChanged();

        void ImportNonLocalConfig(string generalConfig, string storeConfig, string smtpConfig);

        void NavigateToPane(Guid guidResultPane);

        IAdminConfigProvider GetAdminConfigProvider();

        void Call<T>(Action<T> fn); // generic version

        void Call<T>(Action<T> fn, Action fnOnServerDown, Action fnOnServerUp); // generic version

        void ShowContextHelp();

        event EventHandler OnConfigChanged;

        bool ServerHasSpamCapability();
        bool ServerHasSMTPCapability();
        bool ServerHasExchangeStoreCapability();

        StringCollection GetServerList();

        String ConnectedGroupName { get;}
        String ConnectedDBVersion { get;}
        String ConnectedServerName { get;}

    }
}
