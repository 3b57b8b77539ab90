namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsAnalysisConsole {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.IO;

  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;


  /// <summary>
  /// Parses the command arguments for QuantUnknownsAnalysisConsole.
  /// </summary>
  public sealed class CommandLine {

    #region Private

    private bool m_nologo;
    private bool m_help;
    private bool m_verbose;

    private string m_batchPath;
    private string m_batchFileName;
    private string m_libraryPath;

    private string m_reportOutputPath;
    private string m_reportSettingFile;
    private bool m_reportNoGraphics;
    private string m_reportTemplate;
    private string m_reportPrinter;
    private string m_reportPublishFormat;
    private bool m_queueReport;

    #endregion

    #region Public command line Switches

    /// <summary>
    /// Display help on command-line options.
    /// </summary>
    [CommandLineSwitch("Help", Description = "CmdSwitchDesc_Help")]
    [CommandLineSwitchAlias("?")]
    public bool Help {
      get { return m_help; }
      set { this.m_help = value; }
    }


    /// <summary>
    /// Hides the startup logo.
    /// </summary>
    [CommandLineSwitch("NoLogo", Description = "CmdSwitchDesc_NoLogo")]
    public bool NoLogo {
      get { return m_nologo; }
      set { this.m_nologo = value; }
    }


    /// <summary>
    /// Show more detail.
    /// </summary>
    [CommandLineSwitch("Verbose", Description = "CmdSwitchDesc_Verbose")]
    public bool Verbose {
      get { return m_verbose; }
      set { this.m_verbose = value; }
    }


    /// <summary>
    /// Processing batch file path.
    /// </summary>
    [CommandLineSwitch("BatchPath", ParameterName = "BatchFolder", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_BatchPath")]
    [CommandLineSwitchAlias("BP")]
    public string BatchPath {
      get { return m_batchPath; }
      set { this.m_batchPath = value; }
    }


    /// <summary>
    /// Processing library file path.
    /// </summary>
    [CommandLineSwitch("LibraryPath", ParameterName = "LibraryPath", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_LibraryPath")]
    [CommandLineSwitchAlias("LP")]
    public string LibraryPath {
      get { return m_libraryPath; }
      set { this.m_libraryPath = value; }
    }


    /// <summary>
    /// Processing batch file name.
    /// </summary>
    [CommandLineSwitch("BatchFile", ParameterName = "BatchFile", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_BatchFile")]
    [CommandLineSwitchAlias("BF")]
    public string BatchFileName {
      get { return m_batchFileName; }
      set { this.m_batchFileName = value; }
    }


    /// <summary>
    /// Path to report output folder.  (If no path is specified, no reports will be generated.)
    /// </summary>
    [CommandLineSwitch("ReportOutputPath", ParameterName = "OutputPath", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_ReportOutputPath")]
    [CommandLineSwitchAlias("OP")]
    public string ReportOutputPath {
      get { return m_reportOutputPath; }
      set { this.m_reportOutputPath = value; }
    }


    /// <summary>
    /// Path to report settings file. Optional.
    /// </summary>
    [CommandLineSwitch("ReportSettingFile", ParameterName = "SettingFile", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_ReportSettingFile")]
    [CommandLineSwitchAlias("SF")]
    public string ReportSettingFile {
      get { return m_reportSettingFile; }
      set { this.m_reportSettingFile = value; }
    }


    /// <summary>
    /// Disable all graphics (fragment and macros) for the report output.
    /// </summary>
    [CommandLineSwitch("ReportNoGraphics", Description = "CmdSwitchDesc_ReportNoGraphics")]
    [CommandLineSwitchAlias("NG")]
    public bool ReportNoGraphics {
      get { return m_reportNoGraphics; }
      set { this.m_reportNoGraphics = value; }
    }


    /// <summary>
    /// Path and file name of the report to use as a template.
    /// </summary>
    [CommandLineSwitch("ReportTemplate", ParameterName = "Template", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_ReportTemplate")]
    [CommandLineSwitchAlias("RT")]
    public string ReportTemplate {
      get { return m_reportTemplate; }
      set { this.m_reportTemplate = value; }
    }


    /// <summary>
    /// Print the report to the specified printer.
    /// </summary>
    [CommandLineSwitch("ReportPrinter", ParameterName = "Printer", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_ReportPrinter")]
    [CommandLineSwitchAlias("P")]
    public string ReportPrinter {
      get { return m_reportPrinter; }
      set { this.m_reportPrinter = value; }
    }


    /// <summary>
    /// Publish the output of the report to Excel or PDF
    /// </summary>
    [CommandLineSwitch("PublishFormat", ParameterName = "Format", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_PublishFormat")]
    public string ReportPublishFormat {
      get { return m_reportPublishFormat; }
      set { this.m_reportPublishFormat = value; }
    }


    /// <summary>
    /// Flag to indicate that report generation is to be queued
    /// </summary>
    [CommandLineSwitch("QueueReport", Description = "CmdSwitchDesc_QueueReport")]
    public bool QueueReport {
      get { return m_queueReport; }
      set { this.m_queueReport = value; }
    }

    #endregion

    #region Public methods


    /// <summary>
    /// Runs the unknowns analysis using the command line options.
    /// </summary>
    /// <returns>
    /// Zero to indicate success, a non zero error code if there were
    /// problems with the arguments or the report generation.
    /// </returns>
    public int Run() {
      if (!m_nologo) {
        Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
        Console.WriteLine();
      }

      if (m_help) {
        Usage(Console.Out);
        return 0;
      }

      // The library path is not checked here; only the batch folder and batch file are required to
      // run.
      if (string.IsNullOrEmpty(this.m_batchPath) || string.IsNullOrEmpty(this.m_batchFileName)) {
        Usage(Console.Out);
        return -1;
      }    
      
      return this._Run();
    }

    /// <summary>
    /// Runs the analysis, then generates one report per batch file the analysis produced. Returns 0
    /// on success or the first non-zero report result, which stops any remaining reports.
    /// </summary>
    private int _Run() {
      string[] generatedBatchFiles = null;
      // The instrument type is fixed here and also passed as text to each report run, so both
      // always agree.
      InstrumentType instrType = InstrumentType.GcqQQQ;
      QuantUnknownsAnalysis.Context context = null;
      // The context is created inside the try so that handlers are detached and the context
      // disposed even if Analyze throws.
      try {
        context = new QuantUnknownsAnalysis.Context(instrType);
        context.UnknownAnalysisStart += this.AnalysisStart;
        context.UnknownAnalysisStep += this.AnalysisStep;
        context.SubtaskStart += this.SubtaskStart;
        context.SubtaskStep += this.SubtaskStep;

        context.BatchFolder = m_batchPath;
        context.BatchFile = m_batchFileName;
        context.Library = m_libraryPath;

        // Analysis errors are only printed and never change the exit code; reports still run for
        // whatever batch files were produced.
        string[] errors = context.Analyze();
        if (errors != null && 0 < errors.Length) {
          for (int ix = 0; ix < errors.Length; ix++) {
            Console.Error.WriteLine(errors[ix]);
          }
        }
        // Collected before disposal, because the context cannot be queried after the finally
        // block.
        generatedBatchFiles = context.GetGeneratedBatchFiles();
      }
      finally {
        // Handlers are removed before Dispose so no event reaches this instance from a disposed
        // context.
        if (context != null) {
          context.UnknownAnalysisStart -= this.AnalysisStart;
          context.UnknownAnalysisStep -= this.AnalysisStep;
          context.SubtaskStart -= this.SubtaskStart;
          context.SubtaskStep -= this.SubtaskStep;
          context.Dispose();
        }
      }

      // Reports are generated only when an output path is given
      // and the analysis produced batch files.
      if (!string.IsNullOrEmpty(m_reportOutputPath) && generatedBatchFiles != null) {
        int res = 0;
        for (int ix = 0; ix < generatedBatchFiles.Length; ix++) {
          Console.Out.WriteLine(Properties.Resources.GeneratingReport, generatedBatchFiles[ix]);

          // The stripped name becomes the report's subfolder, while the report generator still
          // gets the full file name with its extension.
          string generatedBatchFile = generatedBatchFiles[ix];

          // Strip the binary batch file extension
          string binExt = "." + FileUtilities.BinBatchFileExtension;
          // Each extension is checked separately, so "a.bin.xml" would lose both extensions if
          // they match in that order.
          if (generatedBatchFile.EndsWith(binExt, StringComparison.OrdinalIgnoreCase)) {
            generatedBatchFile = generatedBatchFile.Substring(0, generatedBatchFile.Length - binExt.Length);
          }
          // Strip the xml batch file extension
          string xmlExt = "." + FileUtilities.XmlBatchFileExtension;
          if (generatedBatchFile.EndsWith(xmlExt, StringComparison.OrdinalIgnoreCase)) {
            generatedBatchFile = generatedBatchFile.Substring(0, generatedBatchFile.Length - xmlExt.Length);
          }

          ReportGeneratorCommandLine rgcl = new ReportGeneratorCommandLine();
          rgcl.NoLogo = true;  //No point in showing two logos in a row.
          rgcl.BatchPath = m_batchPath;
          rgcl.BatchFileName = generatedBatchFiles[ix];
          rgcl.InstrumentType = instrType.ToString();
          rgcl.SettingsFile = m_reportSettingFile;
          // Each batch gets its own subfolder, e.g. "out" with "b1.bin" gives "out\b1".
          rgcl.OutputPath = Path.Combine(m_reportOutputPath, generatedBatchFile);
          rgcl.NoGraphics = m_reportNoGraphics;
          rgcl.Template = m_reportTemplate;
          // Without a template, ReportFileName stays unset and the report generator's default
          // applies.
          if (!string.IsNullOrEmpty(m_reportTemplate)) {
            // The workbook type follows the template's, as in the window: .xlt gives .xls, .xltm gives
            // .xlsm, anything else .xlsx, e.g. "C:\t\Summary.xltm" gives "Summary.xlsm".
            string templateType = Path.GetExtension(m_reportTemplate).ToLowerInvariant();
            rgcl.ReportFileName = Path.GetFileNameWithoutExtension(m_reportTemplate) + (".xlt" == templateType ? ".xls" : ".xltm" == templateType ? ".xlsm" : ".xlsx");
          }
          rgcl.Printer = m_reportPrinter;
          rgcl.PublishFormat = m_reportPublishFormat;
          rgcl.Queue = m_queueReport;
          // A new report command line is used for each batch, so no setting carries over from one
          // run to the next.
          res = rgcl.Run();

          if (res != 0) {
            return res;
          }
        }
      }
      return 0;
    }


    private void AnalysisStart(object sender, AnalysisEventArgs e) {
    }


    /// <summary>
    /// Each analysis step is always echoed, while subtask steps are echoed only with Verbose.
    /// </summary>
    private void AnalysisStep(object sender, AnalysisEventArgs e) {
      Console.WriteLine(e.AnalysisTarget);
    }


    private void SubtaskStart(object sender, AnalysisEventArgs e) {
    }


    private void SubtaskStep(object sender, AnalysisEventArgs e) {
      if (m_verbose) {
        Console.WriteLine(e.AnalysisTarget);
      }
    }

    /// <summary>
    /// Writes the application usage message to the specified text writer.
    /// </summary>
    /// <param name="writer">The text writer to output the message to.</param>
    public static void Usage(TextWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }
      string name = typeof(Program).Assembly.GetName().Name;
      writer.WriteLine(Properties.Resources.Use, name);
      writer.WriteLine();
      writer.WriteLine(Properties.Resources.Switches);
      writer.WriteLine();
      
      CommandLineParser parser = new CommandLineParser();
      // Switch descriptions are resource keys resolved through this resource manager and wrapped
      // at 80 columns.
      parser.DisplayOptionDescriptions(typeof(CommandLine), Properties.Resources.ResourceManager, writer, 80);

      writer.WriteLine();
      writer.WriteLine(Properties.Resources.Examples, name);
    }
    #endregion
  }
}
