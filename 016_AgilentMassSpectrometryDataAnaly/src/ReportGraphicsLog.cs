namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// The log of a report graphics generation: ReportGraphicsGenerator.log in the output folder,
    /// one time-stamped line per event (what was read, every file written with its axis limits).
    /// </summary>
    public sealed class ReportGraphicsLog : IDisposable
    {
        public const string LogFileName = "ReportGraphicsGenerator.log";

        private StreamWriter m_writer;

        public ReportGraphicsLog(string outputPath)
        {
            m_writer = new StreamWriter(Path.Combine(outputPath, LogFileName), true);
            m_writer.AutoFlush = true;
        }

        public void WriteLine(string format, params object[] args)
        {
            m_writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " "
                + String.Format(CultureInfo.InvariantCulture, format, args));
        }

        public void Dispose()
        {
            if (m_writer != null)
            {
                m_writer.Dispose();
                m_writer = null;
            }
        }
    }
}
