/*
 * Drives the main quant window end to end through its toolbar and menu tools by id, then checks
 * what the batch tables, exported files, configuration and audit trail hold. The constructor
 * writes two sample folders and shows the window, and most tests call NewBatchWithSamples first to
 * get a two-row batch. Tools that open windows are clicked through the Click overload taking an
 * answer callback, and file dialogs among those windows are filled by AnswerFileDialog. Tests that
 * load their own program configuration through WriteConfiguration undo it in a finally block. The
 * compliance test clears its environment variable the same way.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>
    /// The main quant window's jobs through its tools (017's handlers as Toolbars.xml joins them), on a batch
    /// folder of two MRM samples (Alpha 300 -> 150 at 2.0 min, peak 1000; 250 -> 100 at 1.5 min).
    /// </summary>
    [Collection("MSDataAccess")]
    public sealed class MainWindowTests : MainFormTest
    {
        /// <summary>
        /// Folder holding the sample folders S1.d and S2.d; the batch file T.batch.bin is created
        /// in it too, and the recent-batch tool id is built from that path.
        /// </summary>
        private readonly string m_batchDir;

        public MainWindowTests()
        {
            m_batchDir = m_temp.Combine("Batch");
            // Both samples are written as plain "Sample" type with no calibration level, which the
            // sample-type filter relies on: showing only unassigned types leaves the grid empty.
            foreach (string name in new[] { "S1", "S2" })
                WriteSample(m_batchDir, name, "Sample", null);
            // The window is shown and its pending messages processed before any test body runs, so
            // the panes, grids and tools exist when they are looked up.
            m_form.Show();
            Application.DoEvents();
        }


        /// <summary>New batch, then the samples File > Add samples adds (the command its helper runs on the chosen folders).</summary>
        private void NewBatchWithSamples()
        {
            // The import takes the full .d folder paths and the current batch id; afterwards the
            // batch has two rows, S1 first, and is marked dirty, as the save test checks.
            State.NewBatch(m_batchDir, "T.batch.bin");
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), new string[] { Path.Combine(m_batchDir, "S1.d"), Path.Combine(m_batchDir, "S2.d") }, State.CurrentBatchId);
        }

        private ToolStripItem Find(string id)
        {
            // Every lookup and click in this class passes the worktable pane as the pane the tool
            // is found and run from.
            return FindTool(id, m_form.WorktablePane);
        }

        private void Click(string id)
        {
            ClickTool(id, m_form.WorktablePane);
        }

        /// <summary>Clicks a tool whose windows the user answers: each window that opens meanwhile is given to answer.</summary>
        private void Click(string id, Action<Form> answer)
        {
            // The click runs inside Answering, so each window opened before it returns reaches the
            // callback, which decides whether to fill it in or leave it alone.
            Answering(() => Click(id), answer);
        }

        [Fact]
        public void ExportTableToExcel_WritesTheVisibleTable()
        {
            NewBatchWithSamples();
            string xlsx = m_temp.Combine("table.xlsx");
            // The export dialog answered with the file; the type is the one last chosen (Excel is the first).
            UIConfiguration.ExportFileFilterIndex = 1;
            // Focus on the sample grid makes it the table the export writes, which is why the
            // workbook holds sample names.
            m_form.WorktablePane.SampleGrid.Focus();
            Click("File.Export.Table", form =>
            {
                // Only a window with a top-level text box is filled in and accepted; any other
                // window the click opens is passed over untouched.
                if (form.Controls.OfType<TextBox>().Any())
                {
                    form.Controls.OfType<TextBox>().First().Text = xlsx;
                    form.AcceptButton.PerformClick();
                }
            });
            using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook(xlsx))
            {
                ClosedXML.Excel.IXLWorksheet sheet = book.Worksheet(1);
                // Three used rows are one header row plus one row per sample; S1.d in row 2 shows
                // the first imported sample is written first.
                Assert.Equal(3, sheet.LastRowUsed().RowNumber());
                Assert.Contains("SampleName", sheet.Row(1).CellsUsed().Select(c => c.GetString()));
                Assert.Contains("S1.d", sheet.Row(2).CellsUsed().Select(c => c.GetString()));
            }
        }

        /// <summary>A file dialog (Mono's form of it) answered with the file's path.</summary>
        private static void AnswerFileDialog(Form form, string file)
        {
            // The lambda is declared null first because a lambda cannot refer to its own variable
            // in that variable's initializer; all then yields every nested control depth-first,
            // each child before its own children.
            Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
            // The file-name field is taken as the first editable (DropDown style) combo box
            // anywhere in the dialog; read-only DropDownList combos such as the file-type list are
            // skipped.
            ComboBox name = all(form).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            // A window with no such combo box or no accept button is left alone, so this helper
            // can be handed every window a click opens.
            if (null == name || null == form.AcceptButton)
                return;
            name.Text = file;
            form.AcceptButton.PerformClick();
        }

        [Fact]
        public void ReportExportGraphicsSettings_WritesTheSettingsOfTheConfiguration()
        {
            // The configuration holds one chart key, the back color, and one key unrelated to
            // graphics, so the export can be checked for what it copies and for what it leaves
            // out.
            AppConfiguration.Initialize(WriteConfiguration("<add key=\"ChromSpec.BackColor\" value=\"Black\" /><add key=\"ScriptFolder\" value=\"x\" />"));
            try
            {
                string file = m_temp.Combine("report.graphicssettings.xml");
                UIConfiguration.LastReportGraphicsSettingsFolder = m_temp.FullName;
                Click("Report.ExportGraphicsSettings", form => AnswerFileDialog(form, file));
                // The written file is read back as appSettings add elements into a key-to-value
                // map; ToDictionary would throw if any key appeared twice.
                var settings = System.Xml.Linq.XDocument.Load(file).Root.Element("appSettings").Elements("add").ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
                Assert.Equal("Black", settings["ChromSpec.BackColor"]);
                // GraphicsPlotColor is not in the configuration, so Blue is the value the export
                // writes for that unset key.
                Assert.Equal("Blue", settings["GraphicsPlotColor"]);
                // ScriptFolder is in the configuration but not in the export, which keeps only the
                // graphics settings.
                Assert.False(settings.ContainsKey("ScriptFolder"));
            }
            finally
            {
                // Cleanup removes this test's configuration, so the next test does not start with
                // its appSettings.
                AppConfiguration.Cleanup(false);
            }
        }

        [Fact]
        public void NewBatch_AddSamples_Save_ReopenFromRecentBatches_ExportCsv()
        {
            NewBatchWithSamples();
            // Importing marks the batch dirty; the save tool clears the flag, and closing the
            // batch leaves the sample grid with no rows.
            Assert.True(State.IsBatchDirty);
            Click("File.SaveBatch");
            Assert.False(State.IsBatchDirty);
            State.CloseBatch();
            Assert.Equal(0, m_form.WorktablePane.SampleGrid.Rows.Count);

            // The File menu lists the saved batch among the recent ones.
            m_form.ToolManager.UpdateToolState(m_form);
            ToolStripMenuItem file = (ToolStripMenuItem)Find("File");
            // The File drop-down is opened and closed once, with a message pump between, before
            // its recent-batch item is looked up and clicked.
            file.ShowDropDown();
            Application.DoEvents();
            file.HideDropDown();
            // A recent-batch tool's id is "File.RecentBatches." followed by the batch file's full
            // path, here the Batch folder joined with T.batch.bin.
            Click("File.RecentBatches." + Path.Combine(m_batchDir, "T.batch.bin"));
            Assert.True(State.HasBatch);
            Assert.Equal(2, m_form.WorktablePane.SampleGrid.Rows.Count);

            string csv = m_temp.Combine("table.csv");
            // ExportToText takes the delimiter as its second argument; a header line plus one line
            // per sample gives the three lines checked.
            m_form.WorktablePane.ExportToText(csv, ",");
            string[] lines = File.ReadAllLines(csv);
            Assert.Contains("SampleName", lines[0].Split(','));
            Assert.Equal(3, lines.Length);
            Assert.Contains("S1.d", lines[1].Split(','));
        }

        [Fact]
        public void AnalyzeBatch_ShowsTheResultsInTheTable()
        {
            NewBatchWithSamples();
            AppCommandContext context = State.PresentationState.Context;
            // Editing starts on the batch's method; the compound added is the MRM transition 300
            // -> 150 at 2.0 min that the sample folders hold.
            context.StartMethodEditing(true);
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetCompound), (short)1, new NameValue[] {
                new NameValue("CompoundName", "Alpha"), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 300.0), new NameValue("RetentionTime", 2.0) });
            // The edited method is applied to every sample of the batch before editing ends, so
            // the analysis has a compound to look for in each sample.
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.NavigateSample(State.CurrentSampleId);

            Click("Analyze.AnalyzeBatch");
            DataGridView compounds = m_form.WorktablePane.CompoundGrid;
            Assert.Equal(1, compounds.Rows.Count);
            Assert.Equal("Alpha", compounds.Rows[0].Cells["CompoundName"].FormattedValue);
            // The height is parsed back from the grid's formatted text; the accepted range 990 to
            // 1010 is within 1 % of the written peak height 1000.
            double height = double.Parse((string)compounds.Rows[0].Cells["Peak.Height"].FormattedValue);
            Assert.InRange(height, 1000 * 0.99, 1000 * 1.01);

            // The flat table shows every sample's row of the compound, with the sample's name.
            Click("Worktable.FlatTable");
            // The flat table lists one row per sample and compound, so the single compound Alpha
            // gives two rows, S1 then S2.
            Assert.Equal(new[] { "S1", "S2" }, compounds.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Sample.SampleName"].FormattedValue));
        }

        [Fact]
        public void AddSamples_OpenAndApplyMethod_AnalyzeBatch_GivesTheConcentrationsAndTheCurve()
        {
            // The calibration sample C1 of level L1 beside S1; the method's Alpha has the levels L1 (10) and L2 (30, response 600).
            State.NewBatch(m_batchDir, "T.batch.bin");
            // WriteSample returns the new sample folder's path, so the calibration sample C1 of
            // level L1 is written and imported in one step beside S1.
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), new[] { WriteSample(m_batchDir, "C1", "Calibration", "L1"), Path.Combine(m_batchDir, "S1.d") }, State.CurrentBatchId);
            AppCommandContext context = State.PresentationState.Context;
            context.StartMethodEditing(true);
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetCompound), (short)1, new NameValue[] {
                new NameValue("CompoundName", "Alpha"), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 300.0), new NameValue("RetentionTime", 2.0) });
            // One call per level, with the short arguments 1 and then 1 or 2; L1 gives only a
            // concentration, while L2 also gives a fixed response of 600.
            State.ExecuteCommand(m_form, typeof(CmdAddMethodCalibration), (short)1, (short)1, new NameValue[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 10.0) });
            State.ExecuteCommand(m_form, typeof(CmdAddMethodCalibration), (short)1, (short)2, new NameValue[] {
                new NameValue("LevelName", "L2"), new NameValue("LevelConcentration", 30.0), new NameValue("LevelResponse", 600.0) });
            string method = m_temp.Combine("A.quantmethod.xml");
            // The method is saved to a file while still being edited, so Open and Apply below
            // reads it back from disk.
            State.ExecuteCommand(m_form, typeof(CmdSaveMethodAs), method);
            context.EndMethodEditing(true);

            // What Method > Open and Apply runs once its dialog gives the file.
            State.ExecuteCommand(m_form, typeof(CmdOpenAndApplyMethodFromFile), method);
            Click("Analyze.AnalyzeBatch");
            Click("Worktable.FlatTable");
            // Concentrations are parsed from the grid's text and rounded to one decimal; both
            // rows, C1 and S1, come out at 10.0, the concentration of L1, the level C1 belongs to,
            // and the curve pane's fit is solved from these levels.
            Assert.Equal(new[] { 10.0, 10.0 }, m_form.WorktablePane.CompoundGrid.Rows.Cast<DataGridViewRow>().Select(r => Math.Round(double.Parse((string)r.Cells["Peak.CalculatedConcentration"].FormattedValue), 1)));
            Assert.True(m_form.CalCurvePane.Fit.IsSolved);
        }

        [Fact]
        public void ExportTable_TheSaveDialogListsTheTypesInTheOrderTheHandlerWritesThem()
        {
            NewBatchWithSamples();
            m_form.WorktablePane.SampleGrid.Focus();
            string[] types = null;
            Click("File.Export.Table", form =>
            {
                // The callback receives both the export window and, later, the save dialog its
                // Browse... button opens; the presence of that button tells which of the two it
                // has.
                Button browse = form.Controls.OfType<Button>().FirstOrDefault(b => "Browse..." == b.Text);
                if (null != browse)
                {
                    // Browse... opens the save dialog; both are cancelled once its types are read.
                    form.BeginInvoke((Action)(() => { browse.PerformClick(); form.Close(); }));
                    return;
                }
                // In the save dialog the file-type list is the read-only DropDownList combo box;
                // its item texts are kept in their listed order before the dialog is closed.
                types = Descendants(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).Items.Cast<object>().Select(i => i.ToString()).ToArray();
                form.Close();
            });
            // Type 1 is written as Excel, 2 as CSV, 3 as tab-delimited text, 4 as XML.
            Assert.Equal(new[] { "Excel files (*.xlsx)", "CSV files (*.csv)", "Tab-delimited files (*.txt)", "XML files (*.xml)" }, types);
        }

        [Fact]
        public void SampleGroupCombo_TheTooltipNamesTheGroupsShown()
        {
            NewBatchWithSamples();
            ToolStripItem combo = Find("Worktable.ComboBox.SampleGroup");
            // SetToolState refreshes this one tool; its tooltip then names the sample group shown,
            // "All" while no other group has been chosen.
            m_form.ToolManager.SetToolState(combo);
            Assert.Equal("Displaying only the data in the current SampleGroup: All", combo.ToolTipText);
        }

        [Fact]
        public void IdleToolUpdate_OnALargeWindowWithABatch_LeavesTheUnchangedIstdTextBoxUnpainted()
        {
            NewBatchWithSamples();
            // The window made large enough to show the ISTD text box, which is empty without a compound.
            m_form.Size = new System.Drawing.Size(1250, 940);
            Control istd = ((ToolStripControlHost)Find("Worktable.TextBox.ISTD")).Control;
            // One update and message pump first let the box's initial painting happen before the
            // counter is installed, so only paints caused by the three later updates are counted.
            m_form.ToolManager.UpdateToolState(m_form);
            Application.DoEvents();
            PaintCounter paints = new PaintCounter { Window = istd.Handle };
            // A message filter sees each message the application's loop retrieves, so paint
            // messages for the box's handle are counted during the pumps.
            Application.AddMessageFilter(paints);
            for (int i = 0; i < 3; i++)
            {
                m_form.ToolManager.UpdateToolState(m_form);
                Application.DoEvents();
            }
            Application.RemoveMessageFilter(paints);
            // Visible must hold, otherwise a zero count would only mean the box was hidden.
            Assert.True(istd.Visible);
            // Zero paints after three idle updates means refreshing the unchanged, empty text box
            // does not repaint it.
            Assert.Equal(0, paints.Count);
        }

        /// <summary>
        /// Counts the paint messages (0x000F, WM_PAINT) that reach one window handle.
        /// </summary>
        private sealed class PaintCounter : IMessageFilter
        {
            /// <summary>
            /// Handle whose paint messages are counted; it is set before the filter is added.
            /// </summary>
            internal IntPtr Window;
            internal int Count;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.HWnd == Window && 0x000F == m.Msg)
                    Count++;
                // Returning false lets every message, counted or not, go on to its window, so the
                // filter only watches.
                return false;
            }
        }

        [Fact]
        public void WorktableNavigationAndSampleTypeFilter()
        {
            NewBatchWithSamples();
            // NextSample must move CurrentSampleId, and the grid's current row must follow, its
            // bound DataRowView holding the same SampleID.
            short first = State.CurrentSampleId;
            Click("Worktable.NextSample");
            Assert.NotEqual(first, State.CurrentSampleId);
            Assert.Equal(State.CurrentSampleId, (short)((System.Data.DataRowView)m_form.WorktablePane.SampleGrid.CurrentRow.DataBoundItem)["SampleID"]);
            Click("Worktable.PrevSample");
            // PrevSample from the second sample comes back to the first, so the two moves cancel
            // out.
            Assert.Equal(first, State.CurrentSampleId);

            // What the sample-type filter dialog sets: only the unassigned and Sample types shown.
            WorktablePane pane = m_form.WorktablePane;
            // With DisplayAllSampleTypes off, only the types switched on by SetDisplaySampleType
            // are shown, null being the unassigned type; RefreshSampleFilter applies the change to
            // the grid.
            pane.DisplayAllSampleTypes = false;
            pane.SetDisplaySampleType(null, true);
            pane.RefreshSampleFilter();
            // Both samples have type "Sample", so unassigned alone shows no rows, and adding
            // "Sample" brings both back.
            Assert.Equal(0, pane.SampleGrid.Rows.Count);
            pane.SetDisplaySampleType("Sample", true);
            pane.RefreshSampleFilter();
            Assert.Equal(2, pane.SampleGrid.Rows.Count);
        }

        [Fact]
        public void EditCopyAndDeleteSamples_ViewStatusBarAndLayout()
        {
            NewBatchWithSamples();
            DataGridView samples = m_form.WorktablePane.SampleGrid;
            // Focus and a message pump come first so Edit.Copy and Edit.Delete act on the focused
            // sample grid.
            samples.Focus();
            Application.DoEvents();
            Click("Edit.Copy");
            // The copy holds S1, the current first row; the delete then removes it, leaving S2 as
            // the only row.
            Assert.Contains("S1", Clipboard.GetText());
            Click("Edit.Delete");
            Assert.Equal(1, samples.Rows.Count);
            Assert.Equal("S2", samples.Rows[0].Cells["SampleName"].FormattedValue);

            // The status bar starts visible, so one click on its View tool hides it.
            Click("View.StatusBar");
            Assert.False(State.StatusBar.Visible);
            // Layout3 is the layout that puts the worktable into flat-table mode.
            Click("View.Layout.Layout3");
            Assert.True(State.WorktablePane.FlatTableMode);
        }

        [Fact]
        public void EditFillDown_GivesTheFirstSelectedSamplesValueToTheOthers()
        {
            NewBatchWithSamples();
            DataGridView samples = m_form.WorktablePane.SampleGrid;
            samples.Focus();
            // S1's name is the current cell and S2's row is added to the selection; fill down
            // gives the current cell's value to the other selected row.
            samples.CurrentCell = samples.Rows[0].Cells["SampleName"];
            samples.Rows[1].Selected = true;
            Application.DoEvents();
            Click("Worktable.FillDown");
            // Batch rows are read sorted by SampleID, so they compare in import order; both now
            // hold S1.
            Assert.Equal(new[] { "S1", "S1" }, State.PresentationState.Context.BatchDataSet.Batch.Select("", "SampleID").Select(r => ((QuantitationDataSet.BatchRow)r).SampleName));
        }

        /// <summary>A script that writes the batch's sample count into the marker file it returns.</summary>
        private string WriteCountScript(string script)
        {
            string marker = m_temp.Combine("samples.txt");
            // The script is a single C# statement; the marker path sits in a verbatim @ string so
            // its backslashes stay literal, and the text written is the number of rows in the
            // batch table.
            File.WriteAllText(script, "System.IO.File.WriteAllText(@\"" + marker + "\", CmdContext.BatchDataSet.Batch.Rows.Count.ToString());");
            return marker;
        }

        private static void AssertScriptCounted(string marker)
        {
            // Polls for the marker up to 600 times with 50 ms sleeps, about 30 seconds, pumping
            // window messages each time so work the window has queued can go on while waiting.
            for (int i = 0; i < 600 && !File.Exists(marker); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // "2" is the row count of the two-sample batch, written as text by the script.
            Assert.Equal("2", File.ReadAllText(marker));
        }

        [Fact]
        public void ScriptOfTheScriptFolder_IsAnActionAndRuns()
        {
            // The configuration names the script folder, as the program's own .config does.
            string exe = WriteConfiguration("<add key=\"ScriptFolder\" value=\"" + m_temp.Combine("Scripts") + "\" />");
            // The Scripts folder must exist before the script is written into it; WriteCountScript
            // does not create folders.
            Directory.CreateDirectory(m_temp.Combine("Scripts"));
            string marker = WriteCountScript(m_temp.Combine("Scripts", "Count.cs"));
            // Initialize reads the .config written beside the exe above, so the script folder
            // setting points at Scripts until Cleanup in finally.
            AppConfiguration.Initialize(exe);
            try
            {
                NewBatchWithSamples();
                m_form.ToolManager.UpdateToolState(m_form);
                ToolStripMenuItem tools = (ToolStripMenuItem)Find("Tools");
                tools.ShowDropDown();
                Application.DoEvents();
                tools.HideDropDown();
                // An action's tool id is "Tools.Actions." followed by the script's full path; the
                // Tools drop-down is opened and closed once before the click.
                Click("Tools.Actions." + m_temp.Combine("Scripts", "Count.cs"));
                AssertScriptCounted(marker);
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
        }

        /// <summary>The program's configuration as the exe's own .config holds it (appSettings).</summary>
        private string WriteConfiguration(string appSettings)
        {
            // The assembly holding MainForm is copied under the program's exe name, overwriting
            // any earlier copy, and the .config is written beside it; the returned exe path is
            // what AppConfiguration.Initialize is given.
            string exe = m_temp.Combine("QuantAnalysis.exe");
            File.Copy(typeof(MainForm).Assembly.Location, exe, true);
            File.WriteAllText(exe + ".config", "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            return exe;
        }

        [Fact]
        public void ToolsOptions_EditsTheSettings()
        {
            AppConfiguration.Initialize(WriteConfiguration("<add key=\"ScriptFolder\" value=\"x\" />"));
            try
            {
                Click("Tools.Options", form =>
                {
                    // The options window has one grid, bound to a DataTable with a row per
                    // setting; changing the Value of the ScriptFolder row and accepting does what
                    // the user's edit and OK do.
                    DataTable table = (DataTable)form.Controls.OfType<DataGridView>().Single().DataSource;
                    table.Select("Setting = 'ScriptFolder'")[0]["Value"] = "y";
                    form.AcceptButton.PerformClick();
                });
                // ScriptConfiguration reads the setting back as y, so accepting wrote it into the
                // loaded configuration.
                Assert.Equal("y", ScriptConfiguration.ScriptFolder);
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
        }

        [Fact]
        public void ToolsCustomAction_RunsTheChosenScript()
        {
            NewBatchWithSamples();
            string marker = WriteCountScript(m_temp.Combine("Count.cs"));
            // LastFileFolder makes the file dialog open in the temp folder where Count.cs was
            // written; the dialog is then given the script's full path.
            UIConfiguration.LastFileFolder = m_temp.FullName;
            Click("Tools.CustomAction", form => AnswerFileDialog(form, m_temp.Combine("Count.cs")));
            AssertScriptCounted(marker);
        }

        [Fact]
        public void WithComplianceInstalled_ToolsAuditTrailShowsTheAuditedCommands()
        {
            // The compliance home variable is set first, before the users file and the compliance
            // configuration are written to their paths; finally clears it so later tests run
            // without it.
            Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, m_temp.FullName);
            try
            {
                File.Copy(TestData.Path("Compliance", "users.txt"), ComplianceFactory.UsersFilePath);
                var config = ComplianceConfigurationFile.CreateDefault();
                // LogonRequired is switched on in a default configuration, so the window created
                // next asks for a logon as it opens.
                config.LogonRequired = true;
                ComplianceConfigurationFile.Save(ComplianceConfigurationFile.DefaultFilePath, config);
                // The window shown by the constructor was created before compliance was set up, so
                // it is closed, disposed and replaced by a new MainForm.
                m_form.Close();
                m_form.Dispose();
                m_form = new MainForm(InstrumentType.NotSpecified);
                // The window asks for the logon as it opens.
                Answering(() => { m_form.Show(); Application.DoEvents(); }, form =>
                {
                    if (!(form is Quantitative.Dialogs.LogonUserDialog))
                        return;
                    // The first and last text boxes of the logon dialog both get "analyst" before
                    // it is accepted; the audit entry below carries that user name.
                    form.Controls.OfType<TextBox>().First().Text = "analyst";
                    form.Controls.OfType<TextBox>().Last().Text = "analyst";
                    form.AcceptButton.PerformClick();
                });
                NewBatchWithSamples();
                m_form.WorktablePane.SampleGrid.Focus();
                // Any window the delete opens is closed without an answer; the removal still
                // reaches the audit trail as CmdRemoveSample.
                Click("Edit.Delete", form => form.Close());
                string shown = null;
                Click("Tools.AuditTrail", form => { shown = MessageText(form); form.Close(); });
                // The audit trail text joins the logged-on user and the command name with a tab.
                Assert.Contains("analyst\tCmdRemoveSample", shown);
            }
            finally
            {
                Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, null);
            }
        }

        [Fact]
        public void SaveAsIntoAMissingFolder_ShowsTheIOErrorsMessage()
        {
            NewBatchWithSamples();
            string message = null;
            Click("File.SaveBatchAs", form =>
            {
                // MessageText is null for the file dialog and gives the text of a message box, so
                // this one callback answers the save dialog first, then records and closes the
                // error that follows.
                message = MessageText(form);
                if (null == message)
                    AnswerFileDialog(form, m_temp.Combine("missing", "deeper", "T.batch.bin"));
                else
                    form.Close();
            });
            Assert.Contains("missing", message);
            // The failed save leaves the batch open.
            Assert.True(State.HasBatch);
        }
    }
}
