namespace PMAdminControls.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   Whether the "configuration saved" message box is shown.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SHOW_SAVE_WARNING {
            get {
                return ((bool)(this["SHOW_SAVE_WARNING"]));
            }
            set {
                this["SHOW_SAVE_WARNING"] = value;
            }
        }
        
        /// <summary>
        ///   Whether the "live feed failed" message box is shown.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SHOW_BECON_FAILED_MESSAGE {
            get {
                return ((bool)(this["SHOW_BECON_FAILED_MESSAGE"]));
            }
            set {
                this["SHOW_BECON_FAILED_MESSAGE"] = value;
            }
        }
    }
}
