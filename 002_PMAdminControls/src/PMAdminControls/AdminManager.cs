/*
 * Acts as the administration console's connection and configuration manager, exposed to COM, for a
 * group of mail servers reached through DCOM. A connect starts from an ISavex object for one
 * server and collects its config manager, directory, quarantine and report interfaces, the group's
 * server list and their combined capability flags, then optionally loads the default and back-end
 * configuration sets. Editors read and change the back-end set through IAdminConfigProvider.
 * ApplyChanges saves it to the connected server and asks each managed server to reload it. Server
 * calls go through Call<T>, which reconnects and retries once when an RPC error shows the
 * connection was lost.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;
using SavexSrvcLib;
using PMSnapinLib;
using PMDirectoryLib;
using QuarantineManagerLib;
using ReportManagerLib;
using ConfigManagerLib;
using PMAdminControls.Utils;
using System.Runtime.InteropServices.ComTypes;
using beaconLib;
using Evtenia.Utils;
using LogFuncScope = Evtenia.Utils.Trace.LogFuncScope;

namespace PMAdminControls
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only the members of IAdminConfigProvider and
    /// IAdminManager, which are all implemented explicitly here.
    /// </summary>
    [Guid("1A422C2E-2BF2-4b4c-B2DE-8B5D4167B6C2"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class AdminManager : IAdminConfigProvider, IAdminManager
    {
        /// <summary>
        /// Thrown by ReconnectToServer and ConnectToServer when neither the silent attempt nor the
        /// server selection dialog produced a connection.
        /// </summary>
        public class LostServerConnectionException : Exception
        {
        }
        
        /// <summary>
        /// Holds one full configuration as four autoconfig objects (SMTP, Exchange store, general,
        /// local), each of which carries its section as XML, plus a snapshot of that XML for change
        /// detection.
        /// </summary>
        private class ConfigSet : IConfig
        {
            /// <summary>
            /// Plain snapshot of the four XML sections, taken by CacheIt and compared by
            /// IsConfigChangedSinceLastSave.
            /// </summary>
            internal class CacheConfigurations
            {
                string smtpConfig;
                string exchangeConfig;
                string generalConfig;
                string localConfig;

                /// <summary>
                /// Every section starts as an empty string, so until CacheIt runs, any section with
                /// non-empty XML counts as changed.
                /// </summary>
                public CacheConfigurations()
                {
                    smtpConfig = "";
                    exchangeConfig = "";
                    generalConfig = "";
                    localConfig = "";
                }
                
                public string SmtpConfig
                {
                    get { return smtpConfig; }
                    set { smtpConfig = value; }
                }

                public string ExchangeConfig
                {
                    get { return exchangeConfig; }
                    set { exchangeConfig = value; }
                }

                public string GeneralConfig
                {
                    get { return generalConfig; }
                    set { generalConfig = value; }
                }

                public string LocalConfig
                {
                    get { return localConfig; }
                    set { localConfig = value; }
                }
            }

            /// <summary>
            /// Each section object is created with the ConfigSet and filled from XML in the
            /// constructor; the IConfig members hand out these same objects, so edits made through
            /// them change this set directly.
            /// </summary>
            private autoconfigLib.ISMTPConfig m_iSMTPConfig = (autoconfigLib.ISMTPConfig) new autoconfigLib.SMTPConfigClass();
            private autoconfigLib.IExchangeStoreConfig m_iExchangeStoreConfig = (autoconfigLib.IExchangeStoreConfig) new autoconfigLib.ExchangeStoreConfigClass();
            private autoconfigLib.IGeneralConfig m_iGeneralConfig = (autoconfigLib.IGeneralConfig) new autoconfigLib.GeneralConfigClass();
            private autoconfigLib.ILocalConfig m_iLocalConfig = (autoconfigLib.ILocalConfig) new autoconfigLib.LocalConfigClass();

            private CacheConfigurations cachedConfig = new CacheConfigurations();
            
            /// <summary>
            /// Loads every section, including the local one, from the retrieved config data.
            /// </summary>
            internal ConfigSet(IConfigData iConfigData)
            {
                m_iSMTPConfig.XML = iConfigData.SMTPConfig;
                m_iExchangeStoreConfig.XML = iConfigData.StoreConfig;
                m_iGeneralConfig.XML = iConfigData.GeneralConfig;
                m_iLocalConfig.XML = iConfigData.LocalConfig;
            }

            /// <summary>
            /// Merges imported general, store and SMTP XML into this set and leaves the local
            /// section untouched. The imported data is first run through the config generator's
            /// upgrade step, using the bin folder under the install path read from the registry. An
            /// empty or null section after the upgrade is skipped, so the current value stays. The
            /// iAdminManager parameter is not read.
            /// </summary>
            internal void ImportNonLocalConfig(IAdminManager iAdminManager, string generalConfig, string storeConfig, string smtpConfig, List<string> managedServers)
            {
                IConfigData iConfigData = new ConfigDataClass();

                iConfigData.SMTPConfig = smtpConfig;
                iConfigData.StoreConfig = storeConfig;
                iConfigData.GeneralConfig = generalConfig;
                IConfigGenerator cfg = new ConfigGeneratorClass();

                // The install path comes from the HKLM registry value, and the upgrade step is
                // pointed at its bin subfolder.
                string keyInstall = Registry.Combine("HKLM\\SOFTWARE\\Evtenia\\MMEx", "InstallPath");
                string installpath = (string)Registry.GetValue(keyInstall);
                installpath = Path.Combine(installpath, "bin");

                // The upgrade may rewrite the sections in place, so the strings are read back from
                // iConfigData before they are applied.
                cfg.UpgradeConfigData(iConfigData, installpath);

                smtpConfig = iConfigData.SMTPConfig;
                storeConfig = iConfigData.StoreConfig;
                generalConfig = iConfigData.GeneralConfig;

                // import smtp config...
                if (!String.IsNullOrEmpty(smtpConfig))
                {
                    m_iSMTPConfig.XML = smtpConfig;
                }

                // import exchange store config...
                if (!String.IsNullOrEmpty(storeConfig))
                {
                    m_iExchangeStoreConfig.XML = storeConfig;
                }

                // The master server name is read before and after the general XML is loaded, so
                // the import cannot switch to a master that is not in this group.
                if (!String.IsNullOrEmpty(generalConfig))
                {
                    string tmpMmServerName = m_iGeneralConfig.MasterServer;  // this is server name before importing

                    // import general config...
                    m_iGeneralConfig.XML = generalConfig;
                    string newMmServerName = m_iGeneralConfig.MasterServer;  // this is server name after importing

                    // Names are compared case-insensitively. Example: the old master is "SRV1" and
                    // the import names "srv2". If "SRV2" is in managedServers, the new name stays.
                    // Otherwise MasterServer is set back to "SRV1", while the rest of the imported
                    // general XML is kept.
                    if (tmpMmServerName.ToLower() != newMmServerName.ToLower())
                    {
                        // if they are not the same, then check if the new name is in MM managed servers list..
                        // if it is not fall back to old name
                        bool bCheckName = true;
                        foreach (string serverName in managedServers)
                        {
                            if (serverName.ToLower() == newMmServerName.ToLower())
                            {
                                bCheckName = false;
                                break;
                            }
                        }

                        if (bCheckName)
                        {
                            m_iGeneralConfig.MasterServer = tmpMmServerName;
                        }
                    }
                }                
            }

            /// <summary>
            /// Writes all four sections into a container for saving. ApplyChanges uses it with a
            /// config type mask that leaves out the local section.
            /// </summary>
            internal void CopyTo(IConfigData iConfigData)
            {
                iConfigData.SMTPConfig = m_iSMTPConfig.XML;
                iConfigData.StoreConfig = m_iExchangeStoreConfig.XML;
                iConfigData.GeneralConfig = m_iGeneralConfig.XML;
                iConfigData.LocalConfig = m_iLocalConfig.XML;
            }

            /// <summary>
            /// Records the current XML as the saved baseline. It is called after a load, a save or
            /// a revert.
            /// </summary>
            internal void CacheIt()
            {
                cachedConfig.SmtpConfig = m_iSMTPConfig.XML;
                cachedConfig.ExchangeConfig = m_iExchangeStoreConfig.XML;
                cachedConfig.GeneralConfig = m_iGeneralConfig.XML;
                cachedConfig.LocalConfig = m_iLocalConfig.XML;
            }
            
            /// <summary>
            /// Returns true if any of the four sections differs from the snapshot taken by the last
            /// CacheIt.
            /// </summary>
            internal bool IsConfigChangedSinceLastSave()
            {
                if (cachedConfig.SmtpConfig.CompareTo(m_iSMTPConfig.XML) != 0 ||
                    cachedConfig.ExchangeConfig.CompareTo(m_iExchangeStoreConfig.XML) != 0 ||
                    cachedConfig.GeneralConfig.CompareTo(m_iGeneralConfig.XML) != 0 ||
                    cachedConfig.LocalConfig.CompareTo(m_iLocalConfig.XML) != 0)
                {
                    return true;
                }

                return false;
            }
            
            #region Implementation of IConfig
            autoconfigLib.ISMTPConfig IConfig.SmtpConfig
            {
                get { return m_iSMTPConfig; }
            }

            autoconfigLib.IExchangeStoreConfig IConfig.ExchangeStoreConfig
            {
                get { return m_iExchangeStoreConfig; }
            }

            autoconfigLib.IGeneralConfig IConfig.GeneralConfig
            {
                get { return m_iGeneralConfig; }
            }

            autoconfigLib.ILocalConfig IConfig.LocalConfig
            {
                get { return m_iLocalConfig; }
            }
            #endregion
        }

        [DllImport("OLEAUT32.DLL")]
        private static extern int GetErrorInfo(uint dwReserved, out IErrorInfo ierrorinfo);

        #region IErrorInfo interface
        /// <summary>
        /// COM error object interface; the PreserveSig methods return the HRESULT instead of
        /// throwing.
        /// </summary>
        [ComImport()]
        [Guid("1CF2B120-547D-101B-8E65-08002B2BD119")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IErrorInfo
        {
            [PreserveSig]
            int GetGuid(out Guid pGuid);

            [PreserveSig]
            int GetSource([MarshalAs(UnmanagedType.BStr)] out string pBstrSource);

            [PreserveSig]
            int GetDescription([MarshalAs(UnmanagedType.BStr)] out string pbstrDescription);

            [PreserveSig]
            int GetHelpFile([MarshalAs(UnmanagedType.BStr)] out string pBstrHelpFile);

            [PreserveSig]
            int GetHelpContext( out uint pdwHelpContext);
        }
        #endregion

        public AdminManager()
        {
        }

        /// <summary>
        /// Names of the servers in the connected group. InitialiseConnection fills it,
        /// UninitialiseConnection clears it, and it is used for the master-name check on import,
        /// the config update fan-out and GetServerList.
        /// </summary>
        private List<string> m_ManagedServers = new List<string>();

        #region IMSConfigProvider Interface

        /// <summary>
        /// Null until LoadConfigFromServer runs; RevertChanges replaces it with a freshly retrieved
        /// set.
        /// </summary>
        private ConfigSet m_BackEndConfig;
        /// <summary>
        /// Configuration built from the defaultconfig files under the install path, not from the
        /// server database.
        /// </summary>
        private ConfigSet m_DefaultConfig;
        
        #region Implementation of IAdminConfigProvider

        IConfig IAdminConfigProvider.BackEndConfig
        {
            get
            {
                return m_BackEndConfig;
            }
        }

        IConfig IAdminConfigProvider.DefaultConfig
        {
            get
            {
                return m_DefaultConfig;
            }
        }
        #endregion

        /// <summary>
        /// The five server interfaces are set together by InitialiseConnection and released
        /// together by UninitialiseConnection; GetServerInterface hands them out to Call&lt;T&gt;.
        /// </summary>
        private ISavex m_iSavex;
        private IConfigMgr m_iConfigMgr;
        private IQuarManager m_iQuarManager;
        private IPMDirectory m_iPMDirectory;
        private IRprtManager m_iRprtManager;
        #endregion

        #region Implementation of IAdminManager
        private string m_strConnectedServerName;
        private string m_strConnectedGroupName;
        /// <summary>
        /// Bitwise OR of the Capabilities of every server in the connected group, so a feature
        /// counts as present if any one server reports it.
        /// </summary>
        private int m_Capabilities;
        private string m_strConnectedDBVersion;
        private IPMSnapin m_iPMSnapin;

        /// <summary>
        /// Each entry point copies CurrentCulture into CurrentUICulture, so resource strings and
        /// dialogs follow the thread's regional culture.
        /// </summary>
        void IAdminManager.Initialise(IPMSnapin iPMSnapin)
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                m_iPMSnapin = iPMSnapin;
            }
        }
        
        /// <summary>
        /// Merges the imported sections, saves them straight away through ApplyChanges, which shows
        /// its own result or error box, and then raises OnConfigChanged so views reload.
        /// </summary>
        void IAdminManager.ImportNonLocalConfig(string generalConfig, string storeConfig, string smtpConfig)
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                m_BackEndConfig.ImportNonLocalConfig(this, generalConfig, storeConfig, smtpConfig, m_ManagedServers);
                ((IAdminManager)this).ApplyChanges();
                InvokeOnConfigChanged();
            }
        }

        /// <summary>
        /// First tries the last connected server silently, without a splash screen and without
        /// reloading configuration, so unsaved edits in m_BackEndConfig are kept. If that fails, it
        /// shows the server dialog, again without a reload. If the user cancels, the snap-in nodes
        /// are removed and LostServerConnectionException is thrown. Call&lt;T&gt; relies on this
        /// throw to stop its retry.
        /// </summary>
        void IAdminManager.ReconnectToServer()
        {
            bool connected;
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                connected = ConnectToServerEx(m_strConnectedServerName, false, false);
                if (!connected)
                {
                    connected = ConnectToServerWithGUI(false);
                }
                if (!connected)
                {
                    if (m_iPMSnapin != null)
                    {
                        m_iPMSnapin.RemoveNodes();
                    }

                    throw new LostServerConnectionException();
                }
            }
        }
        
        /// <summary>
        /// A silent attempt, with a splash screen, is made only when requested, and it loads the
        /// configuration. If it fails or is skipped, the server dialog loops until a connect
        /// succeeds or the user cancels, and a cancel ends in LostServerConnectionException.
        /// </summary>
        void IAdminManager.ConnectToServer(bool attemptSilentConnection, string serverName)
        {
            bool exitLoop;
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                exitLoop = false;

                if (attemptSilentConnection)
                {
                    exitLoop = ConnectToServerEx(serverName, true, true); //true = get splashscreen
                }

                if (!exitLoop)
                {
                    exitLoop = ConnectToServerWithGUI(true);
                }

                if (!exitLoop)
                {
                    throw new LostServerConnectionException();
                }
            }
        }

        /// <summary>
        /// Saves the back-end set to the connected server through its config manager and then asks
        /// every managed server to reload it. A progress dialog is shown meanwhile. The reconnect
        /// callbacks passed to Call hide it while a server dialog may appear and show it again
        /// afterwards.
        /// </summary>
        void IAdminManager.ApplyChanges()
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                ProgressDialogHandler progressDialogHandler = new ProgressDialogHandler();
                progressDialogHandler.Title = Properties.Resources.PRODUCT_NAME;
                progressDialogHandler.Text = Properties.Resources.SAVECONFIG_PROGRESS_MSG;
                progressDialogHandler.StartProgressDialog();

                // Updating Config on MasterServer
                CONFIG_TYPE configTypes =
                              CONFIG_TYPE.SED_MGR_INT |
                              CONFIG_TYPE.SED_QUAR_INT |
                              CONFIG_TYPE.SED_SMTP_INT;
                // Stays null unless the save reached the fan-out step. The finally block uses this
                // to show a result box only after a successful save, and nothing after the error
                // boxes.
                List<string> failedServers = null;
                try
                {
                    ((IAdminManager)this).Call<IConfigMgr>(
                        (IConfigMgr iCfgMgr) =>
                        {
                            IConfigData iCfgData = iCfgMgr.GetNewConfigDataContainer();
                            m_BackEndConfig.CopyTo(iCfgData);
                            iCfgMgr.SaveConfig(configTypes, true, (ConfigData)iCfgData);
                            // The baseline is refreshed only after SaveConfig returns, so a failed
                            // save leaves IsConfigChanged reporting true.
                            m_BackEndConfig.CacheIt();

                            // Updating Config on All Managed Servers
                            failedServers = UpdateConfigOnManagedServers(configTypes);
                            progressDialogHandler.StopProgressDialog();
                        },
                        () => progressDialogHandler.StopProgressDialog(), () => progressDialogHandler.StartProgressDialog()
                    );
                }
                catch (System.IO.FileLoadException)
                {
                    progressDialogHandler.StopProgressDialog();
                    PMMessageBox.ShowError(Properties.Resources.FILE_LOCKED_TRY_AGAIN);
                }
                catch (COMException ex)
                {
                    progressDialogHandler.StopProgressDialog();
                    PMMessageBox.ShowError(Properties.Resources.SAVE_CONFIG_ERROR, ex.ToString());
                }
                catch (Exception ex)
                {
                    progressDialogHandler.StopProgressDialog();
                    PMMessageBox.ShowError(Properties.Resources.CONNECTION_TO_DATABASESERVER_LOST_TRY_AGAIN, ex.ToString());
                }
                finally
                {
                    if (failedServers != null)
                    {
                        // An empty list means every managed server accepted the update. Otherwise
                        // the saved message is followed by the failed names joined with the
                        // localized list separator.
                        if (failedServers.Count == 0)
                        {
                            PMMessageBox.ShowMessage(Properties.Resources.CONFIGURATION_SAVED);
                        }
                        else
                        {
                            PMMessageBox.ShowWarning(
                                Properties.Resources.CONFIGURATION_SAVED + "\r\n" +
                                string.Format(
                                    Properties.Resources.FAILED_TO_UPDATE_SERVERS,
                                    String.Join(Properties.Resources.NATLANG_LIST_SEPARATOR, failedServers.ToArray())
                                )
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls UpdateConfig on each managed server through Functional.InParallel, creating a new
        /// ISavex object per server. A COM failure is logged with its HRESULT in hex and rethrown,
        /// and ApplyChanges treats the returned list as the names of the servers that failed.
        /// </summary>
        private List<string> UpdateConfigOnManagedServers(CONFIG_TYPE configTypes)
        {
            return Functional.InParallel(m_ManagedServers, (string strServerName) =>
            {
                try
                {
                    GetISavex(strServerName).UpdateConfig((Int32)configTypes);
                }
                catch (COMException ex)
                {
                    Trace.LogErr(string.Format("ISavex(\"{0}\").UpdateConfig() failed: 0x{1:x}", strServerName, ex.ErrorCode));
                    throw;
                }
            });
        }

        /// <summary>
        /// Discards local edits by retrieving the back-end set from the server again, resetting the
        /// baseline and raising OnConfigChanged. A COM error, including one that survives the
        /// reconnect in Call, is reported as a lost database connection.
        /// </summary>
        void IAdminManager.RevertChanges()
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                try
                {
                    ((IAdminManager)this).Call<IConfigMgr>(
                        (IConfigMgr iCfgMgr) =>
                        {
                            m_BackEndConfig = GetBackEndConfig(iCfgMgr);
                            m_BackEndConfig.CacheIt();
                            InvokeOnConfigChanged();
                            PMMessageBox.ShowMessage(Properties.Resources.CONFIGURATION_REVERTED);
                        }
                    );
                }
                catch (COMException ex)
                {
                    PMMessageBox.ShowError(Properties.Resources.CONNECTION_TO_DATABASESERVER_LOST_TRY_AGAIN, ex.ToString());
                }
                catch (Exception ex)
                {
                    PMMessageBox.ShowMessage(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Backing delegate for OnConfigChanged, raised through InvokeOnConfigChanged after
        /// connects, config loads, imports and reverts.
        /// </summary>
        private EventHandler m_configChanged;
        
        public event EventHandler OnConfigChanged
        {
            // Synchronized on an instance method locks this object, so concurrent add and remove
            // calls do not lose handlers.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add     {   m_configChanged += value;      }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove  {   m_configChanged -= value;      }
        }
        
        bool IAdminManager.IsConfigChanged()
        {
            bool isConfigChanged;
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                // A set that has never been loaded counts as unchanged rather than throwing.
                isConfigChanged = m_BackEndConfig != null && m_BackEndConfig.IsConfigChangedSinceLastSave();
            }

            return isConfigChanged;
        }

        void IAdminManager.NavigateToPane(Guid guidResultPane)
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                try
                {
                    throw new MethodNotImplementedException(Properties.Resources.FORWARD_CALL_TO_MMC);
                }
                catch (Exception ex)
                {
                    PMMessageBox.ShowMessage(ex.ToString());
                    throw;
                }
            }
        }

        IAdminConfigProvider IAdminManager.GetAdminConfigProvider()
        {
            IAdminConfigProvider provider;
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                provider = (IAdminConfigProvider)this;
            }
            return provider;
        }

        /// <summary>
        /// Runs fn with the current server interface of type T. On a COMException it first runs
        /// fnOnServerDown. Only an RPC error, as judged by Server.IsRpcError, leads to a reconnect,
        /// then fnOnServerUp, then a single retry with the newly fetched interface; a failure in
        /// the retry propagates. Any other COM error is rethrown after fnOnServerDown has run.
        /// </summary>
        void IAdminManager.Call<T>(Action<T> fn, Action fnOnServerDown, Action fnOnServerUp)
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                try
                {
                    fn(this.GetServerInterface<T>());
                }
                catch (COMException ex)
                {
                    if(fnOnServerDown != null)
                    {
                        fnOnServerDown();
                    }
                    if (Server.IsRpcError(ex))
                    {
                        ((IAdminManager)this).ReconnectToServer();
                        if(fnOnServerUp != null)
                        {
                            fnOnServerUp();
                        }
                        // The interface is fetched again because the reconnect has released the
                        // old COM objects and replaced the fields.
                        fn(this.GetServerInterface<T>());
                    }
                    else throw;
                }
            }
        }

        void IAdminManager.Call<T>(Action<T> fn)
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                ((IAdminManager)this).Call<T>(fn, null, null);
            }
        }
        
        /// <summary>
        /// Returns a copy of the managed server names, so callers cannot change m_ManagedServers
        /// through it.
        /// </summary>
        StringCollection IAdminManager.GetServerList()
        {
            StringCollection sc;
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                 StringCollection strServerList = new StringCollection();

                //StringCollection is a non-templatized non-hashtable.
                foreach (string strServerName in m_ManagedServers)
                {
                    strServerList.Add(strServerName);
                }

                sc = strServerList;
            }
            return sc;
        }
        
        string IAdminManager.ConnectedGroupName
        {
            get
            {
                return m_strConnectedGroupName;
            }
        }
        string IAdminManager.ConnectedDBVersion
        {
            get
            {
                return m_strConnectedDBVersion;
            }
        }
        string IAdminManager.ConnectedServerName
        {
            get
            {
                return m_strConnectedServerName;
            }
        }
        bool IAdminManager.ServerHasSpamCapability()
        {
            // Masks the combined flags with one flag value and checks that all of its bits are
            // set. Example: with capabilities 0b0110 and a flag of 0b0100, the mask gives 0b0100,
            // which equals the flag, so the result is true.
            return ((m_Capabilities & (int)ServerConfigDef.BLOCKSPAM_ENABLED) == (int)ServerConfigDef.BLOCKSPAM_ENABLED);
        }
        bool IAdminManager.ServerHasSMTPCapability()
        {
            return ((m_Capabilities & (int)ServerConfigDef.SMTPMonitoringEnabled) == (int)ServerConfigDef.SMTPMonitoringEnabled);
        }
        bool IAdminManager.ServerHasExchangeStoreCapability()
        {
            return ((m_Capabilities & (int)ServerConfigDef.StoreMonitoringEnabled) == (int)ServerConfigDef.StoreMonitoringEnabled);
        }
        
        void IAdminManager.ShowContextHelp()
        {
            using (LogFuncScope logFunc = new LogFuncScope())
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                m_iPMSnapin.ShowContextHelp();
            }
        }

        #endregion
        
        #region Misc. methods

        /// <summary>
        /// Maps T to the matching connection field by exact type. Only ISavex, IQuarManager,
        /// IPMDirectory, IRprtManager and IConfigMgr are accepted, and it returns whatever the
        /// field holds at the time, which is null after UninitialiseConnection.
        /// </summary>
        private T GetServerInterface<T>()
        {
            if (typeof(T) == typeof(ISavex))
            {
                return (T)m_iSavex;
            }
            else if (typeof(T) == typeof(IQuarManager))
            {
                return (T)m_iQuarManager;
            }
            else if (typeof(T) == typeof(IPMDirectory))
            {
                return (T)m_iPMDirectory;
            }
            else if (typeof(T) == typeof(IRprtManager))
            {
                return (T)m_iRprtManager;
            }
            else if (typeof(T) == typeof(IConfigMgr))
            {
                return (T)m_iConfigMgr;
            }
            else
            {
                throw new Exception(string.Format("Unrecognised type parameter '{0}'.", typeof(T)));
            }
        }
        /// <summary>
        /// Loops on the server selection dialog, prefilled with the last connected name, until a
        /// connect succeeds (returns true) or the user closes the dialog with anything but OK
        /// (returns false). ConnectToServerEx has already shown the error box for each failed
        /// attempt.
        /// </summary>
        private bool ConnectToServerWithGUI(bool loadConfigFromServer)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            bool exitLoop = false;
            while (!exitLoop)
            {
                using (SelectComputerDialog dialog = new SelectComputerDialog())
                {
                    dialog.ServerName = m_strConnectedServerName;

                    if (System.Windows.Forms.DialogResult.OK != dialog.ShowDialog())
                    {
                        return false;
                    }

                    exitLoop = ConnectToServerEx(dialog.ServerName, false, loadConfigFromServer);
                }
            }

            return exitLoop;
           
        }

        /// <summary>
        /// Returns true on a successful connect and false on any exception. With the splash screen
        /// shown, failures are only logged. Without it, each failure is also shown to the user with
        /// an HRESULT where one applies, and an empty serverName selects the message wording for
        /// the local machine.
        /// </summary>
        private bool ConnectToServerEx(string serverName, bool showSplash, bool loadConfigFromServer)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            if (showSplash)
            {
                try
                {
                    using (Evtenia.Utils.FormsUtils.AutoSplashScreen splashScreen = new Evtenia.Utils.FormsUtils.AutoSplashScreen(PMAdminControls.Properties.Resources.PM_MS_Exchange_splash_screen_450x150_256_colours__selective_palette_))
                    {
                        ConnectToServerExHelper(serverName, loadConfigFromServer);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Trace.LogErr(ex);
                }
                return false;
            }
            else
            {
                try
                {
                    ConnectToServerExHelper(serverName, loadConfigFromServer);
                    return true;
                }
                catch (UnauthorizedAccessException ex)
                {
                    //E_ACCESSDENIED The server admin does not have rights on local, connect is successful but COM Object usage throws the ERROR 

                    Trace.LogErr(ex);
                    string strError = string.IsNullOrEmpty(serverName) ? Properties.Resources.AdminManager_ErrorServerConnectLocal : Properties.Resources.AdminManager_ErrorServerConnect;
                    PMMessageBox.ShowMessage(string.Format(strError, Evtenia.Utils.Com.E_ACCESSDENIED, serverName));
                }
                catch (InvalidCastException ex)
                {
                    //E_NOINTERFACE
                    Trace.LogErr(ex);
                    string strError = string.IsNullOrEmpty(serverName) ? Properties.Resources.AdminManager_ErrorServerConnectLocal : Properties.Resources.AdminManager_ErrorServerConnect;
                    PMMessageBox.ShowMessage(string.Format(strError, Evtenia.Utils.Com.E_NOINTERFACE, serverName));
                }
                catch (COMException ex)
                {
                    Trace.LogErr(ex);
                    string strError = string.IsNullOrEmpty(serverName) ? Properties.Resources.AdminManager_ErrorServerConnectLocal : Properties.Resources.AdminManager_ErrorServerConnect;
                    PMMessageBox.ShowMessage(string.Format(strError, ex.ErrorCode, serverName));
                }
                catch (Exception ex)
                {
                    Trace.LogErr(ex);
                    string strError = string.IsNullOrEmpty(serverName) ? Properties.Resources.AdminManager_ErrorServerConnectLocalUnknown : Properties.Resources.AdminManager_ErrorServerConnectUnknown;
                    PMMessageBox.ShowMessage(string.Format(strError, serverName));
                }
                return false;
            }
        }

        /// <summary>
        /// Order matters: the connection is set up first, and LoadConfigFromServer reads
        /// m_strConnectedServerName and m_iConfigMgr, which InitialiseConnection has just set.
        /// </summary>
        private void ConnectToServerExHelper(string serverName, bool loadConfigFromServer)
        {
            ISavex iSavex = GetISavex(serverName);
            InitialiseConnection(iSavex);
            if (loadConfigFromServer)
            {
                LoadConfigFromServer();
                InvokeOnConfigChanged();
            }
        }

        /// <summary>
        /// Both sets are retrieved into locals before either field is assigned, so a failure in
        /// either retrieval leaves the previous pair in place.
        /// </summary>
        private void LoadConfigFromServer()
        {
            ConfigSet defaultConfig = GetDefaultConfig(m_strConnectedServerName);
            ConfigSet backEndConfig = GetBackEndConfig(m_iConfigMgr);
            backEndConfig.CacheIt();
            m_DefaultConfig = defaultConfig;
            m_BackEndConfig = backEndConfig;
        }

        /// <summary>
        /// Uses its own config manager, initialised with the server name and the defaultconfig
        /// folder under the install path, so these values come from the installed files. A null
        /// result raises ConfigException.
        /// </summary>
        private static ConfigSet GetDefaultConfig(string serverName)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            const CONFIG_TYPE configTypes =
                              CONFIG_TYPE.SED_MGR_INT |
                              CONFIG_TYPE.SED_QUAR_INT |
                              CONFIG_TYPE.SED_SMTP_INT |
                              CONFIG_TYPE.SED_LOCALCONFIG_INT;

            string keyInstall = Registry.Combine("HKLM\\SOFTWARE\\Evtenia\\MMEx", "InstallPath");
            string installpath = (string)Registry.GetValue(keyInstall);

            string strXmlFilePath = Path.Combine(installpath, "defaultconfig");
            IConfigMgr iConfigMgr = new ConfigMgrClass();
            
            iConfigMgr.Initialize(serverName, strXmlFilePath);
            IConfigData iConfigData = iConfigMgr.RetrieveConfig(configTypes, false, false, false);
            if (iConfigData == null)
            {
                throw new ConfigException(Properties.Resources.NO_DEFAULT_CONFIG);
            }
            return new ConfigSet(iConfigData);
        }

        private ConfigSet GetBackEndConfig(IConfigMgr iConfigMgr)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            const CONFIG_TYPE configTypes =
                              CONFIG_TYPE.SED_MGR_INT |
                              CONFIG_TYPE.SED_QUAR_INT |
                              CONFIG_TYPE.SED_SMTP_INT |
                              CONFIG_TYPE.SED_LOCALCONFIG_INT;

            // Unlike GetDefaultConfig, this passes true as the second RetrieveConfig flag, and it
            // uses the given manager on the connected server. A null result raises
            // ConfigException.
            IConfigData iConfigData = iConfigMgr.RetrieveConfig(configTypes, false, true, false);
            if (iConfigData == null)
            {
                throw new ConfigException(Properties.Resources.NO_BACKEND_CONFIG);
            }
            return new ConfigSet(iConfigData);
        }
        
        /// <summary>
        /// Creates the ISavex object on the named server through Com.CreateObject; ApplyChanges'
        /// fan-out and the master-server check also use it for servers other than the connected
        /// one.
        /// </summary>
        public static ISavex GetISavex(string strServerName)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            return Com.CreateObject<ISavex, SavexMgrClass>(strServerName);
        }

        private void InvokeOnConfigChanged()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            if (m_configChanged != null)
            {
                m_configChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gathers everything from the new server into locals first: cluster name, config and group
        /// managers, database version, group name and server list, the other service interfaces,
        /// and the back-end config. The old connection is released only after all of these succeed.
        /// A COM failure is shown as a lost database connection and any other failure as its text,
        /// and both are rethrown to ConnectToServerEx.
        /// </summary>
        private void InitialiseConnection(ISavex iSavex)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                string strClusterName = iSavex.GetComputerClusterName(EComputerClusterNameFormat.enComputerClusterNamePhysicalNetbios);
                IConfigMgr iConfigMgr = (IConfigMgr) iSavex.GetConfigManager();
                IConfigGroupMgr iGroupMgr = iConfigMgr.GetGroupManager();
                string strConnectedDBVersion = iGroupMgr.GetDatabaseVersion();
                string strGroupName = iGroupMgr.GetCurrentGroup(strClusterName).Name;
                Array arrServerList = iGroupMgr.GetCurrentGroup(strClusterName).GetServers();
                IPMDirectory iPMDirectory = (IPMDirectory)iSavex.GetDirectoryService();
                IQuarManager iQuarManager = (IQuarManager)iSavex.GetQuarantineManager();
                IRprtManager iRprtManager = (IRprtManager)iSavex.GetReportManager();
                ConfigSet backEndConfig = GetBackEndConfig(iConfigMgr);

                // Stays empty if reading MasterServer fails, so the warning then ends with no
                // name.
                var masterServer = "";

                //Is the Master Server accessible
                try
                {
                    // Get the master server from the managed server
                    masterServer = ((IConfig)backEndConfig).GeneralConfig.MasterServer;

                    // Get the Savex interface using the master server
                    ISavex iSavexMaster = GetISavex(masterServer);

                    // Get the directory interface from the master service to ensure that
                    // it is running and is accessible over dcom
                    iPMDirectory = (IPMDirectory)iSavexMaster.GetDirectoryService();
                }
                catch
                {
                   PMMessageBox.ShowWarning(Properties.Resources.CONNECTION_TO_MASTER_SERVER_FAILED + masterServer);
                }

                // Releases the previous connection before the new interfaces are stored. If
                // anything in the swap throws, the partial state is released too, leaving no
                // connection rather than a mix of old and new.
                try
                {
                    UninitialiseConnection();
                    m_iSavex = iSavex;
                    m_iConfigMgr = iConfigMgr;
                    m_iPMDirectory = iPMDirectory;
                    m_iQuarManager = iQuarManager;
                    m_iRprtManager = iRprtManager;
                    m_strConnectedDBVersion = strConnectedDBVersion;
                    m_strConnectedGroupName = strGroupName;
                    m_strConnectedServerName = strClusterName;

                    // Capabilities are ORed in on top of the zero set by UninitialiseConnection,
                    // so only servers in the new group contribute.
                    foreach (IConfigServer iConfigServer in arrServerList)
                    {
                        m_ManagedServers.Add(iConfigServer.Name);
                        m_Capabilities |= iConfigServer.Capabilities;
                    }
                    InvokeOnConfigChanged();
                }
                catch (Exception)
                {
                    UninitialiseConnection();
                    throw;
                }
            }
            catch (COMException ex)
            {
                PMMessageBox.ShowError(Properties.Resources.CONNECTION_TO_DATABASESERVER_LOST_TRY_AGAIN, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowMessage(ex.ToString());
                throw;
            }
        }
        
        /// <summary>
        /// Clears the server list and capability flags, releases each held COM interface, logging
        /// and continuing past any failure so the rest are still released, and nulls the fields.
        /// m_BackEndConfig and m_DefaultConfig are left as they were.
        /// </summary>
        private void UninitialiseConnection()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            // The references are copied into an array first, so one loop can release them with a
            // null check on each before the fields are cleared.
            object[] interfaces = new object[]
            {m_iSavex, m_iConfigMgr, m_iPMDirectory, m_iQuarManager, m_iRprtManager};
            try
            {
                m_ManagedServers.Clear();
            }
            catch (Exception ex)
            {
                Trace.LogErr(ex);
            }
            m_Capabilities = 0;

            foreach (object iMarshal in interfaces)
            {
                try
                {
                    if (iMarshal != null)
                    {
                        Marshal.ReleaseComObject(iMarshal);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogErr(ex);
                }
            }
            m_iSavex = null;
            m_iConfigMgr = null;
            m_iPMDirectory = null;
            m_iQuarManager = null;
            m_iRprtManager = null;
        }
        #endregion
    }
}
