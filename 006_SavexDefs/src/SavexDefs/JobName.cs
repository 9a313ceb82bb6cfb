/*
 * Job names; the factory registers and removes the SMTP name in MMROT.
 */
using System;

namespace SavexDefs
{
  public static class JobName
  {
    public const String SAVEX_SMTP_JOBNAME = "SMTP";
    public const String SAVEX_RTSTORE_JOBNAME = "Realtime Store";
  }
}
