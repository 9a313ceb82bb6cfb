using System;

namespace SavexDefs
{
  /// <summary>
  /// HRESULT error codes.
  /// Need a copy for each language since there is no other way to share definitional information.
  /// Note that COM exception handling only pays attention to the error code, not the message itself.
  /// Ideally, these would be ordinals that index resource bundle strings, and some advice exists for
  /// how to generate these via MC, but it is too complicated for now.
  /// </summary>
  public static class ErrorCodes
  {
    public const Int32 E_NOREMOTESERVERS = unchecked((Int32)0x80040300);
    public const Int32 E_IMCNOTRECOVERED = unchecked((Int32)0x80040301);
  }
}
