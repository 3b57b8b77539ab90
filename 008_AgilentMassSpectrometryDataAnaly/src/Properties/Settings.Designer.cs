namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties {
    
    /// <summary>
    /// The user's settings of the editor, kept between sessions.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The path of the library last created, opened or saved; dialogs start in its folder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLibrary {
            get {
                return ((string)(this["LastLibrary"]));
            }
            set {
                this["LastLibrary"] = value;
            }
        }
    }
}
