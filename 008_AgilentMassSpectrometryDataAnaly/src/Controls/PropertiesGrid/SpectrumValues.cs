/*
 * Wraps one named property of a spectrum so the property grid can show it as text. Nothing is
 * cached: each Value read fetches the property again from the library, using the spectrum's
 * compound and spectrum ids. ToString formats the result with the shared Formats settings,
 * choosing the m/z or abundance format according to the column name.
 */
using System;
using System.Globalization;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
    /// <summary>
    /// The value of one property of a spectrum as the property grid shows it: read from the library when
    /// shown, formatted with the m/z and abundance <see cref="Formats"/>; peak lists are shown value by value.
    /// </summary>
    public sealed class SpectrumValues
    {
        private SpectrumObject m_spectrumObject;
        private string m_name;

        public SpectrumValues(SpectrumObject spectrumObject, string name)
        {
            m_spectrumObject = spectrumObject;
            m_name = name;
        }

        public SpectrumObject SpectrumObject
        {
            get { return m_spectrumObject; }
        }

        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The stored value, or null.
        /// </summary>
        public object Value
        {
            get
            {
                LibraryAccessBase access = m_spectrumObject.UIContext.AppContext.LibraryAccess;
                // With no library open, Value is null and ToString shows an empty string.
                if (null == access)
                {
                    return null;
                }
                SpectrumKey key = m_spectrumObject.SpectrumKey;
                return access.GetSpectrumProperty(key.CompoundId, key.SpectrumId, m_name);
            }
        }

        public override string ToString()
        {
            object value = Value;
            // A DBNull from the data layer is treated the same as a missing value.
            if (null == value || value is DBNull)
            {
                return string.Empty;
            }
            LibraryDataSet.SpectrumDataTable table = Utilities.ReferenceDataSet.Spectrum;
            Formats formats = Formats.Instance;
            string mzFormat = formats.DefaultMz;
            string abundanceFormat = formats.Abundance;
            if (table.MzValuesColumn.ColumnName == m_name || table.AbundanceValuesColumn.ColumnName == m_name)
            {
                string format = (table.MzValuesColumn.ColumnName == m_name) ? mzFormat : abundanceFormat;
                double[] values = SpectrumUtils.Base64ToDoubleArray((string)value);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < values.Length; i++)
                {
                    if (0 < i)
                    {
                        // Values are joined with the culture's list separator plus a space, so
                        // en-US shows "50.1, 60, 77.05" and a culture whose separator is ";" shows
                        // "50,1; 60; 77,05".
                        sb.Append(CultureInfo.CurrentCulture.TextInfo.ListSeparator).Append(' ');
                    }
                    sb.Append(values[i].ToString(format, CultureInfo.CurrentCulture));
                }
                return sb.ToString();
            }
            if (value is double)
            {
                // Only the base peak abundance column uses the abundance format; every other
                // double property is formatted as m/z.
                string format = (table.BasePeakAbundanceColumn.ColumnName == m_name) ? abundanceFormat : mzFormat;
                return ((double)value).ToString(format, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
