/*
 * Drives the main window's Report menu through its tool IDs against a batch written to a scratch
 * folder. One test analyzes the batch without saving it and reads the warning that Generate shows.
 * The other saves the analyzed batch and starts the separate queue process with its data home in
 * the scratch folder. A timer then fills in the report dialog, and the test waits for the queue
 * process to write the report files. The queue folder is set on QueuedTaskConfiguration before
 * each test and cleared again after the base class has disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions;
using Agilent.MassSpectrometry.DataAnalysis.Tests.Report;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>The main window's Report menu (017's ReportToolHandler as Toolbars.xml names it).</summary>
    [Collection("MSDataAccess")]
    public sealed class ReportMenuTests : MainFormTest
    {
        public ReportMenuTests()
        {
            // The queue folder goes under the scratch folder, so queued report tasks are written
            // there.
            QueuedTaskConfiguration.QueueFolder = m_temp.Combine("QuantTaskQueue");
            m_form.Show();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Cleared after base disposal because the setting is set through the type rather than
            // this instance, so it would otherwise stay pointed at this test's scratch folder.
            QueuedTaskConfiguration.QueueFolder = null;
        }

        private void Click(string id)
        {
            ClickTool(id);
        }

        /// <summary>
        /// Looks up a top-level window by its title; a null class name matches any class, and
        /// IntPtr.Zero comes back when no window has that title.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        [Fact]
        public void GenerateOnAChangedBatch_TellsTheUserToSaveItFirst()
        {
            m_form.UIState.OpenBatch(ReportBatch.Write(m_temp), ReportBatch.File);
            // Analyzing changes the opened batch without saving it, which is the state in which
            // Generate refuses.
            Click("Analyze.AnalyzeBatch");
            string shown = null;
            // The handler records the text of the form that Generate shows and closes it, so the
            // click can return.
            Answering(() => Click("Report.Generate"), form => { shown = MessageText(form); form.Close(); });
            Assert.EndsWith("Please save the batch before generating a report.", shown);
        }

        [Fact]
        public void GenerateOnTheSavedAnalyzedBatch_QueuesTheReportThatTheQueueProcessMakes_AndShowsItsViewer()
        {
            string batchDir = ReportBatch.Write(m_temp);
            m_form.UIState.OpenBatch(batchDir, ReportBatch.File);
            Click("Analyze.AnalyzeBatch");
            // Saving after analysis leaves the batch unchanged, the case in which Generate goes on
            // to the report dialog.
            Click("File.SaveBatch");
            string template = m_temp.Combine("Summary.xltx");
            // Only the template's path is entered in the dialog; its content is placeholder text.
            File.WriteAllText(template, "template");
            // Runs the queue process's own executable, found from its assembly's location.
            // UseShellExecute must be false for the environment variables below to reach the
            // child, and XDG_DATA_HOME points its data home at the scratch folder.
            ProcessStartInfo info = new ProcessStartInfo(new Uri(typeof(Quantitative.FileMessagingPrc.MainForm).Assembly.CodeBase).LocalPath, "-local");
            info.UseShellExecute = false;
            info.EnvironmentVariables["XDG_DATA_HOME"] = m_temp.FullName;
            using (Process queue = Process.Start(info))
            using (Timer timer = new Timer { Interval = 300 })
            {
                try
                {
                    // The simple report dialog: the template entered, the queue viewer ticked, OK.
                    timer.Tick += delegate
                    {
                        // A Windows Forms timer ticks on the UI thread, so this runs while
                        // Generate's dialog is up; on each tick before the dialog is open, it does
                        // nothing.
                        SimpleReportDialog dialog = Application.OpenForms.OfType<SimpleReportDialog>().FirstOrDefault();
                        if (null == dialog)
                            return;
                        dialog.Controls["m_textBoxTemplate"].Text = template;
                        ((CheckBox)dialog.Controls["m_checkBoxStartQueueViewer"]).Checked = true;
                        ((Button)dialog.Controls["m_buttonOk"]).PerformClick();
                    };
                    // The queue process's window is up first, or OpenViewer would start another process.
                    for (int i = 0; i < 400 && !Quantitative.FileMessagingPrc.MainForm.IsRunning(); i++)
                        Thread.Sleep(100);
                    timer.Start();
                    Click("Report.Generate");
                    timer.Stop();
                    // The queue process writes the reports under the batch folder's
                    // QuantReports\R. This loop polls for up to 400 × 100 ms, that is 40 seconds,
                    // before the asserts.
                    string reports = Path.Combine(batchDir, "QuantReports", "R");
                    for (int i = 0; i < 400 && !File.Exists(Path.Combine(reports, "Summary.xlsx")); i++)
                        Thread.Sleep(100);
                    Assert.True(File.Exists(Path.Combine(reports, "Summary.xlsx")));
                    Assert.True(File.Exists(Path.Combine(reports, "Chrom_S1_C1.png")));
                    Assert.NotEqual(IntPtr.Zero, FindWindow(null, "Queue Viewer"));
                }
                finally
                {
                    // Kills the queue process even when an assert fails, so it does not outlive
                    // the test.
                    queue.Kill();
                }
            }
        }
    }
}
