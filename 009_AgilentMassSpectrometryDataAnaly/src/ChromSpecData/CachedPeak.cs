using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    /// <summary>
    /// What a chromatogram pane shows of a peak, taken once from a peak of the integrator or a peak row:
    /// apex, baseline, area, height, label values and fill state. Times are in minutes.
    /// </summary>
    public sealed class CachedPeak
    {
        internal double Center { get; private set; }
        internal double CenterY { get; private set; }
        internal bool IsPrimary { get; private set; }
        internal double BaselineStartX { get; private set; }
        internal double BaselineStartY { get; private set; }
        internal double BaselineEndX { get; private set; }
        internal double BaselineEndY { get; private set; }
        internal double? Area { get; private set; }
        internal double? Height { get; private set; }
        internal bool ManualIntegrated { get; private set; }
        internal PeakStatus PeakStatus { get; set; }
        internal string CompoundName { get; set; }
        internal double SampleConcentration { get; set; }
        internal string ConcentrationUnits { get; set; }
        internal double? BaselineOffset { get; set; }
        internal double? BaselineStandardDeviation { get; set; }
        internal double? Base1Start { get; set; }
        internal double? Base1End { get; set; }
        internal double? Base2Start { get; set; }
        internal double? Base2End { get; set; }

        /// <summary>
        /// Takes a peak found on the data; false (nothing taken) for no peak or one with an undefined baseline.
        /// </summary>
        internal bool Initialize(IFXData data, IChromPeak peak, bool primary, bool manualIntegrated)
        {
            if (null == peak || double.IsNaN(peak.StartX) || double.IsNaN(peak.EndX) || double.IsNaN(peak.StartY) || double.IsNaN(peak.EndY))
            {
                return false;
            }
            Center = peak.CenterX;
            CenterY = FXDataSeries.GetYFromX(data, peak.CenterX);
            BaselineStartX = peak.StartX;
            BaselineStartY = peak.StartY;
            BaselineEndX = peak.EndX;
            BaselineEndY = peak.EndY;
            Area = peak.Area;
            Height = peak.Height;
            ManualIntegrated = manualIntegrated;
            IsPrimary = primary;
            PeakStatus = PeakStatus.Accepted;
            return true;
        }

        /// <summary>
        /// Takes a qualifier's peak row, whose curve is at y at the retention time; false when the row lacks
        /// its retention time or baseline.
        /// </summary>
        internal bool Initialize(QuantitationDataSet.PeakQualifierRow row, double y, bool primary)
        {
            if (null == row || row.IsRetentionTimeNull() || row.IsIntegrationStartTimeNull() || row.IsIntegrationEndTimeNull()
                || row.IsBaselineStartNull() || row.IsBaselineEndNull())
            {
                return false;
            }
            Center = row.RetentionTime;
            CenterY = y;
            BaselineStartX = row.IntegrationStartTime;
            BaselineStartY = row.BaselineStart;
            BaselineEndX = row.IntegrationEndTime;
            BaselineEndY = row.BaselineEnd;
            Area = row.IsAreaNull() ? (double?)null : row.Area;
            Height = row.IsHeightNull() ? (double?)null : row.Height;
            ManualIntegrated = !row.IsManuallyIntegratedNull() && row.ManuallyIntegrated;
            IsPrimary = primary;
            PeakStatus = PeakStatus.Accepted;
            return true;
        }
    }
}
