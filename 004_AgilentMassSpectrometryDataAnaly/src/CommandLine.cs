/*
 * Holds the value of a hidden "culture" command-line switch declared with a MandatoryOptional
 * parameter; the property only reads and writes its backing field.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    public class CommandLine
    {
        private string m_culture = null;

        [CommandLineSwitch("culture", Hidden = true, ParameterType = CommandLineParameterType.MandatoryOptional)]
        public string Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }
    }
}
