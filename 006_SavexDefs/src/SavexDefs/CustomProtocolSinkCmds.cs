/*
 * Holds the command word of the custom connect command for the protocol sink.
 */
using System;

namespace SavexDefs
{
  public static class CustomProtocolSinkCmds
  {
    public const String SVX_CONNECT_COMMAND = "PMCONNECT";
  }
}
