using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The calibration curve of the current compound: its calibration points (enabled red, disabled grey),
    /// the curve fitted to them as the compound's fit, origin and weight say (CalibrationCurveFit), the current
    /// sample's response at its concentration (green), and the assistant curve fitted to chosen levels (blue).
    /// A change of the compound's fit, origin or weight, or of a level's enabling, quantitates the compound
    /// again in every sample. On request: the QC (magenta) and CC (orange) samples' points, the ISTD's level
    /// responses (purple), each level's standard deviation bar (from its RSD), the confidence band about the
    /// assistant curve (else the fit), and the fit assistant table of the points under the plot.
    /// </summary>
    public class CalCurvePane : PlotPaneBase, ICalCurvePane
    {
        private const string CatError = "[ERROR] CalCurvePane";
        private const int CurvePoints = 100;
        private static readonly string[] FitColumns = { "CurveFit", "CurveFitOrigin", "CurveFitWeight" };

        private bool m_logX;
        private bool m_logY;
        private bool m_showIstd;
        private bool m_showQc;
        private bool m_showCc;
        private bool m_showRelative = true;
        private bool m_showStdDev;
        private bool m_confidenceBand;
        private string[] m_assistantLevels;
        private bool m_assistantOrigin;
        private short m_assistantCompoundId = -1;
        private bool m_hasAssistant;
        private CalibrationCurveFit m_fit;
        private readonly CurveFitAssistantTable m_assistantTable = new CurveFitAssistantTable();

        public CalCurvePane(DataNavigator navigator)
            : base(navigator, "CalCurvePane")
        {
            Context.CommandEnd += Context_CommandEnd;
            m_assistantTable.Dock = DockStyle.Bottom;
            m_assistantTable.Visible = false;
            Resize += delegate { m_assistantTable.Height = Height * 2 / 5; };
            m_assistantTable.VisibleChanged += delegate { RefreshPlot(); };
            Controls.Add(m_assistantTable);
        }

        /// <summary>The window's state, through which the compound is quantitated again after a change of its fit.</summary>
        public IUIState UIState { get; set; }

        /// <summary>The fit drawn; null when the current compound has no calibration.</summary>
        public CalibrationCurveFit Fit { get { return m_fit; } }

        private QuantitationDataSet.TargetCompoundRow CurrentCompound
        {
            get { return Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(Navigator.BatchId, Navigator.SampleId, Navigator.CompoundId); }
        }

        public override void RefreshPlot()
        {
            m_fit = null;
            m_hasAssistant = false;
            m_assistantTable.Rows.Clear();
            if (Navigator.CompoundId != m_assistantCompoundId)
                m_assistantLevels = null;
            QuantitationDataSet.TargetCompoundRow compound = CurrentCompound;
            QuantitationDataSet ds = Context.BatchDataSet;
            QuantitationDataSet.TargetCompoundRow reference = GetReference(compound);
            if (null == reference || (!compound.IsISTDFlagNull() && compound.ISTDFlag) || 0 == reference.GetCalibrationRows().Length)
            {
                SetSeries(null, null == compound || compound.IsCompoundNameNull() ? null : compound.CompoundName, null, null);
                return;
            }
            string title = compound.IsCompoundNameNull() ? String.Empty : compound.CompoundName;
            PlotSeries series = new PlotSeries();
            try
            {
                m_fit = new CalibrationCurveFit(compound, null != ds.FindRelatedISTDCompoundRow(compound));
                m_fit.DoFit();
                bool relative = m_fit.IsRelative;
                // Relative concentrations are shown as absolute ones (times the ISTD's) when asked.
                double istdConcentration = IstdConcentration(compound);
                double factor = relative && !m_showRelative && 0 != istdConcentration ? istdConcentration : 1;
                List<double> ex = new List<double>(), ey = new List<double>(), dx = new List<double>(), dy = new List<double>();
                foreach (CalibrationPoint point in m_fit.Points)
                {
                    // A calibration sample's own point (in its level's response) shows only when disabled.
                    if (IsSamplePoint(point.CalibrationType))
                    {
                        if (!point.IsEnabled)
                        {
                            dx.Add(point.GetX(relative) * factor);
                            dy.Add(point.GetY(relative));
                        }
                        continue;
                    }
                    (point.IsEnabled ? ex : dx).Add(point.GetX(relative) * factor);
                    (point.IsEnabled ? ey : dy).Add(point.GetY(relative));
                    if (m_showStdDev && 0 < point.RSD)
                    {
                        double y = point.GetY(relative), sd = y * point.RSD / 100;
                        AddLine(series, new double[] { point.GetX(relative) * factor, point.GetX(relative) * factor }, new double[] { y - sd, y + sd }, Color.DarkRed);
                    }
                    double calculated = m_fit.IsSolved ? m_fit.GetCurveFitXValue(point.GetY(relative)) * factor : double.NaN;
                    m_assistantTable.Rows.Add(point.LevelName, point.GetX(relative) * factor, point.GetY(relative), calculated,
                        100 * calculated / (point.GetX(relative) * factor), point.IsEnabled);
                }
                AddPoints(series, ex, ey, Color.Red);
                AddPoints(series, dx, dy, Color.Gray);
                double maxX = Math.Max(m_fit.MaxX, 0) * 1.1;
                if (m_fit.IsSolved)
                {
                    AddCurve(series, m_fit, maxX, factor, Color.Black);
                    title += "   " + m_fit.FitEquation + "   R^2 = " + m_fit.R2.ToString("0.0000", CultureInfo.CurrentCulture);
                }
                AddCurrentSample(series, compound, relative, factor);
                if (m_showQc)
                    AddSamplePoints(series, compound, relative, factor, SampleType.QualityControl, Color.Magenta);
                if (m_showCc)
                    AddSamplePoints(series, compound, relative, factor, SampleType.ContinuingCalibration, Color.DarkOrange);
                if (m_showIstd)
                    AddIstdResponses(series, compound, factor);
                CurveFit band = null;
                if (null != m_assistantLevels)
                    title = AddAssistantCurve(series, compound, relative, maxX, factor, ref band) ?? title;
                if (m_confidenceBand && m_assistantTable.Visible && m_fit.IsSolved)
                    AddConfidenceBand(series, band, relative, maxX, factor);
            }
            catch (ApplicationCommandException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                title += "   " + ex.Message;
            }
            SetSeries(series, title, IsLogScaleX ? "log Concentration" : "Concentration", IsLogScaleY ? "log Response" : "Response");
        }

        /// <summary>The compound row of the calibration sample that holds the compound's levels; null for none.</summary>
        private QuantitationDataSet.TargetCompoundRow GetReference(QuantitationDataSet.TargetCompoundRow compound)
        {
            return null == compound || compound.BatchRowParent.IsCalibrationReferenceSampleIDNull() ? null : Context.BatchDataSet.GetCalReferenceCompoundRow(compound);
        }

        /// <summary>The concentration of the compound's ISTD (its ISTD row holds it); 0 for none.</summary>
        private double IstdConcentration(QuantitationDataSet.TargetCompoundRow compound)
        {
            QuantitationDataSet.TargetCompoundRow istd = Context.BatchDataSet.FindRelatedISTDCompoundRow(compound);
            return null == istd || istd.IsISTDConcentrationNull() ? 0 : istd.ISTDConcentration;
        }

        /// <summary>Whether the calibration type is that of a calibration sample's own point (see Quantitation.Calibrate), not a level's.</summary>
        private static bool IsSamplePoint(string calibrationType)
        {
            return CalibrationType.Sample.ToString() == calibrationType;
        }

        private void AddPoints(PlotSeries series, List<double> x, List<double> y, Color color)
        {
            series.Add(Scale(x.ToArray(), m_logX), Scale(y.ToArray(), m_logY), PlotModes.Points, color);
        }

        private void AddLine(PlotSeries series, double[] x, double[] y, Color color)
        {
            series.Add(Scale(x, m_logX), Scale(y, m_logY), PlotModes.Lines, color);
        }

        private static double[] CurveX(double maxX)
        {
            double[] x = new double[CurvePoints + 1];
            for (int i = 0; i <= CurvePoints; i++)
                x[i] = maxX * i / CurvePoints;
            return x;
        }

        private static double[] Times(double[] values, double factor)
        {
            return Array.ConvertAll(values, delegate(double value) { return value * factor; });
        }

        private void AddCurve(PlotSeries series, CalibrationCurveFit fit, double maxX, double factor, Color color)
        {
            double[] x = CurveX(maxX);
            AddLine(series, Times(x, factor), fit.GetCurveFitYValues(x), color);
        }

        /// <summary>
        /// The band of two residual standard deviations (about 95 %) about the assistant curve, or about the
        /// compound's fit without one; the deviation is that of the enabled points from the curve.
        /// </summary>
        private void AddConfidenceBand(PlotSeries series, CurveFit assistant, bool relative, double maxX, double factor)
        {
            double sum = 0;
            int n = 0;
            foreach (CalibrationPoint point in m_fit.Points)
            {
                if (!point.IsEnabled || IsSamplePoint(point.CalibrationType))
                    continue;
                double[] y = null == assistant ? m_fit.GetCurveFitYValues(new double[] { point.GetX(relative) }) : assistant.Response(new double[] { point.GetX(relative) });
                sum += Math.Pow(point.GetY(relative) - y[0], 2);
                n++;
            }
            if (n < 3)
                return;
            double sd2 = 2 * Math.Sqrt(sum / (n - 2));
            double[] x = CurveX(maxX);
            double[] curve = null == assistant ? m_fit.GetCurveFitYValues(x) : assistant.Response(x);
            AddLine(series, Times(x, factor), Array.ConvertAll(curve, delegate(double v) { return v + sd2; }), Color.LightBlue);
            AddLine(series, Times(x, factor), Array.ConvertAll(curve, delegate(double v) { return v - sd2; }), Color.LightBlue);
        }

        /// <summary>The responses (relative to their ISTD's) of the batch's samples of the type at their calculated concentrations.</summary>
        private void AddSamplePoints(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, bool relative, double factor, SampleType type, Color color)
        {
            foreach (QuantitationDataSet.BatchRow sample in Context.BatchDataSet.Batch.Select("BatchID = " + Navigator.BatchId + " AND SampleType = '" + type + "'"))
            {
                QuantitationDataSet.TargetCompoundRow row = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(Navigator.BatchId, sample.SampleID, compound.CompoundID);
                if (null != row)
                    AddCurrentSample(series, row, relative, factor, color);
            }
        }

        /// <summary>The ISTD's responses of the levels, at the compound's level concentrations.</summary>
        private void AddIstdResponses(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, double factor)
        {
            QuantitationDataSet ds = Context.BatchDataSet;
            QuantitationDataSet.TargetCompoundRow reference = GetReference(compound), istd = ds.FindRelatedISTDCompoundRow(reference);
            if (null == istd)
                return;
            QuantitationDataSet.CalibrationRow[] levels = reference.GetCalibrationRows(), istdLevels = istd.GetCalibrationRows();
            List<double> x = new List<double>(), y = new List<double>();
            for (int i = 0; i < Math.Min(levels.Length, istdLevels.Length); i++)
            {
                if (IsSamplePoint(levels[i].CalibrationType) || levels[i].IsLevelConcentrationNull() || istdLevels[i].IsLevelResponseNull() || istdLevels[i].IsLevelConcentrationNull() || 0 == istdLevels[i].LevelConcentration)
                    continue;
                x.Add(1 == factor ? levels[i].LevelConcentration / istdLevels[i].LevelConcentration : levels[i].LevelConcentration);
                y.Add(istdLevels[i].LevelResponse);
            }
            AddPoints(series, x, y, Color.Purple);
        }

        /// <summary>The current sample's response (relative to its ISTD's) at the concentration the curve gives it.</summary>
        private void AddCurrentSample(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, bool relative, double factor)
        {
            AddCurrentSample(series, compound, relative, factor, Color.Green);
        }

        private void AddCurrentSample(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, bool relative, double factor, Color color)
        {
            QuantitationDataSet.PeakRow peak = Context.BatchDataSet.FindPrimaryPeak(compound);
            if (null == peak || peak.IsNull("CalculatedConcentration") || peak.IsNull(relative ? "ResponseRatio" : "TargetResponse"))
                return;
            double x = Convert.ToDouble(peak["CalculatedConcentration"], CultureInfo.InvariantCulture);
            double y = Convert.ToDouble(peak[relative ? "ResponseRatio" : "TargetResponse"], CultureInfo.InvariantCulture);
            double istdConcentration = IstdConcentration(compound);
            if (relative && 0 != istdConcentration)
                x = x / istdConcentration * factor;
            AddPoints(series, new List<double> { x }, new List<double> { y }, color);
        }

        /// <summary>
        /// The curve of the compound's fit over the chosen levels (and the origin) only; returns the title
        /// telling why there is none, or null.
        /// </summary>
        private string AddAssistantCurve(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, bool relative, double maxX, double factor, ref CurveFit band)
        {
            List<double> x = new List<double>(), y = new List<double>();
            if (m_assistantOrigin)
            {
                x.Add(0);
                y.Add(0);
            }
            foreach (CalibrationPoint point in m_fit.Points)
            {
                if (point.IsEnabled && !IsSamplePoint(point.CalibrationType) && 0 <= Array.IndexOf(m_assistantLevels, point.LevelName))
                {
                    x.Add(point.GetX(relative));
                    y.Add(point.GetY(relative));
                }
            }
            CurveFit fit = new CurveFit();
            fit.Fit(x.ToArray(), y.ToArray(), (CurveFitType)Enum.Parse(typeof(CurveFitType), compound.CurveFit),
                (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), compound.CurveFitWeight), CurveFitOrigin.Floating);
            if (!fit.IsSolved)
                return (compound.IsCompoundNameNull() ? String.Empty : compound.CompoundName) + "   Fit to levels: " + fit.CurveFitStatus;
            double[] cx = CurveX(maxX);
            AddLine(series, Times(cx, factor), fit.Response(cx), Color.Blue);
            m_hasAssistant = true;
            band = fit;
            return null;
        }

        private static double[] Scale(double[] values, bool log)
        {
            if (!log)
                return values;
            double[] result = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
                result[i] = 0 < values[i] ? Math.Log10(values[i]) : double.NaN;
            return result;
        }

        /// <summary>After the fit, origin or weight of a compound changed, quantitates the compound again in every sample.</summary>
        private void Context_CommandEnd(object sender, CommandEventArgs e)
        {
            CmdSetTargetCompoundAttribute command = e.Command as CmdSetTargetCompoundAttribute;
            CmdSetCalibrationAttribute level = e.Command as CmdSetCalibrationAttribute;
            if ((null == command || Array.IndexOf(FitColumns, command.Name) < 0) && (null == level || "LevelEnable" != level.Name) || null == UIState || !IsHandleCreated)
                return;
            short batchId = Navigator.BatchId, compoundId = Navigator.CompoundId;
            BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    UIState.ExecuteCommand(this, typeof(CmdQuantitate), batchId, (short)-1, compoundId);
                }
                catch (ApplicationCommandException ex)
                {
                    UIState.ShowExceptionMessage(ex);
                }
            }));
        }

        #region ICalCurvePane

        public ICurveFitAssistantTable CurveFitAssistantTable { get { return m_assistantTable; } }
        public bool AssistantConfidenceBandVisible { get { return m_confidenceBand; } set { m_confidenceBand = value; RefreshPlot(); } }
        public bool ShowIstdResponses { get { return m_showIstd; } set { m_showIstd = value; RefreshPlot(); } }
        public bool ShowQC { get { return m_showQc; } set { m_showQc = value; RefreshPlot(); } }
        public bool ShowCC { get { return m_showCc; } set { m_showCc = value; RefreshPlot(); } }
        public bool ShowRelativeConcentration { get { return m_showRelative; } set { m_showRelative = value; RefreshPlot(); } }
        public bool ShowStandardDeviationBars { get { return m_showStdDev; } set { m_showStdDev = value; RefreshPlot(); } }

        public bool CanAcceptAssistantCurve { get { return m_hasAssistant && null != UIState; } }

        /// <summary>Keeps the assistant curve: the chosen levels stay enabled, the others are disabled (one command group).</summary>
        public void AcceptAssistantCurve()
        {
            QuantitationDataSet.TargetCompoundRow reference = GetReference(CurrentCompound);
            UIState.BeginCommandGroup();
            try
            {
                foreach (QuantitationDataSet.CalibrationRow level in reference.GetCalibrationRows())
                {
                    bool enable = 0 <= Array.IndexOf(m_assistantLevels, level.LevelName);
                    if (enable != level.LevelEnable && !IsSamplePoint(level.CalibrationType))
                        UIState.ExecuteCommand(this, typeof(CmdSetCalibrationAttribute), level.BatchID, level.SampleID, level.CompoundID, level.LevelID, "LevelEnable", enable, false);
                }
            }
            finally
            {
                UIState.EndCommandGroup();
            }
        }

        /// <summary>Whether the sample is a calibration sample of a level the current compound has.</summary>
        public bool CalibrationPointExists(short sampleId)
        {
            QuantitationDataSet.BatchRow sample = Context.BatchDataSet.Batch.FindByBatchIDSampleID(Navigator.BatchId, sampleId);
            QuantitationDataSet.TargetCompoundRow reference = GetReference(CurrentCompound);
            if (null == sample || null == reference || sample.IsSampleTypeNull() || SampleType.Calibration.ToString() != sample.SampleType || sample.IsLevelNameNull())
                return false;
            foreach (QuantitationDataSet.CalibrationRow level in reference.GetCalibrationRows())
            {
                if (level.LevelName == sample.LevelName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the assistant curve: the compound's fit over the named levels (and the origin); with no level
        /// chosen it is refused and the pane says so.
        /// </summary>
        public void FitToLevels(IEnumerable<string> levelNames, bool includesOrigin)
        {
            List<string> levels = new List<string>(levelNames ?? new string[0]);
            m_assistantLevels = 0 == levels.Count ? null : levels.ToArray();
            m_assistantOrigin = includesOrigin;
            m_assistantCompoundId = Navigator.CompoundId;
            RefreshPlot();
            if (0 == levels.Count)
            {
                PlotPane.Title.Text += "   Fit to levels: no level chosen";
                PlotControl.Invalidate();
            }
        }

        /// <summary>Whether the pane shows a curve fitted to chosen levels.</summary>
        public bool HasAssistantCurve { get { return m_hasAssistant; } }

        public bool IsLogScaleX
        {
            get { return m_logX; }
            set { m_logX = value; RefreshPlot(); }
        }

        public bool IsLogScaleY
        {
            get { return m_logY; }
            set { m_logY = value; RefreshPlot(); }
        }

        /// <summary>Shows the compound's fit: equation, R squared and status.</summary>
        public void ShowPropertiesDialog()
        {
            string text = null == m_fit ? "The current compound has no calibration curve."
                : String.Format(CultureInfo.CurrentCulture, "{0}\nR^2 = {1}\nStatus: {2}", m_fit.FitEquation, m_fit.R2, m_fit.Status);
            MessageBox.Show(this, text, "Calibration Curve", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
