namespace SavexDefs
{
    /// <summary>
    /// Property definitions for cluster resources
    /// </summary>
    public static class ClusterProperties
    {
        /// <summary>
        /// Property Name containing the network name string
        /// </summary>
        public const string SAVEX_CLUSPROP_NETNAME = "NetworkName";
    }
}
