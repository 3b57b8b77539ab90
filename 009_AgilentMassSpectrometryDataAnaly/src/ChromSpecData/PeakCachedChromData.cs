/*
 * Draws a chromatogram series with a list of cached peaks and supplies the plot with peak labels,
 * baseline and fill geometry, manual-integration handles and base-region boxes. The second
 * constructor builds the list from an IPeakList: it marks the entry at primaryPeakIndex as primary
 * and drops any peak whose Initialize returns false. AddPeak and AddPeaks can append more later.
 * Per-peak members index m_peaks directly, so peak indexes follow insertion order. Marker
 * behaviour depends on the control: manual integration mode gives baseline handles, otherwise
 * ShowBaseRegions gives base-region boxes for primary peaks.
 */
using System;
using System.Drawing;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.GUI;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    class PeakCachedChromData : FXDataSeries
    {
        #region Constructor
        internal PeakCachedChromData(QuantChromSpecControl control, RowIdBase rowId, IFXData fxdata, Color color)
            : base(rowId, fxdata, color)
        {
            this.m_control = control;
            this.m_peaks = new System.Collections.Generic.List<CachedPeak>();
        }

        /// <summary>
        /// primaryPeakIndex refers to positions in peakList, not in m_peaks. If earlier peaks fail
        /// Initialize, the primary peak ends up at a lower index here. An index that matches no
        /// position, such as -1, leaves the series with no primary peak. A null peakList gives an
        /// empty series.
        /// </summary>
        internal PeakCachedChromData(QuantChromSpecControl control, RowIdBase rowId, IFXData fxdata, Color color, 
            IPeakList peakList, int primaryPeakIndex, string compoundName)
            : this(control, rowId, fxdata, color)
        {
            if (null != peakList)
            {
                int count = peakList.Count;
                for (int i = 0; i < count; ++i)
                {
                    IChromPeak peak = peakList[i] as IChromPeak;
                    CachedPeak cp = new CachedPeak();
                    if (cp.Initialize(fxdata, peak, i == primaryPeakIndex, false))
                    {
                        cp.CompoundName = compoundName;
                        AddPeak(cp);
                    }
                }
            }
        }
        #endregion

        #region Properties
        internal void AddPeak(CachedPeak peak)
        {
            m_peaks.Add(peak);
        }
        
        internal void AddPeaks(System.Collections.Generic.IEnumerable<CachedPeak> peaks)
        {
            m_peaks.AddRange(peaks);
        }
        #endregion
        
        #region Peak
        internal override int PeakCount
        {
            get { return m_peaks.Count; }
        }

        internal override void GetPeak(int index, out double x, out double y)
        {
            x = m_peaks[index].Center;
            y = m_peaks[index].CenterY;
        }

        /// <summary>
        /// Only primary peaks are labelled. The text comes from CompoundChromData.GeneratePeakLabel
        /// using the configured label types, format and units. It returns true and sets the label
        /// colour to the series colour only when that produced some text.
        /// </summary>
        internal override bool DisplayPeakLabel(int index, ref string label, ref Color color)
        {
            CachedPeak peak = m_peaks[index];

            if (null == peak)
                return false;
            if (!peak.IsPrimary)
                return false;

            ChromatogramPeakLabelType[] types = m_control.Properties.ChromatogramPeakLabelTypes;
            if (null == types)
                return false;

            InstrumentType instrumentType = m_control.DataNavigator.PresentationState.InstrumentType;

            StringBuilder sb = new StringBuilder();
            
            double? conc = null;
            // A concentration that is zero or negative is passed on as null, so it is treated as
            // absent.
            if (0 < peak.SampleConcentration)
                conc = peak.SampleConcentration;
            
            // The centre is converted to the control's display x unit, so the retention time in
            // the label matches the axis.
            double peakStart = PlotData.ConvertX(m_control, this, peak.Center);

            string rtunitString = null;
            // For x units other than minutes or seconds the unit string stays null.
            switch (m_control.ChromatogramXUnit)
            {
                case DataUnit.Minute:
                    rtunitString = Properties.Resources.PeakLabel_RTUnit_Minites;
                    break;

                case DataUnit.Second:
                    rtunitString = Properties.Resources.PeakLabel_RTUnit_Seconds;
                    break;
            }

            CompoundChromData.GeneratePeakLabel(sb, types, m_control.Properties.ChromatogramPeakLabelFormat,
                instrumentType, peak.Area, peak.CompoundName, peak.Height, peakStart, conc, 
                m_control.Properties.ChromatogramPeakLabelUnits, peak.ConcentrationUnits,
                rtunitString, peak.ManualIntegrated);

            if (0 < sb.Length)
            {
                label = sb.ToString();
                color = LineColor;
                return true;
            }
            return false;
        }

        internal override bool IsAlternativePeak(int index)
        {
            return !m_peaks[index].IsPrimary;
        }

        /// <summary>
        /// Builds the peak's identity from the row id type, with -1 in the first two slots and the
        /// index cast to short. Row ids of any other type give null.
        /// </summary>
        internal override PeakId GetPeakId(int index)
        {
            if (RowId is TargetCompoundRowId)
            {
                TargetCompoundRowId ctri = (TargetCompoundRowId)RowId;
                return new PeakId(-1, -1, ctri.CompoundId, (short)index);
            }
            if (RowId is TargetQualifierRowId)
            {
                TargetQualifierRowId troi = (TargetQualifierRowId)RowId;
                return new PeakId(-1, -1, troi.CompoundId, troi.QualifierId, (short)index);
            }
            return null;
        }

        /// <summary>
        /// Returns false when manual integration, baselines and fills are all off, or when any
        /// baseline coordinate is NaN. The baseline colour is transparent when ShowBaselines is
        /// off, so manual mode still gets the geometry without a visible line.
        /// </summary>
        internal override bool FillPeak(int index, ref int startPlotIndex, ref int endPlotIndex,
            ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY,
            ref Color baselineColor, ref Color fillColor)
        {
            ChromSpecProperties props = m_control.Properties;
            if (!m_control.ManualIntegrationMode && !props.ShowBaselines && !props.FillPeaks)
                return false;

            CachedPeak peak = m_peaks[index];
            startBaselineX = peak.BaselineStartX;
            startBaselineY = peak.BaselineStartY;
            endBaselineX = peak.BaselineEndX;
            endBaselineY = peak.BaselineEndY;

            if (double.IsNaN(startBaselineX) || double.IsNaN(startBaselineY) ||
                double.IsNaN(endBaselineX) || double.IsNaN(endBaselineY))
            {
                return false;
            }

            startPlotIndex = FindIndex(FXData, startBaselineX);
            endPlotIndex = FindIndex(FXData, endBaselineX);
            baselineColor = props.ShowBaselines ? LineColor : Color.Transparent;
            fillColor = Color.Transparent;
            // For primary peaks the fill colour is chosen in this order: manual integration first,
            // then Inspect, then Rejected, otherwise accepted. Every fill uses the same
            // FillPeaksTransparency alpha.
            if (props.FillPeaks)
            {
                if (peak.IsPrimary)
                {
                    if (peak.ManualIntegrated)
                        fillColor = Color.FromArgb(props.FillPeaksTransparency, props.PrimaryPeakManualIntegratedColor);
                    else if (PeakStatus.Inspect == peak.PeakStatus)
                        fillColor = Color.FromArgb(props.FillPeaksTransparency, props.PrimaryPeakInspectFillColor);
                    else if (PeakStatus.Rejected == peak.PeakStatus)
                        fillColor = Color.FromArgb(props.FillPeaksTransparency, props.PrimaryPeakRejectedFillColor);
                    else
                        fillColor = Color.FromArgb(props.FillPeaksTransparency, props.PrimaryPeakAcceptedFillColor);
                }
                else
                {
                    fillColor = Color.FromArgb(props.FillPeaksTransparency, props.AlternatePeakFillColor);
                }
            }
            return true;
        }

        #region Marker
        /// <summary>
        /// In manual integration mode, FillPeak's baseline end points place a handle marker: x is
        /// converted to display units and y is left as is. Outside that mode, with ShowBaseRegions
        /// on, a primary peak that has a baseline offset and standard deviation gets a base-region
        /// marker instead.
        /// </summary>
        internal override bool DisplayPeakMarker(PlotData plotdata, int series, int index, ref Marker marker)
        {
            if (m_control.ManualIntegrationMode)
            {
                int startPlotIndex = 0;
                int endPlotIndex = 0;
                double startBaselineX = 0;
                double startBaselineY = 0;
                double endBaselineX = 0;
                double endBaselineY = 0;
                Color baselineColor = Color.Empty;
                Color fillColor = Color.Empty;

                if (FillPeak(index, ref startPlotIndex, ref endPlotIndex,
                        ref startBaselineX, ref startBaselineY, ref endBaselineX, ref endBaselineY,
                        ref fillColor, ref baselineColor))
                {
                    // One handle marker serves every peak and call, and each call overwrites it.
                    // The caller must therefore use the returned marker before asking for the next
                    // one.
                    if (null == m_marker)
                        m_marker = new ManualIntegrationHandleMarker();

                    m_marker.StartX = PlotData.ConvertX(m_control, this, startBaselineX);
                    m_marker.StartY = startBaselineY;
                    m_marker.EndX = PlotData.ConvertX(m_control, this, endBaselineX);
                    m_marker.EndY = endBaselineY;
                    marker = m_marker;
                    return true;
                }
            }
            else if (m_control.Properties.ShowBaseRegions)
            {
                CachedPeak peak = m_peaks[index];
                if (null != peak && peak.IsPrimary && peak.BaselineOffset != null && peak.BaselineStandardDeviation != null)
                {
                    if (null == m_baseRegionMarker)
                        m_baseRegionMarker = new PeakBaseRegionsMarker();

                    // A base region is shown only when both of its bounds are present and
                    // positive. Otherwise it is cleared, so values from the previously drawn peak
                    // do not carry over on the shared marker.
                    if (peak.Base1Start != null && 0 < peak.Base1Start && peak.Base1End != null && 0 < peak.Base1End)
                    {
                        m_baseRegionMarker.Base1Start = PlotData.ConvertX(m_control, this, peak.Base1Start.Value);
                        m_baseRegionMarker.Base1End = PlotData.ConvertX(m_control, this, peak.Base1End.Value);
                    }
                    else
                    {
                        m_baseRegionMarker.Base1Start = null;
                        m_baseRegionMarker.Base1End = null;
                    }
                    if (peak.Base2Start != null && 0 < peak.Base2Start && peak.Base2End != null && 0 < peak.Base2End)
                    {
                        m_baseRegionMarker.Base2Start = PlotData.ConvertX(m_control, this, peak.Base2Start.Value);
                        m_baseRegionMarker.Base2End = PlotData.ConvertX(m_control, this, peak.Base2End.Value);
                    }
                    else
                    {
                        m_baseRegionMarker.Base2Start = null;
                        m_baseRegionMarker.Base2End = null;
                    }
                    m_baseRegionMarker.BaselineOffset = (double)peak.BaselineOffset.Value;
                    m_baseRegionMarker.BaselineStandardDiviation = (double)peak.BaselineStandardDeviation.Value;
                    m_baseRegionMarker.DisplayBoxes = true;
                    m_baseRegionMarker.BoldTraceWidth = 0;
                    m_baseRegionMarker.BoldTrace = false;
                    m_baseRegionMarker.Color = LineColor;
                    m_baseRegionMarker.PlotData = plotdata;
                    m_baseRegionMarker.Series = series;

                    marker = m_baseRegionMarker;
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Reports the bounding box of the first primary peak only, from its baseline ends up to
        /// its centre height. Outside manual integration mode, ShowBaseRegions widens x to
        /// non-negative base-region bounds. Here 0 is accepted, whereas the marker code requires
        /// bounds greater than 0.
        /// </summary>
        internal override bool HasPrimaryPeaks(ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            int count = PeakCount;
            for (int n = 0; n < count; ++n)
            {
                CachedPeak peak = m_peaks[n];
                if (null != peak && peak.IsPrimary)
                {
                    minX = peak.BaselineStartX;
                    maxX = peak.BaselineEndX;
                    minY = Math.Min(peak.BaselineStartY, peak.BaselineEndY);
                    maxY = peak.CenterY;
                    
                    if (!m_control.ManualIntegrationMode)
                    {
                        if (m_control.Properties.ShowBaseRegions)
                        {
                            if (peak.Base1Start != null && 0 <= peak.Base1Start && minX > peak.Base1Start.Value)
                                minX = peak.Base1Start.Value;
                            if (peak.Base2End != null && 0 <= peak.Base2End && maxX < peak.Base2End.Value)
                                maxX = peak.Base2End.Value;
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        #endregion
        #endregion

        #region Fields
        QuantChromSpecControl m_control;
        System.Collections.Generic.List<CachedPeak> m_peaks;
        /// <summary>
        /// Created on first use in manual mode and then reused.
        /// </summary>
        ManualIntegrationHandleMarker m_marker;
        /// <summary>
        /// Created on first use and shared by all peaks.
        /// </summary>
        PeakBaseRegionsMarker m_baseRegionMarker;
        #endregion
    }
}
