using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A sample or compound a report is narrowed to: its id and name.
    /// </summary>
    [Serializable]
    public class ReportFilterItem
    {
        private readonly short m_id;
        private readonly string m_name;

        public ReportFilterItem(short id, string name)
        {
            m_id = id;
            m_name = name;
        }

        public short Id { get { return m_id; } }
        public string Name { get { return m_name; } }
    }
}
