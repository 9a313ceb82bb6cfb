using System;

namespace SavexDefs
{
  public static class MailAddress
  {
    // ***************************************************************************
    // ***     !!!!! Any changes here must be co-ordinated with VC++ code. !!!!!
    public const String SAVEX_SENDER_ADDRESS = "<>";
    public const String SAVEX_TRIGGER_RECIPIENT_ADDRESS = "PureMessage.Trigger@95B5EF1C.A6B4.483e.B662.9BF25F4DB9E7";
  }
}
