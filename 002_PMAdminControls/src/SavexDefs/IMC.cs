namespace SavexDefs
{
    /// <summary>
    /// These are the strings and values of SAVEX global names and
    /// classes used to communicate with Exchange SMTP event sink.
    /// </summary>
    public static class IMC
    {
        // Default Values For Access
        public const string SAVEX_IMC_REG_WEBSVC_PORT_DEFAULT_VALUE = "8081";

        /// <summary>
        /// Identification string - messages also share with other products and tell 
        /// which product they pertain to.
        /// </summary>
        public const string SAVEX_IMC_PM_PRODUCT_TYPE = "PME";
    }
}
