using System;
using System.IO;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantConsole
{
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantConsole.Properties;

    /// <summary>
    /// Console-facing switch set; most properties forward to a shared Quantitative.CommandLine
    /// instance, so the parser fills that object directly and the processing steps read the same
    /// values.
    /// </summary>
    public class CommandLine
    {
        #region constants
        private const string CatEnter = "[ENTER] CommandLine";
        private const string CatLeave = "[LEAVE] CommandLine";
        private const string CatError = "[ERROR] CommandLine";
        #endregion

        #region non-option properties
        /// <summary>
        /// Backing store for the forwarded switches; only NoLogo and ConsoleTrace stay local
        /// because only this class reads them.
        /// </summary>
        private Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine m_cmdline = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine();
        #endregion

        #region option properties
        private bool m_nologo;
        private bool m_consoleTrace;

        /// <summary>
        /// Gets or sets the script files to execute.
        /// </summary>
        /// <value>The script files to execute.</value>
        [CommandLineSwitch("script",
ParameterType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParameterType.Mandatory,
Description = "CmdDesc_Script", ParameterName = "ScriptFile")]
        [CommandLineSwitchAlias("s")]
        public string[] ScriptFiles
        {
            get { return m_cmdline.ScriptFiles; }
            set { m_cmdline.ScriptFiles = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CommandLine"/> is help.
        /// </summary>
        /// <value><c>true</c> if help; otherwise, <c>false</c>.</value>
        [CommandLineSwitchAlias("?")]
        [CommandLineSwitch("help", Description = "CmdDesc_Help")]
        [CommandLineSwitchAlias("h")]
        public bool Help
        {
            get { return m_cmdline.Help; }
            set { m_cmdline.Help = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the copyright information will not be displayed at startup.
        /// </summary>
        /// <value><c>true</c> if no logo; otherwise, <c>false</c>.</value>
        [CommandLineSwitch("nologo", Description = "CmdDesc_NoLogo")]
        public bool NoLogo
        {
            get { return m_nologo; }
            set { m_nologo = value; }
        }
        /// <summary>
        /// Gets or sets a value defining a constant to use in a script
        /// </summary>
        /// <value>A value defining a constant to use in a script.</value>
        [CommandLineSwitch("DefineConstant",
Description = "CmdDesc_DefineConstant", ParameterName = "Constant",
ParameterType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParameterType.Mandatory)]
        public string[] DefineConstants
        {
            get { return m_cmdline.DefineConstants; }
            set { m_cmdline.DefineConstants = value; }
        }
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>The user name.</value>
        [CommandLineSwitch("user", Description = "CmdDesc_User", ParameterName = "User",
ParameterType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParameterType.Optional)]
        public string User
        {
            get { return m_cmdline.User; }
            set { m_cmdline.User = value; }
        }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [CommandLineSwitch("password", Description = "CmdDesc_Password", ParameterName = "Password",
ParameterType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParameterType.Optional)]
        public string Password
        {
            get { return m_cmdline.Password; }
            set { m_cmdline.Password = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [error if user argument supplied but not required].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [error if user argument supplied but not required]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Used in cases where authentication cannot be used, to ensure that a user can't think they have set the user context when they have not, and then
        /// think that a result was authorized when it was not.
        /// </remarks>
        [CommandLineSwitch("ErrorHasUserWhileNotRequired", Hidden = true)]
        public bool ErrorHasUserWhileNotRequired
        {
            get { return m_cmdline.ErrorHasUserWhileNotRequired; }
            set { m_cmdline.ErrorHasUserWhileNotRequired = value; }
        }

        /// <summary>
        /// The instrument name or serial number
        /// </summary>
        [CommandLineSwitchAlias("i")]
        [CommandLineSwitch("instrument", Description = "CmdSwitchDesc_Instrument", ParameterName = "Instrument",
ParameterType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParameterType.Optional)]
        public string Instrument
        {
            get { return m_cmdline.Instrument; }
            set { m_cmdline.Instrument = value; }
        }
        /// <summary>
        /// internal use only
        /// </summary>
        [CommandLineSwitch("Culture",
ParameterType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParameterType.Optional,
Hidden = true)]
        public string Culture
        {
            get { return m_cmdline.Culture; }
            set { m_cmdline.Culture = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the console trace listener is used
        /// </summary>
        [CommandLineSwitch("ConsoleTrace", Hidden=true)]
        public bool ConsoleTrace
        {
            get { return m_consoleTrace; }
            set { m_consoleTrace = value; }
        }
        #endregion

        #region Console specific routines
        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns>The exit code for this process.  This value can be used to run the next script executable
        /// if the <c>Script</c> class was <c>Run(int)</c>.</returns>
        public int Run()
        {
            // Enter and leave are traced at verbose level; the leave line is in finally so it
            // appears on both normal return and exception.
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "Run", CatEnter);
            try
            {
                return _Run();
            }
            catch (Exception exc)
            {
                // Logged here at error level and rethrown with "throw;" so Main still sees the
                // original stack and maps it to an exit code.
                Trace.WriteLineIf(TraceLevels.TraceError, exc, CatError);
                // after logging the exception, pass it on to the next handler
                throw;
            }
            finally
            {
                Trace.WriteLineIf(TraceLevels.TraceVerbose, "Run", CatLeave);
            }
        }
        private int _Run()
        {
            TextWriter writer = Console.Out;
            TextWriter errorWriter = Console.Error;
            // Adds a console listener at most once, so trace lines are not printed twice when
            // configuration already registered one.
            if (m_consoleTrace)
            {
                bool consoleTraceListenerExists = false;
                foreach (System.Diagnostics.TraceListener listener in Trace.Listeners)
                {
                    if (listener is ConsoleTraceListener)
                    {
                        consoleTraceListenerExists = true;
                        break; // from the foreach
                    }
                }
                if (!consoleTraceListenerExists)
                {
                    Trace.Listeners.Add(new ConsoleTraceListener());
                }
            }
            // The banner goes out before help and before the script check, so every path except
            // -nologo prints it first.
            if (!m_nologo)
            {
                Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, writer);
                writer.WriteLine();
            }

            // Explicit help is a success and goes to standard output; a missing script is a usage
            // error, so help goes to standard error and -1 is returned.
            if (m_cmdline.Help)
            {
                ShowHelp(writer);
                return 0;
            }
            else if ((m_cmdline.ScriptFiles == null) || (m_cmdline.ScriptFiles.Length == 0))
            {
                ShowHelp(errorWriter);
                return -1;
            }
            else
            {
                // The context is disposed only after the cleanup list has run, because cleanup
                // delegates still receive it.
                using (Agilent.MassSpectrometry.DataAnalysis.Quantitative.AppCommandContext contextObj = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.AppCommandContext())
                {
                    contextObj.NumberFormat = new NumericFormat(InstrumentType.NotSpecified);
                    // Must be set before the lists are built, since GetProcessList and
                    // GetCleanupList are called on the same object right after.
                    m_cmdline.Console = true;
                    Delegate[] processList = m_cmdline.GetProcessList();
                    // Both lists are fetched before any step runs, so the cleanup steps are fixed
                    // even if a process step changes the command line state.
                    Delegate[] cleanupList = m_cmdline.GetCleanupList();
                    try
                    {
                        foreach (Delegate processDel in processList)
                        {
                            // Each step is invoked like an event handler (context,
                            // EventArgs.Empty); DynamicInvoke wraps a step's exception in
                            // TargetInvocationException.
                            processDel.DynamicInvoke(contextObj, EventArgs.Empty);
                        }
                    }
                    finally
                    {
                        // run the cleanup list
                        foreach (Delegate cleanupDel in cleanupList)
                        {
                            cleanupDel.DynamicInvoke(contextObj, EventArgs.Empty);
                        }
                    }
                }
                // The exit code is read from static state that the steps, or Main's handler, may
                // have set, not from a local result.
                return Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine.ExitCode;
            }
        }
        internal static void ShowHelp(TextWriter writer)
        {
            writer.WriteLine(Resources.Use, typeof(Program).Assembly.GetName().Name);
            writer.WriteLine();
            writer.WriteLine(Resources.Switches);
            writer.WriteLine();
            CommandLineParser clp = new CommandLineParser();
            // Descriptions are resource keys (e.g. "CmdDesc_Script") looked up in the resource
            // manager and wrapped at 80 columns.
            clp.DisplayOptionDescriptions(typeof(CommandLine), Resources.ResourceManager, writer, 80);
        }
        #endregion
    }
}
