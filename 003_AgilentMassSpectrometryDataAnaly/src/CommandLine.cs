namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CheckBatchFilesConsole {
  using System;
  using System.Collections.Generic;
  using System.IO;

  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CheckBatchFilesConsole.Properties;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;


  /// <summary>
  /// Parses the command arguments for CheckBatchFilesConsole, and checks each batch file they name
  /// as the application checks it when it opens the batch.
  /// </summary>
  public sealed class CommandLine : IDisposable {

    #region Private

    private bool m_nologo;
    private bool m_help;
    private string[] m_batchFiles;
    private string m_batchPath;
    private AppCommandContext m_context;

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
    /// Batch files to check.
    /// </summary>
    [CommandLineSwitch("", ParameterName = "BatchFile", ParameterType = CommandLineParameterType.Multiple)]
    public string[] BatchFiles {
      get { return m_batchFiles; }
      set { this.m_batchFiles = value; }
    }


    /// <summary>
    /// Folder whose batch files are all checked.
    /// </summary>
    [CommandLineSwitch("BatchPath", ParameterName = "BatchFolder", ParameterType = CommandLineParameterType.Required, Description = "CmdSwitchDesc_BatchPath")]
    [CommandLineSwitchAlias("BP")]
    public string BatchPath {
      get { return m_batchPath; }
      set { this.m_batchPath = value; }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Checks the batch files. Returns 0 when every file passed, 1 when any failed, and -1 when
    /// no batch file was named.
    /// </summary>
    public int Run() {
      if (!m_nologo) {
        Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
        Console.WriteLine();
      }

      if (m_help) {
        Usage(Console.Out);
        return 0;
      }

      List<string> files = new List<string>();
      if (m_batchFiles != null) {
        files.AddRange(m_batchFiles);
      }
      if (!string.IsNullOrEmpty(m_batchPath)) {
        files.AddRange(Directory.GetFiles(m_batchPath, "*." + FileUtilities.BinBatchFileExtension));
        files.AddRange(Directory.GetFiles(m_batchPath, "*." + FileUtilities.XmlBatchFileExtension));
      }
      if (files.Count == 0) {
        Usage(Console.Out);
        return -1;
      }

      m_context = new AppCommandContext();
      int failed = 0;
      foreach (string file in files) {
        string error = Check(Path.GetFullPath(file));
        if (error == null) {
          Console.Out.WriteLine(Resources.FilePassed, file);
        }
        else {
          Console.Out.WriteLine(Resources.FileFailed, file, error);
          failed++;
        }
      }
      Console.Out.WriteLine();
      Console.Out.WriteLine(Resources.Summary, files.Count, failed);
      return failed == 0 ? 0 : 1;
    }


    /// <summary>
    /// Returns null when the batch file passes, else why it failed.
    /// </summary>
    private string Check(string file) {
      if (!File.Exists(file)) {
        return string.Format(Resources.ErrMsg_FileNotFound, file);
      }
      try {
        // Opening a binary batch checks its header, format, schema version and stored hash; an
        // XML batch's stored hash is checked here first.
        if (!file.EndsWith(BatchFile.BINARY_FILE_EXT)) {
          using (FileStream stream = File.OpenRead(file)) {
            if (!BatchWriter.CheckHashCode(stream)) {
              return Resources.ErrMsg_HashCodeMismatch;
            }
          }
        }
        BatchDataSet batch = m_context.BatchDataSet;
        short batchId = batch.OpenBatchTable(Path.GetDirectoryName(file), file, true);
        batch.CloseBatchTable(batchId);
        return null;
      }
      catch (ApplicationCommandException ex) {
        return ex.Message;
      }
      catch (IOException ex) {
        return ex.Message;
      }
      catch (UnauthorizedAccessException ex) {
        return ex.Message;
      }
    }


    public void Dispose() {
      if (m_context != null) {
        m_context.Dispose();
        m_context = null;
      }
    }


    public static void Usage(TextWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }
      string name = typeof(Program).Assembly.GetName().Name;
      writer.WriteLine(Resources.Use, name);
      writer.WriteLine();
      writer.WriteLine(Resources.Switches);
      writer.WriteLine();

      CommandLineParser parser = new CommandLineParser();
      parser.DisplayOptionDescriptions(typeof(CommandLine), Resources.ResourceManager, writer, 80);
    }
    #endregion
  }
}
