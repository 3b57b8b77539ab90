// Stand-in for the audit trail of the outside sign-in service: one tab-separated line per entry in a local
// log file (time, user, command, action, result).
using System;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Logon
{
    /// <summary>
    /// Appends audit trail entries to a log file.
    /// </summary>
    public sealed class AuditLog
    {
        private readonly string m_path;

        public AuditLog(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// Appends one entry; IO and access errors reach the caller.
        /// </summary>
        public void Write(string user, string command, string action, string result)
        {
            string line = string.Join("\t", new string[] {
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                Clean(user), Clean(command), Clean(action), Clean(result) });
            File.AppendAllText(m_path, line + Environment.NewLine);
        }

        private static string Clean(string text)
        {
            return (text ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
