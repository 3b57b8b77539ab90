/*
 * Tests the main window's chromatogram pane against a batch that the constructor builds and
 * analyses before every test. It imports two MRM samples, edits a method with two compounds, three
 * calibration levels and a qualifier, and then integrates the batch. Tests act on the pane in four
 * ways: toolbar clicks (Click), direct tool runs (Run), mouse handlers called through reflection
 * (Mouse), and modal dialogs answered from a timer (Dialog). They then read back the plot data of
 * pane [0,0] through IPeakData, the axis ranges, the Peak.Area cell of the worktable, qualifier
 * rows, or a rendered bitmap of the plot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Agilent.MassSpectrometry.GUI.Plot;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantAnalysis
{
    /// <summary>
    /// The main window's chromatogram pane (009's ChromSpec through 017's ChromSpec tools) on an analysed batch of
    /// two MRM samples, S1 (calibration) and S2, with Alpha (300 -> 150, peak at 2.0 min) and Beta (250 -> 100, peak at 1.5 min).
    /// </summary>
    [Collection("MSDataAccess")]
    public sealed class ChromSpecTests : MainFormTest
    {
        /// <summary>
        /// The steps run in this order: samples are imported before the reference attribute is set,
        /// all method commands sit between StartMethodEditing and EndMethodEditing, and analysis
        /// comes last, after the method has been applied to every sample.
        /// </summary>
        public ChromSpecTests()
        {
            string dir = m_temp.Combine("Batch");
            // The Select index names the folders S1 and S2; S1 gets sample type Calibration and S2
            // gets Sample, both at level L1.
            string[] samples = new[] { "Calibration", "Sample" }.Select((type, i) => WriteSample(dir, "S" + (i + 1), type, "L1")).ToArray();
            // The window is shown and its events pumped before any batch command, so its controls
            // exist when the commands update them.
            m_form.Show();
            Application.DoEvents();
            State.NewBatch(dir, "T.batch.bin");
            State.ExecuteCommand(m_form, typeof(CmdImportSamplesFromWorklist), samples, State.CurrentBatchId);
            // S1 is the calibration reference, its own level L1 beside L2 (response 100) and L3 (response 600).
            State.ExecuteCommand(m_form, typeof(CmdSetSampleAttribute), State.CurrentBatchId, State.CurrentSampleId, "CalibrationReferenceSampleID", State.CurrentSampleId);
            // The same context is used both for method editing and for applying the method to the
            // samples.
            AppCommandContext context = State.PresentationState.Context;
            context.StartMethodEditing(true);
            // Only Alpha gets the Integrator pair, appended after the standard properties, so the
            // integration-parameter tests work on an RTE integrator.
            AddCompound(1, "Alpha", 300.0, 150.0, 2.0, new NameValue("Integrator", "RTE"));
            // The response is picked by level - 1: L1 has none, L2 has 100 and L3 has 600. The
            // concentrations are 10, 20 and 30.
            for (short level = 1; level <= 3; level++)
                State.ExecuteCommand(m_form, typeof(CmdAddMethodCalibration), (short)1, level, new NameValue[] {
                    new NameValue("LevelName", "L" + level), new NameValue("LevelConcentration", 10.0 * level), new NameValue("LevelResponse", new object[] { null, 100.0, 600.0 }[level - 1]) });
            AddCompound(2, "Beta", 250.0, 100.0, 1.5);
            // The qualifier belongs to compound 1 (300 -> 120). It is drawn in the pane beside
            // Alpha's, Panes[0, 1].
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetQualifier), (short)1, new NameValue[] { new NameValue("MZ", 120.0), new NameValue("SelectedMZ", 300.0) });
            // Copies the edited method onto both samples while editing is still open.
            context.BatchDataSet.ApplyMethodToAllSamples(context, State.CurrentBatchId);
            context.EndMethodEditing(true);
            State.NavigateSample(State.CurrentSampleId);
            // The analysis produces the peaks that the pane, the worktable area and the qualifier
            // rows read.
            Click("Analyze.AnalyzeBatch");
        }

        /// <summary>
        /// Single throws unless the pane hosts exactly one plot control, which fails the test.
        /// </summary>
        private QuantChromSpecControl Plot { get { return m_form.ChromSpecPane.Controls.OfType<QuantChromSpecControl>().Single(); } }
        /// <summary>
        /// Column 0 holds the compound's chromatogram and column 1 holds its qualifier. A third
        /// column exists while the spectrum is shown.
        /// </summary>
        private Pane ChromPane { get { return Plot.Panes[0, 0]; } }

        /// <summary>
        /// Each compound is an MRM target with MZ as the product ion and SelectedMZ as the
        /// precursor. The extra pairs in more follow the five standard ones.
        /// </summary>
        private void AddCompound(short id, string name, double precursor, double product, double rt, params NameValue[] more)
        {
            State.ExecuteCommand(m_form, typeof(CmdAddMethodTargetCompound), id, new NameValue[] {
                new NameValue("CompoundName", name), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                new NameValue("MZ", product), new NameValue("SelectedMZ", precursor), new NameValue("RetentionTime", rt) }.Concat(more).ToArray());
        }

        /// <summary>
        /// The tool is looked up first in the chromatogram pane's strips, then in the window's
        /// strips.
        /// </summary>
        private void Click(string id)
        {
            ClickTool(id, m_form.ChromSpecPane);
        }

        /// <summary>The apex time of the first peak of the chromatogram pane.</summary>
        private double PeakTime()
        {
            // The single-peak check ensures the apex read belongs to the navigated compound rather
            // than to another peak.
            IPeakData peaks = (IPeakData)ChromPane.PlotData;
            Assert.Equal(1, peaks.GetPeakCount(0));
            double x, y;
            // x is in the pane's current X unit, so after switching to seconds the 2.0 min peak
            // reads about 120.
            peaks.GetPeak(0, 0, out x, out y);
            return x;
        }

        [Fact]
        public void MovingBetweenCompounds_ShowsTheCompoundsChromatogramWithItsPeak()
        {
            State.NavigateCompound(1);
            Application.DoEvents();
            // Alpha's apex is expected at 2.0 min ± 0.05, and Beta's at 1.5 min after navigating.
            Assert.InRange(PeakTime(), 1.95, 2.05);
            State.NavigateCompound(2);
            Application.DoEvents();
            Assert.InRange(PeakTime(), 1.45, 1.55);
        }

        [Fact]
        public void SpectrumToolHidesTheSpectrumColumn()
        {
            // With the spectrum on there are three columns (chromatogram, qualifier, spectrum);
            // the tool removes one.
            Assert.Equal(3, Plot.Panes.ColumnCount);
            Click("ChromSpec.Spectrum");
            Assert.False(m_form.ChromSpecPane.ShowSpectrum);
            Assert.Equal(2, Plot.Panes.ColumnCount);
        }

        [Fact]
        public void TimeUnitsInSeconds_PutsThePeakAt120()
        {
            // The combo is found by name in the pane's only tool strip.
            ToolStripComboBox units = m_form.ChromSpecPane.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripComboBox>().Single(c => c.Name == "ChromSpec.ComboBox.TimeUnits");
            // Gives the combo its tool state, as ClickTool does for buttons, before its selection
            // changes.
            m_form.ToolManager.SetToolState(units);
            Application.DoEvents();
            bool redrawn = false;
            // Records any repaint, to show that the unit change redraws the plot.
            Plot.Paint += delegate { redrawn = true; };
            // Index 1 is expected to be seconds, as the assertion on ChromatogramXUnit checks.
            units.SelectedIndex = 1;
            Application.DoEvents();
            Assert.Equal(DataUnit.Second, m_form.ChromSpecPane.ChromatogramXUnit);
            Assert.True(redrawn);
            // 2.0 min × 60 = 120 s, and the range allows ± 3 s.
            Assert.InRange(PeakTime(), 117, 123);
        }

        [Fact]
        public void FitToLowestAndHighestLevel_FitTheAxisToTheLevelsHeights()
        {
            // The levels' responses (areas) 100 and 600 are heights of about 400 and 2400 in S1, whose peak of 1000 has an area of 250.
            Run("ChromSpec.FitToLowestLevel");
            // The upper bounds allow for headroom above the level height: 480 is 20% above 400,
            // and 2900 is about 21% above 2400.
            Assert.InRange(ChromPane.AxisY.MaxValue, 400, 480);
            Run("ChromSpec.FitToHighestLevel");
            Assert.InRange(ChromPane.AxisY.MaxValue, 2400, 2900);
        }

        [Fact]
        public void FitToLowestLevel_OfASampleWithoutCalibration_FitsTheWholePeak()
        {
            // With the reference cleared there are no levels to fit to. The flag is still set, but
            // the axis falls back to the whole peak, whose height is 1000.
            State.ExecuteCommand(m_form, typeof(CmdSetSampleAttribute), State.CurrentBatchId, State.CurrentSampleId, "CalibrationReferenceSampleID", null);
            // Goes through ExecuteTool rather than Run, so the tool's Enabled state is not
            // asserted here.
            m_form.ToolManager.ExecuteTool("ChromSpec.FitToLowestLevel");
            Application.DoEvents();
            Assert.True(m_form.ChromSpecPane.FitToLowestLevel);
            Assert.InRange(ChromPane.AxisY.MaxValue, 1000, 2000);
        }

        [Fact]
        public void ManualBaselineDrag_ChangesTheAreaInTheTable()
        {
            double before = Area();
            DragBaseline();
            // A baseline drawn across the peak at height 10 cuts off part of it, leaving between
            // 30% and 90% of the integrator's area.
            Assert.InRange(Area(), before * 0.3, before * 0.9);
        }

        [Fact]
        public void ClearManualIntegration_GivesBackTheIntegratorsArea()
        {
            double before = Area();
            DragBaseline();
            Click("ChromSpec.ClearManualIntegration");
            // Exact equality holds because both values are parsed from the same formatted grid
            // text.
            Assert.Equal(before, Area());
        }

        [Fact]
        public void ZeroPeak_ZeroesTheAreaInTheTable()
        {
            // ZeroPeak is clicked only after manual integration mode has been turned on.
            Click("ChromSpec.ManualIntegration");
            Click("ChromSpec.ZeroPeak");
            Assert.Equal(0.0, Area());
        }

        [Fact]
        public void UndoOfAManualIntegration_GivesBackTheAreaAndThePanesBaseline()
        {
            double before = Area();
            DragBaseline();
            Click("Edit.Undo");
            Application.DoEvents();
            Assert.Equal(before, Area());
            int start = 0, end = 0;
            double startX = 0, startY = 0, endX = 0, endY = 0;
            Color line = Color.Empty, fill = Color.Empty;
            // FillPeak fills in the baseline ends of peak 0 in series 0 and returns true while
            // that peak has a fill.
            Assert.True(((IPeakFillData)ChromPane.PlotData).FillPeak(0, 0, ref start, ref end, ref startX, ref startY, ref endX, ref endY, ref line, ref fill));
            // The dragged baseline started at 1.9 min, so after the undo the pane's start must lie
            // elsewhere.
            Assert.NotInRange(startX, 1.89, 1.91);
        }

        private double Area()
        {
            // Parses the first row's formatted text, so the check is on the number as the grid
            // displays it.
            return double.Parse((string)m_form.WorktablePane.CompoundGrid.Rows[0].Cells["Peak.Area"].FormattedValue);
        }

        /// <summary>In manual integration the user drags a new baseline across Alpha's peak, from 1.9 to 2.1 min at its foot.</summary>
        private void DragBaseline()
        {
            // The drag is read as a baseline only in manual integration mode, hence the assertion.
            Click("ChromSpec.ManualIntegration");
            Assert.True(m_form.ChromSpecPane.ManualIntegrateMode);
            Pane pane = ChromPane;
            // Data coordinates (minutes, height 10) become pane points and then control points,
            // the coordinates the mouse handlers receive.
            Point start = pane.PanePointToControlPoint(pane.DataToPoint(1.9, 10.0));
            Point end = pane.PanePointToControlPoint(pane.DataToPoint(2.1, 10.0));
            // Down, move and up in turn make one drag from 1.9 to 2.1 min.
            Mouse("OnMouseDown", start);
            Mouse("OnMouseMove", end);
            Mouse("OnMouseUp", end);
            Application.DoEvents();
        }

        [Fact]
        public void MethodEditing_ShowsTheCompoundsChromatogramOfTheSample()
        {
            // Method editing is entered through the tool manager; from then on compound navigation
            // goes through EditMethodState.
            m_form.ToolManager.ExecuteTool("Method.Edit");
            Application.DoEvents();
            Assert.True(State.EditingMethod);
            State.EditMethodState.NavigateCompound(2);
            Application.DoEvents();
            Assert.InRange(PeakTime(), 1.45, 1.55);
            State.EditMethodState.NavigateCompound(1);
            // Turning on manual integration during method editing must still leave Alpha's
            // chromatogram in the pane.
            Click("ChromSpec.ManualIntegration");
            Assert.InRange(PeakTime(), 1.95, 2.05);
        }

        /// <summary>Clicks the tool; <paramref name="answer"/> works the dialog of type T it opens, which must close.</summary>
        private void Dialog<T>(string tool, Action<T> answer) where T : Form
        {
            // WithDialog starts its timer before calling Click, so the modal dialog the tool opens
            // is found and answered while Click is blocked in it.
            WithDialog(f => f is T, f => answer((T)f), () => Click(tool));
        }

        private static T Find<T>(Control parent, Func<T, bool> which) where T : Control
        {
            // Matching direct children come before any match deeper down. Null results from the
            // recursion are skipped, so the method returns null when nothing matches.
            return parent.Controls.OfType<T>().Where(which).Concat(parent.Controls.Cast<Control>().Select(c => Find(c, which))).FirstOrDefault(c => c != null);
        }

        private static void Ok(Form dialog)
        {
            // Clicks the first button whose text is OK; a dialog without one throws here.
            Find<Button>(dialog, b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void IntegrationParametersOfTheCompound_ApplyChangesTheArea_RestoreGivesItBack()
        {
            double before = Area();
            Dialog<IntegrationSetupDialog>("ChromSpec.IntegrationParameters", dialog =>
            {
                // Sets both RTE thresholds of Alpha's integrator to 30, which the assertion below
                // expects to cut the area to 20–90% of its value.
                dialog.RTEIntegrator.StartThreshold = dialog.RTEIntegrator.StopThreshold = 30;
                Ok(dialog);
            });
            Assert.InRange(Area(), before * 0.2, before * 0.9);
            // The other sample's row, not modified, gives its parameters back.
            Click("ChromSpec.RestoreIntegrationParameters");
            Assert.Equal(before, Area());
        }

        [Fact]
        public void IntegrationParametersOfTheQualifier_ApplyChangesItsArea_RestoreGivesItBack()
        {
            double before = QualifierArea();
            // The user clicks the qualifier's pane beside the compound's.
            Pane pane = Plot.Panes[0, 1];
            // Clicking at 2.0 min and height 50 selects the qualifier pane, so the parameters tool
            // opens the qualifier's dialog instead of the compound's.
            Point center = pane.PanePointToControlPoint(pane.DataToPoint(2.0, 50.0));
            Mouse("OnMouseDown", center);
            Mouse("OnMouseUp", center);
            Assert.True(pane.Selected);
            Dialog<TargetQualifierIntegrationSetupDialog>("ChromSpec.IntegrationParameters", dialog =>
            {
                // Turns off the parent's parameters so that the qualifier's own thresholds apply.
                dialog.UseSameAsParent = false;
                dialog.RTEIntegrator.StartThreshold = dialog.RTEIntegrator.StopThreshold = 30;
                Ok(dialog);
            });
            Assert.InRange(QualifierArea(), before * 0.2, before * 0.9);
            Click("ChromSpec.RestoreIntegrationParameters");
            Assert.Equal(before, QualifierArea());
        }

        private double QualifierArea()
        {
            // Single requires exactly one qualifier row for the current sample.
            return State.PresentationState.Context.BatchDataSet.PeakQualifier.Single(r => r.SampleID == State.CurrentSampleId).Area;
        }

        [Fact]
        public void PropertiesDialog_HidesTheBaselines()
        {
            Assert.True(m_form.ChromSpecPane.ShowBaselines);
            Dialog<PropertySheet>("ChromSpec.Properties", dialog =>
            {
                // The baselines checkbox is found by its control name.
                Find<CheckBox>(dialog, c => c.Name == "m_checkBoxBaselines").Checked = false;
                Ok(dialog);
            });
            Assert.False(m_form.ChromSpecPane.ShowBaselines);
        }

        [Fact]
        public void PeakLabelsDialog_TakesTheLabelOffThePeak()
        {
            string label = null;
            Color color = Color.Empty;
            // DisplayLabel returns true while the first peak carries a label.
            Assert.True(((IPeakData)ChromPane.PlotData).DisplayLabel(0, 0, ref label, ref color));
            Dialog<PeakLabelsDialog>("ChromSpec.PeakLabels", dialog =>
            {
                // Takes the first checked list box in the dialog and unchecks every entry, so no
                // label field remains.
                CheckedListBox list = Find<CheckedListBox>(dialog, c => true);
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, false);
                Ok(dialog);
            });
            Assert.False(((IPeakData)ChromPane.PlotData).DisplayLabel(0, 0, ref label, ref color));
        }

        [Fact]
        public void RightClickOnThePlot_ShowsItsMenu()
        {
            // Releasing the right button over the plot at 2.0 min opens the plot's context menu.
            Mouse("OnMouseUp", ChromPane.PanePointToControlPoint(ChromPane.DataToPoint(2.0, 10.0)), MouseButtons.Right);
            Application.DoEvents();
            IPopupMenuToolState menu = (IPopupMenuToolState)m_form.ToolManager.GetTool("ContextMenu.ChromSpecPlot");
            Assert.Contains("ChromSpec.FitToLowestLevel", Enumerable.Range(0, menu.Count).Select(i => menu[i].Id));
            // The drop-down is reached through a non-public field named Item on the tool state's
            // base type. It is checked as visible, then closed so no popup outlives the test.
            ToolStripDropDownItem item = (ToolStripDropDownItem)menu.GetType().BaseType.GetField("Item", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
            Assert.True(item.DropDown.Visible);
            item.DropDown.Close();
        }

        private void Mouse(string what, Point point, MouseButtons button = MouseButtons.Left)
        {
            // Invokes Control's protected handler by name with one click and no wheel delta, as if
            // the user used the mouse on the plot.
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Plot, new object[] { new MouseEventArgs(button, 1, point.X, point.Y, 0) });
        }

        [Fact]
        public void CopyOfThePane_PutsItsImageOnTheClipboard()
        {
            // Clearing first ensures any image found can only come from the copy.
            Clipboard.Clear();
            // Focus on the plot makes Edit.Copy act on the pane.
            Plot.Focus();
            Application.DoEvents();
            Click("Edit.Copy");
            Assert.True(Clipboard.ContainsImage());
        }

        [Fact]
        public void ExportGraphicsOfThePane()
        {
            // Focus on the plot makes File.Export.Graphics export the pane.
            Plot.Focus();
            Application.DoEvents();
            string png = m_temp.Combine("chrom.png");
            Dialog<Form>("File.Export.Graphics", dialog =>
            {
                // The first text box found in the export dialog takes the file path.
                Find<TextBox>(dialog, t => true).Text = png;
                Ok(dialog);
            });
            using (Bitmap image = new Bitmap(png))
                Assert.True(Enumerable.Range(0, image.Width).Select(x => image.GetPixel(x, image.Height / 4)).Distinct().Count() > 2);
        }

        [Fact]
        public void DisplayToggles_ChangeThePane()
        {
            // The user has zoomed in on the peak's top; fit to peak, then auto-scale, scale the pane out again.
            ChromPane.AxisY.MinValue = 900;
            Run("ChromSpec.FitToPeak");
            // the peak (1.6 to 2.4 min) with a tenth on each side
            double fit = ChromPane.AxisX.MinValue;
            // The peak is 0.8 min wide, so a tenth is 0.08 and the fit starts at 1.6 - 0.08 =
            // 1.52.
            Assert.InRange(fit, 1.5, 1.55);
            // Fitting to the peak also brings the Y minimum back below zero, undoing the zoom to
            // 900.
            Assert.True(0 > ChromPane.AxisY.MinValue);
            ChromPane.AxisY.MinValue = 900;
            Run("ChromSpec.AutoScale");
            // the whole chromatogram
            Assert.True(fit > ChromPane.AxisX.MinValue);
            Assert.True(0 > ChromPane.AxisY.MinValue);
            // Each toggle runs twice: once to check that the drawing changes, and once to restore
            // it so the next toggle starts from the same display.
            foreach (string id in new[] { "Chromatogram", "Qualifiers", "ISTD", "Baselines", "FillPeaks", "QualifierAnnotations", "NormalizeQualifiers", "UncertaintyBand" })
            {
                string before = Image();
                Run("ChromSpec." + id);
                Assert.True(before != Image(), id);
                Run("ChromSpec." + id);
            }
        }

        private void Run(string id)
        {
            m_form.ToolManager.ExecuteTool(id);
            // Checked after running, so a disabled tool fails the test with its id as the message.
            Assert.True(m_form.ToolManager.GetTool(id).Enabled, id);
            Application.DoEvents();
        }

        /// <summary>The plot as drawn, as text.</summary>
        private string Image()
        {
            // Renders the plot, saves it as BMP and encodes it as Base64, so two renders compare
            // as strings and equal strings mean identical bitmaps.
            using (Bitmap bitmap = new Bitmap(Plot.Width, Plot.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                Plot.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
