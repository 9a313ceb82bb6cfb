/*
 * Holds a default web service port, stored as a string, and a product type code.
 */
using System;

namespace SavexDefs
{
  public static class IMC
  {
    public const String SAVEX_IMC_REG_WEBSVC_PORT_DEFAULT_VALUE = "8081";
    public const String SAVEX_IMC_PM_PRODUCT_TYPE = "PME";
  }
}
