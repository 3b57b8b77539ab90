namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations
{
    using System.Configuration;

    /// <summary>
    /// The editor's own configuration file (LibraryEdit.exe.config beside this assembly), holding the
    /// ApplicationSettings, UISettings and UserSettings sections; <see cref="Save"/> writes changed sections back.
    /// </summary>
    public sealed class Config
    {
        private static readonly object s_lock = new object();
        private static Config s_instance;

        private Configuration m_configuration;

        private Config()
        {
            m_configuration = ConfigurationManager.OpenExeConfiguration(typeof(Config).Assembly.Location);
        }

        /// <summary>
        /// Gets the configuration, opened on first use.
        /// </summary>
        public static Config Instance
        {
            get
            {
                lock (s_lock)
                {
                    if (null == s_instance)
                    {
                        s_instance = new Config();
                    }
                    return s_instance;
                }
            }
        }

        /// <summary>
        /// Gets the named section, or null when the file does not declare it.
        /// </summary>
        public ConfigurationSection GetSection(string name)
        {
            return m_configuration.GetSection(name);
        }

        /// <summary>
        /// Writes the sections back to the configuration file. All of them are written, because Mono leaves the
        /// unmodified sections out of the file when only the modified ones are saved.
        /// </summary>
        public void Save()
        {
            m_configuration.Save(ConfigurationSaveMode.Full);
        }
    }
}
