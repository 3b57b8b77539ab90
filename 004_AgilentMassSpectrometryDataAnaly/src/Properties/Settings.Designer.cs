namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public bool ErrorReportingEnabled {
            get {
                return ((bool)(this["ErrorReportingEnabled"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("error_report@vendor.example")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string ErrorReportingEmailAddress {
            get {
                return ((string)(this["ErrorReportingEmailAddress"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public bool DumpLogOnNormalExit {
            get {
                return ((bool)(this["DumpLogOnNormalExit"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QuantAdministrators")]
        public string RequiredRole {
            get {
                return ((string)(this["RequiredRole"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"$(CustomerHome)\log\quant")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string BackupDirectory {
            get {
                return ((string)(this["BackupDirectory"]));
            }
        }
    }
}
