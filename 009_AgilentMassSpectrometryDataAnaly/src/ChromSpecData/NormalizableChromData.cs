/*
 * Draws a qualifier ion's chromatogram, with an optional uncertainty band and at most one fillable
 * peak. When the control's NormalizeQualifiers setting is on, GetPoint, FillPeak and
 * HasPrimaryPeaks rescale y as (y − peakCenterBaselineY) × 100 / relativeResponse /
 * parentPeakHeight × 100, so a qualifier at exactly its expected response plots at 100. GetYRange
 * and the nested band marker then use 100 ± uncertainty. With the setting off, the band is the
 * expected response ± uncertainty percent, shifted up by the peak-center baseline. The peak
 * members report nothing until SetPeak has filled m_fillPeakInfo.
 */
using System;
using System.Drawing;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.GUI;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    internal class NormalizableChromData : FXDataSeries
    {
        #region Constructor
        /// <summary>
        /// relativeResponse and uncertainty are treated as percentages by every formula below. The
        /// band marker is created once here and is reused on every draw.
        /// </summary>
        internal NormalizableChromData(QuantChromSpecControl control, RowIdBase rowId, IFXData fxdata,
            Color color, string partialTitle, double relativeResponse, double parentPeakHeight, 
            double peakCenterBaselineY, double uncertainty, bool peakValid)
            : base(rowId, fxdata, color)
        {
            m_control = control;
            m_partialTitle = partialTitle;
            m_relativeResponse = relativeResponse;
            m_parentPeakHeight = parentPeakHeight;
            m_peakCenterBaselineY = peakCenterBaselineY;
            m_uncertainty = uncertainty;
            m_peakValid = peakValid;
            m_marker = new UncertaintyBandMarker(this);
        }
        #endregion

        #region Properties
        internal QuantChromSpecControl Control
        {
            get { return m_control; }
        }

        internal override string PartialTitle
        {
            get { return m_partialTitle; }
        }

        internal double RelativeResponse
        {
            get { return m_relativeResponse; }
        }

        internal double ParentPeakHeight
        {
            get { return m_parentPeakHeight; }
        }

        internal double PeakCenterBaselineY
        {
            get { return m_peakCenterBaselineY; }
        }

        internal double Uncertainty
        {
            get { return m_uncertainty; }
        }

        internal bool PeakValid
        {
            get { return m_peakValid; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Stores the baseline end points in data coordinates and converts their x values to plot
        /// indices with FindIndex against the current FXData, so the indices are only valid for
        /// that data. A fillTransparency of 0 makes PeakCount and FillPeak report no peak; this
        /// class reads only whether it is zero. The two base-calc bounds are used only by
        /// HasPrimaryPeaks, and only when ShowBaseRegions is set.
        /// </summary>
        internal void SetPeak(int fillTransparency, double sx, double sy, double ex, double ey, double height,
            double? baseCalc1Start, double? baseCalc2End)
        {
            m_fillPeakInfo = new FillPeakInfo();
            m_fillPeakInfo.fillTransparency = fillTransparency;
            m_fillPeakInfo.startPlotIndex = FindIndex(FXData, sx);
            m_fillPeakInfo.endPlotIndex = FindIndex(FXData, ex);
            m_fillPeakInfo.startBaselineX = sx;
            m_fillPeakInfo.startBaselineY = sy;
            m_fillPeakInfo.endBaselineX = ex;
            m_fillPeakInfo.endBaselineY = ey;
            m_fillPeakInfo.height = height;
            m_fillPeakInfo.baseCalc1Start = baseCalc1Start;
            m_fillPeakInfo.baseCalc2End = baseCalc2End;
        }

        internal override string YAxisTitle
        {
            get
            {
                // Normalized values are relative to the expected qualifier response, so the
                // absolute-response axis label no longer applies.
                if (m_control.Properties.NormalizeQualifiers)
                    return Properties.Resources.AxisLabel_RelativeAbundance;
                return base.YAxisTitle;
            }
        }

        /// <summary>
        /// Widens the range from the base class so both edges of the uncertainty band stay on
        /// screen. Example without normalization: parentPeakHeight 1000, relativeResponse 50,
        /// uncertainty 20 and baseline 10 give an expected height of 500, so min = 500 × 0.8 + 10 =
        /// 410 and max = 500 × 1.2 + 10 = 610. With normalization and uncertainty 20, the band is
        /// 80 to 120.
        /// </summary>
        internal override PlotRange GetYRange(double minX, double maxX)
        {
            PlotRange range = base.GetYRange(minX, maxX);
            
            double min = 0;
            double max = 0;
            if (m_control.Properties.NormalizeQualifiers)
            {
                // The band is centred on 100 because a point at exactly the expected response
                // normalizes to 100.
                min = 100 - m_uncertainty;
                max = 100 + m_uncertainty;
            }
            else
            {
                min = m_parentPeakHeight * m_relativeResponse / 100 * (1 - m_uncertainty / 100) + m_peakCenterBaselineY;
                max = m_parentPeakHeight * m_relativeResponse / 100 * (1 + m_uncertainty / 100) + m_peakCenterBaselineY;
            }
            // The range is only ever widened, never narrowed, so data outside the band still fits.
            if (range.Min > min)
                range.Min = min;
            if (range.Max < max)
                range.Max = max;

            return range;
        }
        
        /// <summary>
        /// Example: with baseline 10, relativeResponse 50 and parentPeakHeight 1000, a raw y of 510
        /// becomes (500 × 100) / 50 / 1000 × 100 = 100.
        /// </summary>
        internal override void GetPoint(int index, out double x, out double y)
        {
            base.GetPoint(index, out x, out y);

            if (m_control.Properties.NormalizeQualifiers)
            {
                // The zero checks keep the division from dividing by zero. If the ratio cannot be
                // computed or the peak is not valid, every point is flattened to 0.
                if (0 != m_relativeResponse && 0 != m_parentPeakHeight && m_peakValid)
                {
                    // Normalize y value
                    y = ((y - m_peakCenterBaselineY) * 100) / m_relativeResponse / m_parentPeakHeight * 100;
                }
                else
                {
                    y = 0;
                }
            }
        }

        #region Uncertainty band
        internal override bool DisplayMarker
        {
            get { return m_control.Properties.ShowUncertaintyBand; }
        }

        /// <summary>
        /// The position is set to zero because the band marker draws full-width lines from the
        /// series' own values and does not use a marker position.
        /// </summary>
        internal override void GetMarker(ref double x, ref double y, ref Marker marker)
        {
            x = 0;
            y = 0;
            marker = m_marker;
        }
        
        /// <summary>
        /// Draws the two band edges as horizontal lines across the whole plot area, in the series
        /// colour and the configured dash style.
        /// </summary>
        internal class UncertaintyBandMarker : Marker
        {
            private NormalizableChromData m_data;

            internal UncertaintyBandMarker(NormalizableChromData data)
            {
                this.m_data = data;
            }

            public override void Draw(PlotPane plotPane)
            {
                if (plotPane == null)
                    return;

                double uncertainty = this.m_data.Uncertainty;
                // A zero uncertainty gives a band of zero width, so nothing is drawn.
                if (0 == uncertainty)
                    return;

                double parentPeakHeight = m_data.ParentPeakHeight;
                double relativeResponse = m_data.RelativeResponse;
                double peakCenterBaselineY = m_data.PeakCenterBaselineY;

                double yMax = 0;
                double yMin = 0;

                ChromSpecProperties props = m_data.Control.Properties;
                
                if (props.NormalizeQualifiers)
                {
                    if (0 == uncertainty) return;

                    yMax = 100 + uncertainty;
                    yMin = 100 - uncertainty;
                }
                else
                {
                    // In absolute mode the band needs a usable parent height, a non-zero ratio and
                    // a valid peak. In normalized mode PeakValid is not checked.
                    if (0 == parentPeakHeight || 0 == relativeResponse || !m_data.PeakValid)
                        return;

                    yMax = ((parentPeakHeight * relativeResponse / 100) * (1 + uncertainty / 100)) + peakCenterBaselineY;
                    yMin = ((parentPeakHeight * relativeResponse / 100) * (1 - uncertainty / 100)) + peakCenterBaselineY;
                }

                // The pen is disposed in the finally block, even if drawing throws.
                Pen pen = UIConfiguration.CreatePen(m_data.LineColor, props.UncertaintyBandDashStyle, 0);
                try
                {
                    // A line is drawn only if its value is finite and inside the pane's y range.
                    // After conversion to pixels it is checked again against the plot area.
                    if (!double.IsNaN(yMax) && !double.IsInfinity(yMax) && 
                            plotPane.MinY <= yMax && plotPane.MaxY >= yMax)
                    {
                        int ty = plotPane.DataToWindowY(yMax);
                        if (plotPane.AreaTop <= ty && ty <= plotPane.AreaTop + plotPane.AreaHeight)
                        {
                            plotPane.Graphics.DrawLine(pen,
                                plotPane.AreaLeft, ty,
                                plotPane.AreaLeft + plotPane.AreaWidth, ty);
                        }
                    }
                    
                    if (!double.IsNaN(yMin) && !double.IsInfinity(yMin) &&
                            plotPane.MinY <= yMin && plotPane.MaxY >= yMin)
                    {
                        int ty = plotPane.DataToWindowY(yMin);
                        if (plotPane.AreaTop <= ty && ty <= plotPane.AreaTop + plotPane.AreaHeight)
                        {
                            plotPane.Graphics.DrawLine(pen,
                                plotPane.AreaLeft, ty,
                                plotPane.AreaLeft + plotPane.AreaWidth, ty);
                        }
                    }
                }
                finally
                {
                    pen.Dispose();
                }
            }
        }
        #endregion

        #region Peak
        /// <summary>
        /// Holds the single peak set by SetPeak: baseline end points in data units, their plot
        /// indices, the peak height above the centre baseline, and optional base-calculation
        /// bounds.
        /// </summary>
        class FillPeakInfo
        {
            internal int fillTransparency;
            internal int startPlotIndex;
            internal int endPlotIndex;
            internal double startBaselineX;
            internal double startBaselineY;
            internal double endBaselineX;
            internal double endBaselineY;
            internal double height;
            internal double? baseCalc1Start;
            internal double? baseCalc2End;
        }
        
        /// <summary>
        /// Reports at most one peak: none before SetPeak or when the stored transparency is 0.
        /// </summary>
        internal override int PeakCount
        {
            get
            {
                if (null == m_fillPeakInfo || 0 == m_fillPeakInfo.fillTransparency)
                    return 0;
                return 1;
            }
        }
        
        /// <summary>
        /// The index is ignored, because there is only one peak. Its reported position is the
        /// baseline start point.
        /// </summary>
        internal override void GetPeak(int index, out double x, out double y)
        {
            x = m_fillPeakInfo.startBaselineX;
            y = m_fillPeakInfo.startBaselineY;
        }

        /// <summary>
        /// A fill needs the FillPeaks setting, a prior SetPeak and a non-zero stored transparency.
        /// The fill alpha comes from OutofLimitQualifiersTransparency. In normalized mode only the
        /// baseline y values are rescaled; the plot indices and x values stay as stored.
        /// </summary>
        internal override bool FillPeak(int peak, ref int startPlotIndex, ref int endPlotIndex,
            ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY,
            ref Color baselineColor, ref Color fillColor)
        {
            ChromSpecProperties props = m_control.Properties;
            if (!props.FillPeaks)
                return false;
                
            if (null == m_fillPeakInfo)
                return false;

            if (0 == m_fillPeakInfo.fillTransparency)
                return false;

            startPlotIndex = m_fillPeakInfo.startPlotIndex;
            endPlotIndex = m_fillPeakInfo.endPlotIndex;
            startBaselineX = m_fillPeakInfo.startBaselineX;
            startBaselineY = m_fillPeakInfo.startBaselineY;
            endBaselineX = m_fillPeakInfo.endBaselineX;
            endBaselineY = m_fillPeakInfo.endBaselineY;

            baselineColor = LineColor;
            fillColor = Color.FromArgb(m_control.Properties.OutofLimitQualifiersTransparency, LineColor);

            if (m_control.Properties.NormalizeQualifiers)
            {
                if ((0 != m_relativeResponse) && (0 != m_parentPeakHeight) && m_peakValid)
                {
                    // Normalize y value
                    startBaselineY = ((startBaselineY - m_peakCenterBaselineY) * 100) / m_relativeResponse / m_parentPeakHeight * 100;
                    endBaselineY = ((endBaselineY - m_peakCenterBaselineY) * 100) / m_relativeResponse / m_parentPeakHeight * 100;
                }
                else
                {
                    // The baseline cannot be mapped onto the normalized axis, so no fill is drawn.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the peak's bounding box: x from the baseline ends, y from the lower baseline end
        /// up to the centre baseline plus the peak height. Both y values are normalized like the
        /// points. With ShowBaseRegions, x is widened to non-negative base-calculation bounds. The
        /// ref values are left untouched whenever it returns false.
        /// </summary>
        internal override bool HasPrimaryPeaks(ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            if (null != m_fillPeakInfo)
            {
                minX = m_fillPeakInfo.startBaselineX;
                maxX = m_fillPeakInfo.endBaselineX;
                minY = Math.Min(m_fillPeakInfo.startBaselineY, m_fillPeakInfo.endBaselineY);
                maxY = m_peakCenterBaselineY + m_fillPeakInfo.height;
                
                if (m_control.Properties.NormalizeQualifiers)
                {
                    if ((0 != m_relativeResponse) && (0 != m_parentPeakHeight) && m_peakValid)
                    {
                        // Normalize y value
                        minY = ((minY - m_peakCenterBaselineY) * 100) / m_relativeResponse / m_parentPeakHeight * 100;
                        maxY = ((maxY - m_peakCenterBaselineY) * 100) / m_relativeResponse / m_parentPeakHeight * 100;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (m_control.Properties.ShowBaseRegions)
                {
                    if (m_fillPeakInfo.baseCalc1Start != null && 0 <= m_fillPeakInfo.baseCalc1Start && minX > m_fillPeakInfo.baseCalc1Start.Value)
                        minX = m_fillPeakInfo.baseCalc1Start.Value;
                    if (m_fillPeakInfo.baseCalc2End != null && 0 <= m_fillPeakInfo.baseCalc2End && maxX < m_fillPeakInfo.baseCalc2End.Value)
                        maxX = m_fillPeakInfo.baseCalc2End.Value;
                }
                return true;
            }
            return false;
        }
        #endregion
        #endregion

        #region Fields
        QuantChromSpecControl m_control;
        string m_partialTitle;
        double m_relativeResponse;
        double m_parentPeakHeight;
        double m_peakCenterBaselineY;
        double m_uncertainty;
        bool m_peakValid;
        UncertaintyBandMarker m_marker;
        /// <summary>
        /// Stays null until SetPeak is called; the peak members check for this before use.
        /// </summary>
        FillPeakInfo m_fillPeakInfo;
        #endregion
    }
}
