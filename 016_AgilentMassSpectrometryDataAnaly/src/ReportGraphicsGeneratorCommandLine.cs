/*
 * Holds the switch values that a CommandLineParser sets through the attributed properties, then
 * runs the report graphics generation they describe. Run applies the requested culture, can add a
 * console trace listener, prints the banner, and then either shows usage or checks that the output
 * path, batch path and batch file are all given before calling Generate. Generate creates the
 * output folder and hands every setting to a ReportGraphicsGeneratorProxy, which is disposed
 * afterwards. Usage passes this type to the parser to list its switch descriptions.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;

    /// <summary>
    /// Application command line parser and launcher.
    /// </summary>
    public class ReportGraphicsGeneratorCommandLine
    {
        private bool m_help;
        private bool m_nologo;

        /// <summary>
        /// Output path, batch path and batch file are required by Run; the settings file, fixed
        /// graphics file and reporter name may stay null and are passed to the proxy as they are.
        /// </summary>
        private string m_batchPath;
        private string m_batchFile;
        private string m_outputPath;
        private string m_settingsFile;
        private string m_fixedGraphicsFile;

        private string m_reporterName;

        /// <summary>
        /// Copied unchanged onto the proxy in Generate, except m_noLogFile, which only decides
        /// whether a log is attached.
        /// </summary>
        private bool m_noGraphics;
        private bool m_ionTraceFiles;
        private bool m_noLogFile;

        private bool m_consoleTrace;

        private InstrumentType m_instrumentType;

        private IReportGraphicsProgress m_progress;
        private string m_cancelEventName;

        /// <summary>
        /// Culture name applied by SetupCulture at the start of Run; null or empty keeps the
        /// thread's current culture.
        /// </summary>
        private string m_culture;

        #region Switches

        /// <summary>
        /// Each property is a switch: the attribute names it, the alias adds a short form, and a
        /// Required parameter type marks a switch that takes a value.
        /// </summary>
        [CommandLineSwitch("Help", Description = "CmdSwitchDesc_Help")]
        [CommandLineSwitchAlias("?")]
        public bool Help
        {
            get { return m_help; }
            set { m_help = value; }
        }

        [CommandLineSwitch("NoLogo", Description = "CmdSwitchDesc_NoLogo")]
        public bool NoLogo
        {
            get { return m_nologo; }
            set { m_nologo = value; }
        }

        [CommandLineSwitchAlias("BP")]
        [CommandLineSwitch("BatchPath", ParameterName = "BatchFolder", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_BatchPath")]
        public string BatchPath
        {
            get { return m_batchPath; }
            set { m_batchPath = value; }
        }

        [CommandLineSwitchAlias("BF")]
        [CommandLineSwitch("BatchFile", ParameterName = "BatchFile", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_BatchFile")]
        public string BatchFileName
        {
            get { return m_batchFile; }
            set { m_batchFile = value; }
        }

        [CommandLineSwitchAlias("OP")]
        [CommandLineSwitch("OutputPath", ParameterName = "OutputPath", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_OutputPath")]
        public string OutputPath
        {
            get { return m_outputPath; }
            set { m_outputPath = value; }
        }

        [CommandLineSwitchAlias("SF")]
        [CommandLineSwitch("SettingsFile", ParameterName = "SettingsFile", ParameterType = CommandLineParameterType.Required | CommandLineParameterType.File, Description = "CmdSwitchDesc_SettingsFile")]
        public string SettingsFile
        {
            get { return m_settingsFile; }
            set { m_settingsFile = value; }
        }

        [CommandLineSwitchAlias("FF")]
        [CommandLineSwitch("FixedGraphicsFile", ParameterName = "FixedGraphicsFile", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_FixedGraphicsFile")]
        public string FixedGraphicsFile
        {
            get { return m_fixedGraphicsFile; }
            set { m_fixedGraphicsFile = value; }
        }

        [CommandLineSwitchAlias("I")]
        [CommandLineSwitch("Instrument", ParameterName = "Instrument", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_Instrument")]
        public string InstrumentType
        {
            get { return m_instrumentType.ToString(); }
            // Enum.Parse is case sensitive here and also accepts a numeric string, even one
            // matching no defined member; a null value raises ArgumentNullException, which the
            // catch below handles as an ArgumentException.
            set
            {
                try
                {
                    m_instrumentType = (InstrumentType)Enum.Parse(typeof(InstrumentType), value);
                }
                catch (ArgumentException ae)
                {
                    // An unknown name is traced and turned into a CommandLineException listing the
                    // valid choices, so Main shows the message with usage and exits with -1.
                    // NotSpecified is left out of the list, and commas go only between names: if
                    // the enum held NotSpecified, A and B, the list would read "A, B".
                    Trace.WriteLineIf(TraceSwitches.TraceError, ae, CatError);

                    StringBuilder sb = new StringBuilder();
                    foreach (InstrumentType it in Enum.GetValues(typeof(InstrumentType)))
                    {
                        if (it != Quantitative.InstrumentType.NotSpecified)
                        {
                            if (0 < sb.Length)
                            {
                                sb.Append(", ");
                            }
                            sb.Append(it.ToString());
                        }
                    }

                    StringBuilder errMsg = new StringBuilder();
                    errMsg.AppendFormat(Properties.Resources.ErrMsg_InvalidInstrumentType, value, sb.ToString());
                    throw new CommandLineException(errMsg.ToString());
                }
            }
        }

        public IReportGraphicsProgress Progress
        {
            get { return m_progress; }
            set { m_progress = value; }
        }

        /// <summary>
        /// The event name is only stored and passed to the proxy; nothing here checks it.
        /// </summary>
        [CommandLineSwitch("CancelEventName", ParameterName = "EventName", ParameterType = CommandLineParameterType.Required, Hidden = true)]
        public string CancelEventName
        {
            get { return m_cancelEventName; }
            set { m_cancelEventName = value; }
        }

        [CommandLineSwitchAlias("RN")]
        [CommandLineSwitch("ReporterName", ParameterName = "ReporterName", ParameterType = CommandLineParameterType.Required, Hidden = true)]
        public string ReporterName
        {
            get { return m_reporterName; }
            set { m_reporterName = value; }
        }

        [CommandLineSwitchAlias("NG")]
        [CommandLineSwitch("NoGraphics", Description = "CmdSwitchDesc_NoGraphics")]
        public bool NoGraphics
        {
            get { return m_noGraphics; }
            set { m_noGraphics = value; }
        }

        [CommandLineSwitch("IonTraceFiles", Description = "CmdSwitchDesc_IonTraceFiles")]
        public bool IonTraceFiles
        {
            get { return m_ionTraceFiles; }
            set { m_ionTraceFiles = value; }
        }

        [CommandLineSwitch("NoLogFile", Hidden = true)]
        public bool NoLogFile
        {
            get { return m_noLogFile; }
            set { m_noLogFile = value; }
        }

        [CommandLineSwitch("ConsoleTrace", Hidden = true)]
        public bool ConsoleTrace
        {
            get { return m_consoleTrace; }
            set { m_consoleTrace = value; }
        }

        [CommandLineSwitch("Culture", Hidden = true, ParameterType = CommandLineParameterType.Required)]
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

        #endregion

        /// <summary>
        /// Applies m_culture to both CurrentCulture and CurrentUICulture of the calling thread, so
        /// formatting and resource lookups such as the usage text follow it. An unknown or
        /// unsupported name is rethrown as ApplicationCommandException, which Main reports with its
        /// message and exit code -2 rather than as a command line error.
        /// </summary>
        private void SetupCulture()
        {
            if (!String.IsNullOrEmpty(m_culture))
            {
                try
                {
                    CultureInfo ci = new CultureInfo(m_culture);
                    System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                }
                catch (ArgumentException aex)
                {
                    throw new ApplicationCommandException(aex.Message, aex);
                }
                catch (NotSupportedException nex)
                {
                    throw new ApplicationCommandException(nex.Message, nex);
                }
            }
        }

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <returns>The value to be returned as the exit code.</returns>
        public int Run()
        {
            //////////////////////////////////////////////////////////////////////
            // Setup culture
            SetupCulture();

            //////////////////////////////////////////////////////////////////////
            // Add extra trace listeners.
            if (m_consoleTrace)
            {
                // Adds a ConsoleTraceListener only when none is registered yet, so trace lines are
                // not written to the console twice.
                bool found = false;
                foreach (TraceListener tl in Trace.Listeners)
                {
                    if (tl is ConsoleTraceListener)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    Trace.Listeners.Add(new ConsoleTraceListener());
                }
            }
            //////////////////////////////////////////////////////////////////////

            if (!m_nologo)
            {
                // The banner comes before the help and path checks, so unless NoLogo is set it
                // also precedes the usage text.
                UIUtils.Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
                Console.Out.WriteLine();
            }

            // Help takes precedence and returns 0 without checking the required paths.
            if (m_help)
            {
                Usage(Console.Out);
                return 0;
            }

            // If any of the three required values is null or empty, usage is shown and -1 is
            // returned, so Main exits with -1 without an exception.
            if (String.IsNullOrEmpty(m_outputPath)
                || String.IsNullOrEmpty(m_batchPath)
                || String.IsNullOrEmpty(m_batchFile))
            {
                Usage(Console.Out);
                return -1;
            }

            // Generate reports failures by throwing, so reaching the next line means success.
            Generate();

            return 0;
        }

        /// <summary>
        /// Exceptions are traced and rethrown with a bare throw, which keeps the original stack
        /// trace, so Main can classify them; the Enter trace and the Finish trace in finally
        /// bracket the call on every path.
        /// </summary>
        public void Generate()
        {
            Trace.WriteLineIf(TraceSwitches.TraceInfo, "Enter - Generate", CatEnter);

            try
            {
                //////////////////////////////////
                // Setup the output directory
                if (!Directory.Exists(m_outputPath))
                {
                    Directory.CreateDirectory(m_outputPath);
                }
                //////////////////////////////////

                ReportGraphicsGeneratorProxy proxy = new ReportGraphicsGeneratorProxy();
                // The using block disposes the proxy even when its Generate throws.
                using (proxy)
                {
                    // Every setting is copied before proxy.Generate runs; switches that were not
                    // given pass null, false or the instrument field's default value.
                    proxy.Progress = m_progress;
                    proxy.CancelEventName = m_cancelEventName;
                    proxy.SettingsFile = m_settingsFile;
                    proxy.FixedGraphicsFile = m_fixedGraphicsFile;
                    proxy.ReporterName = m_reporterName;
                    proxy.InstrumentType = m_instrumentType;
                    proxy.NoGraphics = m_noGraphics;
                    proxy.IonTraceFiles = m_ionTraceFiles;
                    // Without NoLogFile a ReportGraphicsLog is made for the output path; otherwise
                    // the proxy's Log is not set.
                    if (!m_noLogFile)
                    {
                        proxy.Log = new ReportGraphicsLog(m_outputPath);
                    }

                    // The result file name comes from FileUtilities.ReportResultFileName, not from
                    // a switch.
                    proxy.Generate(m_batchPath, m_batchFile, m_outputPath, UIUtils.FileUtilities.ReportResultFileName);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceSwitches.TraceInfo, "Finish - Generate", CatFinish);
            }
        }

        /// <summary>
        /// Writes the usage line, the switch header, the switch descriptions and the examples; the
        /// assembly name of Program fills the placeholder in the usage and example text.
        /// </summary>
        internal static void Usage(TextWriter writer)
        {
            // Get the name of this program.
            String progname = typeof(Program).Assembly.GetName().Name;

            //
            // usage line
            //
            writer.WriteLine(Properties.Resources.Use,
                             progname);
            writer.WriteLine();

            //
            // header for options
            //
            writer.WriteLine(Properties.Resources.Switches);
            writer.WriteLine();

            //
            // switch descriptions
            //
            CommandLineParser parser = new CommandLineParser();
            // Given this type, the resource manager and a line width of 80 columns.
            parser.DisplayOptionDescriptions(
                typeof(ReportGraphicsGeneratorCommandLine),
                Properties.Resources.ResourceManager,
                writer,
                80);

            writer.WriteLine();

            //
            // examples
            //
            writer.WriteLine(Properties.Resources.Examples,
                             progname);
        }

        #region Traceswitch

        /// <summary>
        /// Category strings prefixed to this class's trace lines, each naming the kind of trace and
        /// the class.
        /// </summary>
        private const string CatBase = "ReportCommandLine";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion
    }
}
