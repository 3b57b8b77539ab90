/*
 * Runs the report program's entry point in-process with command-line switches and drives its forms
 * from a Windows Forms timer, so each test can check the exit code, the message box texts and the
 * files left behind. Run keeps the steps a test gives as a queue: on each tick a visible message
 * box is recorded and closed, any other front form gets the next step, and with the queue empty
 * the form is cancelled. All, and the Click and Type helpers built on it, find buttons and text
 * boxes at any depth of a form. The constructor points the static task queue folder into a
 * per-test temp folder and Dispose clears it, since xUnit builds a fresh instance for each test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportWizard;
using Agilent.MassSpectrometry.DataAnalysis.Tests.Report;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.ReportWizard
{
    /// <summary>
    /// 013 QuantReport run through its Main, its wizard driven as a user would: each tick of a timer
    /// records and closes a message box in front, or gives the form in front to the next step; with no
    /// step left it cancels that form.
    /// </summary>
    public sealed class ReportWizardTests : IDisposable
    {
        /// <summary>
        /// Holds every file the tests write, the task queue folder included; it is disposed with
        /// the test.
        /// </summary>
        private readonly TempFolder m_temp = new TempFolder();
        /// <summary>
        /// Texts of the message boxes Run closed, in the order they appeared; tests compare the
        /// whole list.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();

        public ReportWizardTests()
        {
            // The queue folder is static, so each test sets its own; tests that expect nothing
            // queued assert that this folder was never created.
            QueuedTaskConfiguration.QueueFolder = m_temp.Combine("QuantTaskQueue");
        }

        public void Dispose()
        {
            // Cleared before the temp folder is removed, so the static setting does not carry a
            // deleted path into the next test.
            QueuedTaskConfiguration.QueueFolder = null;
            m_temp.Dispose();
        }

        /// <summary>
        /// Returns the program's exit code. Steps are used in order, one per tick whose front form
        /// is not a message box, and a step's exception is rethrown once the program has returned,
        /// so an assertion failing inside a step fails the test instead of being lost in the
        /// message loop.
        /// </summary>
        private int Run(Action<Form>[] steps, params string[] args)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            // Written on the UI thread by a step; if several steps throw, only the last exception
            // is kept.
            Exception failure = null;
            // A Windows Forms timer ticks on the UI thread through the message loop, so it keeps
            // firing while the program's modal forms are shown, here every 300 ms.
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += delegate
                {
                    // OpenForms lists forms in the order they were opened, so the last visible one
                    // is the newest, normally the modal form in front.
                    Form front = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    // Nothing is shown yet, for example before the program's first form opens; the
                    // next tick tries again.
                    if (null == front)
                        return;
                    // A form counts as a message box when its type has a private instance field
                    // named msgbox_text; forms without it go to the steps.
                    FieldInfo text = front.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (null != text)
                    {
                        m_messages.Add((string)text.GetValue(front));
                        // Setting DialogResult closes a modal form, so the program goes on as if
                        // OK was pressed.
                        front.DialogResult = DialogResult.OK;
                    }
                    else if (0 < queue.Count)
                    {
                        // Posted, so that a message box a step opens does not hold up the timer.
                        Action<Form> step = queue.Dequeue();
                        // The step leaves the queue before it runs, so the next tick moves on to
                        // the following step; catching here keeps the exception out of the
                        // program's message loop. Once the queue is empty the front form is
                        // cancelled instead, which ends a wizard a test leaves open.
                        front.BeginInvoke((MethodInvoker)delegate { try { step(front); } catch (Exception ex) { failure = ex; } });
                    }
                    else
                        front.DialogResult = DialogResult.Cancel;
                };
                // Started before the program so its first form is driven as soon as it shows.
                timer.Start();
                string output;
                // Blocks until the program's Main returns; ReportBatch.Run receives the declaring
                // type of the QuantReport assembly's entry point.
                int exitCode = ReportBatch.Run(Assembly.Load("QuantReport").EntryPoint.DeclaringType, out output, args);
                // Checked before the exit code is returned, so a failed step is reported even when
                // the code matches.
                if (null != failure)
                    throw new Xunit.Sdk.XunitException(failure.ToString());
                return exitCode;
            }
        }

        /// <summary>
        /// Depth-first, each parent before its children, following each Controls collection in
        /// order; Type and the tests index into this order.
        /// </summary>
        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T grandChild in All<T>(child))
                    yield return grandChild;
            }
        }

        private static void Click(Form form, string text)
        {
            // Single throws when no button or more than one carries the text, which includes the &
            // mnemonic marker.
            All<Button>(form).Single(b => b.Text == text).PerformClick();
        }

        private static void Type(Form form, params string[] texts)
        {
            // The i-th text goes to the i-th text box in All's order; boxes beyond the texts keep
            // their contents, and more texts than boxes make ElementAt throw.
            for (int i = 0; i < texts.Length; i++)
                All<TextBox>(form).ElementAt(i).Text = texts[i];
        }

        [Fact]
        public void SwitchesSeedTheWizardAndFinishQueuesTheReportForTheQueueProcess()
        {
            string batchDir = ReportBatch.Write(m_temp);
            string template = m_temp.Combine("Summary.xltx");
            File.WriteAllText(template, "template");
            string reports = m_temp.Combine("Reports");
            // CodeBase is a file URI; LocalPath turns it into the path of the queue program to
            // start.
            ProcessStartInfo info = new ProcessStartInfo(new Uri(typeof(Quantitative.FileMessagingPrc.MainForm).Assembly.CodeBase).LocalPath, "-local");
            info.UseShellExecute = false;
            // Gives the child a data home inside the temp folder, so per-user data it resolves
            // from XDG_DATA_HOME stays out of the real user profile.
            info.EnvironmentVariables["XDG_DATA_HOME"] = m_temp.FullName;
            using (Process queue = Process.Start(info))
            {
                try
                {
                    // The switches fill the wizard, so one step pressing Finish is enough; each
                    // /er names a template and an output file, the second adding a third field.
                    Assert.Equal(0, Run(new Action<Form>[] { f => Click(f, "&Finish") }, "/bp:" + batchDir, "/bf:" + ReportBatch.File, "/rf:" + reports,
                        "/er:" + template + ",A.xlsx", "/er:" + template + ",B.xlsx,Lab"));
                    // Polls for the second report for up to 400 × 100 ms, that is 40 seconds; a
                    // timeout does not fail here but in the assertions below.
                    for (int i = 0; i < 400 && !File.Exists(Path.Combine(reports, "B.xlsx")); i++)
                        Thread.Sleep(100);
                    Assert.True(File.Exists(Path.Combine(reports, "A.xlsx")));
                    Assert.True(File.Exists(Path.Combine(reports, "Chrom_S1_C2.png")));
                    // The third field of the second /er, Lab, must reach that report's content.
                    Assert.Contains("Lab", File.ReadAllText(Path.Combine(reports, "B.xlsx")));
                }
                finally
                {
                    // Killed in finally so the queue process never outlives the test, even when an
                    // assertion fails.
                    queue.Kill();
                }
            }
        }

        [Fact]
        public void WithoutSwitchesTheBatchAndFolderAreChosenOnThePages()
        {
            string batchDir = ReportBatch.Write(m_temp);
            PushReportTask task = null;
            // The first page takes batch folder and file in its first two text boxes; the second
            // must show the default output folder derived from them in its third box before it is
            // overwritten; the third lists the batch's two samples, and unchecking the first
            // leaves one.
            Assert.Equal(0, Run(new Action<Form>[] {
                f => { Type(f, batchDir, ReportBatch.File); Click(f, "&Next >"); },
                f => { Assert.Equal(GenerateReportDialog.GenerateDefaultOutputDirectory(batchDir, ReportBatch.File), All<TextBox>(f).ElementAt(2).Text);
                       Type(f, batchDir, ReportBatch.File, m_temp.Combine("Out")); Click(f, "&Next >"); },
                f => { CheckedListBox samples = All<CheckedListBox>(f).Single(); Assert.Equal(2, samples.Items.Count); samples.SetItemChecked(0, false);
                       task = ((GenerateReportWizard)f).PushTask; Click(f, "&Finish"); } }));
            // The task was taken from the wizard before Finish; a single .task file in the queue
            // folder shows Finish queued it without any queue process running.
            Assert.Equal(m_temp.Combine("Out"), task.OutputPath);
            Assert.Equal(new short[] { 1 }, task.Samples.Select(s => s.Id));
            Assert.Single(Directory.GetFiles(QueuedTaskConfiguration.QueueFolder, "*.task"));
        }

        [Fact]
        public void QueueViewerButtonRaisesTheEventThatOpensTheQueueViewer()
        {
            // 013 joins it to FileMessagingPrc's MainForm.OpenViewer, whose Win32 FindWindow Mono lacks.
            bool clicked = false;
            using (GenerateReportWizard wizard = new GenerateReportWizard { QueueViewerButtonVisible = true })
            {
                wizard.QueueViewerButtonClick += delegate { clicked = true; };
                // Shown first because PerformClick does nothing on a button that cannot be
                // selected, and a hidden form's buttons cannot.
                wizard.Show();
                Click(wizard, "&Queue Viewer");
            }
            Assert.True(clicked);
        }

        [Fact]
        public void MissingBatchOrEmptyReportFolderIsRefused()
        {
            string batchDir = ReportBatch.Write(m_temp);
            // The first Finish fails on the missing batch, its message box is closed and the
            // wizard stays; the second step enters a real batch but a blank report folder, which
            // is refused too. With no step left the wizard is cancelled, giving -1.
            Assert.Equal(-1, Run(new Action<Form>[] {
                f => Click(f, "&Finish"),
                f => { Type(f, batchDir, ReportBatch.File, " "); Click(f, "&Finish"); } },
                "/bp:" + m_temp.FullName, "/bf:None.batch.bin", "/rf:" + m_temp.Combine("Out")));
            // Both messages come in step order.
            Assert.Equal(new[] { "The batch file '" + BatchDataSet.GetFullBatchFilePath(m_temp.FullName, "None.batch.bin") + "' does not exist.", "Enter the report folder." }, m_messages);
            Assert.False(Directory.Exists(QueuedTaskConfiguration.QueueFolder));
        }

        [Fact]
        public void BadCultureReturnsMinusOne()
        {
            // With no steps any wizard shown is cancelled; the bad culture must produce exactly
            // one message box.
            Assert.Equal(-1, Run(new Action<Form>[0], "/Culture:no-such-culture"));
            Assert.Single(m_messages);
        }

        [Fact]
        public void WithComplianceTheLogonComesFirstAndGenerateReportIsNeeded()
        {
            // Set before any compliance path is read below; the finally block clears it again.
            Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, m_temp.FullName);
            try
            {
                File.Copy(TestData.Path("Compliance", "users.txt"), ComplianceFactory.UsersFilePath);
                Quantitative.Compliance.Xml.ComplianceConfiguration config = ComplianceConfigurationFile.CreateDefault();
                config.LogonRequired = true;
                // Only the QuantAdministrators role is given this command, so the analyst user is
                // refused it, as the message checked below shows.
                config.Groups[2].Commands[0].Roles = new[] { "QuantAdministrators" };
                ComplianceConfigurationFile.Save(ComplianceConfigurationFile.DefaultFilePath, config);
                string batchDir = ReportBatch.Write(m_temp);
                // The first front form must be the logon, not the wizard; the analyst credentials
                // go into its two text boxes. The wizard's Finish then shows the permission
                // message, and the cancel that follows gives -1.
                Assert.Equal(-1, Run(new Action<Form>[] {
                    f => { Assert.IsNotType<GenerateReportWizard>(f); Type(f, "analyst", "analyst"); Click(f, "OK"); },
                    f => Click(f, "&Finish") },
                    "/bp:" + batchDir, "/bf:" + ReportBatch.File, "/rf:" + m_temp.Combine("Out")));
                Assert.Equal(new[] { "User 'analyst' has no permission to run 'GenerateReport'." }, m_messages);
                Assert.False(Directory.Exists(QueuedTaskConfiguration.QueueFolder));
            }
            finally
            {
                // Disposed so compliance state built from this temp folder does not reach later
                // tests, then the variable is cleared.
                ComplianceFactory.Instance.Dispose();
                Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, null);
            }
        }
    }
}
