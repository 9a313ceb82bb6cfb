// Stand-in for the service's SavexSrvcLib (the service manager object), the part the Exchange agents call:
// whether a job is enabled (the service's HKLM\SOFTWARE\Evtenia\MMEx\<job>ScanEnabled value, enabled when unset)
// and the mail sender manager (MailSendingLib.cs).
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SavexSrvcLib
{
    public enum FilterSrvcState
    {
        FilterSrvcStateStopped = 0,
        FilterSrvcStateRunning = 1
    }

    public partial interface ISavex
    {
        bool IsJobEnabled(string jobName);
        object GetMailSenderMgr();
    }

    [Guid("0A1B2C3D-0000-4000-8000-5A7E0000E001")]
    public partial class SavexMgrClass : ISavex
    {
        public bool IsJobEnabled(string jobName)
        {
            string value = jobName == SavexDefs.JobName.SAVEX_SMTP_JOBNAME
                ? SavexDefs.Registry.SAVEX_SMTP_SCAN_ENABLED_VALUE : SavexDefs.Registry.SAVEX_STORE_SCAN_ENABLED_VALUE;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SavexDefs.Registry.SAVEX_ROOT_REGKEY))
                return key == null || Convert.ToInt32(key.GetValue(value, 1)) != 0;
        }

        public object GetMailSenderMgr()
        {
            return new MailSendingLib.MailSenderMgrClass();
        }
    }
}
