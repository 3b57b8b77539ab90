using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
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
    /// with the levels L1 (10, from S1) and L2 (30, response 600).
    /// </summary>
    [Collection("MSDataAccess")]
    public sealed class PanesTests : IDisposable
    {
        private readonly TempFolder m_temp = new TempFolder();
        private readonly MainForm m_form = new MainForm(InstrumentType.NotSpecified);

        public PanesTests()
        {
            string batchDir = m_temp.Combine("Batch");
            m_form.Show();
            State.NewBatch(batchDir, "T.batch.bin");
            // S1 (level L1) has Alpha's peak of 1000, S2 one of 2000.
            for (short id = 1; id <= 2; id++)
            {
                SampleWriter writer = new SampleWriter();
                foreach (double t in SampleWriter.Times())
                {
                    writer.AddScan(t, MSScanType.MRM, 300.0, 150.0, 1000 * id * SampleWriter.Gauss(t, 2.0, 0.1) + 10);
                    writer.AddScan(t, MSScanType.MRM, 250.0, 100.0, 800 * SampleWriter.Gauss(t, 1.5, 0.1) + 10);
                }
                writer.Write(batchDir, "S" + id + ".d");
                State.ExecuteCommand(m_form, typeof(CmdAddSample), State.CurrentBatchId, id, new NameValue[] {
                    new NameValue("DataFileName", "S" + id + ".d"), new NameValue("SampleName", "S" + id), new NameValue("CalibrationReferenceSampleID", (short)1),
                    new NameValue("SampleType", (1 == id ? SampleType.Calibration : SampleType.Sample).ToString()), new NameValue("LevelName", 1 == id ? "L1" : null) });
            }
            AppCommandContext context = State.PresentationState.Context;
            context.StartMethodEditing(true);
            AddCompound(1, "Alpha", 300, 150, 2.0);
            AddCompound(2, "Beta", 250, 100, 1.5);
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.ExecuteCommand(m_form, typeof(CmdAnalyze), State.CurrentBatchId);
            State.NavigateSample(State.CurrentSampleId);
            State.NavigateCompound(1);
            Application.DoEvents();
        }

        private void AddCompound(short id, string name, double precursor, double product, double rt)
        {
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetCompound), id, new NameValue[] {
                new NameValue("CompoundName", name), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                new NameValue("MZ", product), new NameValue("SelectedMZ", precursor), new NameValue("RetentionTime", rt),
                new NameValue("CurveFit", "Linear"), new NameValue("CurveFitOrigin", "Floating"), new NameValue("CurveFitWeight", "None") });
            State.ExecuteCommand(m_form, typeof(CmdAddMethodCalibration), id, (short)1, new NameValue[] { new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 10.0) });
            State.ExecuteCommand(m_form, typeof(CmdAddMethodCalibration), id, (short)2, new NameValue[] {
                new NameValue("LevelName", "L2"), new NameValue("LevelConcentration", 30.0), new NameValue("LevelResponse", 600.0) });
        }

        public void Dispose()
        {
            m_form.UIState.CloseBatch();
            m_form.Close();
            m_form.Dispose();
            m_temp.Dispose();
        }

        private UIState State { get { return m_form.UIState; } }

        private ToolStripItem Find(Control control, string id)
        {
            return control.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == id);
        }

        private ToolStripItem FindMenu(string id)
        {
            ToolStripMenuItem view = (ToolStripMenuItem)m_form.Controls.OfType<MenuStrip>().Single().Items["View"];
            return view.DropDownItems[id];
        }

        private void Click(Control control, string id)
        {
            ToolStripItem item = Find(control, id);
            m_form.ToolManager.SetToolState(item);
            Assert.True(item.Enabled, id);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>The unknown S2's concentration of the current compound, as the flat table shows it.</summary>
        private double UnknownConcentration()
        {
            m_form.WorktablePane.FlatTableMode = true;
            DataGridViewRow row = m_form.WorktablePane.CompoundGrid.Rows.Cast<DataGridViewRow>()
                .First(r => "S2" == (string)r.Cells["Sample.SampleName"].FormattedValue && "Alpha" == (string)r.Cells["CompoundName"].FormattedValue);
            return double.Parse((string)row.Cells["Peak.CalculatedConcentration"].FormattedValue);
        }

        [Fact]
        public void CalCurve_ShowsTheFit_AndTheFitComboRequantitates()
        {
            CalCurvePane pane = m_form.CalCurvePane;
            Assert.True(pane.Fit.IsSolved);
            Assert.StartsWith("Alpha", pane.PlotControl.Panes[0, 0].Title.Text);
            double linear = UnknownConcentration();
            double[] linearCurve = pane.Series.GetY(2);

            ToolStripComboBox fit = (ToolStripComboBox)Find(pane, "CalCurve.ComboBox.Fit");
            m_form.ToolManager.SetToolState(fit);
            Assert.Equal("Linear", fit.Text);
            // The user opens the combo (the handler fills it) and picks Average.
            typeof(ToolStripComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fit, new object[] { EventArgs.Empty });
            fit.SelectedIndex = ((IComboBoxToolState)fit.Tag).IndexOf(CurveFitType.Average);
            Application.DoEvents();

            Assert.Equal("Average", State.PresentationState.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(State.CurrentBatchId, State.CurrentSampleId, 1).CurveFit);
            Assert.NotEqual(linearCurve, pane.Series.GetY(2));
            Assert.NotEqual(linear, UnknownConcentration(), 3);
        }

        [Fact]
        public void CalCurve_FitToLevels_NoLevelChosenIsRefused()
        {
            // The toolbar's Fit to Levels drop-down opens the dialog; closed with Enter and no level chosen, it gives no level.
            CalCurvePane pane = m_form.CalCurvePane;
            ToolStripDropDownItem tool = (ToolStripDropDownItem)Find(pane, "CalCurve.FitToLevels");
            m_form.ToolManager.SetToolState(tool);
            bool shown = false;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                FitToLevelsDialog dialog = Application.OpenForms.OfType<FitToLevelsDialog>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                shown = true;
                ListBox list = dialog.Controls.OfType<ListBox>().Single();
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Return) });
            };
            timer.Start();
            tool.ShowDropDown();
            for (int i = 0; i < 100 && !shown; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            timer.Dispose();
            Application.DoEvents();
            Assert.True(shown);
            Assert.False(pane.HasAssistantCurve);
            Assert.Contains("no level chosen", pane.PlotControl.Panes[0, 0].Title.Text);
            pane.FitToLevels(new[] { "L2" }, true);
            Assert.True(pane.HasAssistantCurve);
        }

        [Fact]
        public void SampleData_ShowsTheTic_AndExtractsTheSpectrumAtTheChosenTime()
        {
            SampleDataPane pane = m_form.SampleDataPane;
            PlotSeries tic = pane.Series;
            int apex = Array.IndexOf(tic.GetY(0), tic.GetY(0).Max());
            Assert.Equal(2.0, tic.GetX(0)[apex], 2);
            pane.SelectedTime = 2.0;
            Click(pane, "SampleData.ExtractSpectrum");
            PlotSeries spectrum = (PlotSeries)pane.PlotControl.Panes[1, 0].PlotData;
            Assert.Equal(150.0, spectrum.GetX(0)[Array.IndexOf(spectrum.GetY(0), spectrum.GetY(0).Max())], 1);
            Click(pane, "SampleData.ClearSpectrumPanes");
            Assert.False(pane.HasSpectrumPanes);
        }

        [Fact]
        public void CompoundsAtAGlance_ShowsEachCompoundInEachSample()
        {
            ToolStripItem item = FindMenu("View.CompoundsAtAGlance");
            m_form.ToolManager.SetToolState(item);
            item.PerformClick();
            Application.DoEvents();
            CompoundsAtAGlance view = (CompoundsAtAGlance)State.CompoundsAtAGlanceView;
            Assert.True(view.Visible);
            Assert.Equal(2, view.PlotControl.Panes.RowCount);
            Assert.Equal(2, view.PlotControl.Panes.ColumnCount);
            Assert.Equal("S2 - Beta", view.PlotControl.Panes[1, 1].Title.Text);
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
            Assert.Equal(2.0, plot.Series.GetY(0)[1] / plot.Series.GetY(0)[0], 2);
            Click(plot, "MetricsPlot.Clear");
            Assert.Null(plot.Series);
        }
    }
}
