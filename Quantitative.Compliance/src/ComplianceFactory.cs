using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

using LogonService = Agilent.MassSpectrometry.DataAnalysis.Logon.LogonService;
using AuditLog = Agilent.MassSpectrometry.DataAnalysis.Logon.AuditLog;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>
    /// Creates the compliance object. Compliance counts as installed when the sign-in service has
    /// its user file in the compliance folder.
    /// </summary>
    public static class ComplianceFactory
    {
        /// <summary>
        /// Environment variable that names the compliance folder (configuration, users, audit trail).
        /// </summary>
        public const string HomeVariable = "QUANT_COMPLIANCE_HOME";

        private const string UsersFileName = "users.txt";
        private const string AuditTrailFileName = "audittrail.log";

        private static ICompliance s_instance;

        /// <summary>
        /// The compliance folder: $QUANT_COMPLIANCE_HOME, else Quant/Compliance in the common
        /// application data folder.
        /// </summary>
        public static string HomeFolder
        {
            get
            {
                string home = Environment.GetEnvironmentVariable(HomeVariable);
                if (String.IsNullOrEmpty(home))
                {
                    home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("Quant", "Compliance"));
                }
                return home;
            }
        }

        /// <summary>
        /// The user file of the sign-in service.
        /// </summary>
        public static string UsersFilePath
        {
            get { return Path.Combine(HomeFolder, UsersFileName); }
        }

        public static bool IsInstalled
        {
            get { return new LogonService(UsersFilePath).IsAvailable; }
        }

        /// <summary>
        /// The instance made last by CreateInstance, until it is disposed; null otherwise.
        /// </summary>
        public static ICompliance Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Creates the compliance object for an application context (which may be null).
        /// </summary>
        /// <exception cref="LicenseException">compliance is not installed</exception>
        public static ICompliance CreateInstance(AppCommandContext context)
        {
            LogonService logon = new LogonService(UsersFilePath);
            if (!logon.IsAvailable)
            {
                throw new LicenseException(typeof(ICompliance), null, String.Format(CultureInfo.CurrentCulture,
                    "Compliance is not installed: the sign-in service has no user file '{0}'.", logon.UsersFile));
            }
            s_instance = new ComplianceService(logon, new AuditLog(Path.Combine(HomeFolder, AuditTrailFileName)));
            return s_instance;
        }

        internal static void Release(ICompliance instance)
        {
            if (object.ReferenceEquals(s_instance, instance))
            {
                s_instance = null;
            }
        }
    }
}
