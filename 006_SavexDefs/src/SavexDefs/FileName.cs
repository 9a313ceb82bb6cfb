/*
 * String constants for bare folder names, configuration XML files, logs, executables, libraries, a
 * web page and feedback lists. None of the constants contains a directory or path separator.
 */
using System;

namespace SavexDefs
{
  public static class FileName
  {
    /// <summary>
    /// Folder names with no separators, so they must be combined with a base directory before use.
    /// </summary>
    public const String SAVEX_BIN_FOLDER = "bin";
    public const String SAVEX_FEEDBACK_FOLDER = "ProductFeedback";
    public const String SAVEX_SPAM_STATS_FOLDER = "SpamStats";
    public const String SAVEX_DEFAULT_CONFIG_FOLDER = "defaultconfig";
    public const String SAVEX_MSG_DLL = "PMResources.dll";
    public const String SAVEX_SMTP_LOG_FILE = "SMTPScan.log";
    public const String SAVEX_STORE_LOG_FILE = "ExchangeStoreScan.log";
    public const String SAVEX_FIREJOB_EXE = "FireJob.exe";
    public const String SAVEX_SPAM_ENGINE_DLL = "pmx_engine.dll";
    public const String SAVEX_SPAM_DATA_DIR = "datadir";
    public const String SAVEX_CONTENT_SCANNER_DLL = "SavexContent.dll";
    public const String SAVEX_QUAR_DIGEST_WEB_PAGE = "quardigest.asp";
    /// <summary>
    /// Configuration file names, one each for local, general, SMTP and store settings.
    /// </summary>
    public const String LOCAL_CONFIG_FILENAME = "LocalConfig.xml";
    public const String GENERAL_CONFIG_FILENAME = "GeneralConfig.xml";
    public const String SMTP_CONFIG_FILENAME = "SMTPConfig.xml";
    public const String STORE_CONFIG_FILENAME = "StoreConfig.xml";
    public const String FEEDBACK_SIZES_FILENAME = "Sizes.txt";
    public const String FEEDBACK_INDUSTRIES_FILENAME = "Industries.txt";
    public const String FEEDBACK_COUNTRIES_FILENAME = "Countries.txt";
    /// <summary>
    /// The reports definition file name is separate from the reports folder name, so a full path
    /// needs both.
    /// </summary>
    public const String SAVEX_REPORTS_FOLDER = "ReportsConfig";
    public const String SAVEX_REPORTS_DEFINITION_FILENAME = "ReportsDef.xml";
    public const String E2K7_GETINFO_FILENAME = "Ex2007ServerInfo.txt";
  };
}
