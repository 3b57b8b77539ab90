/*
 * Holds the values parsed from the program's command line and, once the main form is first shown,
 * opens the file named there in that form. The culture value is only stored here.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    public class CommandLine
    {
        #region Locals
        private const string CatError = "[ERROR] CommandLine";
        private string m_culture = null;
        private string m_file = null;
        #endregion

        #region Argument Properties
        [CommandLineSwitch("culture", ParameterType = CommandLineParameterType.Required, Hidden = true)]
        public string Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }

        [CommandLineSwitch("", ParameterType = CommandLineParameterType.Required)]
        public string File
        {
            get { return m_file; }
            set { m_file = value; }
        }
        #endregion

        #region CommandLine Event Handlers
        public void Form_Shown(object sender, System.EventArgs e)
        {
            MainForm form = (MainForm)sender;
            // The handler unsubscribes itself before doing any work, so the file is opened once
            // for this form even if Shown is raised again. The file is then opened with read-only
            // set to false.
            form.Shown -= Form_Shown;
            form.OpenFile(m_file, false);
        }
        #endregion
    }
}
