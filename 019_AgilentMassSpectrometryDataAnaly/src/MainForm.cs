/*
 * Builds a three-column form in the constructor, placing each label, field and browse button on a
 * row through AddRow. OnAnalyze validates the fields, copies them into a new Context, hooks its
 * four progress events to ShowProgress, disables the form and starts the analysis asynchronously.
 * The completion callback marshals EndAnalyze onto the UI thread, where the result or error is
 * shown, the context is disposed and the form is enabled again. m_context is the shared state
 * between these steps: it is non-null only while an analysis runs, and OnFormClosing uses it to
 * block closing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis
{
    /// <summary>
    /// The unknowns analysis window: the batch (folder and file), the library and, when reports are
    /// generated, the report template, destination folder and printer; Analyze runs the analysis
    /// (<see cref="Context.BeginAnalyze"/>) with its overall and subtask progress shown.
    /// </summary>
    public sealed class MainForm : Form
    {
        /// <summary>
        /// Passed to each new Context created by OnAnalyze.
        /// </summary>
        private readonly InstrumentType m_instrumentType;
        private readonly TableLayoutPanel m_table = new TableLayoutPanel();
        private readonly TextBox m_batchPath = new TextBox();
        private readonly TextBox m_batchFile = new TextBox();
        private readonly TextBox m_library = new TextBox();
        private readonly CheckBox m_generateReports = new CheckBox();
        private readonly TextBox m_reportTemplate = new TextBox();
        private readonly TextBox m_reportDestination = new TextBox();
        private readonly ComboBox m_reportPrinter = new ComboBox();
        private readonly Label m_overallText = new Label();
        private readonly ProgressBar m_overallProgress = new ProgressBar();
        private readonly Label m_subtaskText = new Label();
        private readonly ProgressBar m_subtaskProgress = new ProgressBar();
        private readonly Button m_analyze = new Button();
        /// <summary>
        /// Non-null only from the start of an analysis until EndAnalyze runs.
        /// </summary>
        private Context m_context;

        public MainForm(InstrumentType instrumentType)
        {
            m_instrumentType = instrumentType;
            Text = Resources.ApplicationName;
            Icon = Resources.UnknownAnalysis;
            ClientSize = new Size(560, 330);
            m_table.Dock = DockStyle.Fill;
            // The three columns are a label, a field that takes the remaining width, and an
            // optional browse button.
            m_table.ColumnCount = 3;
            m_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            m_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            AddRow("Batch folder:", m_batchPath, BrowseButton(delegate { BrowseFolder(m_batchPath); }));
            // The last argument marks this as the batch file, so only its name is kept and the
            // dialog opens in the batch's QuantResults folder.
            AddRow("Batch file:", m_batchFile, BrowseButton(delegate { BrowseFile(m_batchFile, "Batch files|*." + FileUtilities.BinBatchFileExtension + ";*." + FileUtilities.XmlBatchFileExtension, true); }));
            AddRow("Library:", m_library, BrowseButton(delegate { BrowseFile(m_library, "Libraries|*." + FileUtilities.MSLibraryExtensionXml + ";*." + FileUtilities.MSLibraryExtensionBin, false); }));
            m_generateReports.Text = "Generate reports";
            m_generateReports.AutoSize = true;
            AddRow(Resources.AdvancedDialogTitle, m_generateReports, null);
            AddRow("Report template:", m_reportTemplate, BrowseButton(delegate { BrowseFile(m_reportTemplate, Resources.Label_TemplateFiles + "|*.xlt;*.xltx;*.xltm", false); }));
            AddRow("Report destination:", m_reportDestination, BrowseButton(delegate { BrowseFolder(m_reportDestination); }));
            m_reportPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            // The "none" entry sits at index 0; OnAnalyze turns that choice into a null printer.
            m_reportPrinter.Items.Add(Resources.Label_None);
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                m_reportPrinter.Items.Add(printer);
            }
            m_reportPrinter.SelectedIndex = 0;
            AddRow("Printer:", m_reportPrinter, null);
            // The progress labels and bars span no label column; the first pair shows overall
            // progress and the second shows subtask progress.
            AddRow(null, m_overallText, null);
            AddRow(null, m_overallProgress, null);
            AddRow(null, m_subtaskText, null);
            AddRow(null, m_subtaskProgress, null);
            m_analyze.Text = "Analyze";
            m_analyze.Click += OnAnalyze;
            AddRow(null, null, m_analyze);
            Controls.Add(m_table);
            // Enter anywhere in the form runs Analyze.
            AcceptButton = m_analyze;
        }

        /// <summary>
        /// The setters only fill in the fields before the form is shown; there are no getters.
        /// </summary>
        public string BatchPath
        {
            set { m_batchPath.Text = value; }
        }

        public string BatchFile
        {
            set { m_batchFile.Text = value; }
        }

        private void AddRow(string label, Control control, Control button)
        {
            // The post-increment returns the old count as the new row's index: the first call uses
            // row 0 and leaves RowCount at 1.
            int row = m_table.RowCount++;
            m_table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (null != label)
            {
                m_table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            }
            if (null != control)
            {
                // Anchoring to both sides stretches the field across the percent-sized middle
                // column.
                control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                m_table.Controls.Add(control, 1, row);
            }
            if (null != button)
            {
                m_table.Controls.Add(button, 2, row);
            }
        }

        private static Button BrowseButton(EventHandler click)
        {
            Button button = new Button { Text = "...", Width = 30 };
            button.Click += click;
            return button;
        }

        private void BrowseFolder(TextBox box)
        {
            // The dialog starts at the folder already typed in the box.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = box.Text })
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    box.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Picks a file; a batch file is picked in the batch folder's QuantResults folder and only its
        /// name is kept.
        /// </summary>
        private void BrowseFile(TextBox box, string filter, bool batchFile)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter + "|" + Resources.Label_AllFiles + "|*.*" })
            {
                // The initial folder is set only when the batch folder exists; otherwise the
                // dialog uses its own default.
                if (batchFile && Directory.Exists(m_batchPath.Text))
                {
                    dialog.InitialDirectory = Path.Combine(m_batchPath.Text, BatchDataSet.QuantResultsDir);
                }
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    box.Text = batchFile ? Path.GetFileName(dialog.FileName) : dialog.FileName;
                }
            }
        }

        private void OnAnalyze(object sender, EventArgs e)
        {
            string message = null;
            // The checks run in this order and only the first missing field is reported. Template
            // and destination are required only when reports are generated.
            if (0 == m_batchPath.Text.Length || 0 == m_batchFile.Text.Length)
            {
                message = Resources.Msg_EnterBatch;
            }
            else if (0 == m_library.Text.Length)
            {
                message = Resources.Msg_EnterLibrary;
            }
            else if (m_generateReports.Checked && 0 == m_reportTemplate.Text.Length)
            {
                message = Resources.Msg_EnterReportTemplate;
            }
            else if (m_generateReports.Checked && 0 == m_reportDestination.Text.Length)
            {
                message = Resources.Msg_EnterReportDestination;
            }
            if (null != message)
            {
                MessageBox.Show(this, message, Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A new context is created for each run and disposed in EndAnalyze.
            m_context = new Context(m_instrumentType);
            m_context.BatchFolder = m_batchPath.Text;
            m_context.BatchFile = m_batchFile.Text;
            m_context.Library = m_library.Text;
            m_context.GenerateReports = m_generateReports.Checked;
            m_context.ReportTemplate = m_reportTemplate.Text;
            m_context.ReportDestination = m_reportDestination.Text;
            // Index 0 is the "none" entry, which becomes a null printer.
            m_context.ReportPrinter = 0 == m_reportPrinter.SelectedIndex ? null : (string)m_reportPrinter.SelectedItem;
            // The four handlers are called from the analysis thread; ShowProgress marshals each
            // update to the UI thread.
            m_context.UnknownAnalysisStart += delegate(object s, AnalysisEventArgs a) { ShowProgress(m_overallProgress, m_overallText, a); };
            m_context.UnknownAnalysisStep += delegate(object s, AnalysisEventArgs a) { ShowProgress(m_overallProgress, m_overallText, a); };
            m_context.SubtaskStart += delegate(object s, AnalysisEventArgs a) { ShowProgress(m_subtaskProgress, m_subtaskText, a); };
            m_context.SubtaskStep += delegate(object s, AnalysisEventArgs a) { ShowProgress(m_subtaskProgress, m_subtaskText, a); };
            // Disabling the table stops edits and a second Analyze during the run; EndAnalyze
            // enables it again.
            m_table.Enabled = false;
            // The completion callback runs off the UI thread, so EndAnalyze is posted to the
            // window with BeginInvoke.
            m_context.BeginAnalyze(delegate(IAsyncResult result) { BeginInvoke((MethodInvoker)delegate { EndAnalyze(result); }); }, null);
        }

        /// <summary>
        /// Shows a progress event (raised on the analysis thread); a step count below zero keeps the
        /// bar's maximum.
        /// </summary>
        private void ShowProgress(ProgressBar bar, Label text, AnalysisEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // A step count of 0 gives a maximum of 1, so the bar always has a valid range.
                if (e.StepCount >= 0)
                {
                    bar.Maximum = Math.Max(1, e.StepCount);
                }
                // The value is clamped into the bar's range: step 7 with a maximum of 5 shows 5,
                // and a negative step shows 0.
                bar.Value = Math.Max(0, Math.Min(bar.Maximum, e.CurrentStep));
                // A null target keeps the previous text.
                if (null != e.AnalysisTarget)
                {
                    text.Text = e.AnalysisTarget;
                }
            });
        }

        private void EndAnalyze(IAsyncResult result)
        {
            try
            {
                // Any exception from ending the analysis or listing the generated batch files is
                // shown by the catch below instead of the done message.
                m_context.EndAnalyze(result);
                MessageBox.Show(this, Resources.Msg_UnknownsAnalysisDone + Environment.NewLine + String.Join(Environment.NewLine, m_context.GetGeneratedBatchFiles()),
                    Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Utilities.ShowExceptionMessage(this, ex);
            }
            finally
            {
                // Runs on success and on failure, so the form is always enabled again and can
                // close once m_context is null.
                m_context.Dispose();
                m_context = null;
                m_table.Enabled = true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The analysis reports to this window until it ends.
            e.Cancel = null != m_context;
            // Closing is cancelled while an analysis is running.
            base.OnFormClosing(e);
        }
    }
}
