using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The application configuration the programs share: the .config of a given executable (which need not be
    /// the running one), opened at start-up and released at exit.
    /// </summary>
    public static class AppConfiguration
    {
        private static string s_exePath;
        private static System.Configuration.Configuration s_configuration;

        /// <summary>
        /// Opens the configuration of the executable <paramref name="exePath"/>. Without that executable or its
        /// .config file the programs run on their built-in defaults.
        /// </summary>
        public static void Initialize(string exePath)
        {
            s_exePath = exePath;
            s_configuration = null;
            if (!String.IsNullOrEmpty(exePath) && File.Exists(exePath) && File.Exists(exePath + ".config"))
            {
                s_configuration = ConfigurationManager.OpenExeConfiguration(exePath);
            }
        }

        /// <summary>The opened configuration, or null when there is none.</summary>
        public static System.Configuration.Configuration Configuration
        {
            get { return s_configuration; }
        }

        /// <summary>The executable whose configuration was asked for.</summary>
        public static string ExecutablePath
        {
            get { return s_exePath; }
        }

        /// <summary>
        /// Releases the configuration; with <paramref name="save"/> its modified sections are written back first.
        /// </summary>
        public static void Cleanup(bool save)
        {
            if (save && null != s_configuration)
            {
                s_configuration.Save(ConfigurationSaveMode.Modified);
            }
            s_configuration = null;
            s_exePath = null;
        }
    }
}
