using System;

namespace SavexDefs
{
  ///<summary>
  /// Vocabulary for sharing common sub-system identification
  ///</summary>
  public static class Exchange2007
  {
    // The friendly name of the SMTP 2007 Transport Agent
    public const String E2K7_AGENT = "PmE12Transport";

    // The friendly name of the SMTP 2007 Transport Agent Factory
    public const String E2K7_FACTORY = "PmE12Transport.PMTransportAgentFactory";

    // The friendly name of the SMTP 2007 Protocol Processor
    public const String E2K7_PROTOCOLAGENT = "PmE12Protocol";

    // The friendly name of the SMTP 2007 Protocol Processor Factory
    public const String E2K7_PROTOCOLFACTORY = "PmE12Protocol.PMProtocolAgentFactory";

    // The name of the SMTP 2007 configuration executable
    public const String E2K7_CONFIG_EXE = "Ex2007Config.exe";

    public const String E2K7_INSTALL = "install";
    public const String E2K7_UNINSTALL = "uninstall";
    public const String E2K7_GETINFO = "getinfo";
    public const String E2K7_TESTSERVER = "testserver";

    public const string E2K7_INFO_SECTION = "EX2007SETTINGS";
    public const string E2K7_MESSAGE_LOOPING_DETECTION = "EX2007MESSAGELOOPINGDETECTION";
  };
}
