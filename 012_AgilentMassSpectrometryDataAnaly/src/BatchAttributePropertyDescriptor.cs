/*
 * Wraps an existing PropertyDescriptor and forwards type information, reads, resets and
 * serialization checks to it unchanged, so the wrapped property keeps its behaviour while
 * appearing as this descriptor type.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    class BatchAttributePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The descriptor every forwarding override calls, always with the same component it was
        /// given.
        /// </summary>
        PropertyDescriptor m_property;

        /// <summary>
        /// Passing the wrapped descriptor to the base copies its name and attributes, so the
        /// wrapper shows under the same property name.
        /// </summary>
        internal BatchAttributePropertyDescriptor(PropertyDescriptor property)
            : base(property)
        {
            m_property = property;
        }

        public override bool CanResetValue(object component)
        {
            return m_property.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return m_property.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return m_property.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return m_property.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return m_property.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            m_property.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return m_property.ShouldSerializeValue(component);
        }
    }
}
