namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
	
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Threading;
	
	using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
	using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands;
	
	internal static class Program
	{
		/// <summary>Context logger category</summary>
		private const string CatError = "[ERROR] " + nameof(Program);
		
		/// <summary>The main entry point for the application.</summary>
		[STAThread]
		private static Int32 Main (String[] args)
		{
			// Set up before anything else so failures in parsing or form creation reach the error
			// reporter.
			UIUtils.UnhandledExceptionHandler.Setup(
				Properties.Settings.Default.ErrorReportingEnabled,
				"Quant Analysis - ReportFixedGraphics",
				Properties.Settings.Default.ErrorReportingEmailAddress,
				false, // Don't show admin resend button
				true); // Use report service
			
			// Visual style settings
			Application.EnableVisualStyles();
			// Must run before the first window is created, or Windows Forms throws.
			Application.SetCompatibleTextRenderingDefault(false);
			
			// Parse command line settings
			CommandLine settings = new CommandLine();
			CommandLineParse.CommandLineParser parser;
			try
			{
				parser = new CommandLineParse.CommandLineParser();
				// A malformed command line shows a message and exits with code 1 without creating
				// the form.
				parser.Parse(args, settings);
			}
			catch (CommandLineParse.CommandLineException e)
			{
				// Trace every error caught by the UI
				Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
				
				// Show message for every error caught by the UI
				Utils.ShowExceptionMessage(null, e);
				
				return 1;
			}
			catch (System.Exception e)
			{
				// Trace every unhandled error
				Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
				
				// Rethrow every unhandled error for the Unhandled Exception Handler to catch
				throw;
			}
			
			// Set the culture settings
			if (!String.IsNullOrEmpty(settings.Culture))
			{
				try
				{
					// Set before MainForm is built so its resources and number formatting use this
					// culture; an unknown or unsupported name exits with code 1.
					CultureInfo culture = new CultureInfo(settings.Culture);
					Thread.CurrentThread.CurrentCulture = culture;
					Thread.CurrentThread.CurrentUICulture = culture;
				}
				catch (ArgumentException e)
				{
					// Trace every error caught by the UI
					Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
					
					// Show message for every error caught by the UI
					Utils.ShowExceptionMessage(null, e);
					
					return 1;
				}
				catch (NotSupportedException e)
				{
					// Trace every error caught by the UI
					Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
					
					// Show message for every error caught by the UI
					Utils.ShowExceptionMessage(null, e);
					
					return 1;
				}
				catch (System.Exception e)
				{
					// Trace every unhandled error
					Trace.WriteLineIf(TraceSwitches.TraceError, e, CatError);
					
					// Rethrow every unhandled error for the Unhandled Exception Handler to catch
					throw;
				}
			}
			
			// Create view
			MainForm view = new MainForm();
			
			// Open file
			if (!String.IsNullOrEmpty(settings.File))
				view.Shown += settings.Form_Shown;
			
			// Release command line settings for memory in case a reload is issued
			settings = null;
			
			// Run application
			Application.Run(view);
			
			// Reached only after the main form has closed.
			return 0;
		}
	}
}
