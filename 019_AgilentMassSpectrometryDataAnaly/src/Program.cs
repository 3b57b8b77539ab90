/*
 * Starts the Windows Forms quantitative unknowns analysis application. Main sets up
 * unhandled-exception handling and application configuration, delegates to _Run, and releases both
 * in a finally block, returning _Run's status as the process exit code. _Run parses the command
 * line, optionally switches the thread culture through SetupCulture, and shows a splash screen
 * while MainForm is built with any batch path and file. It then runs the form modally and saves
 * user settings after it closes. The status is 0 on success and -1 when parsing, argument checks
 * or culture setup fail; in that case an error message is shown and the main form is never created
 * or shown.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis
{
    static internal class Program
    {
        /// <summary>
        /// Category label passed to Trace.WriteLineIf when culture setup fails.
        /// </summary>
        const string CatError = "[ERROR] Program";
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, clipboard
        /// and COM-based controls.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {

            // use UnhandledExceptionHandler class to set up unhandled exception handling.  
            UnhandledExceptionHandler.Setup(Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.ErrorReportConfig.ErrorReportingEnabled, "QuantUnknownsAnalysis", Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.ErrorReportConfig.EmailAddress, Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.ErrorReportConfig.DumpLogOnNormalExit, true);

            // enable visual styles
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // AppConfiguration should be initialized for containing physical and extended info.
            AppConfiguration.Initialize(Application.ExecutablePath);
            int returnStatus = 0;
            try
            {
                returnStatus = _Run(args);
            }
            finally
            {
                // Runs even when _Run throws, so configuration and exception handling are torn
                // down before the exception leaves Main.
                AppConfiguration.Cleanup(true);

                UnhandledExceptionHandler.Cleanup();
            }
            return returnStatus;
        }

        static int _Run(string[] args)
        {
            int returnStatus = 0;
            // Stays null, so the main form is shown modally with no explicit owner window.
            Control dummyControl = null;
            MainForm mf = null;

            SplashScreen screen = new SplashScreen();
            try
            {
                CommandLine cmdLine = new CommandLine();
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParser parser = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse.CommandLineParser();
                parser.Parse(args, cmdLine);

                // Culture is applied before the splash and main form are created, so both load
                // resources under the requested culture.
                if (!string.IsNullOrEmpty(cmdLine.Culture))

                {
                    returnStatus = SetupCulture(cmdLine.Culture);
                    if (0 != returnStatus)
                    {
                        // A culture failure has already shown its message, so the method stops
                        // before any window is created.
                        return returnStatus;
                    }
                }

                screen.Show(typeof(SplashScreenDialog), 3000, 0);

                mf = new MainForm(InstrumentType.MassHunter);

                if (!string.IsNullOrEmpty(cmdLine.BatchPath))
                {
                    mf.BatchPath = cmdLine.BatchPath;
                }
                if (!string.IsNullOrEmpty(cmdLine.BatchFile))
                {
                    mf.BatchFile = cmdLine.BatchFile;
                }
            }
            catch (CommandLineException ex)
            {
                if (null != screen)
                {
                    screen.Dispose();
                }
                // Nulling the field keeps the finally block from disposing the splash a second
                // time.
                screen = null;
                Utilities.ShowExceptionMessage(null, ex); 
                return -1;
            }
            catch (ArgumentException ex)
            {
                if (null != screen)
                {
                    screen.Dispose();
                }
                screen = null;
                Utilities.ShowExceptionMessage(null, ex); 
                return -1;
            }
            finally
            {
                // On the normal path this closes the splash before the main form is shown.
                if (null != screen)
                {
                    screen.Dispose();
                }
            }

            // At this time, splash screen has been closed.
            if (null != mf)
            {
                // Blocks until the user closes the main form.
                mf.ShowDialog(dummyControl);

                // Persisted only when the main form was created, after it closes, so changes made
                // during the session are kept.
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.Properties.Settings.Default.Save();

                mf.Dispose();
            }

            return returnStatus;
        }       

        static int SetupCulture(string culture)
        {
            try
            {
                // The name "pseudo" gets a custom culture built from the current culture and
                // region, which is then registered so it can be constructed below. For example,
                // "pseudo" takes this branch, while "de-DE" skips it and is applied directly.
                if (string.Compare(culture, "pseudo", StringComparison.OrdinalIgnoreCase) == 0)
                {
#pragma warning disable 0618
                    // Register culture and region info for currency symbol testing.  
                    bool cultureNeedRegister = false;

                    // Attempt to retrieve culture info in case it's already registered.  
                    try
                    {
                        CultureInfo cultureInfo = CultureInfo.GetCultureInfo(culture);
                        // A successful lookup means a culture with this name already exists, so it
                        // is unregistered before being registered again.
                        cultureNeedRegister = !(null == cultureInfo);
                        if (cultureNeedRegister)
                        {
                            CultureAndRegionInfoBuilder.Unregister(culture);
                        }
                    }
                    catch (ArgumentException)
                    {
                    }

                    CultureAndRegionInfoBuilder infoBuilder = new CultureAndRegionInfoBuilder(culture, CultureAndRegionModifiers.None);
                    infoBuilder.LoadDataFromCultureInfo(CultureInfo.CurrentCulture);
                    infoBuilder.LoadDataFromRegionInfo(RegionInfo.CurrentRegion);
                    infoBuilder.Register();
#pragma warning restore 0618
                }

                // Allow overriding of .NET culture
                CultureInfo ci = new CultureInfo(culture);
                // CurrentCulture drives number and date formatting; CurrentUICulture drives
                // resource lookup. Both are set so formatting and text follow the same culture.
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                return 0;
            }
            catch (ArgumentException e)
            {
                // Written only when the trace switch is at Error level or above; the message box
                // is shown either way.
                Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
                Utilities.ShowExceptionMessage(null, e); 
                return -1;
            }
        }
    }

    //=========================================================================
    /// <summary>
    /// Splash screen for Quantitative Unknowns Analysis.
    /// </summary>
    public sealed class SplashScreenDialog : Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.SplashScreenDialog
    {
        /// <summary>
        /// constructor for this class
        /// </summary>
        public SplashScreenDialog()
            : base()
        {
            AssemblyToShow = GetType().Assembly;
            // Sets the assembly and application name that the base splash dialog uses for its
            // display.
            SubApp = Properties.Resources.ApplicationName;
        }
        
        /// <summary>
        /// Override on how the splash screen responds to being deactivated.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            // Deactivating the splash form normally allows the rest of the application to gain focus;
            // overriding it here so this doesn't happen - this is purely cosmetic.
            base.OnDeactivate(e);

            // Even though we have override the OnDeactivate, sometimes the splash still lost the
            // focus, we add an extra call Activate and Focus
            Activate();
            // Focus follows Activate so the splash stays in front while the main form is being
            // built.
            Focus();
        }
    }
}
