using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Where a report goes: the template it is made from, the report file (relative to the
    /// report's output folder unless rooted), and optionally a printer and a publish format.
    /// </summary>
    [Serializable]
    public class ReportDestination
    {
        public string Template { get; set; }
        public string ReportFileName { get; set; }
        public string Printer { get; set; }
        public string PublishFormat { get; set; }
    }
}
