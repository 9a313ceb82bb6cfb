namespace SavexDefs
{
    /// <summary>
    /// These are the file names and folders of PureMessage.
    /// </summary>
    public static class FileName
    {
        /// <summary>
        /// Binary folder.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin
        /// Shared path: \Program Files\SAVEX\Pure Message\Bin
        /// </summary>
        public const string SAVEX_BIN_FOLDER = "bin";

        /// <summary>
        /// Spam feedback folder.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ProductFeedback
        /// </summary>
        public const string SAVEX_FEEDBACK_FOLDER = "ProductFeedback";

        /// <summary>
        /// Spam statistics folder.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\SpamStats
        /// Shared path: \SAVEX\Quarantine\SpamStats
        /// </summary>
        public const string SAVEX_SPAM_STATS_FOLDER = "SpamStats";

        /// <summary>
        /// File name for the unprocessed local configurations. 
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\Defaultconfig\LocalConfig.xml
        /// </summary>
        public const string LOCAL_CONFIG_FILENAME = "LocalConfig.xml";

        /// <summary>
        /// File name for the processed general  configurations. 
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\Defaultconfig\GeneralConfig.xml
        /// Shared path: \Program Files\SAVEX\Pure Message\Defaultconfig\GeneralConfig.xml
        /// </summary>
        public const string GENERAL_CONFIG_FILENAME = "GeneralConfig.xml";

        /// <summary>
        /// File name for the processed SMTP configurations. 
        /// Local path:\\Program Files\SAVEX\Pure Message\Bin\Defaultconfig\SMTPConfig.xml
        /// Shared path: \Program Files\SAVEX\Pure Message\Defaultconfig\SMTPConfig.xml
        /// </summary>
        public const string SMTP_CONFIG_FILENAME = "SMTPConfig.xml";

        /// <summary>
        /// File name for the processed Store configurations. 
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\Defaultconfig\StoreConfig.xml
        /// Shared path: \Program Files\SAVEX\Pure Message\Defaultconfig\StoreConfig.xml
        /// </summary>
        public const string STORE_CONFIG_FILENAME = "StoreConfig.xml";

        /// <summary>
        /// File name for the spam feedback (email sizes). 
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ProductFeedback\Sizes.txt.
        /// </summary>
        public const string FEEDBACK_SIZES_FILENAME = "Sizes.txt";

        /// <summary>
        /// File name for the spam feedback.(industries) 
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ProductFeedback\Industries.txt.
        /// </summary>
        public const string FEEDBACK_INDUSTRIES_FILENAME = "Industries.txt";

        /// <summary>
        /// File name for the spam feedback.(Country codes) 
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ProductFeedback\Countries.txt.
        /// </summary>
        public const string FEEDBACK_COUNTRIES_FILENAME = "Countries.txt";

        /// <summary>
        /// File name for the SMTP logging- only logs errors, because
        /// detailed job logs through the message track log.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\SMTPScan.log
        /// </summary>
        public const string SAVEX_SMTP_LOG_FILE = "SMTPScan.log";

        /// <summary>
        /// File name for the Realtime Store logging- only logs errors, because
        /// detailed job logs through the message track log.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ExchangeStoreScan.log
        /// </summary>
        public const string SAVEX_STORE_LOG_FILE = "ExchangeStoreScan.log";

        /// <summary>
        /// File name for the task-triggering exe program.
        /// Local path: \Program Files\SAVEX\Pure Message\FireJob\FireJob.exe
        /// </summary>
        public const string SAVEX_FIREJOB_EXE = "FireJob.exe";

        /// <summary>
        /// File name for spam engine configuration dll.
        /// Local path : \Program Files\SAVEX\Pure Message\Bin\pmx_engine.dll
        /// </summary>
        public const string SAVEX_SPAM_ENGINE_DLL = "pmx_engine.dll";

        /// <summary>
        /// File name for spam engine data directory.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\datadir
        /// </summary>
        public const string SAVEX_SPAM_DATA_DIR = "datadir";

        /// <summary>
        /// File name for content checking.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\SavexContent.dll
        /// </summary>
        public const string SAVEX_CONTENT_SCANNER_DLL = "SavexContent.dll";

        /// <summary>
        /// File name for quarantine digest.
        /// Local path: \Windows\system32\inetsrv\quardigest.asp
        /// </summary>
        public const string SAVEX_QUAR_DIGEST_WEB_PAGE = "quardigest.asp";

        /// <summary>
        /// Default config folder.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\DefaultConfig
        /// </summary>
        public const string SAVEX_DEFAULT_CONFIG_FOLDER = "defaultconfig";

        /// <summary>
        /// File name for Message dll.
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\PMResources.dll
        /// </summary>
        public const string SAVEX_MSG_DLL = "PMResources.dll";

        /// <summary>
        /// Reports definition folder
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ReportsConfig
        /// </summary>
        public const string SAVEX_REPORTS_FOLDER = "ReportsConfig";

        /// <summary>
        /// Reports definition file
        /// Local path: \Program Files\SAVEX\Pure Message\Bin\ReportsConfig\RepotDef.xml
        /// </summary>
        public const string SAVEX_REPORTS_DEFINITION_FILENAME = "ReportsDef.xml";

        /// <summary>
        ///  Ex2007 result file
        ///  Local path: \Program Files\SAVEX\Pure Message\Bin\Ex2007ServerInfo.txt
        /// </summary>
        public const string E2K7_GETINFO_FILENAME = "Ex2007ServerInfo.txt";
    }
}
