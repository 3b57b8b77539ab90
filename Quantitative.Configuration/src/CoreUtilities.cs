using System;
using System.Configuration;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ConfigurationCore
{
    /// <summary>
    /// Paths of the installation the programs share.
    /// </summary>
    public static class CoreUtilities
    {
        /// <summary>Key of the appSettings entry that sets the customer home folder.</summary>
        public const string CustomerHomeKey = "CustomerHome";

        /// <summary>
        /// The customer home folder, where logs and user data go: the "CustomerHome" appSettings entry of the
        /// shared configuration (see <see cref="AppConfiguration"/>) or of the running program, else the folder
        /// "CustomerHome" in the user's local application data.
        /// </summary>
        public static string GetCustomerHomePath()
        {
            string path = null;
            System.Configuration.Configuration config = AppConfiguration.Configuration;
            if (null != config && null != config.AppSettings.Settings[CustomerHomeKey])
            {
                path = config.AppSettings.Settings[CustomerHomeKey].Value;
            }
            if (String.IsNullOrEmpty(path))
            {
                path = ConfigurationManager.AppSettings[CustomerHomeKey];
            }
            if (String.IsNullOrEmpty(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CustomerHome");
            }
            return path;
        }
    }
}
