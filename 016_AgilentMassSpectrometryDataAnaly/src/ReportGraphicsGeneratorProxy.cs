/*
 * Generate prepares the drawing state first: it reads the optional fixed-graphics limits and the
 * two colours into fields. It then opens the batch inside an AppCommandContext, writes the results
 * XML, and, unless graphics are off, passes the open batch to GenerateGraphics. GenerateGraphics
 * walks the samples and their target compounds with one navigator, draws each chromatogram, and
 * collects the calibrated compounds; their curves are drawn only after the navigator is disposed.
 * Both kinds of image go through DrawPlot, which owns the data-to-pixel mapping and the PNG
 * output. CheckCancel is polled before any work, once per sample and once per calibration curve.
 * Dispose releases the cancel event and the log.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Xml;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics;

    /// <summary>
    /// Generates the report results of a batch and its graphics: opens the batch read-only,
    /// writes its data set as XML (namespace "Quantitation") and, unless NoGraphics, draws one
    /// chromatogram image per sample and compound (Chrom_S{sample}_C{compound}.png) and one
    /// calibration curve image per compound (Cal_C{compound}.png). The chromatograms keep inside
    /// the axis limits of the fixed graphics file when one is given: the compound's limits first,
    /// then those of the sample (by name), then the default sample limits (sample "").
    /// The graphics settings file (as the main window exports it) gives the colours of the texts and axes
    /// (GraphicsForeColor) and of the traces (GraphicsPlotColor).
    /// A set cancel event stops the generation with a CancelSignalDetectedException.
    /// </summary>
    public sealed class ReportGraphicsGeneratorProxy : IDisposable
    {
        /// <summary>
        /// Set on the batch data set only while the results file is written, so its elements are
        /// written in this namespace.
        /// </summary>
        public const string ResultsNamespace = "Quantitation";

        /// <summary>
        /// DrawPlot derives its plot frame from this size: 60 pixels of left margin and 20 of right
        /// margin leave a frame 400 pixels wide.
        /// </summary>
        private const int ImageWidth = 480;
        /// <summary>
        /// With 30 pixels above and 40 below, the frame is 250 pixels high, from y 30 to y 280.
        /// </summary>
        private const int ImageHeight = 320;

        /// <summary>
        /// May be null. It is called once per sample before that sample's chromatograms are drawn.
        /// </summary>
        private IReportGraphicsProgress m_progress;
        private string m_cancelEventName;
        /// <summary>
        /// Opened by Generate from CancelEventName and closed by Dispose. It is a manual-reset
        /// event, so once set it stays set and every later CheckCancel sees it.
        /// </summary>
        private EventWaitHandle m_cancelEvent;
        private string m_settingsFile;
        private string m_fixedGraphicsFile;
        private string m_reporterName;
        private InstrumentType m_instrumentType;
        private bool m_noGraphics;
        private bool m_ionTraceFiles;
        /// <summary>
        /// Once assigned, the proxy disposes this log in Dispose, so the caller must not keep using
        /// it afterwards.
        /// </summary>
        private ReportGraphicsLog m_log;
        /// <summary>
        /// Null unless FixedGraphicsFile is set. DrawChromatogram only applies fixed limits when
        /// this is loaded.
        /// </summary>
        private ReportFixedGraphicsDataSet m_fixedGraphics;
        /// <summary>
        /// These defaults stay in effect when there is no settings file or the file lacks the key.
        /// A value read in one Generate call stays in the field for later calls.
        /// </summary>
        private Color m_foreColor = Color.Black;
        private Color m_plotColor = Color.Blue;

        public IReportGraphicsProgress Progress { get { return m_progress; } set { m_progress = value; } }
        public string CancelEventName { get { return m_cancelEventName; } set { m_cancelEventName = value; } }
        public string SettingsFile { get { return m_settingsFile; } set { m_settingsFile = value; } }
        public string FixedGraphicsFile { get { return m_fixedGraphicsFile; } set { m_fixedGraphicsFile = value; } }
        public string ReporterName { get { return m_reporterName; } set { m_reporterName = value; } }
        public InstrumentType InstrumentType { get { return m_instrumentType; } set { m_instrumentType = value; } }
        public bool NoGraphics { get { return m_noGraphics; } set { m_noGraphics = value; } }
        public bool IonTraceFiles { get { return m_ionTraceFiles; } set { m_ionTraceFiles = value; } }
        public ReportGraphicsLog Log { get { return m_log; } set { m_log = value; } }

        /// <summary>
        /// Generates the results file and the graphics of a batch into the output folder.
        /// </summary>
        public void Generate(string batchPath, string batchFile, string outputPath, string resultFileName)
        {
            // Without a name there is no event, so CheckCancel never throws and the run cannot be
            // cancelled.
            if (!String.IsNullOrEmpty(m_cancelEventName))
            {
                m_cancelEvent = new EventWaitHandle(false, EventResetMode.ManualReset, m_cancelEventName);
            }
            // Checked before any file is read, so a cancel that is already signalled stops the run
            // before any output is written.
            CheckCancel();
            WriteLog("Batch {0} in {1}, reporter {2}", batchFile, batchPath, m_reporterName);
            // Only an XmlException from either file is wrapped, prefixed with the file's URI.
            // Other failures, such as a missing file, pass through unchanged.
            try
            {
                if (!String.IsNullOrEmpty(m_fixedGraphicsFile))
                {
                    m_fixedGraphics = new ReportFixedGraphicsDataSet();
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTD processing prohibited, a file that contains a DTD raises an
                    // XmlException, which is reported through the catch below.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(m_fixedGraphicsFile, settings))
                    {
                        m_fixedGraphics.ReadXml(reader);
                    }
                }

                if (!String.IsNullOrEmpty(m_settingsFile))
                {
                    XmlDocument settings = new XmlDocument();
                    settings.Load(m_settingsFile);
                    // Each colour is looked up independently, so a settings file may set only one
                    // of them.
                    m_foreColor = ReadColor(settings, "GraphicsForeColor", m_foreColor);
                    m_plotColor = ReadColor(settings, "GraphicsPlotColor", m_plotColor);
                }
            }
            catch (XmlException ex)
            {
                // A file that is not XML cannot be read.
                throw new ApplicationCommandException(ex.SourceUri + ": " + ex.Message, ex);
            }

            // The batch opened below belongs to this context and is released with it when the
            // block ends.
            using (AppCommandContext context = new AppCommandContext())
            {
                // The number formats follow the instrument type chosen by the caller.
                context.NumberFormat = new UIUtils.NumericFormat(m_instrumentType);
                BatchDataSet batch = context.BatchDataSet;
                // The returned ID selects this batch's rows in GenerateGraphics.
                short batchId = batch.OpenBatchTable(batchPath, batchFile, true);

                string resultPath = Path.Combine(outputPath, resultFileName);
                // The current namespace is saved so the finally block can restore it even if
                // writing fails.
                string ns = batch.Namespace;
                try
                {
                    batch.Namespace = ResultsNamespace;
                    // IgnoreSchema writes the data rows without an inline schema.
                    batch.WriteXml(resultPath, XmlWriteMode.IgnoreSchema);
                }
                finally
                {
                    batch.Namespace = ns;
                }
                WriteLog("Wrote {0}", resultPath);

                // With NoGraphics set, only the results file is produced, and no progress is
                // reported.
                if (!m_noGraphics)
                {
                    GenerateGraphics(context, batch, batchId, outputPath);
                }
            }
        }

        /// <summary>The colour of the settings' appSettings key; the default when it has none.</summary>
        private static Color ReadColor(XmlDocument settings, string key, Color defaultColor)
        {
            // Finds the appSettings add element whose key matches and reads its value with the
            // invariant culture, so a name such as "Red" gives Color.Red. A value that is not a
            // colour makes the converter throw.
            XmlElement add = (XmlElement)settings.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']");
            return null == add ? defaultColor : (Color)new ColorConverter().ConvertFromInvariantString(add.GetAttribute("value"));
        }

        private void GenerateGraphics(AppCommandContext context, BatchDataSet batch, short batchId, string outputPath)
        {
            // The rows are sorted by SampleID, so images are drawn and progress steps are numbered
            // in sample ID order.
            DataRow[] samples = batch.Batch.Select("BatchID=" + batchId, "SampleID");
            // Keyed by compound ID, so each compound's curve is drawn once even when the compound
            // appears in many samples. The first row found with calibration rows is the one kept.
            Dictionary<short, QuantitationDataSet.TargetCompoundRow> calibrated = new Dictionary<short, QuantitationDataSet.TargetCompoundRow>();
            using (DataItemNavigator navigator = context.CreateDataItemNavigator())
            {
                for (int i = 0; i < samples.Length; i++)
                {
                    QuantitationDataSet.BatchRow sample = (QuantitationDataSet.BatchRow)samples[i];
                    string sampleName = sample.IsSampleNameNull() ? String.Empty : sample.SampleName;
                    CheckCancel();
                    if (m_progress != null)
                    {
                        m_progress.ReportProgress(i, samples.Length, sampleName);
                    }
                    // The navigator must be on the sample before MoveCompound, because
                    // GetTargetCompoundChromatogram reads the current sample and compound.
                    navigator.MoveSample(batchId, sample.SampleID);
                    foreach (QuantitationDataSet.TargetCompoundRow compound in sample.GetTargetCompoundRows())
                    {
                        navigator.MoveCompound(compound.CompoundID);
                        IChromatogram chrom = navigator.GetTargetCompoundChromatogram();
                        // Invariant formatting keeps the names culture-independent: sample 3,
                        // compound 12 gives Chrom_S3_C12.
                        string name = String.Format(CultureInfo.InvariantCulture, "Chrom_S{0}_C{1}", sample.SampleID, compound.CompoundID);
                        DrawChromatogram(Path.Combine(outputPath, name + ".png"), sampleName, compound, chrom, batch.FindPrimaryPeak(compound));
                        if (m_ionTraceFiles)
                        {
                            WriteIonTrace(Path.Combine(outputPath, name + ".csv"), chrom);
                        }
                        // Compounds without calibration rows get no Cal image.
                        if (!calibrated.ContainsKey(compound.CompoundID) && 0 < compound.GetCalibrationRows().Length)
                        {
                            calibrated[compound.CompoundID] = compound;
                        }
                    }
                }
            }
            // This runs after the navigator is released. It draws one curve per collected compound
            // and polls for cancel before each one.
            foreach (QuantitationDataSet.TargetCompoundRow compound in calibrated.Values)
            {
                CheckCancel();
                DrawCalibration(Path.Combine(outputPath, String.Format(CultureInfo.InvariantCulture, "Cal_C{0}.png", compound.CompoundID)), compound);
            }
        }

        private void DrawChromatogram(string file, string sampleName, QuantitationDataSet.TargetCompoundRow compound, IChromatogram chrom, QuantitationDataSet.PeakRow peak)
        {
            double[] x = chrom.XArray;
            float[] y = chrom.YArray;
            // X defaults to 0..1 when the trace is empty. Y starts at 0 and is never lowered below
            // it by the data.
            double minX = 0, maxX = 1, minY = 0, maxY = 0;
            if (0 < x.Length)
            {
                minX = x[0];
                // The automatic X range runs from the first point to the last point of the trace.
                maxX = x[x.Length - 1];
            }
            foreach (float v in y)
            {
                maxY = Math.Max(maxY, v);
            }
            // Leaves 10% headroom: a maximum of 2000 gives 2200. An empty or non-positive trace
            // gives 0..1.
            maxY = 0 < maxY ? maxY * 1.1 : 1;
            string compoundName = compound.IsCompoundNameNull() ? String.Empty : compound.CompoundName;
            if (m_fixedGraphics != null)
            {
                // This is the precedence order for limits. Any of the three lookups may return
                // null, and Limit skips those.
                ReportFixedGraphicsDataSet.LimitsRow[] rows = new ReportFixedGraphicsDataSet.LimitsRow[] {
                    m_fixedGraphics.Compound.FindByCompoundName(compoundName),
                    m_fixedGraphics.Sample.FindBySampleName(sampleName),
                    m_fixedGraphics.Sample.FindBySampleName(String.Empty) };
                // Each limit is resolved on its own. For example, a compound row with only MaxY
                // set takes MinX, MaxX and MinY from the sample row or the default row, or from
                // the automatic range.
                minX = Limit(rows, "MinX", minX);
                maxX = Limit(rows, "MaxX", maxX);
                minY = Limit(rows, "MinY", minY);
                maxY = Limit(rows, "MaxY", maxY);
            }

            DrawPlot(file, sampleName + " - " + compoundName, minX, maxX, minY, maxY, delegate(Graphics g, Func<double, double, PointF> map)
            {
                // The integration area is a polygon that runs from the start time at minY, through
                // the trace points inside the window, back down to minY at the end time. It is
                // filled before the trace so the line stays visible on top.
                if (peak != null && !peak.IsIntegrationStartTimeNull() && !peak.IsIntegrationEndTimeNull())
                {
                    List<PointF> area = new List<PointF>();
                    area.Add(map(peak.IntegrationStartTime, minY));
                    for (int i = 0; i < x.Length; i++)
                    {
                        if (x[i] >= peak.IntegrationStartTime && x[i] <= peak.IntegrationEndTime)
                            area.Add(map(x[i], y[i]));
                    }
                    area.Add(map(peak.IntegrationEndTime, minY));
                    g.FillPolygon(Brushes.LightSkyBlue, area.ToArray());
                }
                // DrawLines needs at least two points, so a one-point trace draws no line.
                if (1 < x.Length)
                {
                    PointF[] points = new PointF[x.Length];
                    for (int i = 0; i < x.Length; i++)
                        points[i] = map(x[i], y[i]);
                    using (Pen pen = new Pen(m_plotColor))
                        g.DrawLines(pen, points);
                }
            });
        }

        /// <summary>
        /// Returns the column from the first row that exists and has a non-null value there;
        /// otherwise it returns the automatic value.
        /// </summary>
        private static double Limit(ReportFixedGraphicsDataSet.LimitsRow[] rows, string column, double auto)
        {
            foreach (ReportFixedGraphicsDataSet.LimitsRow row in rows)
            {
                if (row != null && !row.IsNull(column))
                    return (double)row[column];
            }
            return auto;
        }

        private void DrawCalibration(string file, QuantitationDataSet.TargetCompoundRow compound)
        {
            QuantitationDataSet dataSet = (QuantitationDataSet)compound.Table.DataSet;
            // The fit is relative when the compound has a related ISTD compound. Points and axes
            // then use relative concentration and response.
            CalibrationCurveFit fit = new CalibrationCurveFit(compound, dataSet.FindRelatedISTDCompoundRow(compound) != null);
            CalibrationPoint[] points = fit.Points;
            // With no calibration points, no image is written and nothing is logged.
            if (0 == points.Length)
                return;
            // The fit must run before IsSolved, FitEquation and GetCurveFitYValues are read.
            fit.DoFit();
            double maxX = 0, maxY = 0;
            foreach (CalibrationPoint p in points)
            {
                maxX = Math.Max(maxX, fit.IsRelative ? p.RelativeConcentration : p.Concentration);
                maxY = Math.Max(maxY, fit.IsRelative ? p.RelativeResponse : p.Response);
            }
            // Both axes start at 0 and get 10% headroom; a maximum of 0 or less gives 1.
            maxX = 0 < maxX ? maxX * 1.1 : 1;
            maxY = 0 < maxY ? maxY * 1.1 : 1;
            // The equation is added to the title only when the fit is solved.
            string title = (compound.IsCompoundNameNull() ? String.Empty : compound.CompoundName) + (fit.IsSolved ? "  " + fit.FitEquation : String.Empty);
            DrawPlot(file, title, 0, maxX, 0, maxY, delegate(Graphics g, Func<double, double, PointF> map)
            {
                if (fit.IsSolved)
                {
                    // The curve is sampled at 50 evenly spaced X values from 0 to maxX, with a
                    // step of maxX/49: maxX 49 gives 0, 1, …, 49.
                    double[] xs = new double[50];
                    for (int i = 0; i < xs.Length; i++)
                        xs[i] = maxX * i / (xs.Length - 1);
                    double[] ys = fit.GetCurveFitYValues(xs);
                    PointF[] curve = new PointF[xs.Length];
                    for (int i = 0; i < xs.Length; i++)
                        curve[i] = map(xs[i], ys[i]);
                    using (Pen pen = new Pen(m_plotColor))
                        g.DrawLines(pen, curve);
                }
                foreach (CalibrationPoint p in points)
                {
                    PointF c = map(fit.IsRelative ? p.RelativeConcentration : p.Concentration, fit.IsRelative ? p.RelativeResponse : p.Response);
                    // Each calibration point is drawn as a 6×6 square centred on its pixel.
                    g.FillRectangle(Brushes.Red, c.X - 3, c.Y - 3, 6, 6);
                }
            });
        }

        /// <summary>
        /// Draws a framed plot of the given axis limits with its title and the limits at the axes;
        /// draw gets the mapping of data to pixels and draws clipped to the frame.
        /// </summary>
        private void DrawPlot(string file, string title, double minX, double maxX, double minY, double maxY, Action<Graphics, Func<double, double, PointF>> draw)
        {
            // The frame is the plot area; the margins around it hold the title and the limit
            // labels.
            Rectangle frame = new Rectangle(60, 30, ImageWidth - 80, ImageHeight - 70);
            // A zero or inverted span is replaced by 1 to avoid dividing by zero. For example, a
            // flat range of 5..5 maps as 5..6.
            double spanX = maxX > minX ? maxX - minX : 1;
            double spanY = maxY > minY ? maxY - minY : 1;
            Func<double, double, PointF> map = delegate(double x, double y)
            {
                // Example: with minX 0, spanX 10 and x 5, px = 60 + 0.5 × 400 = 260. Y grows
                // upward from the frame bottom, 280.
                double px = frame.Left + (x - minX) / spanX * frame.Width;
                double py = frame.Bottom - (y - minY) / spanY * frame.Height;
                // Points far outside the limits are clamped to ±1e5 so the float values stay
                // finite for GDI+; the clip then trims them.
                return new PointF((float)Math.Max(-1e5, Math.Min(1e5, px)), (float)Math.Max(-1e5, Math.Min(1e5, py)));
            };
            using (Bitmap bitmap = new Bitmap(ImageWidth, ImageHeight))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Brush fore = new SolidBrush(m_foreColor))
            using (Pen frameLine = new Pen(m_foreColor))
            {
                g.Clear(Color.White);
                g.DrawString(title, font, fore, frame.Left, 8);
                g.DrawString(Format(minX), font, fore, frame.Left, frame.Bottom + 4);
                g.DrawString(Format(maxX), font, fore, frame.Right - 40, frame.Bottom + 4);
                g.DrawString(Format(minY), font, fore, 4, frame.Bottom - 12);
                g.DrawString(Format(maxY), font, fore, 4, frame.Top);
                // Clipping keeps data outside narrower fixed limits from drawing over the labels.
                // The frame is drawn after the clip is reset, so its border lies on top of the
                // data.
                g.SetClip(frame);
                draw(g, map);
                g.ResetClip();
                g.DrawRectangle(frameLine, frame);
                bitmap.Save(file, ImageFormat.Png);
            }
            // The log records the limits actually used, so the effect of any fixed limits can be
            // checked from it.
            WriteLog("Wrote {0}: X {1}..{2}, Y {3}..{4}", Path.GetFileName(file), Format(minX), Format(maxX), Format(minY), Format(maxY));
        }

        private static string Format(double value)
        {
            // "G6" with the invariant culture always uses '.' and six significant digits; 12345678
            // becomes "1.23457E+07".
            return value.ToString("G6", CultureInfo.InvariantCulture);
        }

        private void WriteIonTrace(string file, IChromatogram chrom)
        {
            using (StreamWriter writer = new StreamWriter(file))
            {
                // Writes one "time,response" line per point, with both values in the "G6"
                // invariant format.
                for (int i = 0; i < chrom.Count; i++)
                    writer.WriteLine(Format(chrom.XArray[i]) + "," + Format(chrom.YArray[i]));
            }
            WriteLog("Wrote {0}", Path.GetFileName(file));
        }

        private void CheckCancel()
        {
            // A zero timeout polls the event without blocking.
            if (m_cancelEvent != null && m_cancelEvent.WaitOne(0, false))
            {
                WriteLog("Canceled");
                throw new CancelSignalDetectedException(Properties.Resources.ErrMsg_CancelSignalDetected);
            }
        }

        private void WriteLog(string format, params object[] args)
        {
            // Each message goes to the trace when info tracing is on, and also to the log file
            // when one is set.
            Trace.WriteLineIf(TraceSwitches.TraceInfo, String.Format(CultureInfo.InvariantCulture, format, args), "[INFO] ReportGraphicsGenerator");
            if (m_log != null)
                m_log.WriteLine(format, args);
        }

        /// <summary>
        /// The fields are nulled, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_cancelEvent != null)
            {
                m_cancelEvent.Close();
                m_cancelEvent = null;
            }
            if (m_log != null)
            {
                m_log.Dispose();
                m_log = null;
            }
        }
    }
}
