using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Agilent.MassSpectrometry.GUI.Plot;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>
    /// The main window's chromatogram pane (009's ChromSpec through 017's ChromSpec tools) on an analysed batch of
    /// one MRM sample with Alpha (300 -> 150, peak at 2.0 min) and Beta (250 -> 100, peak at 1.5 min).
    /// </summary>
    [Collection("MSDataAccess")]
    public sealed class ChromSpecTests : IDisposable
    {
        private readonly TempFolder m_temp = new TempFolder();
        private readonly MainForm m_form = new MainForm(InstrumentType.NotSpecified);

        public ChromSpecTests()
        {
            string dir = m_temp.Combine("Batch");
            string sample = SampleWriter.Mrm().Write(dir, "S1.d");
            File.WriteAllText(Path.Combine(sample, "AcqData", "Sequence.xml"), "<Sequence><Sample><SampleName>S1</SampleName><SampleType>Sample</SampleType>"
                + "<InstrumentType>QQQ</InstrumentType><Dilution>1</Dilution><Completed>true</Completed></Sample></Sequence>");
            m_form.Show();
            Application.DoEvents();
            State.NewBatch(dir, "T.batch.bin");
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), new string[] { sample }, State.CurrentBatchId);
            AppCommandContext context = State.PresentationState.Context;
            context.StartMethodEditing(true);
            AddCompound(1, "Alpha", 300.0, 150.0, 2.0);
            AddCompound(2, "Beta", 250.0, 100.0, 1.5);
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.NavigateSample(State.CurrentSampleId);
            Click("Analyze.AnalyzeBatch");
        }

        public void Dispose()
        {
            m_form.UIState.CloseBatch();
            m_form.Close();
            m_form.Dispose();
            m_temp.Dispose();
        }

        private UIState State { get { return m_form.UIState; } }
        private QuantChromSpecControl Plot { get { return m_form.ChromSpecPane.Controls.OfType<QuantChromSpecControl>().Single(); } }
        private Pane ChromPane { get { return Plot.Panes[0, 0]; } }

        private void AddCompound(short id, string name, double precursor, double product, double rt)
        {
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetCompound), id, new NameValue[] {
                new NameValue("CompoundName", name), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                new NameValue("MZ", product), new NameValue("SelectedMZ", precursor), new NameValue("RetentionTime", rt) });
        }

        private void Click(string id)
        {
            ToolStripItem item = new Control[] { m_form, m_form.ChromSpecPane }.SelectMany(c => c.Controls.OfType<ToolStrip>())
                .SelectMany(strip => strip.Items.Cast<ToolStripItem>().Concat(strip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())))
                .First(i => i.Name == id);
            m_form.ToolManager.SetToolState(item);
            Assert.True(item.Enabled, id);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>The apex time of the first peak of the chromatogram pane.</summary>
        private double PeakTime()
        {
            IPeakData peaks = (IPeakData)ChromPane.PlotData;
            Assert.Equal(1, peaks.GetPeakCount(0));
            double x, y;
            peaks.GetPeak(0, 0, out x, out y);
            return x;
        }

        [Fact]
        public void MovingBetweenCompounds_ShowsTheCompoundsChromatogramWithItsPeak()
        {
            State.NavigateCompound(1);
            Application.DoEvents();
            Assert.InRange(PeakTime(), 1.95, 2.05);
            State.NavigateCompound(2);
            Application.DoEvents();
            Assert.InRange(PeakTime(), 1.45, 1.55);
        }

        [Fact]
        public void SpectrumToolHidesTheSpectrumColumn()
        {
            Assert.Equal(3, Plot.Panes.ColumnCount);
            Click("ChromSpec.Spectrum");
            Assert.False(m_form.ChromSpecPane.ShowSpectrum);
            Assert.Equal(2, Plot.Panes.ColumnCount);
        }

        [Fact]
        public void ManualBaselineDrag_ChangesTheAreaInTheTable()
        {
            DataGridViewCell area = m_form.WorktablePane.CompoundGrid.Rows[0].Cells["Peak.Area"];
            double before = double.Parse((string)area.FormattedValue);
            Click("ChromSpec.ManualIntegration");
            Assert.True(m_form.ChromSpecPane.ManualIntegrateMode);

            // The user drags a new baseline across the peak, from 1.9 to 2.1 min at its foot.
            Pane pane = ChromPane;
            Point start = pane.PanePointToControlPoint(pane.DataToPoint(1.9, 10.0));
            Point end = pane.PanePointToControlPoint(pane.DataToPoint(2.1, 10.0));
            Mouse("OnMouseDown", start);
            Mouse("OnMouseMove", end);
            Mouse("OnMouseUp", end);
            Application.DoEvents();
            double after = double.Parse((string)area.FormattedValue);
            Assert.InRange(after, before * 0.3, before * 0.9);
        }

        private void Mouse(string what, Point point)
        {
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Plot, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        [Fact]
        public void CopyOfThePane_PutsItsImageOnTheClipboard()
        {
            Clipboard.Clear();
            Plot.Focus();
            Application.DoEvents();
            Click("Edit.Copy");
            Assert.True(Clipboard.ContainsImage());
        }
    }
}
