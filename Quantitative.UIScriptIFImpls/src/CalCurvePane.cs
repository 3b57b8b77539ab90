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
    /// A change of the compound's fit, origin or weight quantitates the compound again in every sample.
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

        public CalCurvePane(DataNavigator navigator)
            : base(navigator, "CalCurvePane")
        {
            Context.CommandEnd += Context_CommandEnd;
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
                List<double> ex = new List<double>(), ey = new List<double>(), dx = new List<double>(), dy = new List<double>();
                foreach (CalibrationPoint point in m_fit.Points)
                {
                    (point.IsEnabled ? ex : dx).Add(point.GetX(relative));
                    (point.IsEnabled ? ey : dy).Add(point.GetY(relative));
                }
                AddPoints(series, ex, ey, Color.Red);
                AddPoints(series, dx, dy, Color.Gray);
                double maxX = Math.Max(m_fit.MaxX, 0) * 1.1;
                if (m_fit.IsSolved)
                {
                    AddCurve(series, m_fit, maxX, Color.Black);
                    title += "   " + m_fit.FitEquation + "   R^2 = " + m_fit.R2.ToString("0.0000", CultureInfo.CurrentCulture);
                }
                AddCurrentSample(series, compound, relative);
                if (null != m_assistantLevels)
                    title = AddAssistantCurve(series, compound, relative, maxX) ?? title;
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

        private void AddPoints(PlotSeries series, List<double> x, List<double> y, Color color)
        {
            series.Add(Scale(x.ToArray(), m_logX), Scale(y.ToArray(), m_logY), PlotModes.Points, color);
        }

        private void AddCurve(PlotSeries series, CalibrationCurveFit fit, double maxX, Color color)
        {
            double[] x = new double[CurvePoints + 1];
            for (int i = 0; i <= CurvePoints; i++)
                x[i] = maxX * i / CurvePoints;
            double[] y = fit.GetCurveFitYValues(x);
            series.Add(Scale(x, m_logX), Scale(y, m_logY), PlotModes.Lines, color);
        }

        /// <summary>The current sample's response (relative to its ISTD's) at the concentration the curve gives it.</summary>
        private void AddCurrentSample(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, bool relative)
        {
            QuantitationDataSet.PeakRow peak = Context.BatchDataSet.FindPrimaryPeak(compound);
            if (null == peak || peak.IsNull("CalculatedConcentration") || peak.IsNull(relative ? "ResponseRatio" : "TargetResponse"))
                return;
            double x = Convert.ToDouble(peak["CalculatedConcentration"], CultureInfo.InvariantCulture);
            double y = Convert.ToDouble(peak[relative ? "ResponseRatio" : "TargetResponse"], CultureInfo.InvariantCulture);
            if (relative && !compound.IsISTDConcentrationNull() && 0 != compound.ISTDConcentration)
                x /= compound.ISTDConcentration;
            AddPoints(series, new List<double> { x }, new List<double> { y }, Color.Green);
        }

        /// <summary>
        /// The curve of the compound's fit over the chosen levels (and the origin) only; returns the title
        /// telling why there is none, or null.
        /// </summary>
        private string AddAssistantCurve(PlotSeries series, QuantitationDataSet.TargetCompoundRow compound, bool relative, double maxX)
        {
            List<double> x = new List<double>(), y = new List<double>();
            if (m_assistantOrigin)
            {
                x.Add(0);
                y.Add(0);
            }
            foreach (CalibrationPoint point in m_fit.Points)
            {
                if (point.IsEnabled && 0 <= Array.IndexOf(m_assistantLevels, point.LevelName))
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
            double[] cx = new double[CurvePoints + 1];
            for (int i = 0; i <= CurvePoints; i++)
                cx[i] = maxX * i / CurvePoints;
            series.Add(Scale(cx, m_logX), Scale(fit.Response(cx), m_logY), PlotModes.Lines, Color.Blue);
            m_hasAssistant = true;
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
            if (null == command || null == UIState || !IsHandleCreated || Array.IndexOf(FitColumns, command.Name) < 0)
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

        // The curve fit assistant table is not in this pane.
        public ICurveFitAssistantTable CurveFitAssistantTable { get { return null; } }
        public bool AssistantConfidenceBandVisible { get { return m_confidenceBand; } set { m_confidenceBand = value; } }
        public bool ShowIstdResponses { get { return m_showIstd; } set { m_showIstd = value; } }
        public bool ShowQC { get { return m_showQc; } set { m_showQc = value; } }
        public bool ShowCC { get { return m_showCc; } set { m_showCc = value; } }
        public bool ShowRelativeConcentration { get { return m_showRelative; } set { m_showRelative = value; } }
        public bool ShowStandardDeviationBars { get { return m_showStdDev; } set { m_showStdDev = value; } }

        public bool CanAcceptAssistantCurve { get { return false; } }
        public void AcceptAssistantCurve() { }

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
