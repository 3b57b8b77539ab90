using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis
{
    /// <summary>
    /// Provides command line options for the QuantUnknownsAnalysis application.
    /// </summary>
    public sealed class CommandLine
    {
        private string m_culture;
        private string m_batchPath;
        private string m_batchFile;

        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        /// <value>The culture.</value>
        [CommandLineSwitch("culture", Hidden = true, ParameterType = CommandLineParameterType.Required)]
        public string Culture
        {
            get
            {
                return m_culture;
            }
            set
            {
                m_culture = value;
            }
        }

        /// <summary>
        /// Gets or sets the batch path.
        /// </summary>
        /// <value>The batch path.</value>
        [CommandLineSwitchAttribute("BatchPath", Description = "CmdSwitchDesc_BatchPath", ParameterType = CommandLineParameterType.Required)]
        [CommandLineSwitchAlias("bp")]
        public string BatchPath
        {
            get
            {
                return m_batchPath;
            }
            set
            {
                m_batchPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the batch file.
        /// </summary>
        /// <value>The name of the batch file.</value>
        [CommandLineSwitchAttribute("BatchFile", Description = "CmdSwitchDesc_BatchFile", ParameterType = CommandLineParameterType.Required)]
        [CommandLineSwitchAlias("bf")]
        public string BatchFile
        {
            get
            {
                return m_batchFile;
            }
            set
            {
                m_batchFile = value;
            }
        }
    }
}
