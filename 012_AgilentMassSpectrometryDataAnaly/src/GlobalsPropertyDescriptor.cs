/*
 * Adds a fixed, read-only property named "Globals" to DataRowView components. Its value is the
 * BindingObjectCollection given at construction, and it is reported as an IBindingList so the
 * collection can be bound as a nested list.
 */
using System;
using System.ComponentModel;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    class GlobalsPropertyDescriptor : PropertyDescriptor
    {
        BindingObjectCollection<BatchAttributes> m_object;

        /// <summary>
        /// The base gets the fixed name "Globals" and no attribute array.
        /// </summary>
        internal GlobalsPropertyDescriptor(BindingObjectCollection<BatchAttributes> bindingObj)
            : base("Globals", null)
        {
            m_object = bindingObj;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        /// <summary>
        /// The component is ignored, so every row gets back the same collection instance.
        /// </summary>
        public override object GetValue(object component)
        {
            return m_object;
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(IBindingList); }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Returning false keeps this computed property out of serialization.
            return false;
        }
    }
}
