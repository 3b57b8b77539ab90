using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The command line of the main quant window: the batch to open (its folder and file name) and the culture.
    /// </summary>
    public sealed class CommandLine
    {
        private string m_culture;
        private string m_batchPath;
        private string m_batchFile;

        [CommandLineSwitch("culture", Hidden = true, ParameterType = CommandLineParameterType.Required)]
        public string Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }

        /// <summary>The batch folder (the folder holding QuantResults).</summary>
        [CommandLineSwitch("BatchPath", Description = "The batch folder", ParameterType = CommandLineParameterType.Required)]
        [CommandLineSwitchAlias("bp")]
        public string BatchPath
        {
            get { return m_batchPath; }
            set { m_batchPath = value; }
        }

        /// <summary>The batch file's name in the QuantResults folder of BatchPath.</summary>
        [CommandLineSwitch("BatchFile", Description = "The batch file", ParameterType = CommandLineParameterType.Required)]
        [CommandLineSwitchAlias("bf")]
        public string BatchFile
        {
            get { return m_batchFile; }
            set { m_batchFile = value; }
        }
    }
}
