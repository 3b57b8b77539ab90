/*
 * Declares the command-line switches of the library editor and uses them to start its main window.
 * Each public property is bound to a switch by its attribute and stores into a private field, and
 * Initialize and RunScripts read only those fields, so the values must be set before Initialize
 * runs. Initialize applies the culture, shows a splash screen, configures ScriptHelper, attaches a
 * command log, opens the given library and queues the scripts. RunScripts then runs the scripts on
 * the UI thread after the form is up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit
{
  public sealed class CommandLine
  {
    private const string CatEnter = "[ENTER] CommandLine";
    private const string CatLeave = "[LEAVE] CommandLine";
    private const string CatError = "[ERROR] CommandLine";

    private string m_commandLog;
    private string m_library;
    private string m_culture;

    private string[] m_scriptFiles;
    private string[] m_scriptReferenceAssemblies;
    private string[] m_scriptImports;

    /// <summary>
    /// A null array means the switch was not given, and Initialize then leaves the ScriptHelper
    /// setting untouched.
    /// </summary>
    [CommandLineSwitch("script", ParameterType = CommandLineParameterType.TextArrayRequired)]
    public string[] ScriptFiles
    {
      get
      {
        return m_scriptFiles;
      }
      set
      {
        m_scriptFiles = value;
      }
    }
    [CommandLineSwitch("scriptReferences", ParameterType = CommandLineParameterType.TextArrayRequired)]
    public string[] References
    {
      get
      {
        return m_scriptReferenceAssemblies;
      }
      set
      {
        m_scriptReferenceAssemblies = value;
      }
    }
    [CommandLineSwitch("scriptImports", ParameterType = CommandLineParameterType.TextArrayRequired)]
    public string[] Imports
    {
      get
      {
        return m_scriptImports;
      }
      set
      {
        m_scriptImports = value;
      }
    }

    [CommandLineSwitch("commandlog", ParameterType = CommandLineParameterType.TextRequired)]
    public string CommandLog
    {
      get
      {
        return m_commandLog;
      }
      set
      {
        m_commandLog = value;
      }
    }
    [CommandLineSwitch("Culture", ParameterType=CommandLineParameterType.TextRequired, Hidden=true)]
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
    /// <summary>
    /// The switch name is empty, and its value is the library path that Initialize opens once the
    /// form is shown.
    /// </summary>
    [CommandLineSwitch("", ParameterType=CommandLineParameterType.TextRequired)]
    public string Library
    {
      get
      {
        return m_library;
      }
      set
      {
        m_library = value;
      }
    }

    internal MainForm Initialize()
    {
      // The culture is applied before the splash screen and form are created, so they pick it up.
      // An invalid or unsupported culture name is rethrown as CommandLineException.
      if (!String.IsNullOrEmpty(m_culture))
      {
        try
        {
          CultureInfo ci = new CultureInfo(m_culture);
          Thread.CurrentThread.CurrentCulture = ci;
          Thread.CurrentThread.CurrentUICulture = ci;
        }
        catch (System.ArgumentException ex)
        {
          throw new CommandLineException(ex.Message, ex);
        }
        catch (System.NotSupportedException ex)
        {
          throw new CommandLineException(ex.Message, ex);
        }
      }

      // The finally block disposes the splash screen even if building the form throws.
      SplashScreen splash = new SplashScreen();
      try
      {
        splash.Show(typeof(Controls.SplashScreenDialog), 2000, SplashAnimation.Blend);

        MainForm form = new MainForm();
        if (!String.IsNullOrEmpty(m_scriptLanguage))
        {
          ScriptHelper.Language = m_scriptLanguage;
        }
        if (m_scriptReferenceAssemblies != null)
        {
          ScriptHelper.ReferenceAssemblies = m_scriptReferenceAssemblies;
        }
        if (m_scriptImports != null)
        {
          ScriptHelper.Imports = m_scriptImports;
        }
        ApplicationSettings appSetting = ApplicationSettings.Instance;
        // A log path given on the command line wins over the stored setting. With no switch,
        // appSetting.CommandLog is used, and if both are empty no log listener is registered.
        string commandLog = m_commandLog;
        if (String.IsNullOrEmpty(commandLog))
        {
          commandLog = appSetting.CommandLog;
        }
        if (!String.IsNullOrEmpty(commandLog))
        {
          string commandLogLang = appSetting.CommandLogLanguage;
          commandLog = Utilities.GetFullPathName(commandLog);
          try
          {
            // IO and access errors are only traced, so the editor starts without a command log.
            // Any other exception is traced and rethrown, which aborts startup.
            TextWriterLogListener l = new TextWriterLogListener(new StreamWriter(commandLog), new CodeDomLogFormatter(commandLogLang));
            ICommandHistory history = form.UIContext.AppContext;
            history.RegisterLogListener(l);
          }
          catch (System.IO.IOException ex)
          {
            Trace.WriteLineIf(Utilities.TraceError, ex, CatError);
          }
          catch (System.UnauthorizedAccessException ex)
          {
            Trace.WriteLineIf(Utilities.TraceError, ex, CatError);
          }
          catch (Exception ex)
          {
            Trace.WriteLineIf(Utilities.TraceError, ex, CatError);
            throw;
          }
        }
        // The form stays disabled while it is created and painted behind the splash screen. It is
        // re-enabled only after activation, so no input reaches it mid-startup.
        form.Enabled = false;
        form.CreateControl();
        if (splash != null)
        {
          form.Show();
          form.Update();
          splash.Close();
        }
        form.Activate();
        form.Enabled = true;
        if (!String.IsNullOrEmpty(m_library))
        {
          // The library given on the command line is opened as File.Open would open it: a folder
          // read-only as Cdslib, otherwise by its extension.
          bool isFolder = Directory.Exists(m_library);
          // An existing directory opens as Cdslib. A file path opens as Binary when
          // IsBinaryFileName accepts its name, and otherwise as Xml.
          MSLibraryFormat format = isFolder ? MSLibraryFormat.Cdslib
            : (Utilities.IsBinaryFileName(m_library) ? MSLibraryFormat.Binary : MSLibraryFormat.Xml);
          Utilities.ExecuteCommand(form, new Commands.OpenLibrary(form.UIContext.AppContext, Path.GetFullPath(m_library), format, isFolder));
        }
        if (m_scriptFiles != null)
        {
          // BeginInvoke posts RunScripts to the form's message queue, so the scripts start only
          // after Initialize returns and the message loop processes the post. The form is passed
          // as sender.
          EventHandler eh = new EventHandler(RunScripts);
          form.BeginInvoke(eh, new object[] {form, null});
        }
        return form;
      }
      finally
      {
        if (splash != null)
        {
          splash.Dispose();
        }
      }
    }

    /// <summary>
    /// Runs the scripts one by one in the order given. An IO or access error on one file is traced
    /// and shown to the user, and the loop moves on to the next file. Any other exception
    /// propagates and stops the remaining scripts.
    /// </summary>
    private void RunScripts(object sender, EventArgs e)
    {
      MainForm form = (MainForm) sender;
      for (int i = 0; i < m_scriptFiles.Length; i++)
      {
        try
        {
          using (StreamReader sr = new StreamReader(m_scriptFiles[i]))
          {
            ScriptHelper.RunScript(form.UIContext.AppContext, form, form.UIState, sr);
          }
        }
        catch (System.IO.IOException ex)
        {
          Trace.WriteLineIf(Utilities.TraceError, ex, CatError);
          Utilities.ShowExceptionMessage(form, ex);
        }
        catch (System.UnauthorizedAccessException ex)
        {
          Trace.WriteLineIf(Utilities.TraceError, ex, CatError);
          Utilities.ShowExceptionMessage(form, ex);
        }
        catch (Exception ex)
        {
          Trace.WriteLineIf(Utilities.TraceError, ex, CatError);
          throw;
        }
      }
    }

    /// <summary>
    /// Initialize copies this default into ScriptHelper.Language, and no switch in this class sets
    /// it.
    /// </summary>
    private string m_scriptLanguage = "CSharp";
  }
}
