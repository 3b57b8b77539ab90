/*
 * Installs one process-wide handler for unhandled exceptions, held in a static field by Setup and
 * disposed by Cleanup. For windows applications the constructor subscribes to the AppDomain and
 * Windows Forms thread exception events, and Dispose removes them. Exceptions from either event,
 * or passed to HandleConsoleException, all reach HandleException. It marks the exit abnormal,
 * dumps the compressed trace log, optionally shows a modal error report with the log attached, and
 * then exits a windows application. On a normal exit, Dispose dumps the log only if asked.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Threading;

using Agilent.MassSpectrometry.ErrorReporting;
using Agilent.MassSpectrometry.Utilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils {

	/// <summary>
	/// Singleton class that provides handling of unhandled exceptions.
	/// </summary>
	public sealed class UnhandledExceptionHandler : IDisposable {
		/// <summary>
		/// Sets up the handling of unhandled exceptions.
		/// </summary>
		/// <param name="appName">The application name passed to the error reporter.</param>
		/// <param name="emailAddress">The address combined with the application name for the error reporter.</param>
		public static void Setup( bool enableErrorReporting,
								  string appName,
								  string emailAddress,
								  bool dumpLogOnNormalExit,
								  bool windowsApplication )
		{
			// Each call replaces any instance already stored here.
			s_instance = new UnhandledExceptionHandler( enableErrorReporting, appName, emailAddress, dumpLogOnNormalExit, windowsApplication );
		}
		//-------------------------------------------------------------------
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,ControlAppDomain=true)]
		public static void Cleanup()
		{
			s_instance.Dispose();
		}
		//------------------------------------------------------------------
		/// <summary>
		/// Handles an exception through the error reporting of the installed handler, if any.
		/// </summary>
		/// <param name="ex"></param>
		public static void HandleConsoleException( Exception ex )
		{
			// Before Setup has run, the exception is dropped without any reporting.
			if ( s_instance != null ) {
				s_instance.HandleException( ex );
			}

		}
		//-------------------------------------------------------------------
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,ControlAppDomain=true)]
		private UnhandledExceptionHandler( bool enableErrorReporting, string appName, string emailAddress, bool dumpLogOnNormalExit, bool windowsApplication )
		{
			m_enableErrorReporting = enableErrorReporting;
			m_appName	= appName;
			m_emailAddress	= emailAddress;
			m_dumpLogOnNormalExit	= dumpLogOnNormalExit;
			m_windowsApplication = windowsApplication;

			// Console applications get no subscriptions and must route their exceptions through
			// HandleConsoleException themselves.
			if ( m_windowsApplication ) {
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler( OnUnhandledException );
				Application.ThreadException += new ThreadExceptionEventHandler( OnThreadException );
			}
		}
		//------------------------------------------------------------------
		~UnhandledExceptionHandler() {
			Dispose(false);
		}
		//------------------------------------------------------------------
		/// <summary>
		/// Disposes the object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the allocated resources of the object.
		/// </summary>
		/// <param name="disposing"> true : normal disposing,   false : disposing from within the destructor. </param>
		private void Dispose( bool disposing ) {
			if( disposing ){
				SecurityPermission securityPerm = new SecurityPermission(SecurityPermissionFlag.ControlAppDomain);
				// Throws a SecurityException if the callers lack ControlAppDomain, before any
				// event is touched.
				securityPerm.Demand();

				if ( m_windowsApplication ) {
					// Removing a newly built delegate works because delegates compare equal by
					// target and method.
					AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler( OnUnhandledException );
					Application.ThreadException -= new ThreadExceptionEventHandler( OnThreadException );
				}
                // Abnormal exits are skipped because HandleException already dumped the log.
                if (MemoryTraceListener.IsActive() && !m_abnormalExit && m_dumpLogOnNormalExit) {
                    MemoryTraceListener.DumpCompressedLog();
				}
			}
		}
		//---------------------------------------------------------
		private void OnUnhandledException( object sender, UnhandledExceptionEventArgs e )
		{
			// A ThreadAbortException is reported only when it terminates the process; every other
			// exception is always reported.
			if ( e.IsTerminating == true || ! ( e.ExceptionObject is ThreadAbortException ) )
				HandleException( (Exception) e.ExceptionObject );

		}
		//----------------------------------------------------------
		private void OnThreadException( object sender, ThreadExceptionEventArgs e )
		{
			HandleException( e.Exception );
		}
		//----------------------------------------------------------
		private void HandleException( Exception e )
		{
			// Set first so that a later Dispose skips the normal-exit log dump.
			m_abnormalExit = true;
            if (MemoryTraceListener.IsActive()) {
                MemoryTraceListener.DumpCompressedLog();
			}

			if ( m_enableErrorReporting ) {
				Form activeForm = null;
				if ( m_windowsApplication ) {
					// disable each form of the application
					foreach ( Form f in Application.OpenForms ) {
						// After the loop, activeForm holds the last form enumerated, which becomes
						// the dialog owner.
						f.Enabled = false;
						activeForm = f;
					}
				}

				// The key joins the two values with a colon, so "MyApp" and "x" give "MyApp:x".
				string notifyInDotNetInstantDev = m_appName+":"+m_emailAddress;
                ErrorReporter reporter = new Agilent.MassSpectrometry.ErrorReporting.ErrorReporter(
										notifyInDotNetInstantDev,
										m_appName,
										e
										);

                if (MemoryTraceListener.IsActive()) {
                    // Attaches the file written by the dump a few lines above.
                    reporter.AddAttachment(MemoryTraceListener.LastWrittenCompressedLogFile);
				}

				// The dialog is owned by activeForm, which is null for console applications or
				// when no form is open.
				Form f1 = new ErrorReporterForm( reporter );
				( (Form) f1 ).TopMost = true;
				( (Form) f1 ).ShowDialog( activeForm );
			}

			if ( m_windowsApplication ) {
				// Runs after the dialog closes, and also when reporting is disabled.
				Application.Exit();
			}
		}
		//---------------------------------------------------------
		#region Private members.

		private static UnhandledExceptionHandler s_instance;
		private bool m_enableErrorReporting;
		private string m_appName;
		private string m_emailAddress;
		private bool m_dumpLogOnNormalExit;
		private bool m_windowsApplication;
		/// <summary>
		/// Once set, this flag is never cleared.
		/// </summary>
		private bool m_abnormalExit;
		#endregion
	}
}
