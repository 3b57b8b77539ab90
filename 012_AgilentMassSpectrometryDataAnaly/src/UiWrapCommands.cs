using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Edits an IPSetPeakFilter through bindable properties, with each threshold and its enable bit
    /// kept in the filter's PeakFilter flags. Every property is inert until PeakFilter is assigned.
    /// </summary>
    public class PeakFilterWrap : System.ComponentModel.Component
    {
        /// <summary>
        /// Passed as the value when a threshold value is written, so storing a value always
        /// activates its filter bit.
        /// </summary>
        private const bool OnlyOneThreshold = true;
        private const bool AutoChangeType = true;

        #region constructor and Initialize

        /// <summary>
        /// constructor
        /// </summary>
        public PeakFilterWrap()
        { 
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="container"></param>
        public PeakFilterWrap(System.ComponentModel.IContainer container)
            : this()
        {
            if (container == null)
            {
                throw new System.ArgumentNullException("container");
            }

            // Registering with the container lets the container's disposal dispose this component
            // as well.
            container.Add(this);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="PeakFilterWrap"/> and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void  Dispose(bool disposing)
        {
          try
          {
          }
          finally
          {
              // Only base disposal runs; the wrapped filter is not owned by this component and is
              // left untouched.
              base.Dispose(disposing);
          }
        }

        #endregion

        private IPSetPeakFilter m_peakFilter;
        /// <summary>
        /// the instance for the ctual peak filter represent
        /// </summary>
        internal IPSetPeakFilter PeakFilter
        {
            get
            {
                return this.m_peakFilter;
            }

            set
            {
                this.m_peakFilter = value;
            }
        }

        /// <summary>
        /// Get whether the filter in filter type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool GetFlag(PeakFilterType type)
        {
            // With no filter attached, every flag reads as false.
            if (null == m_peakFilter)
                return false;
            // The flag counts as set when any bit of type is present in the current filter, so a
            // combined mask returns true if even one of its bits is on.
            return (PeakFilterType.PeakFilter_None == (type & m_peakFilter.PeakFilter)) ? false : true;
        }

        /// <summary>
        /// Set the value to the type filter in filter type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        private void SetFlag(PeakFilterType type, bool value)
        {
            // With no filter attached, flag changes are dropped without error.
            if (null == m_peakFilter)
            {
                return;
            }
            //only one of the four filter can in use
            if (PeakFilterType.PeakFilter_AreaAbs == type
                || PeakFilterType.PeakFilter_AreaPct == type
                || PeakFilterType.PeakFilter_HeightAbs == type
                || PeakFilterType.PeakFilter_HeightPct == type)
            {
                if (value)
                {
                    // Selecting one of the four threshold types first clears all four bits and
                    // then sets the chosen one. So at most one area or height threshold is ever
                    // active, and turning one on silently turns the others off.
                    m_peakFilter.PeakFilter &= ~(PeakFilterType.PeakFilter_AreaAbs
                        | PeakFilterType.PeakFilter_AreaPct
                        | PeakFilterType.PeakFilter_HeightAbs
                        | PeakFilterType.PeakFilter_HeightPct);
                    m_peakFilter.PeakFilter |= type;
                }
                // Clearing a threshold flag (value false) is ignored for the four threshold types,
                // so once one is active it can only be replaced by another threshold, never
                // switched off through these properties.
                return;
            }
            // Any other flag, such as PeakFilter_MaxNum, is set or cleared independently and
            // leaves the threshold bits untouched.
            if (value)
            {
                m_peakFilter.PeakFilter |= type;
            }
            else
            {
                m_peakFilter.PeakFilter &= ~type;
            }
        }

        #region public

        /// <summary>
        /// Whether the Area filter Abs bit in the filter is set
        /// </summary>
        public bool AreaAbsolute
        {
            get { return GetFlag(PeakFilterType.PeakFilter_AreaAbs); }
            // Assigning false here has no effect (see SetFlag); assigning true makes this the only
            // active threshold.
            set { SetFlag(PeakFilterType.PeakFilter_AreaAbs, value); }
        }

        /// <summary>
        /// The Area filter Abs value
        /// </summary>
        public Double AreaAbsoluteValue
        {
            get
            {
                if (null == m_peakFilter)
                {
                    // -1 is returned when no filter is attached, rather than a real threshold.
                    return -1;
                }
                return m_peakFilter.PeakAreaAbsThreshold;
            }
            set
            {
                // Values written before PeakFilter is assigned are discarded, not cached.
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakAreaAbsThreshold = value;
                // The value is stored before the flag is set, so the threshold becomes active with
                // its new number already in place. Setting this value also deactivates any other
                // area or height threshold.
                SetFlag(PeakFilterType.PeakFilter_AreaAbs, OnlyOneThreshold);
            }
        }

        /// <summary>
        /// Whether the Area filter Percent bit in the filter is set
        /// </summary>
        public bool AreaPercent
        {
            get { return GetFlag(PeakFilterType.PeakFilter_AreaPct); }
            set { SetFlag(PeakFilterType.PeakFilter_AreaPct, value); }
        }

        /// <summary>
        /// The Area filter Percent value
        /// </summary>
        public Double AreaPercentValue
        {
            get
            {
                if (null == m_peakFilter)
                {
                    return -1;
                }
                return m_peakFilter.PeakAreaPctThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakAreaPctThreshold = value;
                // Writing a percent value makes area percent the single active threshold and
                // clears the absolute and height bits.
                SetFlag(PeakFilterType.PeakFilter_AreaPct, OnlyOneThreshold);
            }
        }

        /// <summary>
        /// Whether the Height filter Abs bit in the filter is set
        /// </summary>
        public bool HeightAbsolute
        {
            get { return GetFlag(PeakFilterType.PeakFilter_HeightAbs); }
            set { SetFlag(PeakFilterType.PeakFilter_HeightAbs, value); }
        }

        /// <summary>
        /// The Height filter Abs value
        /// </summary>
        public Double HeightAbsoluteValue
        {
            get
            {
                if (null == m_peakFilter)
                {
                    return- 1;
                }
                return m_peakFilter.PeakHeightAbsThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakHeightAbsThreshold = value;
                // Writing this value makes height absolute the single active threshold and clears
                // the other three.
                SetFlag(PeakFilterType.PeakFilter_HeightAbs, OnlyOneThreshold);
            }
        }

        /// <summary>
        /// Whether the Height filter percent bit in the filter is set
        /// </summary>
        public bool HeightPercent
        {
            get { return GetFlag(PeakFilterType.PeakFilter_HeightPct); }
            set { SetFlag(PeakFilterType.PeakFilter_HeightPct, value); }
        }

        /// <summary>
        /// The Height filter Percent value
        /// </summary>
        public Double HeightPercentValue
        {
            get
            {
                if (null == m_peakFilter)
                {
                    return -1;
                }
                return m_peakFilter.PeakHeightPctThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakHeightPctThreshold = value;
                // Writing this value makes height percent the single active threshold and clears
                // the other three.
                SetFlag(PeakFilterType.PeakFilter_HeightPct, OnlyOneThreshold);
            }
        }

        /// <summary>
        /// Whether the MaxNum filter bit in the filter is set
        /// </summary>
        public bool MaxNumPeaks
        {
            get { return GetFlag(PeakFilterType.PeakFilter_MaxNum); }
            // Unlike the threshold flags, this can be both set and cleared.
            set { SetFlag(PeakFilterType.PeakFilter_MaxNum, value); }
        }

        /// <summary>
        /// The Maxnum filter value
        /// </summary>
        public long MaxNumPeaksValue
        {
            get
            {
                if (null == m_peakFilter)
                {
                    // -1 stands for "no filter attached"; this is the same sentinel the threshold
                    // getters use.
                    return -1;
                }
                return m_peakFilter.MaximumPeakCount;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.MaximumPeakCount = value;
                // MaxNum is not one of the exclusive thresholds, so writing a count turns its bit
                // on without touching the area or height selection.
                SetFlag(PeakFilterType.PeakFilter_MaxNum, OnlyOneThreshold);
            }
        }
        #endregion
    }

    /// <summary>
    /// Binding Peak Filter
    /// </summary>
    public class BindingPeakFilter : BindingObjectCollection<PeakFilterWrap>
    {
        #region constructor and Initialize
        /// <summary>
        /// default constructor
        /// </summary>
        public BindingPeakFilter()
        {

        }

        /// <summary>
        /// constructor with container
        /// </summary>
        /// <param name="container"></param>
        public BindingPeakFilter(System.ComponentModel.IContainer container)
            : base(container)
        {

        }
        #endregion

    }

    /// <summary>
    /// Bindable collection of integrator parameter sets, so they can be data-bound on the setup
    /// screen.
    /// </summary>
    public class BindingRteIntegratorParameters : BindingObjectCollection<IPSetRTEIntegrator>
    {
        #region constructor and Initialize
        /// <summary>
        /// default constructor
        /// </summary>
        public BindingRteIntegratorParameters()
        {

        }

        /// <summary>
        /// constructor with container
        /// </summary>
        /// <param name="container"></param>
        public BindingRteIntegratorParameters(System.ComponentModel.IContainer container)
            : base(container)
        {

        }
        #endregion
    }

    /// <summary>
    /// Doing something About Enum
    /// </summary>
    public class DetectionFilteringTypeOptions : EnumItemCollection<DetectionFilteringType>
    {
        #region constructor and Initialize
        /// <summary>
        /// default constructor
        /// </summary>
        public DetectionFilteringTypeOptions()
        {
        }

        /// <summary>
        /// constructor with container
        /// </summary>
        /// <param name="container"></param>
        public DetectionFilteringTypeOptions(System.ComponentModel.IContainer container)
            : base(container)
        {
        }
        #endregion
    }

    /// <summary>
    /// Doing something About Enum
    /// </summary>
    public class BaselinePreferenceTypeOptions : EnumItemCollection<BaselinePreferenceType>
    {
        #region constructor and Initialize
        /// <summary>
        /// default constructor
        /// </summary>
        public BaselinePreferenceTypeOptions()
        {
        }

        /// <summary>
        /// constructor with container
        /// </summary>
        /// <param name="container"></param>
        public BaselinePreferenceTypeOptions(System.ComponentModel.IContainer container)
            : base(container)
        {
        }
        #endregion
    }

    /// <summary>
    /// Doing something About Enum
    /// </summary>
    public class PeakLocationTypeOptions : EnumItemCollection<PeakLocationType>
    {
        #region constructor and Initialize
        /// <summary>
        /// default constructor
        /// </summary>
        public PeakLocationTypeOptions()
        {
        }

        /// <summary>
        /// constructor with container
        /// </summary>
        /// <param name="container"></param>
        public PeakLocationTypeOptions(System.ComponentModel.IContainer container)
            : base(container)
        {
        }
        #endregion
    }
}
