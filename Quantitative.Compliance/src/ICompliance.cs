using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>
    /// Logon of a user to the compliance layer.
    /// </summary>
    public interface IComplianceLogon
    {
        /// <summary>
        /// Logs the user on; a wrong user name or password throws a SecurityException.
        /// </summary>
        void Logon(string user, string password);
    }

    /// <summary>
    /// The compliance layer as the programs use it: configuration, logon, roles and permissions,
    /// besides the command checks and audit trail of IComplianceLight.
    /// </summary>
    public interface ICompliance : IComplianceLight, IComplianceLogon, IDisposable
    {
        /// <summary>
        /// Reads the compliance configuration; a configuration that cannot be used throws a
        /// SecurityException.
        /// </summary>
        void InitConfiguration();

        /// <summary>
        /// True when the configuration requires a logon.
        /// </summary>
        bool LogonRequired { get; }

        /// <summary>
        /// True when the current user has the role.
        /// </summary>
        bool IsInRole(string role);

        /// <summary>
        /// Throws a SecurityException when the current user may not run the named command.
        /// </summary>
        void DemandPermission(string commandName);
    }
}
