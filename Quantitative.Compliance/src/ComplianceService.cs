/*
 * Implements the compliance object that ComplianceFactory hands out. It authenticates users
 * through the logon service, finds each command's roles in a compliance configuration that is
 * loaded on first use, and writes audited command outcomes to the audit log. Permission checks
 * depend on whether Logon has succeeded, so a configuration that requires logon denies every
 * command until then. Dispose clears the user and releases the factory's shared instance.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml;
using LogonService = Agilent.MassSpectrometry.DataAnalysis.Logon.LogonService;
using AuditLog = Agilent.MassSpectrometry.DataAnalysis.Logon.AuditLog;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>
    /// The compliance object: the logged-on user and the roles the configuration sets per command.
    /// Without a logon the user is the one running the program.
    /// </summary>
    internal sealed class ComplianceService : ICompliance
    {
        private LogonService m_logon;
        private AuditLog m_auditLog;
        /// <summary>
        /// Null until the first read through Configuration or an explicit InitConfiguration call;
        /// each InitConfiguration call replaces it.
        /// </summary>
        private ComplianceConfiguration m_config;
        /// <summary>
        /// Set only by a successful Logon and cleared by Dispose; while it is null, User falls back
        /// to the name of the account running the process.
        /// </summary>
        private string m_user;

        internal ComplianceService(LogonService logon, AuditLog auditLog)
        {
            m_logon = logon;
            m_auditLog = auditLog;
        }

        private ComplianceConfiguration Configuration
        {
            get
            {
                if (null == m_config)
                {
                    // If InitConfiguration throws, m_config stays null, so the next access tries
                    // to load again.
                    InitConfiguration();
                }
                return m_config;
            }
        }

        #region ICompliance

        public void InitConfiguration()
        {
            // Passing true writes the built-in default configuration to the system file when that
            // file is missing.
            ComplianceConfiguration config = ComplianceConfigurationFile.Load(ComplianceConfigurationFile.DefaultFilePath, true);
            // the system file may send all programs to another configuration
            if (!String.IsNullOrEmpty(config.Redirect))
            {
                if (!File.Exists(config.Redirect))
                {
                    throw new SecurityException(String.Format(CultureInfo.CurrentCulture,
                        "The compliance configuration refers to '{0}', which does not exist.", config.Redirect));
                }
                // The target is loaded without createIfMissing and its own Redirect is not
                // followed, so only one hop is taken.
                config = ComplianceConfigurationFile.Load(config.Redirect, false);
            }
            m_config = config;
        }

        public bool LogonRequired
        {
            get { return Configuration.LogonRequired; }
        }

        public void Logon(string user, string password)
        {
            if (!m_logon.Authenticate(user, password))
            {
                throw new SecurityException("The user name or password is incorrect.");
            }
            // Reached only after authentication succeeds; a failed attempt leaves any earlier user
            // in place.
            m_user = user;
        }

        public bool IsInRole(string role)
        {
            // Roles are looked up for User, so without a logon they are the logon service's roles
            // for the process account name; the match is exact and case-sensitive.
            return 0 <= Array.IndexOf(m_logon.GetRoles(User), role);
        }

        public void DemandPermission(string commandName)
        {
            if (!HasPermission(commandName))
            {
                throw new SecurityException(String.Format(CultureInfo.CurrentCulture,
                    "User '{0}' has no permission to run '{1}'.", User, commandName));
            }
        }

        #endregion

        #region IComplianceLight

        public string User
        {
            get { return m_user ?? Environment.UserName; }
        }

        public bool HasPermission(IComplianceLightCommand command)
        {
            return HasPermission(command.Name);
        }

        public void DemandPermission(IComplianceLightCommand command)
        {
            DemandPermission(command.Name);
        }

        /// <summary>
        /// Writes the command and its outcome when the configuration audits all commands or
        /// lists this one.
        /// </summary>
        public void AuditTrail(IComplianceLightCommand command, Exception exception)
        {
            // For example, with AlwaysAuditTrail false and no group listing the command, nothing
            // is written and no error is raised.
            if (!Configuration.AlwaysAuditTrail && null == FindCommand(command.Name))
            {
                return;
            }
            try
            {
                m_auditLog.Write(User, command.Name, command.ActionString, null == exception ? "OK" : exception.Message);
            }
            catch (IOException ex)
            {
                // Only I/O and access failures are wrapped; other exceptions from the log pass
                // through unchanged.
                throw new AuditTrailException(ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new AuditTrailException(ex.Message, ex);
            }
        }

        #endregion

        public void Dispose()
        {
            // The factory's Instance is cleared only if it still refers to this object.
            ComplianceFactory.Release(this);
            m_user = null;
        }

        /// <summary>
        /// A command that the configuration does not list, or lists without roles, is open to
        /// everyone; otherwise the user needs one of its roles. A required logon must have been made.
        /// </summary>
        private bool HasPermission(string commandName)
        {
            // When logon is required, nothing is permitted before a successful Logon, not even
            // commands the configuration does not list.
            if (Configuration.LogonRequired && null == m_user)
            {
                return false;
            }
            Command command = FindCommand(commandName);
            if (null == command || null == command.Roles || 0 == command.Roles.Length)
            {
                return true;
            }
            // Any one matching role is enough: roles Analyst and Reviewer permit a user who has
            // only Reviewer.
            foreach (string role in command.Roles)
            {
                if (IsInRole(role))
                {
                    return true;
                }
            }
            return false;
        }

        private Command FindCommand(string commandName)
        {
            if (null != Configuration.Groups)
            {
                foreach (CommandGroup group in Configuration.Groups)
                {
                    if (null != group.Commands)
                    {
                        foreach (Command command in group.Commands)
                        {
                            // The first match in group order wins, so a name listed twice uses the
                            // first entry's roles; names are compared exactly.
                            if (command.Name == commandName)
                            {
                                return command;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
