using System;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml
{
    /// <summary>
    /// The content of a compliance configuration file: the known roles, the command groups with
    /// the roles of each command, and the general settings.
    /// </summary>
    [XmlRoot("ComplianceConfiguration")]
    public class ComplianceConfiguration
    {
        private string m_user;
        private DateTime m_dateTime;
        private bool m_logonRequired;
        private bool m_alwaysAuditTrail;
        private string m_redirect;
        private string[] m_roles;
        private CommandGroup[] m_groups;

        /// <summary>
        /// The user who saved the file last.
        /// </summary>
        public string User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        /// <summary>
        /// When the file was saved last.
        /// </summary>
        public DateTime DateTime
        {
            get { return m_dateTime; }
            set { m_dateTime = value; }
        }

        public bool LogonRequired
        {
            get { return m_logonRequired; }
            set { m_logonRequired = value; }
        }

        public bool AlwaysAuditTrail
        {
            get { return m_alwaysAuditTrail; }
            set { m_alwaysAuditTrail = value; }
        }

        /// <summary>
        /// Path of another configuration file to use instead of this one; null for none.
        /// </summary>
        public string Redirect
        {
            get { return m_redirect; }
            set { m_redirect = value; }
        }

        [XmlArray("Roles")]
        [XmlArrayItem("Role")]
        public string[] Roles
        {
            get { return m_roles; }
            set { m_roles = value; }
        }

        [XmlArray("Groups")]
        [XmlArrayItem("Group")]
        public CommandGroup[] Groups
        {
            get { return m_groups; }
            set { m_groups = value; }
        }
    }
}
