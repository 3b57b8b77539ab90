/*
 * Holds one working copy of the chromatogram and spectrum display settings. The constructor loads
 * every field from the static ChromSpecConfiguration, and StorePropertiesToConfiguration writes
 * them all back, either when called directly or from Dispose. Property setters record what a
 * change needs: the four Show settings for chromatogram, spectrum, ISTD and qualifiers set the
 * pane-layout flag, while label, reference-line, deconvolution-toggle and normalization settings
 * set the data flag. UpdateControl reads both flags, re-lays out panes before refreshing data,
 * clears each flag, and then always invalidates the control. The colour lookups wrap an index
 * around their arrays and fall back to blue.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Disposing is what saves the settings, so an owner that needs changes persisted must call
    /// Dispose or StorePropertiesToConfiguration.
    /// </summary>
    internal class ChromSpecProperties : IDisposable
    {
        /// <summary>
        /// Set only by the ShowChromatogram, ShowSpectrum, ShowIstd and ShowQualifiers setters. It
        /// is cleared only by UpdatePaneLayout.
        /// </summary>
        private bool m_paneLayoutDirty;
        /// <summary>
        /// Set by the setters for peak labels, the deconvolution toggle, reference retention time
        /// and window settings, and qualifier normalization. It is cleared only by UpdateData.
        /// </summary>
        private bool m_dataDirty;
        private bool m_showChromatogram;
        private bool m_showIstd;
        private bool m_showSpectrum;
        private bool m_showQualifiers;
        /// <summary>
        /// The array read from configuration is kept as is and handed back to
        /// SetChromatogramPeakLabels on store, so outside changes to its elements show up here too.
        /// </summary>
        private ChromatogramPeakLabelType[] m_chromPeakLabelTypes;
        private bool m_chromPeakLabelCaption;
        private bool m_chromPeakLabelUnits;
        private bool m_showAlternateHits;
        private bool m_fillPeaks;
        private int m_fillPeaksTransparency;
        private bool m_showBaselines;
        private bool m_showBaseRegions;
        private bool m_showTimeSegmentBorder;
        private bool m_normalizeQualifiers;
        private bool m_showUncertaintyBand;
        private DashStyle m_uncertaintyBandDashStyle;
        private bool m_showQualifierAnnotations;
        /// <summary>
        /// Read cyclically by GetQualifierColor. It is replaced by DefaultQualifierColors only when
        /// configuration returns null.
        /// </summary>
        private Color[] m_qualifierColors;
        private int m_outofLimitQualifiersTransparency;
        private bool m_showDeconvolutedComponents;
        private Color[] m_deconvolutedComponentColors;
        private Color m_primaryPeakRejectedFillColor;
        private Color m_primaryPeakInspectFillColor;
        private Color m_primaryPeakAcceptedFillColor;
        private Color m_primaryPeakManualIntegratedColor;
        private Color m_alternatePeakFillColor;
        private Color m_timeSegmentBorderColor;
        private bool m_showReferenceRetentionTime;
        private Color m_referenceRetentionTimeColor;
        private DashStyle m_referenceRetentionTimeDashStyle;
        private bool m_showReferenceWindow;
        private Color m_referenceWindowColor;
        private DashStyle m_referenceWindowDashStyle;
        private int m_precursorSize;
        private Color m_precursorColor;
        private bool m_precursorFill;

        /// <summary>
        /// Both dirty flags start false, so the first UpdateControl after construction only
        /// invalidates the control until a setter marks something.
        /// </summary>
        internal ChromSpecProperties()
        {
            // Initialize properties from configuration.
            m_showChromatogram = ChromSpecConfiguration.ShowChromatogram;
            m_showSpectrum = ChromSpecConfiguration.ShowSpectrum;
            m_showIstd = ChromSpecConfiguration.ShowIstd;
            m_showQualifiers = ChromSpecConfiguration.ShowQualifiers;
            m_outofLimitQualifiersTransparency = (ChromSpecConfiguration.OutOfLimitQualifiersTransparency);
            m_showTimeSegmentBorder = (ChromSpecConfiguration.ShowTimeSegmentBorder);
            m_timeSegmentBorderColor = (ChromSpecConfiguration.TimeSegmentBorderColor);
            // Label types come through a getter method rather than a property.
            // StorePropertiesToConfiguration mirrors this with SetChromatogramPeakLabels.
            m_chromPeakLabelTypes = ChromSpecConfiguration.GetChromatogramPeakLabels();
            m_chromPeakLabelCaption = ChromSpecConfiguration.ShowChromatogramPeakLabelCaption;
            m_chromPeakLabelUnits = ChromSpecConfiguration.ShowChromatogramPeakLabelUnits;
            m_showAlternateHits = ChromSpecConfiguration.ShowAlternateHits;
            m_showBaselines = ChromSpecConfiguration.ShowBaselines;
            m_fillPeaks = ChromSpecConfiguration.FillPeaks;
            m_fillPeaksTransparency = ChromSpecConfiguration.FillPeaksTransparency;
            m_showBaseRegions = ChromSpecConfiguration.ShowBaselineCalculationPoints;
            m_showTimeSegmentBorder = ChromSpecConfiguration.ShowTimeSegmentBorder;
            m_showReferenceRetentionTime = ChromSpecConfiguration.ShowReferenceRetentionTime;
            m_referenceRetentionTimeColor = (ChromSpecConfiguration.ReferenceRetentionTimeColor);
            m_referenceRetentionTimeDashStyle = (ChromSpecConfiguration.ReferenceRetentionTimeDashStyle);
            m_showReferenceWindow = ChromSpecConfiguration.ShowReferenceWindow;
            m_referenceWindowColor = (ChromSpecConfiguration.ReferenceWindowColor);
            m_referenceWindowDashStyle = (ChromSpecConfiguration.ReferenceWindowDashStyle);
            m_showDeconvolutedComponents = ChromSpecConfiguration.ShowDeconvolutedComponents;
            m_deconvolutedComponentColors = ChromSpecConfiguration.DeconvolutedComponentColors;
            m_normalizeQualifiers = ChromSpecConfiguration.NormalizeQualifiers;
            m_showUncertaintyBand = ChromSpecConfiguration.ShowUncertaintyBand;
            m_uncertaintyBandDashStyle = (ChromSpecConfiguration.UncertaintyBandDashStyle);
            m_showQualifierAnnotations = ChromSpecConfiguration.ShowQualifierAnnotations;
            m_qualifierColors = ChromSpecConfiguration.QualifierColors;
            // Only null is replaced here. An empty array is kept, and GetQualifierColor then
            // returns blue for every index.
            if (m_qualifierColors == null)
            {
                m_qualifierColors = ChromSpecConfiguration.DefaultQualifierColors;
            }
            m_primaryPeakAcceptedFillColor = ChromSpecConfiguration.PrimaryPeakAcceptedFillColor;
            m_primaryPeakInspectFillColor = ChromSpecConfiguration.PrimaryPeakInspectFillColor;
            m_primaryPeakRejectedFillColor = ChromSpecConfiguration.PrimaryPeakRejectedFillColor;
            m_primaryPeakManualIntegratedColor = ChromSpecConfiguration.PrimaryPeakManualIntegratedFillColor;
            m_alternatePeakFillColor = ChromSpecConfiguration.AlternatePeakFillColor;
            m_timeSegmentBorderColor = ChromSpecConfiguration.TimeSegmentBorderColor;
            m_referenceRetentionTimeColor = ChromSpecConfiguration.ReferenceRetentionTimeColor;
            m_referenceWindowColor = ChromSpecConfiguration.ReferenceWindowColor;
            m_precursorColor = ChromSpecConfiguration.PrecursorColor;
            m_precursorSize = ChromSpecConfiguration.PrecursorSize;
            m_precursorFill = ChromSpecConfiguration.PrecursorFill;
        }

        /// <summary>
        /// Passing false means nothing is written to configuration when the object is reached only
        /// by finalization. Settings are saved only through the explicit Dispose path.
        /// </summary>
        ~ChromSpecProperties()
        {
            Dispose(false);
        }

        /// <summary>
        /// Stores the settings, then suppresses finalization, because the finalizer's
        /// Dispose(false) would have nothing further to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag separates the explicit call, which saves settings, from the finalizer
        /// call, which does not.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                StorePropertiesToConfiguration();
            }
        }

        /// <summary>
        /// Copies every field back into the static configuration. It can be called at any time
        /// without ending the object's use, and calling it twice writes the same values again.
        /// </summary>
        internal void StorePropertiesToConfiguration()
        {
            ChromSpecConfiguration.ShowChromatogram = m_showChromatogram;
            ChromSpecConfiguration.ShowSpectrum = m_showSpectrum;
            ChromSpecConfiguration.ShowIstd = m_showIstd;
            ChromSpecConfiguration.ShowQualifiers = m_showQualifiers;
            ChromSpecConfiguration.OutOfLimitQualifiersTransparency = m_outofLimitQualifiersTransparency;
            ChromSpecConfiguration.ShowTimeSegmentBorder = (m_showTimeSegmentBorder);
            ChromSpecConfiguration.TimeSegmentBorderColor = (m_timeSegmentBorderColor);
            ChromSpecConfiguration.SetChromatogramPeakLabels(m_chromPeakLabelTypes);
            ChromSpecConfiguration.ShowChromatogramPeakLabelCaption = m_chromPeakLabelCaption;
            ChromSpecConfiguration.ShowChromatogramPeakLabelUnits = m_chromPeakLabelUnits;
            ChromSpecConfiguration.ShowAlternateHits = m_showAlternateHits;
            ChromSpecConfiguration.ShowBaselines = m_showBaselines;
            ChromSpecConfiguration.FillPeaks = m_fillPeaks;
            ChromSpecConfiguration.FillPeaksTransparency = m_fillPeaksTransparency;
            ChromSpecConfiguration.ShowBaselineCalculationPoints = m_showBaseRegions;
            ChromSpecConfiguration.ShowTimeSegmentBorder = (m_showTimeSegmentBorder);
            ChromSpecConfiguration.ShowReferenceRetentionTime = m_showReferenceRetentionTime;
            ChromSpecConfiguration.ReferenceRetentionTimeColor = (m_referenceRetentionTimeColor);
            ChromSpecConfiguration.ReferenceRetentionTimeDashStyle = (m_referenceRetentionTimeDashStyle);
            ChromSpecConfiguration.ShowReferenceWindow = m_showReferenceWindow;
            ChromSpecConfiguration.ReferenceWindowColor = (m_referenceWindowColor);
            ChromSpecConfiguration.ReferenceWindowDashStyle = (m_referenceWindowDashStyle);
            ChromSpecConfiguration.ShowDeconvolutedComponents = m_showDeconvolutedComponents;
            ChromSpecConfiguration.DeconvolutedComponentColors = m_deconvolutedComponentColors;
            ChromSpecConfiguration.NormalizeQualifiers = m_normalizeQualifiers;
            ChromSpecConfiguration.ShowUncertaintyBand = m_showUncertaintyBand;
            ChromSpecConfiguration.UncertaintyBandDashStyle = (m_uncertaintyBandDashStyle);
            ChromSpecConfiguration.ShowQualifierAnnotations = m_showQualifierAnnotations;
            ChromSpecConfiguration.QualifierColors = m_qualifierColors;
            ChromSpecConfiguration.PrimaryPeakRejectedFillColor = m_primaryPeakRejectedFillColor;
            ChromSpecConfiguration.PrimaryPeakInspectFillColor = m_primaryPeakInspectFillColor;
            ChromSpecConfiguration.PrimaryPeakAcceptedFillColor = m_primaryPeakAcceptedFillColor;
            ChromSpecConfiguration.PrimaryPeakManualIntegratedFillColor = m_primaryPeakManualIntegratedColor;
            ChromSpecConfiguration.AlternatePeakFillColor = m_alternatePeakFillColor;
            ChromSpecConfiguration.TimeSegmentBorderColor = m_timeSegmentBorderColor;
            ChromSpecConfiguration.ReferenceRetentionTimeColor = m_referenceRetentionTimeColor;
            ChromSpecConfiguration.ReferenceWindowColor = m_referenceWindowColor;
            ChromSpecConfiguration.PrecursorSize = m_precursorSize;
            ChromSpecConfiguration.PrecursorColor = m_precursorColor;
            ChromSpecConfiguration.PrecursorFill = m_precursorFill;
        }

        /// <summary>
        /// Panes are laid out before data is updated, so UpdateData runs against the new layout.
        /// Invalidate runs even when neither flag is set, so appearance-only changes such as fill
        /// colours or precursor size are redrawn by this call.
        /// </summary>
        internal void UpdateControl(QuantChromSpecControl control)
        {
            // Each update method clears its own flag after it runs. A second UpdateControl with no
            // intervening setter therefore skips both steps and only repaints.
            if (PaneLayoutDirty)
            {
                UpdatePaneLayout(control.PaneManager);
            }
            if (DataDirty)
            {
                UpdateData(control.PaneManager);
            }
            control.Invalidate();
        }

        internal bool PaneLayoutDirty { get { return m_paneLayoutDirty; } }

        /// <summary>
        /// The flag is cleared after LayoutPanes returns. If LayoutPanes throws, the flag stays set
        /// and the layout is retried on the next UpdateControl.
        /// </summary>
        internal void UpdatePaneLayout(PaneManager manager)
        {
            manager.LayoutPanes();
            m_paneLayoutDirty = false;
        }

        internal bool DataDirty { get { return m_dataDirty; } }

        /// <summary>
        /// Like UpdatePaneLayout, the flag is cleared only after manager.UpdateData completes
        /// without throwing.
        /// </summary>
        internal void UpdateData(PaneManager manager)
        {
            manager.UpdateData();
            m_dataDirty = false;
        }

        /// <summary>
        /// This setter and the other colour and fill setters down to ShowBaseRegions mark neither
        /// flag. Their effect appears only through the repaint in UpdateControl.
        /// </summary>
        internal Color TimeSegmentBorderColor
        {
            get { return m_timeSegmentBorderColor; }
            set { m_timeSegmentBorderColor = value; }
        }

        internal bool ShowTimeSegmentBorder
        {
            get { return m_showTimeSegmentBorder; }
            set { m_showTimeSegmentBorder = value; }
        }

        internal Color PrimaryPeakAcceptedFillColor
        {
            get { return m_primaryPeakAcceptedFillColor; }
            set { m_primaryPeakAcceptedFillColor = value; }
        }

        internal Color PrimaryPeakInspectFillColor
        {
            get { return m_primaryPeakInspectFillColor; }
            set { m_primaryPeakInspectFillColor = value; }
        }

        internal Color PrimaryPeakRejectedFillColor
        {
            get { return m_primaryPeakRejectedFillColor; }
            set { m_primaryPeakRejectedFillColor = value; }
        }

        internal Color AlternatePeakFillColor
        {
            get { return m_alternatePeakFillColor; }
            set { m_alternatePeakFillColor = value; }
        }

        internal Color PrimaryPeakManualIntegratedColor
        {
            get { return m_primaryPeakManualIntegratedColor; }
            set { m_primaryPeakManualIntegratedColor = value; }
        }

        /// <summary>
        /// Assigning a new array marks the data dirty. Changing elements of the existing array in
        /// place does not set the flag.
        /// </summary>
        internal ChromatogramPeakLabelType[] ChromatogramPeakLabelTypes
        {
            get { return m_chromPeakLabelTypes; }
            set { m_chromPeakLabelTypes = value; m_dataDirty = true; }
        }

        internal bool ChromatogramPeakLabelCaption
        {
            get { return m_chromPeakLabelCaption; }
            set { m_chromPeakLabelCaption = value; m_dataDirty = true; }
        }

        internal bool ChromatogramPeakLabelUnits
        {
            get { return m_chromPeakLabelUnits; }
            set { m_chromPeakLabelUnits = value; m_dataDirty = true; }
        }

        /// <summary>
        /// Builds a composite format string where placeholder 0 is the first format argument and
        /// placeholder 1 the second. With the caption on, string.Format(format, "RT", 1.23) gives
        /// "RT=1.23"; with it off it gives "1.23". ChromatogramPeakLabelUnits does not affect this
        /// string.
        /// </summary>
        internal string ChromatogramPeakLabelFormat
        {
            get
            {
                if (!m_chromPeakLabelCaption)
                {
                    return "{1}";
                }
                else
                {
                    return "{0}={1}";
                }
            }
        }

        internal bool ShowBaselines
        {
            get { return m_showBaselines; }
            set { m_showBaselines = value; }
        }

        internal bool FillPeaks
        {
            get { return m_fillPeaks; }
            set { m_fillPeaks = value; }
        }

        internal int FillPeaksTransparency
        {
            get { return m_fillPeaksTransparency; }
            set { m_fillPeaksTransparency = value; }
        }

        internal bool ShowBaseRegions
        {
            get { return m_showBaseRegions; }
            set { m_showBaseRegions = value; }
        }

        /// <summary>
        /// Stored and saved like the other settings, but it marks no flag.
        /// </summary>
        internal int OutofLimitQualifiersTransparency
        {
            get { return m_outofLimitQualifiersTransparency; }
            set { m_outofLimitQualifiersTransparency = value; }
        }

        /// <summary>
        /// Toggling deconvoluted components marks the data dirty. Replacing
        /// DeconvolutedComponentColors below does not, so a colour change alone is redrawn but not
        /// recomputed.
        /// </summary>
        internal bool ShowDeconvolutedComponents
        {
            get { return m_showDeconvolutedComponents; }
            set { m_showDeconvolutedComponents = value; m_dataDirty = true; }
        }

        internal Color[] DeconvolutedComponentColors
        {
            get { return m_deconvolutedComponentColors; }
            set { m_deconvolutedComponentColors = value; }
        }

        /// <summary>
        /// Wraps the index around the colour array: with three colours, index 4 maps to 4 % 3 = 1.
        /// The index must be non-negative, since in C# a negative index gives a negative remainder
        /// that falls outside the array. A null or empty array yields blue.
        /// </summary>
        internal Color GetDeconvolutedComponentColor(int index)
        {
            if ((m_deconvolutedComponentColors != null) && (0 < m_deconvolutedComponentColors.Length))
            {
                return m_deconvolutedComponentColors[index % m_deconvolutedComponentColors.Length];
            }
            else
            {
                return Color.Blue;
            }
        }

        /// <summary>
        /// Every reference retention time and reference window setter, including the colour and
        /// dash style ones, marks the data dirty. This differs from the other colour setters in the
        /// class.
        /// </summary>
        internal bool ShowReferenceRetentionTime
        {
            get { return m_showReferenceRetentionTime; }
            set { m_showReferenceRetentionTime = value; m_dataDirty = true; }
        }

        internal Color ReferenceRetentionTimeColor
        {
            get { return m_referenceRetentionTimeColor; }
            set { m_referenceRetentionTimeColor = value; m_dataDirty = true; }
        }

        internal DashStyle ReferenceRetentionTimeDashStyle
        {
            get { return m_referenceRetentionTimeDashStyle; }
            set { m_referenceRetentionTimeDashStyle = value; m_dataDirty = true; }
        }

        internal bool ShowReferenceWindow
        {
            get { return m_showReferenceWindow; }
            set { m_showReferenceWindow = value; m_dataDirty = true; }
        }

        internal Color ReferenceWindowColor
        {
            get { return m_referenceWindowColor; }
            set { m_referenceWindowColor = value; m_dataDirty = true; }
        }

        internal DashStyle ReferenceWindowDashStyle
        {
            get { return m_referenceWindowDashStyle; }
            set { m_referenceWindowDashStyle = value; m_dataDirty = true; }
        }

        /// <summary>
        /// Normalization changes the plotted data, so it marks the data flag rather than only
        /// relying on a repaint.
        /// </summary>
        internal bool NormalizeQualifiers
        {
            get { return m_normalizeQualifiers; }
            set { m_normalizeQualifiers = value; m_dataDirty = true; }
        }

        /// <summary>
        /// The uncertainty band and qualifier annotation settings mark no flag, so UpdateControl
        /// only repaints for them.
        /// </summary>
        internal bool ShowUncertaintyBand
        {
            get { return m_showUncertaintyBand; }
            set { m_showUncertaintyBand = value; }
        }

        internal DashStyle UncertaintyBandDashStyle
        {
            get { return m_uncertaintyBandDashStyle; }
            set { m_uncertaintyBandDashStyle = value; }
        }

        internal bool ShowQualifierAnnotations
        {
            get { return m_showQualifierAnnotations; }
            set { m_showQualifierAnnotations = value; }
        }

        internal Color[] QualifierColors
        {
            get { return m_qualifierColors; }
            set { m_qualifierColors = value; }
        }

        /// <summary>
        /// Uses the same wrap-around rule as GetDeconvolutedComponentColor. For example, qualifier
        /// index 5 with four colours uses colour 1, and a negative index is out of range.
        /// </summary>
        internal Color GetQualifierColor(int index)
        {
            if ((m_qualifierColors != null) && (0 < m_qualifierColors.Length))
            {
                return m_qualifierColors[index % m_qualifierColors.Length];
            }
            else
            {
                return Color.Blue;
            }
        }

        /// <summary>
        /// Showing or hiding a pane marks the layout dirty, which makes UpdateControl call
        /// LayoutPanes before any data update.
        /// </summary>
        internal bool ShowChromatogram
        {
            get { return m_showChromatogram; }
            set { m_showChromatogram = value; m_paneLayoutDirty = true; }
        }

        internal bool ShowSpectrum
        {
            get { return m_showSpectrum; }
            set { m_showSpectrum = value; m_paneLayoutDirty = true; }
        }

        internal bool ShowIstd
        {
            get { return m_showIstd; }
            set { m_showIstd = value; m_paneLayoutDirty = true; }
        }

        internal bool ShowQualifiers
        {
            get { return m_showQualifiers; }
            set { m_showQualifiers = value; m_paneLayoutDirty = true; }
        }

        /// <summary>
        /// The precursor settings mark no flag. Like the fill colours, they take effect only
        /// through the repaint.
        /// </summary>
        internal Color PrecursorColor
        {
            get { return m_precursorColor; }
            set { m_precursorColor = value; }
        }

        internal int PrecursorSize
        {
            get { return m_precursorSize; }
            set { m_precursorSize = value; }
        }

        internal bool PrecursorFill
        {
            get { return m_precursorFill; }
            set { m_precursorFill = value; }
        }
    }
}
