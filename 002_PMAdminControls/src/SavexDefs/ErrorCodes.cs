namespace SavexDefs
{
    /// <summary>
    ///  This class is for the unique error codes of SAVEX.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// Error code returned from GetRemoteServersList() when there is no servers.
        /// </summary>
        public const int E_NOREMOTESERVERS = unchecked((int)0x80040300); // E_NOREMOTESERVERS

        /// <summary>
        /// Error code returned from GetRemoteServersList() - waiting for cluster to be recovered.
        /// This error code can be seen on a SAVEX server in a cluster after cluster failover.
        /// </summary>
        public const int E_IMCNOTRECOVERED = unchecked((int)0x80040301); //E_IMCNOTRECOVERED
    }
}
