// Stand-in for the outside memory trace listener (Agilent.MassSpectrometry.Utilities): keeps the
// latest trace lines in memory and writes them, gzip-compressed, to a log file on request.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Agilent.MassSpectrometry.Utilities
{
    /// <summary>
    /// A trace listener that keeps the last lines traced (MaxLines) in memory. Added in the
    /// program's configuration (system.diagnostics/trace/listeners) it is "active", and the error
    /// handler dumps the lines to a compressed log file when the program fails.
    /// </summary>
    public class MemoryTraceListener : TraceListener
    {
        public const int MaxLines = 10000;

        private static readonly object s_lock = new object();
        private static readonly Queue<string> s_lines = new Queue<string>();
        private static string s_lastWrittenCompressedLogFile;
        private StringBuilder m_line = new StringBuilder();

        public MemoryTraceListener()
        {
        }

        /// <summary>The configuration's initializeData is accepted and not used.</summary>
        public MemoryTraceListener(string initializeData)
        {
        }

        /// <summary>Whether a MemoryTraceListener is among the trace listeners.</summary>
        public static bool IsActive()
        {
            foreach (TraceListener listener in Trace.Listeners)
            {
                if (listener is MemoryTraceListener)
                    return true;
            }
            return false;
        }

        /// <summary>The file written by the last DumpCompressedLog, or null.</summary>
        public static string LastWrittenCompressedLogFile
        {
            get { return s_lastWrittenCompressedLogFile; }
        }

        /// <summary>
        /// Writes the lines kept so far, gzip-compressed, to a new file
        /// "&lt;process&gt;_&lt;time&gt;.log.gz" in the temporary folder, and remembers its name.
        /// </summary>
        public static void DumpCompressedLog()
        {
            string[] lines;
            lock (s_lock)
            {
                lines = s_lines.ToArray();
            }
            string file = Path.Combine(Path.GetTempPath(),
                String.Format("{0}_{1:yyyyMMdd_HHmmss_fff}.log.gz", Process.GetCurrentProcess().ProcessName, DateTime.Now));
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            using (GZipStream zip = new GZipStream(stream, CompressionMode.Compress))
            using (StreamWriter writer = new StreamWriter(zip, Encoding.UTF8))
            {
                foreach (string line in lines)
                    writer.WriteLine(line);
            }
            s_lastWrittenCompressedLogFile = file;
        }

        public override void Write(string message)
        {
            lock (s_lock)
            {
                m_line.Append(message);
            }
        }

        public override void WriteLine(string message)
        {
            lock (s_lock)
            {
                m_line.Append(message);
                s_lines.Enqueue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + m_line.ToString());
                m_line.Length = 0;
                while (MaxLines < s_lines.Count)
                    s_lines.Dequeue();
            }
        }
    }
}
