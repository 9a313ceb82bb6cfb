/*
 * Holds the name of one mail sending transport option.
 */
using System;

namespace SavexDefs
{
  public static class MailSending
  {
    public const String SAVEX_MAILSENDER_EXCH_TRANSPORT_VSI = "ExchTransportVsi";
  }
}
