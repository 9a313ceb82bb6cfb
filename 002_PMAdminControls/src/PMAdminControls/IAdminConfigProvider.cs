/*
 * Exposes two configuration sets, back-end and default; each bundles SMTP, Exchange store, general
 * and local config objects from the autoconfig library.
 */
using autoconfigLib;

namespace PMAdminControls
{
    public interface IAdminConfigProvider
    {
        IConfig BackEndConfig { get;}
        IConfig DefaultConfig { get;}
    }

    public interface IConfig
    {
        ISMTPConfig SmtpConfig { get;}
        IExchangeStoreConfig ExchangeStoreConfig { get;}
        IGeneralConfig GeneralConfig { get;}
        ILocalConfig LocalConfig { get;}
    }
}
