/*
 * XML form of a named command group: a Name attribute and one Command element for each entry of
 * Commands, which ComplianceService searches by name when it checks permissions and audits
 * commands.
 */
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml
{
    /// <summary>
    /// A named group of commands.
    /// </summary>
    public class CommandGroup
    {
        private string m_name;
        private Command[] m_commands;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlElement("Command")]
        public Command[] Commands
        {
            get { return m_commands; }
            set { m_commands = value; }
        }
    }
}
