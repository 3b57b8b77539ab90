using System;
using System.ComponentModel;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.TypeConverters
{
    /// <summary>
    /// Converts text to a value type as that type's own converter does, but turns blank text into null, so a
    /// nullable column can be cleared by deleting its text.
    /// </summary>
    public sealed class AllowNullTypeConverter : TypeConverter
    {
        private TypeConverter m_converter;

        public AllowNullTypeConverter(Type type)
        {
            m_converter = TypeDescriptor.GetConverter(type);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return m_converter.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return m_converter.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (null != text && 0 == text.Trim().Length)
            {
                return null;
            }
            return m_converter.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (null == value && typeof(string) == destinationType)
            {
                return string.Empty;
            }
            return m_converter.ConvertTo(context, culture, value, destinationType);
        }
    }
}
