/*
 * String constants for Exchange 2007 integration: transport and protocol agent names with their
 * factory type names, a config executable name, command words and settings section names.
 */
namespace SavexDefs
{
    public static class Exchange2007
    {
        // Mailbox Role: Transport Agent
        public const string E2K7_AGENT = "PmE12Transport";                         
        /// <summary>
        /// This string begins with E2K7_AGENT followed by a dot, so the two strings must change
        /// together.
        /// </summary>
        public const string E2K7_FACTORY = "PmE12Transport.PMTransportAgentFactory";
        
        // Edge Role: Smtp Protocol Agent
        public const string E2K7_PROTOCOLAGENT = "PmE12Protocol";
        /// <summary>
        /// This string begins with E2K7_PROTOCOLAGENT followed by a dot, so the two strings must
        /// change together.
        /// </summary>
        public const string E2K7_PROTOCOLFACTORY = "PmE12Protocol.PMProtocolAgentFactory";

        public const string E2K7_CONFIG_EXE = "Ex2007Config.exe";
        public const string E2K7_INSTALL = "install";
        public const string E2K7_UNINSTALL = "uninstall";
        public const string E2K7_GETINFO = "getinfo";
        public const string E2K7_TESTSERVER = "testserver";
        public const string E2K7_INFO_SECTION = "EX2007SETTINGS";
        public const string E2K7_MESSAGE_LOOPING_DETECTION = "EX2007MESSAGELOOPINGDETECTION";
    }
}
