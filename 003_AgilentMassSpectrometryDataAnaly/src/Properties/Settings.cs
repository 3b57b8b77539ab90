/*
 * Holds three user-scoped settings that Program.Main passes to the unhandled-exception handler:
 * whether error reporting is on, where reports are addressed, and whether the log is dumped on a
 * normal exit. Default hands out one shared instance, and each property reads and writes the base
 * class indexer under a key equal to its own name.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CheckBatchFilesConsole.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapped by ApplicationSettingsBase.Synchronized, so reads and writes through Default are
        /// synchronized across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        public Settings() {
        }
        /// <summary>
        /// With no saved user value, the default string "False" becomes false when read through
        /// this getter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DumpLogOnNormalExit {
            get {
                return ((bool)(this["DumpLogOnNormalExit"]));
            }
            set {
                this["DumpLogOnNormalExit"] = value;
            }
        }
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("quant-errors@lab.example")]
        public string ErrorReportingEmailAddress {
            get {
                return ((string)(this["ErrorReportingEmailAddress"]));
            }
            set {
                this["ErrorReportingEmailAddress"] = value;
            }
        }
        /// <summary>
        /// Defaults to true, so error reporting starts enabled unless a user value overrides it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ErrorReportingEnabled {
            get {
                return ((bool)(this["ErrorReportingEnabled"]));
            }
            set {
                this["ErrorReportingEnabled"] = value;
            }
        }
    }
}
