/*
 * Reads the application's settings section, where each setting is a child element carrying a value
 * attribute. Each public property reads its paired internal ConfigurationProperty element through
 * ConfigElement<T>.GetValue and falls back to a fixed default when the element or its value is
 * absent. Instance looks the section up by name on every call.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations
{
    using System.Configuration;

    /// <summary>
    /// Mapps to the configuration section, provides entry point to access configuration.
    /// </summary>
    public class ApplicationSettings : ConfigurationSection
    {
        /// <summary>
        /// Gets the application settings instance
        /// </summary>
        public static ApplicationSettings Instance
        {
            // Returns null when no section named ApplicationSettings exists or the section is of
            // another type, so callers should check for null before reading properties.
            get
            {
                ConfigurationSection section = Config.Instance.GetSection("ApplicationSettings");
                return section as ApplicationSettings;
            }
        }

        /// <summary>
        /// Gets the command log path.
        /// </summary>
        public string CommandLog
        {
            get
            {
                // Defaults to null, so no command log path is set unless one is configured.
                return ConfigElement<string>.GetValue(this._CommandLog, null);
            }
        }

        /// <summary>
        /// These internal accessors are what the configuration system binds by element name. The
        /// public properties only add the fallback defaults.
        /// </summary>
        [ConfigurationProperty("CommandLog")]
        internal ConfigElement<string> _CommandLog
        {
            get
            {
                return (ConfigElement<string>)this["CommandLog"];
            }
        }

        public bool ErrorReportingEnabled
        {
            get
            {
                // Error reporting stays on unless the element's value is set to false.
                return ConfigElement<bool>.GetValue(this._ErrorReportingEnabled, true);
            }
        }

        [ConfigurationProperty("ErrorReportingEnabled")]
        internal ConfigElement<bool> _ErrorReportingEnabled
        {
            get
            {
                return (ConfigElement<bool>)this["ErrorReportingEnabled"];
            }
        }

        public string ErrorReportingEmailAddress
        {
            get
            {
                return ConfigElement<string>.GetValue(this._ErrorReportingEmailAddress, "error_report@vendor.example");
            }
        }

        [ConfigurationProperty("ErrorReportingEmailAddress")]
        internal ConfigElement<string> _ErrorReportingEmailAddress
        {
            get
            {
                return (ConfigElement<string>)this["ErrorReportingEmailAddress"];
            }
        }

        public bool DumpLogOnNormalExit
        {
            get
            {
                // Defaults to true when the element or its value is missing.
                return ConfigElement<bool>.GetValue(this._DumpLogOnNormalExit, true);
            }
        }

        [ConfigurationProperty("DumpLogOnNormalExit")]
        internal ConfigElement<bool> _DumpLogOnNormalExit
        {
            get
            {
                return (ConfigElement<bool>)this["DumpLogOnNormalExit"];
            }
        }

        public string CommandLogLanguage
        {
            get
            {
                // Falls back to the language name CSharp when unset.
                return ConfigElement<string>.GetValue(this._CommandLogLanguage, "CSharp");
            }
        }

        [ConfigurationProperty("CommandLogLanguage")]
        internal ConfigElement<string> _CommandLogLanguage
        {
            get
            {
                return (ConfigElement<string>)this["CommandLogLanguage"];
            }
        }

        public int MaxCompoundsToCopy
        {
            get
            {
                // Falls back to 1024 when the element is missing or has no value.
                return ConfigElement<int>.GetValue(this._MaxCompoundsToCopy, 1024);
            }
        }

        [ConfigurationProperty("MaxCompoundsToCopy")]
        internal ConfigElement<int> _MaxCompoundsToCopy
        {
            get
            {
                return (ConfigElement<int>)this["MaxCompoundsToCopy"];
            }
        }

        public int MaxVisibleSpectra
        {
            get
            {
                // Falls back to 256 when unset.
                return ConfigElement<int>.GetValue(this._MaxVisibleSpectra, 256);
            }
        }

        [ConfigurationProperty("MaxVisibleSpectra")]
        internal ConfigElement<int> _MaxVisibleSpectra
        {
            get
            {
                return (ConfigElement<int>)this["MaxVisibleSpectra"];
            }
        }

        public bool Multithreading
        {
            get
            {
                // Defaults to true, so turning this off requires an explicit false.
                return ConfigElement<bool>.GetValue(this._Multithreading, true);
            }
        }

        [ConfigurationProperty("Multithreading")]
        internal ConfigElement<bool> _Multithreading
        {
            get
            {
                return (ConfigElement<bool>)this["Multithreading"];
            }
        }

        public int AutoSortRows
        {
            get
            {
                // An int setting with a fallback of 1024 when unset.
                return ConfigElement<int>.GetValue(this._AutoSortRows, 1024);
            }
        }

        [ConfigurationProperty("AutoSortRows")]
        internal ConfigElement<int> _AutoSortRows
        {
            get
            {
                return (ConfigElement<int>)this["AutoSortRows"];
            }
        }
    }
}
