/*
 * Drives the main window's plot panes through their toolbar, menu and context-menu tools, and
 * checks what each pane then shows or changes in the batch and method data. The constructor builds
 * a fresh batch for every test: it writes two synthetic MRM data files, adds them as samples, then
 * calls ApplyMethod to build the method, apply it and analyze. ApplyMethod leaves sample S1 and
 * compound Alpha current, so each test starts with the panes showing Alpha in the calibration
 * sample. Most tests make the window's state current with ToolManager.SetToolState before clicking
 * or reading a tool. Tests that open a modal dialog pass a handler and the opening action to
 * WithDialog or Answering.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>
    /// The plot panes of the main window through their tools, on an analyzed batch of two MRM samples (S1 the
    /// calibration sample of level L1, S2 an unknown) and two compounds (Alpha 300 -> 150, Beta 250 -> 100), each
    /// with the levels L1 (10, from S1) and L2 (30, response 600); each sample also has a fluorescence signal FLD1 A.
    /// </summary>
    [Collection("MSDataAccess")]
    public sealed class PanesTests : MainFormTest
    {
        /// <summary>
        /// Builds the batch, samples and analyzed method shared by every test; the window is shown
        /// first so that the panes exist when commands run.
        /// </summary>
        public PanesTests()
        {
            // The batch folder sits under the test's temporary directory, and the data files are
            // written beside the batch file.
            string batchDir = m_temp.Combine("Batch");
            m_form.Show();
            // The batch has to exist before CmdAddSample can add samples to State.CurrentBatchId.
            State.NewBatch(batchDir, "T.batch.bin");
            // S1 (level L1) has Alpha's peak of 1000, S2 one of 2000.
            for (short id = 1; id <= 2; id++)
            {
                SampleWriter writer = new SampleWriter();
                foreach (double t in SampleWriter.Times())
                {
                    // Alpha's 300 -> 150 trace peaks near 2.0 min with height 1000 * id, so S2's
                    // peak is twice S1's. Beta's 250 -> 100 trace peaks near 1.5 min at 800 in
                    // both samples. Each trace carries a flat offset of 10.
                    writer.AddScan(t, MSScanType.MRM, 300.0, 150.0, 1000 * id * SampleWriter.Gauss(t, 2.0, 0.1) + 10);
                    writer.AddScan(t, MSScanType.MRM, 250.0, 100.0, 800 * SampleWriter.Gauss(t, 1.5, 0.1) + 10);
                }
                // A fluorescence trace peaking near 3.0 min, apart from both MS peaks, so that the
                // signal-type test can pick it out by its apex time.
                writer.AddSignal("FLD", DeviceType.FluorescenceDetector, "A", SampleWriter.Times(), t => 100 * SampleWriter.Gauss(t, 3.0, 0.1));
                writer.Write(batchDir, "S" + id + ".d");
                // Both samples name S1 (ID 1) as their calibration reference. Only S1 is a
                // calibration sample and gets a level name; S2 is an unknown with a null level.
                State.ExecuteCommand(m_form, typeof(CmdAddSample), State.CurrentBatchId, id, new NameValue[] {
                    new NameValue("DataFileName", "S" + id + ".d"), new NameValue("SampleName", "S" + id), new NameValue("CalibrationReferenceSampleID", (short)1),
                    new NameValue("SampleType", (1 == id ? SampleType.Calibration : SampleType.Sample).ToString()), new NameValue("LevelName", 1 == id ? "L1" : null) });
            }
            // Every test starts from the plain method without an internal standard; the ISTD test
            // calls ApplyMethod(true) again on top of it.
            ApplyMethod(false);
        }

        /// <summary>
        /// Makes the method, applies it and analyzes the batch; with istd, Beta (concentration 5) is Alpha's ISTD and
        /// both have a third level L3 (Alpha's 50, response 900; Beta's response 300).
        /// </summary>
        private void ApplyMethod(bool istd)
        {
            // The compounds are added between StartMethodEditing and EndMethodEditing.
            // ApplyMethodToAllSamples copies them into the batch before editing ends, and only
            // then can CmdAnalyze quantitate.
            AppCommandContext context = State.PresentationState.Context;
            context.StartMethodEditing(true);
            // With istd, Alpha has three levels (10, 30, 50) and L3's response is 900, and it
            // refers to compound 2 as its ISTD. Without it, Alpha has only L1 and L2.
            AddCompound(1, "Alpha", 300, 150, 2.0, istd ? new[] { 10, 30, 50.0 } : new[] { 10, 30.0 }, 900, istd ? new[] { new NameValue("ISTDCompoundID", (short)2) } : new NameValue[0]);
            // As the ISTD, Beta has the same concentration 5 at each of its three levels, and its
            // L3 response is 300.
            AddCompound(2, "Beta", 250, 100, 1.5, istd ? new[] { 5, 5, 5.0 } : new[] { 10, 30.0 }, 300,
                istd ? new[] { new NameValue("ISTDFlag", true), new NameValue("ISTDConcentration", 5.0) } : new NameValue[0]);
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.ExecuteCommand(m_form, typeof(CmdAnalyze), State.CurrentBatchId);
            // Navigating to the current sample and to compound 1 makes the panes plot Alpha.
            // DoEvents lets the pending redraws run before the test reads them.
            State.NavigateSample(State.CurrentSampleId);
            State.NavigateCompound(1);
            Application.DoEvents();
        }

        /// <summary>
        /// Adds one MRM target compound with a linear, floating-origin, unweighted fit, plus one
        /// calibration level per entry of levels. The extra ISTD values are appended to the
        /// compound's column values.
        /// </summary>
        private void AddCompound(short id, string name, double precursor, double product, double rt, double[] levels, double l3Response, NameValue[] istd)
        {
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetCompound), id, new NameValue[] {
                new NameValue("CompoundName", name), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                new NameValue("MZ", product), new NameValue("SelectedMZ", precursor), new NameValue("RetentionTime", rt),
                new NameValue("CurveFit", "Linear"), new NameValue("CurveFitOrigin", "Floating"), new NameValue("CurveFitWeight", "None") }.Concat(istd).ToArray());
            // Indexed by level - 1. Level 1 never receives a response, because its response comes
            // from the measured S1, so the NaN is never passed on. For levels {10, 30.0}, L1 gets
            // only name and concentration 10, and L2 gets concentration 30 with response 600.
            double[] responses = { double.NaN, 600, l3Response };
            for (short level = 1; level <= levels.Length; level++)
            {
                NameValue[] values = { new NameValue("LevelName", "L" + level), new NameValue("LevelConcentration", levels[level - 1]) };
                State.ExecuteCommand(m_form, typeof(CmdAddMethodCalibration), id, level,
                    1 == level ? values : values.Concat(new[] { new NameValue("LevelResponse", responses[level - 1]) }).ToArray());
            }
        }

        /// <summary>
        /// Swaps the argument order of FindTool, so the pane comes first as in Click.
        /// </summary>
        private ToolStripItem Find(Control control, string id)
        {
            return FindTool(id, control);
        }

        /// <summary>
        /// Same argument order as Find, over ClickTool.
        /// </summary>
        private void Click(Control control, string id)
        {
            ClickTool(id, control);
        }

        private QuantitationDataSet.CalibrationRow Level(string name)
        {
            // Returns S1's row of Alpha for the named level, skipping rows whose CalibrationType
            // is 'Sample'. Single throws when the filter finds no row or more than one.
            return (QuantitationDataSet.CalibrationRow)State.PresentationState.Context.BatchDataSet.Calibration.Select("SampleID = 1 AND CompoundID = 1 AND CalibrationType <> 'Sample' AND LevelName = '" + name + "'").Single();
        }

        /// <summary>The unknown S2's concentration of the current compound, as the flat table shows it.</summary>
        private double UnknownConcentration()
        {
            // Flat table mode gives one grid row per sample and compound, so S2's Alpha row can be
            // found by the two name cells.
            m_form.WorktablePane.FlatTableMode = true;
            DataGridViewRow row = m_form.WorktablePane.CompoundGrid.Rows.Cast<DataGridViewRow>()
                .First(r => "S2" == (string)r.Cells["Sample.SampleName"].FormattedValue && "Alpha" == (string)r.Cells["CompoundName"].FormattedValue);
            // The concentration is read back from the cell's formatted text, so it carries only
            // the precision the grid displays.
            return double.Parse((string)row.Cells["Peak.CalculatedConcentration"].FormattedValue);
        }

        [Fact]
        public void CalCurve_ShowsTheFit_AndTheFitComboRequantitates()
        {
            CalCurvePane pane = m_form.CalCurvePane;
            // After the constructor's analysis the fit must already be solved and titled for
            // Alpha. The unknown's concentration and series 2 are kept to compare after the fit
            // changes.
            Assert.True(pane.Fit.IsSolved);
            Assert.StartsWith("Alpha", pane.PlotControl.Panes[0, 0].Title.Text);
            double linear = UnknownConcentration();
            double[] linearCurve = pane.Series.GetY(2);

            ToolStripComboBox fit = (ToolStripComboBox)Find(pane, "CalCurve.ComboBox.Fit");
            // SetToolState fills the combo's text from the current compound's fit.
            m_form.ToolManager.SetToolState(fit);
            Assert.Equal("Linear", fit.Text);
            // The user opens the combo (the handler fills it) and picks Average.
            typeof(ToolStripComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fit, new object[] { EventArgs.Empty });
            // The index comes from the tool state kept in the combo's Tag, not from a fixed
            // position in the list.
            fit.SelectedIndex = ((IComboBoxToolState)fit.Tag).IndexOf(CurveFitType.Average);
            Application.DoEvents();

            // Choosing an item writes the fit type into the batch's target compound row, then
            // requantitates. Both the curve and S2's concentration must change, compared to three
            // digits.
            Assert.Equal("Average", State.PresentationState.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(State.CurrentBatchId, State.CurrentSampleId, 1).CurveFit);
            Assert.NotEqual(linearCurve, pane.Series.GetY(2));
            Assert.NotEqual(linear, UnknownConcentration(), 3);
        }

        [Fact]
        public void CalCurve_FitToLevels_NoLevelChosenIsRefused()
        {
            // The toolbar's Fit to Levels drop-down opens the dialog; closed with Enter and no level chosen, it gives no level.
            CalCurvePane pane = m_form.CalCurvePane;
            // SetToolState prepares the drop-down before ShowDropDown opens the dialog that
            // WithDialog intercepts.
            ToolStripDropDownItem tool = (ToolStripDropDownItem)Find(pane, "CalCurve.FitToLevels");
            m_form.ToolManager.SetToolState(tool);
            WithDialog(f => f is FitToLevelsDialog, dialog =>
            {
                ListBox list = dialog.Controls.OfType<ListBox>().Single();
                // Enter is sent to the list's protected OnKeyDown while no item is selected, which
                // closes the dialog without a level.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Return) });
            }, tool.ShowDropDown);
            Assert.False(pane.HasAssistantCurve);
            Assert.Contains("no level chosen", pane.PlotControl.Panes[0, 0].Title.Text);
            // The pane's own method does take a level list, so the refusal above comes only from
            // the empty choice.
            pane.FitToLevels(new[] { "L2" }, true);
            Assert.True(pane.HasAssistantCurve);
        }

        [Fact]
        public void SampleData_ShowsTheTic_AndExtractsTheSpectrumAtTheChosenTime()
        {
            SampleDataPane pane = m_form.SampleDataPane;
            PlotSeries tic = pane.Series;
            // The TIC's highest point is at 2.0 min, where S1's Alpha peak (1000) stands above
            // Beta's (800 at 1.5 min).
            int apex = Array.IndexOf(tic.GetY(0), tic.GetY(0).Max());
            Assert.Equal(2.0, tic.GetX(0)[apex], 2);
            // The spectrum is extracted at SelectedTime and appears in a second pane row, at [1,
            // 0].
            pane.SelectedTime = 2.0;
            Click(pane, "SampleData.ExtractSpectrum");
            PlotSeries spectrum = (PlotSeries)pane.PlotControl.Panes[1, 0].PlotData;
            // At 2.0 min the strongest ion is Alpha's product, 150.
            Assert.Equal(150.0, spectrum.GetX(0)[Array.IndexOf(spectrum.GetY(0), spectrum.GetY(0).Max())], 1);
            Click(pane, "SampleData.ClearSpectrumPanes");
            Assert.False(pane.HasSpectrumPanes);
        }

        [Fact]
        public void CompoundsAtAGlance_ShowsEachCompoundInEachSample()
        {
            ToolStripItem item = FindTool("View.CompoundsAtAGlance");
            m_form.ToolManager.SetToolState(item);
            // The view command opens a separate window that lays out one row per sample and one
            // column per compound, so with two of each [1, 1] is S2 - Beta.
            item.PerformClick();
            Application.DoEvents();
            CompoundsAtAGlance view = (CompoundsAtAGlance)State.CompoundsAtAGlanceView;
            Assert.True(view.Visible);
            Assert.Equal(2, view.PlotControl.Panes.RowCount);
            Assert.Equal(2, view.PlotControl.Panes.ColumnCount);
            Assert.Equal("S2 - Beta", view.PlotControl.Panes[1, 1].Title.Text);
            // A page of one sample (as the rows-per-page dialog sets): the wheel pages down to S2.
            view.SetPaneDimension(1, 2);
            typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view.PlotControl, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120) });
            Assert.Equal(1, view.PlotControl.FirstVisibleRow);
            view.Close();
        }

        [Fact]
        public void MetricsPlot_PlotsAColumnOfTheTable_AndClears()
        {
            m_form.WorktablePane.FlatTableMode = true;
            DataGridView grid = m_form.WorktablePane.CompoundGrid;
            // A right click on the column's cell, as before the context menu opens.
            typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(grid.Columns["Peak.Area"].Index, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) });
            ToolStripItem add = grid.ContextMenuStrip.Items["Worktable.AddColumnToMetricsPlot"];
            m_form.ToolManager.SetToolState(add);
            add.PerformClick();
            Application.DoEvents();
            MetricsPlot plot = m_form.MetricsPlot;
            Assert.Equal(new[] { "Peak.Area" }, plot.Columns);
            Assert.Equal(2, plot.Series.GetPointCount(0));
            // One point per sample, and S2's Alpha peak is built twice as high as S1's, so the
            // area ratio is 2 to two decimals.
            Assert.Equal(2.0, plot.Series.GetY(0)[1] / plot.Series.GetY(0)[0], 2);
            Click(plot, "MetricsPlot.Clear");
            Assert.Null(plot.Series);
        }

        [Fact]
        public void CalCurve_QcPoints_AndStandardDeviationBars()
        {
            CalCurvePane pane = m_form.CalCurvePane;
            // S2 is made a QC sample by editing its batch row directly; no command runs.
            State.PresentationState.Context.BatchDataSet.Batch.FindByBatchIDSampleID(State.CurrentBatchId, 2).SampleType = SampleType.QualityControl.ToString();
            // L1 gets a 10 % RSD so that the standard deviation bars have a size.
            State.ExecuteCommand(m_form, typeof(CmdSetCalibrationAttribute), State.CurrentBatchId, (short)1, (short)1, Level("L1").LevelID, "LevelRSD", 10.0, false);
            // The QC's concentration is read before the tools are clicked, for comparison with the
            // new series.
            double l1 = Level("L1").LevelResponse, qc = UnknownConcentration();
            int count = pane.Series.GetSeriesCount();
            Click(pane, "CalCurve.QC");
            Assert.Equal(count + 1, pane.Series.GetSeriesCount());
            // The QC tool adds exactly one series, whose point lies at the QC sample's
            // concentration.
            Assert.Equal(qc, pane.Series.GetX(count)[0], 3);
            Click(pane, "CalCurve.StandardDeviationBars");
            // The bar is the only series of two points with equal x, that is, a vertical segment.
            int bar = Enumerable.Range(0, pane.Series.GetSeriesCount()).Single(i => 2 == pane.Series.GetPointCount(i) && pane.Series.GetX(i)[0] == pane.Series.GetX(i)[1]);
            // A 10 % RSD spans 0.9 to 1.1 times L1's response: a response of 1000 gives a bar from
            // 900 to 1100.
            Assert.Equal(l1 * 0.9, pane.Series.GetY(bar)[0], 3);
            Assert.Equal(l1 * 1.1, pane.Series.GetY(bar)[1], 3);
        }

        [Fact]
        public void CalCurve_DisableCorrespondingPoints_OfTheCalibrationSample()
        {
            // S1, the current sample, is L1's calibration sample: its points of the chosen compound (Alpha) are disabled.
            CalCurvePane pane = m_form.CalCurvePane;
            Assert.Equal(1, State.CurrentSampleId);
            // Series 1's point count is kept to check the count after points are disabled.
            int points = pane.Series.GetPointCount(1);
            WithDialog(f => f is SelectRowsDialog, dialog =>
            {
                // The dialog lists both compounds, Alpha then Beta; accepting it without changing
                // the selection disables points only of the chosen compound.
                Assert.Equal(new[] { "Alpha", "Beta" }, ((DataGridView)dialog.Controls.OfType<DataGridView>().Single()).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            }, () => Click(pane, "CalCurve.DisableCorrespondingPoints"));
            // S1's calibration rows taken from S1.d, sorted by compound; the first must be
            // Alpha's, now disabled, while L1's level row stays enabled.
            QuantitationDataSet.CalibrationRow point = (QuantitationDataSet.CalibrationRow)State.PresentationState.Context.BatchDataSet.Calibration.Select("SampleID = 1 AND CalibrationSTDPathName = 'S1.d'", "CompoundID")[0];
            Assert.Equal(1, point.CompoundID);
            Assert.False(point.LevelEnable);
            Assert.True(Level("L1").LevelEnable);
            // Series 1 must then hold one more point than before.
            Assert.Equal(points + 1, pane.Series.GetPointCount(1));
        }

        [Fact]
        public void CalCurve_IstdResponses_RelativeConcentration_AndConfidenceBand()
        {
            ApplyMethod(true);
            CalCurvePane pane = m_form.CalCurvePane;
            // With Beta as ISTD, the x values start relative: 10/5 = 2, 30/5 = 6 and 50/5 = 10.
            Assert.True(pane.Fit.IsRelative);
            Assert.Equal(new[] { 2, 6, 10.0 }, pane.Series.GetX(0));
            Click(pane, "CalCurve.RelativeConcentration");
            // The toggle shows the absolute concentrations instead.
            Assert.Equal(new[] { 10, 30, 50.0 }, pane.Series.GetX(0));
            int count = pane.Series.GetSeriesCount();
            Click(pane, "CalCurve.ISTD");
            // The ISTD tool adds a series of Beta's responses. The first point is S1's measured
            // L1, so it is skipped, leaving L2 = 600 and L3 = 300.
            Assert.Equal(new[] { 600, 300.0 }, pane.Series.GetY(count).Skip(1));
            Click(pane, "CalCurve.Assistant");
            count = pane.Series.GetSeriesCount();
            // The band adds two series, upper and lower; its width must be positive and the same
            // at the first and last point to six digits.
            Click(pane, "CalCurve.AssistantConfidenceBand");
            Assert.Equal(count + 2, pane.Series.GetSeriesCount());
            double width = pane.Series.GetY(count)[0] - pane.Series.GetY(count + 1)[0];
            Assert.True(width > 0);
            Assert.Equal(width, pane.Series.GetY(count).Last() - pane.Series.GetY(count + 1).Last(), 6);
        }

        [Fact]
        public void CalCurve_AssistantTable_AndAcceptingTheFitToLevels()
        {
            CalCurvePane pane = m_form.CalCurvePane;
            Click(pane, "CalCurve.Assistant");
            // Opening the assistant shows its table.
            DataGridView table = (DataGridView)pane.CurveFitAssistantTable;
            Assert.True(table.Visible);
            // Two levels give a linear fit through both points, so L2 back-calculates to exactly
            // 30.
            Assert.Equal(30.0, (double)table.Rows.Cast<DataGridViewRow>().Single(r => "L2" == (string)r.Cells["Level"].Value).Cells["Calculated"].Value, 6);
            // Fitting to L2 alone and then accepting disables L1 in the data set and in the table,
            // while L2 stays enabled.
            pane.FitToLevels(new[] { "L2" }, true);
            Click(pane, "CalCurve.AssistantAccept");
            Assert.False(Level("L1").LevelEnable);
            Assert.True(Level("L2").LevelEnable);
            Assert.False((bool)table.Rows.Cast<DataGridViewRow>().Single(r => "L1" == (string)r.Cells["Level"].Value).Cells["Enabled"].Value);
        }

        [Fact]
        public void File_ExportGraphics_AndPrintPreview_OfTheActivePlotPane()
        {
            // The File commands act on the active plot pane, so the calibration curve pane is
            // activated before each one.
            m_form.CalCurvePane.Activate();
            Application.DoEvents();
            ToolStripMenuItem file = (ToolStripMenuItem)m_form.Controls.OfType<MenuStrip>().Single().Items["File"];
            ToolStripItem export = ((ToolStripMenuItem)file.DropDownItems["File.Export"]).DropDownItems["File.Export.Graphics"];
            m_form.ToolManager.SetToolState(export);
            Assert.True(export.Enabled);
            string png = m_temp.Combine("curve.png");
            WithDialog(f => "Export Graphics" == f.Text, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = png;
                f.Controls.OfType<Button>().Single(b => "OK" == b.Text).PerformClick();
            }, export.PerformClick);
            using (Bitmap image = new Bitmap(png))
                Assert.True(Enumerable.Range(0, image.Width).Select(x => image.GetPixel(x, image.Height / 2)).Distinct().Count() > 2);

            ToolStripItem preview = file.DropDownItems["File.PrintPreview"];
            m_form.CalCurvePane.Activate();
            m_form.ToolManager.SetToolState(preview);
            Assert.True(preview.Enabled);
            // The preview dialog is closed as soon as it opens; only its opening is checked.
            WithDialog(f => f is PrintPreviewDialog, f => f.Close(), preview.PerformClick);

            // The test machine's printer (CUPS-PDF, which .ci/run adds) writes each job to ~/PDF.
            string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Files written from one second before printing count as this job's output.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Func<bool> printed = () => Directory.Exists(pdf) && Directory.GetFiles(pdf).Any(f => File.GetLastWriteTime(f) >= start);
            ToolStripItem print = file.DropDownItems["File.Print"];
            m_form.CalCurvePane.Activate();
            m_form.ToolManager.SetToolState(print);
            WithDialog(f => "Print" == f.Text, f => ((IButtonControl)f.AcceptButton).PerformClick(), print.PerformClick);
            // Polls for up to 100 times 100 ms, that is 10 s, since the job is written after the
            // dialog closes.
            for (int i = 0; i < 100 && !printed(); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(printed());
        }

        [Fact]
        public void SampleData_SignalTypesDialog_ShowsTheChosenSignal()
        {
            SampleDataPane pane = m_form.SampleDataPane;
            ToolStripComboBox combo = (ToolStripComboBox)Find(pane, "SampleData.ComboBox.Signal");
            m_form.ToolManager.SetToolState(combo);
            // Only MS is shown at first.
            Assert.Equal("MS", combo.Text);
            WithDialog(f => "SignalTypesDialog" == f.Name, f =>
            {
                // Checking FLD1 A in the dialog's list adds the fluorescence signal to MS.
                f.Controls.OfType<ListView>().Single().Items["FLD1 A"].Checked = true;
                ((Button)f.AcceptButton).PerformClick();
            }, () => typeof(ToolStripComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty }));
            PlotSeries series = pane.Series;
            // The fluorescence trace is series 2, and its apex is at 3.0 min as written in the
            // constructor.
            Assert.Equal(3, series.GetSeriesCount());
            Assert.Equal(3.0, series.GetX(2)[Array.IndexOf(series.GetY(2), series.GetY(2).Max())], 2);
            m_form.ToolManager.SetToolState(combo);
            // After the dialog, the combo's text joins the chosen signal types with a comma.
            Assert.Equal("MS,FLD1 A", combo.Text);
        }

        [Fact]
        public void View_Toolbars_HidesAPlotPanesToolbar()
        {
            ToolStripMenuItem toolbars = (ToolStripMenuItem)FindTool("View.Toolbars");
            m_form.ToolManager.SetToolState(toolbars);
            ((ToolStripMenuItem)toolbars.OwnerItem).ShowDropDown();
            Application.DoEvents();
            ToolStripItem item = toolbars.DropDownItems["View.Toolbars.CalCurvePane.CalCurve"];
            m_form.ToolManager.SetToolState(item);
            Assert.True(item.Enabled);
            item.PerformClick();
            ((ToolStripMenuItem)toolbars.OwnerItem).HideDropDown();
            Application.DoEvents();
            Assert.False(m_form.CalCurvePane.GetToolbar("CalCurve").Visible);
        }

        [Fact]
        public void SampleData_NewCompoundAndQualifier_FromTheExtractedSpectrum()
        {
            SampleDataPane pane = m_form.SampleDataPane;
            // The new compound and qualifier commands act on the method, so method editing starts
            // and compound 1 is made current there.
            m_form.ToolManager.ExecuteTool("Method.Edit");
            State.EditMethodState.NavigateCompound(1);
            pane.SelectedTime = 2.0;
            Click(pane, "SampleData.ExtractSpectrum");
            Click(pane, "SampleData.NewCompound");
            QuantitationDataSet.TargetCompoundDataTable compounds = State.PresentationState.Context.MethodDataSet.TargetCompound;
            // The new compound is named after the spectrum's time and takes its strongest ion,
            // 150.
            Assert.Equal(150.0, compounds.Single(c => "RT 2.000" == c.CompoundName).MZ, 1);
            Click(pane, "SampleData.NewQualifier");
            // Method rows carry batch and sample IDs of -1. The qualifier joins compound 1 with
            // m/z 100, and its relative response must be between 0.5 and 2.
            QuantitationDataSet.TargetQualifierRow qualifier = compounds.FindByBatchIDSampleIDCompoundID(-1, -1, 1).GetTargetQualifierRows().Single();
            Assert.Equal(100.0, qualifier.MZ, 1);
            Assert.InRange(qualifier.RelativeResponse, 0.5, 2);
        }

        [Fact]
        public void SampleData_FindCompounds_AndSearchTheLibrary()
        {
            string library = m_temp.Combine("lib.mslibrary.xml");
            // A library file with the single compound Gamma, whose spectrum has one peak at m/z
            // 150 with abundance 100, both base64-encoded.
            File.WriteAllText(library, "<LibraryDataSet><Library><LibraryID>1</LibraryID></Library><Compound><LibraryID>1</LibraryID><CompoundID>1</CompoundID>"
                + "<CompoundName>Gamma</CompoundName></Compound><Spectrum><LibraryID>1</LibraryID><CompoundID>1</CompoundID><SpectrumID>1</SpectrumID><MzValues>"
                + SpectrumUtils.DoubleArrayToBase64(new[] { 150.0 }) + "</MzValues><AbundanceValues>" + SpectrumUtils.DoubleArrayToBase64(new[] { 100.0 }) + "</AbundanceValues></Spectrum></LibraryDataSet>");
            SampleDataPane pane = m_form.SampleDataPane;
            Click(pane, "SampleData.FindCompounds");
            // Find Compounds adds one pane row per found component below the TIC; the third row is
            // the component at 2.0 min.
            Assert.Equal(3, pane.PlotControl.Panes.RowCount);
            Assert.StartsWith("Component at 2.0", pane.PlotControl.Panes[2, 0].Title.Text);
            WithDialog(f => "Library" == f.Text, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = library;
                f.Controls.OfType<Button>().Single(b => "OK" == b.Text).PerformClick();
            }, () => Click(pane, "SampleData.SearchLibrary"));
            // The library match is appended to that component's title.
            Assert.EndsWith("Library: Gamma", pane.PlotControl.Panes[2, 0].Title.Text);
        }

        [Fact]
        public void SampleData_SearchLibrary_OfAMissingLibrary_ShowsTheMessage()
        {
            SampleDataPane pane = m_form.SampleDataPane;
            Click(pane, "SampleData.FindCompounds");
            string message = null;
            // Answering handles each form that opens in turn. The Library dialog gets the missing
            // path, and the message box that follows has its text saved, then is closed.
            Answering(() => Click(pane, "SampleData.SearchLibrary"), f =>
            {
                if ("Library" != f.Text)
                {
                    message = MessageText(f);
                    f.Close();
                    return;
                }
                f.Controls.OfType<TextBox>().Single().Text = m_temp.Combine("missing.mslibrary.xml");
                f.Controls.OfType<Button>().Single(b => "OK" == b.Text).PerformClick();
            });
            Assert.Contains("missing.mslibrary.xml does not exist", message);
        }

        [Fact]
        public void SampleData_FindCompoundsParameters_SetTheThresholdThatFindCompoundsReads()
        {
            // The deconvolution parameters live in this file beside the application assembly; its
            // content is saved and restored in finally so that the 90 % threshold does not carry
            // into later tests.
            string file = Path.Combine(Path.GetDirectoryName(typeof(CmdAppendMethodFromScanData).Assembly.Location), "QuantDeconvolutionConfig.XML");
            string saved = File.ReadAllText(file);
            try
            {
                // Of the TIC's apexes, 1.5 min (800) and 2.0 min (1000), only the second stands out by 90 % of its range.
                SampleDataPane pane = m_form.SampleDataPane;
                WithDialog(f => f is UnknownsAnalysisParametersDialog, f =>
                {
                    ((UnknownsAnalysisParametersDialog)f).ComponentPerceptionParams.Parameters.Select("Name = 'PeakThresholdPercent'").Single()["Value"] = "90";
                    ((IButtonControl)f.AcceptButton).PerformClick();
                }, () => Click(pane, "SampleData.FindCompoundsParameters"));
                Click(pane, "SampleData.FindCompounds");
                // With the higher threshold only the component at 2.0 min remains, so a single
                // pane row is added under the TIC.
                Assert.Equal(2, pane.PlotControl.Panes.RowCount);
                Assert.StartsWith("Component at 2.0", pane.PlotControl.Panes[1, 0].Title.Text);
            }
            finally
            {
                File.WriteAllText(file, saved);
            }
        }
    }
}
