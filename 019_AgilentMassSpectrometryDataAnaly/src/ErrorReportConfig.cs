using System;
using System.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis
{
    /// <summary>
    /// The error-reporting settings of the program, from the appSettings of its configuration:
    /// ErrorReportingEnabled (default true), ErrorReportingEmailAddress, DumpLogOnNormalExit (default false).
    /// </summary>
    internal static class ErrorReportConfig
    {
        public static bool ErrorReportingEnabled
        {
            get { return GetFlag("ErrorReportingEnabled", true); }
        }

        public static string EmailAddress
        {
            get { return ConfigurationManager.AppSettings["ErrorReportingEmailAddress"] ?? String.Empty; }
        }

        public static bool DumpLogOnNormalExit
        {
            get { return GetFlag("DumpLogOnNormalExit", false); }
        }

        private static bool GetFlag(string key, bool defaultValue)
        {
            bool value;
            return Boolean.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }
    }
}
