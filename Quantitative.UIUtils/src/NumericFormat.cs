using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// The number formats a program gives its command context for the instrument it serves: m/z
    /// values to one decimal for the unit-resolution GC instruments, to four for the others;
    /// percentages to two decimals.
    /// </summary>
    public class NumericFormat : INumericFormat
    {
        private readonly InstrumentType m_instrumentType;

        public NumericFormat(InstrumentType instrumentType)
        {
            m_instrumentType = instrumentType;
        }

        public string GetFormat(NumericColumnCategory category)
        {
            if (category == NumericColumnCategory.PercentRange0To100)
                return "0.00";
            switch (m_instrumentType)
            {
                case InstrumentType.GcqQQQ:
                case InstrumentType.Gc:
                case InstrumentType.GSMS:
                    return "0.0";
                default:
                    return "0.0000";
            }
        }
    }
}
