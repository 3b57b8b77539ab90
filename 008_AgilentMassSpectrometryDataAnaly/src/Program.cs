using System;
using System.Text;
using System.Configuration;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ConfigurationCore;
using System.Runtime.Remoting.Lifetime;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit
{
	/// <summary>
	/// The entry point of the library editor.
	/// </summary>
	internal static partial class Program
	{
		#region Constants

		/// <summary>
		/// The category of error tracing.
		/// </summary>
		private const String CatError = "[ERROR] Program";

		/// <summary>
		/// The application name used for error reporting.
		/// </summary>
		private const String AppName = "LibraryEdit";

		#endregion

		#region Application's entry point

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		///
        [STAThread]
		private static Int32 Main(String[] args)
		{
			// Check application configuration of .Net framework, i.e. .Net configuration in *.exe.config.
			if (!CheckConfiguration()) { return (-1); }

			// Use the Executable file, QuantAnalysis.exe, 
			//	for its application settings, i.e.
			//	where the  data files of reference library, etc. are saved.
			String exePath = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "QuantAnalysis.exe");
			// Settings are loaded from the other executable's configuration, so both programs
			// share one set of library locations and preferences.
			AppConfiguration.Initialize(exePath);

			// Setup the unhandled exception handler.
			ApplicationSettings appSettings = ApplicationSettings.Instance;
			// This handler is set up before any form is created, so failures during command line
			// parsing and the form's start are also reported.
			Quantitative.UIUtils.UnhandledExceptionHandler.Setup(
				appSettings.ErrorReportingEnabled, AppName, appSettings.ErrorReportingEmailAddress, appSettings.DumpLogOnNormalExit, true);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            // A lease time of zero makes remoted objects live without expiring, for as long as the
            // process runs.
            LifetimeServices.LeaseTime = TimeSpan.Zero;

			MainForm mainForm = null;

			try
			{
				mainForm = null;

				// Parse the command line and initialize by the command line.
				CommandLine cmdLine = new CommandLine();
				CommandLineParser parser = new CommandLineParser();
				parser.Parse(args, cmdLine);

				// The command line decides which form to build, and whether a library is opened,
				// before the message loop starts.
				mainForm = cmdLine.Initialize();

				// Run the application.
				Application.Run(mainForm);
			}
			catch (CommandLineException ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);

				// The form is shown first so the error message has a visible owner window, then it
				// is disposed because Application.Run never took it over.
				if (null != mainForm) { mainForm.Show(); }
				Utilities.ShowExceptionMessage(mainForm, ex);
				if (null != mainForm) { mainForm.Dispose(); }
			}
			finally
			{
				// Clean up.
				try
				{
					// Settings are saved even after a command line error; only configuration, I/O
					// and access errors are swallowed here, so other exceptions still escape the
					// finally block.
					Configurations.Config.Instance.Save();
					AppConfiguration.Cleanup(true);
				}
				catch (ConfigurationException ex)
				{
					Trace.WriteLineIf(ts.TraceError, ex, CatError);
				}
				catch (IOException ex)
				{
					Trace.WriteLineIf(ts.TraceError, ex, CatError);
				}
				catch (UnauthorizedAccessException ex)
				{
					Trace.WriteLineIf(ts.TraceEnterFinish, ex, CatError);
				}

				// Runs after the configuration cleanup, even if that cleanup failed with one of
				// the errors caught above.
				Utilities.CleanReferenceDataSet();
				Quantitative.UIUtils.UnhandledExceptionHandler.Cleanup();
			}

			// Returns 0 even after a command line error; only a failed configuration check gives
			// -1.
			return (0);
		}

		/// <summary>
		/// Check application configuration of .NET framework, i.e. .NET configuration file, *.exe.config.
		/// </summary>
		/// <returns><c>true</c> if configuration is correctly. Otherwise, <c>false</c>.</returns>
		private static Boolean CheckConfiguration()
		{
			try
			{
                Trace.WriteLineIf(ts.TraceInfo, "================================================");
                Trace.WriteLineIf(ts.TraceInfo, "LibraryEdit.Main: " + DateTime.Now);

				// Make sure key path in the configuration exist.
				String logDir = CoreUtilities.GetCustomerHomePath();
				// The log folder sits under the home path; failing to create it is only traced,
				// and startup continues.
				logDir = Path.Combine(logDir, @"log\LibraryEdit");
				if (!Directory.Exists(logDir))
				{
                    try
                    {
						Directory.CreateDirectory(logDir);
					}
                    catch (IOException ex)
                    {
						Trace.WriteLineIf(ts.TraceError, ex, CatError);
					}
					catch (UnauthorizedAccessException ex)
					{
						Trace.WriteLineIf(ts.TraceError, ex, CatError);
					}
				}
			}
			catch (TypeInitializationException ex)
			{
				StringBuilder sb = new StringBuilder(Resources.Err_ConfigurationError);
				sb.AppendLine(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
				Utilities.ShowMessage(null, sb.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return (false);
			}

			return (true);
		}

		#endregion
	}
}
