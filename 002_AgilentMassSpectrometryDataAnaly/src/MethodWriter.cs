using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Use the XmlTextWriter object so that attributes can be written at the root element
    /// </summary>
    internal sealed class MethodWriter : System.Xml.XmlTextWriter
    {
        private QuantitationDataSet m_dataset;
        private BatchAttributes m_attributes;

        /// <summary>
        /// Output is always indented and uses BatchWriter's encoding.
        /// </summary>
        internal MethodWriter(System.IO.Stream stream, QuantitationDataSet dataset, BatchAttributes attributes)
            : base(stream, BatchWriter.DefaultEncoding)
        {
            Formatting = System.Xml.Formatting.Indented;
            m_dataset = dataset;
            m_attributes = attributes;
        }

        /// <summary>
        /// The start tag must be written first; attributes written before it would land on the
        /// wrong element.
        /// </summary>
        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement(prefix, localName, ns);
            //Write the Xml attributes
            if ("QuantitationDataSet" == localName)
                m_attributes.WriteXml(this);
        }
    }
}
