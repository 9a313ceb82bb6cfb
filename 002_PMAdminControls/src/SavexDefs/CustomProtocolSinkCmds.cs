namespace SavexDefs
{
    /// <summary>
    /// These are the IMC commands defined by SAVEX.
    /// </summary>
    public static class CustomProtocolSinkCmds
    {
        /// <summary>
        /// To test whether we are in connectivity to the public folder by 
        /// doing MAPIInitialize() and MAPILogon(). PMTransportAgent needs to send 
        /// this command to SAVEXEventsSink before sending email, because sometimes 
        /// when we call MAPIInitialize() and MAPILogon() in SAVEXEventsSink it 
        /// hangs, so we use try/catch with IMC to avoid hanging.
        /// </summary>
        public const string SVX_CONNECT_COMMAND = "PMCONNECT";
    }
}
