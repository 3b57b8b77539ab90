namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties {
    
    
    /// <summary>
    /// Settings of the queue host; application-scoped values come from FileMessagingPrc.exe.config,
    /// the queue viewer's sort order is kept per user.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ErrorReportingEnabled {
            get {
                return ((bool)(this["ErrorReportingEnabled"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ErrorReportingEmailAddress {
            get {
                return ((string)(this["ErrorReportingEmailAddress"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DumpLogOnNormalExit {
            get {
                return ((bool)(this["DumpLogOnNormalExit"]));
            }
        }
        
        /// <summary>
        /// File the trace output is also written to; empty for none.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogFile {
            get {
                return ((string)(this["LogFile"]));
            }
        }
        
        /// <summary>
        /// Milliseconds between two refreshes of the queue viewer's list.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public int QueueViewer_RefreshInterval {
            get {
                return ((int)(this["QueueViewer_RefreshInterval"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int QueueViewer_SortColumn {
            get {
                return ((int)(this["QueueViewer_SortColumn"]));
            }
            set {
                this["QueueViewer_SortColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool QueueViewer_SortAscending {
            get {
                return ((bool)(this["QueueViewer_SortAscending"]));
            }
            set {
                this["QueueViewer_SortAscending"] = value;
            }
        }
    }
}
