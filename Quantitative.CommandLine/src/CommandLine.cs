using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The switches of a program that runs scripts on the command context, and the steps that run
    /// them: the process list logs on through the compliance when it is installed, then runs each
    /// script in order with the defined constants; the cleanup list logs off. Each step is called
    /// with the AppCommandContext and EventArgs.Empty.
    /// </summary>
    public class CommandLine
    {
        #region constants
        /// <summary>
        /// The exit code of a run whose script failed (did not compile, or threw).
        /// </summary>
        public const int ScriptFailed = 65536;

        private const string CatError = "[ERROR] Quantitative.CommandLine";
        private const string CatInfo = "[INFO] Quantitative.CommandLine";
        private static TraceSwitch ts = new TraceSwitch("QuantCommandLine", "QuantCommandLine");
        #endregion

        #region fields
        private static int s_exitCode;
        private string[] m_scriptFiles;
        private string[] m_defineConstants;
        private bool m_help;
        private string m_user;
        private string m_password;
        private bool m_errorHasUserWhileNotRequired;
        private string m_instrument;
        private string m_culture;
        private bool m_console;
        private ICompliance m_compliance;
        #endregion

        #region properties
        /// <summary>
        /// The exit code of the process; a failing step sets it.
        /// </summary>
        public static int ExitCode
        {
            get { return s_exitCode; }
            set { s_exitCode = value; }
        }

        /// <summary>The script files to run, in order.</summary>
        public string[] ScriptFiles
        {
            get { return m_scriptFiles; }
            set { m_scriptFiles = value; }
        }

        /// <summary>The constants (conditional compilation symbols) the scripts are compiled with.</summary>
        public string[] DefineConstants
        {
            get { return m_defineConstants; }
            set { m_defineConstants = value; }
        }

        public bool Help
        {
            get { return m_help; }
            set { m_help = value; }
        }

        /// <summary>The user to log on to the compliance.</summary>
        public string User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// When set, a user given while the compliance is not installed (so nobody can be logged
        /// on) is an error instead of being ignored.
        /// </summary>
        public bool ErrorHasUserWhileNotRequired
        {
            get { return m_errorHasUserWhileNotRequired; }
            set { m_errorHasUserWhileNotRequired = value; }
        }

        /// <summary>The instrument name or serial number.</summary>
        public string Instrument
        {
            get { return m_instrument; }
            set { m_instrument = value; }
        }

        public string Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }

        /// <summary>
        /// True when the steps run for a console: a failing script prints its error to the
        /// standard error and sets ExitCode instead of throwing.
        /// </summary>
        public bool Console
        {
            get { return m_console; }
            set { m_console = value; }
        }
        #endregion

        #region step lists
        /// <summary>
        /// The steps of the run, in order: the compliance logon, then the scripts.
        /// </summary>
        public Delegate[] GetProcessList()
        {
            List<Delegate> list = new List<Delegate>();
            list.Add(new EventHandler(Logon));
            list.Add(new EventHandler(RunScripts));
            return list.ToArray();
        }

        /// <summary>
        /// The steps run after the process list, whether it succeeded or not.
        /// </summary>
        public Delegate[] GetCleanupList()
        {
            return new Delegate[] { new EventHandler(Logoff) };
        }
        #endregion

        #region steps
        private void Logon(object sender, EventArgs e)
        {
            AppCommandContext context = (AppCommandContext)sender;
            if (!ComplianceFactory.IsInstalled)
            {
                // Nobody can be authenticated, so the commands would not run as the user given.
                if (m_errorHasUserWhileNotRequired && !String.IsNullOrEmpty(m_user))
                {
                    throw new SecurityException(String.Format(CultureInfo.CurrentCulture,
                        "The user '{0}' cannot be logged on: compliance is not installed.", m_user));
                }
                return;
            }
            m_compliance = ComplianceFactory.CreateInstance(context);
            m_compliance.InitConfiguration();
            // A user given is always logged on; with no user the run fails only when the
            // configuration requires a logon.
            if (!String.IsNullOrEmpty(m_user))
            {
                m_compliance.Logon(m_user, m_password);
            }
            else if (m_compliance.LogonRequired)
            {
                throw new SecurityException("A logon is required: give the user with -user and -password.");
            }
            Trace.WriteLineIf(ts.TraceInfo, "Logged on as " + m_compliance.User, CatInfo);
            context.ComplianceLight = m_compliance;
        }

        private void RunScripts(object sender, EventArgs e)
        {
            AppCommandContext context = (AppCommandContext)sender;
            foreach (string file in m_scriptFiles)
            {
                try
                {
                    RunScript(context, file);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    if (!m_console)
                    {
                        throw;
                    }
                    // The scripts after a failed one are not run: they may depend on it.
                    System.Console.Error.WriteLine("Script '{0}' failed: {1}", file, ex.Message);
                    ExitCode = ScriptFailed;
                    return;
                }
            }
        }

        /// <summary>
        /// Runs one script with the commands of the application command assembly; the defined
        /// constants head its text, and its lines keep their numbers in its file.
        /// </summary>
        private void RunScript(AppCommandContext context, string file)
        {
            StringBuilder text = new StringBuilder();
            if (null != m_defineConstants)
            {
                foreach (string constant in m_defineConstants)
                {
                    text.Append("#define ").AppendLine(constant);
                }
            }
            text.AppendFormat("#line 1 \"{0}\"", Path.GetFullPath(file)).AppendLine();
            text.Append(File.ReadAllText(file));

            ScriptCompilerErrors errors;

            // The context takes the next script once its callback has run, so that is waited for.
            using (ManualResetEvent finished = new ManualResetEvent(false))
            {
                IAsyncResult result = context.BeginScript(new string[] { typeof(AppCommandContext).Assembly.Location },
                    null, null, false, "C#", new StringReader(text.ToString()), null,
                    delegate(IAsyncResult ar) { finished.Set(); }, null);
                finished.WaitOne();
                errors = context.EndScript(result) as ScriptCompilerErrors;
            }
            if (null != errors)
            {
                StringBuilder message = new StringBuilder();
                foreach (System.CodeDom.Compiler.CompilerError error in errors)
                {
                    message.AppendLine().Append(error.ToString());
                }
                throw new ApplicationCommandException(message.ToString());
            }
        }

        private void Logoff(object sender, EventArgs e)
        {
            if (null != m_compliance)
            {
                ((AppCommandContext)sender).ComplianceLight = null;
                m_compliance.Dispose();
                m_compliance = null;
            }
        }
        #endregion
    }
}
