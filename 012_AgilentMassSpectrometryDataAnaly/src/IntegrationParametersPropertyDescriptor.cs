using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Shows a row's integration parameters (XML) in the method table as "name=value; ..." text;
    /// reading and writing otherwise go to the wrapped column property.
    /// </summary>
    public class IntegrationParametersPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor m_inner;

        public IntegrationParametersPropertyDescriptor(PropertyDescriptor inner)
            : base(inner)
        {
            m_inner = inner;
        }

        public override Type ComponentType
        {
            get { return m_inner.ComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return m_inner.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override bool CanResetValue(object component)
        {
            return m_inner.CanResetValue(component);
        }

        /// <summary>The parameters as text; DBNull when the row has none, the stored text when it is no parameter XML.</summary>
        public override object GetValue(object component)
        {
            string xml = m_inner.GetValue(component) as string;
            if (string.IsNullOrEmpty(xml))
                return DBNull.Value;
            return GeneralIntegrator.CondenseIntegratorParameterString(xml) ?? xml;
        }

        public override void ResetValue(object component)
        {
            m_inner.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            m_inner.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return m_inner.ShouldSerializeValue(component);
        }
    }
}
