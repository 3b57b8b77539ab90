/*
 * Starts the external qualitative analysis application and can pass it a generated input file that
 * opens data files from the current worktable. Launch wraps _Launch with tracing. _Launch finds
 * the executable with GetQualAppPath, writes a temporary file through a CodeDom provider for
 * ScriptLanguage, and then starts the process with that file as its quoted argument. In
 * method-editing mode the file opens the method's data file; otherwise it opens one file per
 * current or selected sample. UIState must be set before Launch.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;
using Microsoft.Win32;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// Launch Qualitative application in "Iron Python Script".
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method is placed here rather than Scripts.xml just because the length of
    /// iron python script makes the script file too difficult to read.
    /// </para>
    /// <para>
    /// Must be assigned to Toolbar tool handler as "Iron Python Script", and
    /// does not require any event handler.
    /// </para><para>
    /// Assign this PropertyObject to the Tool in Toolbars.xml as following.
    /// <code>&lt;PropertyObject Name="Qual.LaunchQual" Type="System.String" Value="Iron Python Script"/&gt;</code>
    /// </para>
    /// </remarks>
    public class QualLauncher
    {
        /// <summary>
        /// Passed to CodeDomProvider.CreateProvider, so it must name a language the framework
        /// recognises, such as the default CSharp. It decides the syntax of the generated input
        /// file.
        /// </summary>
        private string m_language = "CSharp";
        public string ScriptLanguage
        {
            get { return m_language; }
            set { m_language = value; }
        }

        /// <summary>
        /// The generators cast this to the concrete UIState to reach the data navigator.
        /// </summary>
        private IUIState m_state;
        public IUIState UIState
        {
            get { return m_state; }
            set { m_state = value; }
        }

        /// <summary>
        /// Launches Qualitative Application if it is installed.
        /// </summary>
        public void Launch()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Launch", CatEnter);
            try
            {
                _Launch();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Rethrows after logging, so the caller still receives the original exception and
                // its stack trace.
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Launch", CatFinish);
            }
        }

        /// <summary>
        /// These are static, so the temporary files and any executable path the user picked are
        /// shared by every instance for the life of the process.
        /// </summary>
        private static TempFileCollection s_tempFiles;
        private static string s_userQualPath;

        /// <summary>
        /// Callers must hold full trust under code access security, because this method writes a
        /// file and starts a process.
        /// </summary>
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        private void _Launch()
        {
            // Find AgtQual.exe.
            string exe = GetQualAppPath(m_state);
            // Null means no executable was found and the user declined or cancelled the prompt, so
            // nothing is generated or launched.
            if (exe == null)
                return;

            CodeDomProvider provider = null;
            try
            {
                string path = Path.GetTempFileName();
                if (s_tempFiles == null)
                    s_tempFiles = new TempFileCollection();
                // Registered with keepFile false, so a later Delete on the collection removes it.
                // It is not deleted here, because the started process still has to read it.
                s_tempFiles.AddFile(path, false);

                // Generate input file.
                CodeGeneratorOptions options = new CodeGeneratorOptions();
                provider = CodeDomProvider.CreateProvider(m_language);
                // The writer is closed before the length is read below, so buffered text is
                // flushed first and the empty-file check sees the real size.
                using (StreamWriter writer = new StreamWriter(path))
                {
                    if (m_state.EditingMethod)
                        GenerateCodeMethod(provider, options, writer);
                    else
                        GenerateCodeBatch(provider, options, writer);
                }

                // Launch Qual.
                ProcessStartInfo info;
                info = new ProcessStartInfo();
                info.FileName = exe;

                FileInfo fileInfo = new FileInfo(path);
                // The file is empty when no sample row matched, for example when there are no
                // current or selected rows, or when the method has no data file name. In that case
                // the application starts with no arguments.
                if (0 < fileInfo.Length)
                {
                    // Do not pass input file if it is empty.
                    info.Arguments = string.Format(
                        global::System.Globalization.CultureInfo.InvariantCulture,
                        "\"{0}\"",
                        Path.GetFullPath(path));
                }
                Process.Start(info);
            }
            finally
            {
                if (provider != null)
                    provider.Dispose();
            }
        }

        private void GenerateCodeBatch(CodeDomProvider provider, CodeGeneratorOptions options, TextWriter writer)
        {
            UIState state = (UIState)m_state;

            DataNavigator dataNavigator = state.DataNavigator;
            QuantitationDataSet _dataSet = dataNavigator.PresentationState.Context.BatchDataSet;

            // Build list of selected SampleID.
            List<short> sampleIds = new List<short>();

            // Include Worktable current row.
            if (0 <= m_state.CurrentSampleId)
                sampleIds.Add(m_state.CurrentSampleId);

            // Include Worktable selected rows.
            foreach (IGridRow row in m_state.WorktablePane.GetSelectedRows())
            {
                short id = (short)row["SampleID"];
                // BinarySearch needs a sorted list, so the list is re-sorted after each insert,
                // and this also drops duplicates. Example: current row 5 and selected rows 3, 5, 7
                // give [5], then [3,5], then 5 is skipped, then [3,5,7].
                if (sampleIds.BinarySearch(id) < 0)
                {
                    sampleIds.Add(id);
                    sampleIds.Sort();
                }
            }

            // Generate code.
            for (int i = 0; i < sampleIds.Count; ++i)
            {
                // Sample IDs with no row in the current batch are skipped. Files are emitted in
                // ascending SampleID order, each combined with BatchDirectory.
                QuantitationDataSet.BatchRow row = _dataSet.Batch.FindByBatchIDSampleID(m_state.CurrentBatchId, sampleIds[i]);
                if (null != row)
                {
                    CodeStatement statement = CreateOpenAnalysisStatement(Path.Combine(m_state.BatchDirectory, row.DataFileName));
                    provider.GenerateCodeFromStatement(statement, writer, options);
                }
            }
        }

        private void GenerateCodeMethod(CodeDomProvider provider, CodeGeneratorOptions options, TextWriter writer)
        {
            UIState state = (UIState)m_state;

            DataNavigator dataNavigator = state.DataNavigator;
            QuantitationDataSet _dataSet = dataNavigator.PresentationState.Context.MethodDataSet;

            // The method data set keeps its row under batch and sample key -1, -1. If that row or
            // its file name is missing, nothing is written, and the empty file leads to a launch
            // with no arguments.
            QuantitationDataSet.BatchRow row = _dataSet.Batch.FindByBatchIDSampleID(-1, -1);
            if (null == row)
                return;
            if (row.IsDataFileNameNull())
                return;

            CodeStatement statement = CreateOpenAnalysisStatement(Path.Combine(m_state.BatchDirectory, row.DataFileName));
            provider.GenerateCodeFromStatement(statement, writer, options);
        }

        /// <summary>
        /// Candidates are tried in this order: the path the user picked earlier, the configured
        /// path resolved against the current directory, the same path resolved against this
        /// assembly's folder, the registry Home value, and finally a prompt. Each step runs only if
        /// the previous candidate does not exist.
        /// </summary>
        private static string GetQualAppPath(IUIState state)
        {
            string path = null;
            
            // Try s_userQualPath.
            if (s_userQualPath != null)
            {
                path = s_userQualPath;
                if (File.Exists(path))
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Use specified path: " + path, CatVerbose);
                    return path;
                }
            }
            
            // Try system wide setting.
            path = UIConfiguration.QualAppPath;
            Trace.WriteLineIf(ts.TraceVerbose, "QualPath in configuration: " + path, CatVerbose);
            Trace.WriteLineIf(ts.TraceVerbose, "Full Path: " + Path.GetFullPath(path), CatVerbose);
            path = Path.GetFullPath(path);
            if (!File.Exists(path))
            {
                // Try relative to this assembly.
                path = Path.GetDirectoryName(typeof(QualLauncher).Assembly.Location);
                path = Path.Combine(path, UIConfiguration.QualAppPath);
                path = Path.GetFullPath(path);
                Trace.WriteLineIf(ts.TraceVerbose, "Relative Path: " + path, CatVerbose);
            }
            if (!File.Exists(path))
            {
                //try registry call
                string home = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Agilent\\MassHunter\\Workstation\\Qual", "Home", null) as string;
                if (!String.IsNullOrEmpty(home))
                {
                    // This candidate is still checked for existence below before it is used.
                    home += @"\bin\AgtQual.exe";
                    path = home;
                }
            }
            if (!File.Exists(path))
            {
                // ask user.
                Trace.WriteLineIf(ts.TraceVerbose, "Not found. ask user.", CatVerbose);
                // Returns null if the user answers anything but Yes, or cancels the file dialog.
                if (DialogResult.Yes != (DialogResult)state.ShowMessage(
                    string.Format(
                        global::System.Globalization.CultureInfo.CurrentUICulture,
                        Resources.Prompt_QualNotFound_Specify,
                        UIConfiguration.QualAppPath),
                        null,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                {
                    return null;
                }
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.FileName = "AgtQual.exe";
                    dialog.CheckFileExists = true;
                    if (DialogResult.OK != dialog.ShowDialog(state.MainFrame))
                        return null;
                    path = dialog.FileName;
                    // Cached so later launches skip the search. If that file is later removed, the
                    // full search runs again.
                    s_userQualPath = path;
                    Trace.WriteLineIf(ts.TraceVerbose, "User Specified Location: " + path, CatVerbose);
                }
            }
            return path;
        }

        /// <summary>
        /// Builds the CodeDom form of CmdOpenAnalysisFile(new string[] { sample },
        /// AnalysisMethodLoadOptions.UseCurrentlyLoaded, false, false), which the provider renders
        /// in its own language.
        /// </summary>
        private static CodeStatement CreateOpenAnalysisStatement(string sample)
        {
            CodeMethodReferenceExpression method = new CodeMethodReferenceExpression();
            method.MethodName = "CmdOpenAnalysisFile";
            CodeArrayCreateExpression fileList = new CodeArrayCreateExpression(typeof(string));
            fileList.Initializers.Add(new CodePrimitiveExpression(sample));
            CodeMethodInvokeExpression expression = new CodeMethodInvokeExpression(
                method,
                fileList,
                new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("AnalysisMethodLoadOptions"), "UseCurrentlyLoaded"),
                new CodePrimitiveExpression(false),
                new CodePrimitiveExpression(false));
            return new CodeExpressionStatement(expression);
        }

        #region Diagnostics

        /// <summary>
        /// Category labels passed to Trace.WriteLineIf, so each entry shows its severity and
        /// source.
        /// </summary>
        private const string CatError = "[ERROR] QualLauncher";
        private const string CatVerbose = "[VERBOSE] QualLauncher";
        private const string CatEnter = "[ENTER] QualLauncher";
        private const string CatFinish = "[FINISH] QualLauncher";

        #endregion
    }
}
