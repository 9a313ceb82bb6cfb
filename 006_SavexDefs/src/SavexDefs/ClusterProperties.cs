/*
 * Holds the name of the cluster property that gives the network name.
 */
namespace SavexDefs
{
  public static class ClusterProperties
  {
    public const string SAVEX_CLUSPROP_NETNAME = "NetworkName";
  };
}
