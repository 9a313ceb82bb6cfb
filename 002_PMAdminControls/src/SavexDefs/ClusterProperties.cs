namespace SavexDefs
{
    /// <summary>
    /// This file contains all of the properties of cluster monitor.
    /// </summary>
    public static class ClusterProperties
    {
        /// <summary>
        /// This property is always available, containing the network name of the cluster.
        /// Network Name is an resource associcated with clustered applications.
        /// </summary>
        public const string SAVEX_CLUSPROP_NETNAME = "NetworkName";
    }
}
