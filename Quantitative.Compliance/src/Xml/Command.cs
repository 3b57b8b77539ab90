/*
 * Holds one command of a compliance configuration, read and written by XmlSerializer as an element
 * with Name, RequireUserValidation and RequireReason attributes and repeated Role child elements.
 */
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml
{
    /// <summary>
    /// A command, the roles that may run it, and whether it asks for user validation or a reason.
    /// </summary>
    public class Command
    {
        private string m_name;
        private string[] m_roles;
        private bool m_requireUserValidation;
        private bool m_requireReason;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// When the attribute is absent, the flag stays false.
        /// </summary>
        [XmlAttribute("RequireUserValidation")]
        public bool RequireUserValidation
        {
            get { return m_requireUserValidation; }
            set { m_requireUserValidation = value; }
        }

        [XmlAttribute("RequireReason")]
        public bool RequireReason
        {
            get { return m_requireReason; }
            set { m_requireReason = value; }
        }

        /// <summary>
        /// XmlElement on an array puts each Role element directly inside the command element, with
        /// no wrapping element.
        /// </summary>
        [XmlElement("Role")]
        public string[] Roles
        {
            get { return m_roles; }
            set { m_roles = value; }
        }
    }
}
