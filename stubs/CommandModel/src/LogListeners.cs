// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel): the log
// listener that writes each executed command, undo and redo as a line of script code.
using System;
using System.IO;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel.Serialization;

namespace Agilent.MassSpectrometry.CommandModel
{
    /// <summary>
    /// Writes the log through a formatter to a text writer, flushed after each entry.
    /// </summary>
    public class TextWriterLogListener : ILogListener, IDisposable
    {
        private TextWriter m_writer;
        private ILogFormatter m_formatter;

        public TextWriterLogListener(TextWriter writer, ILogFormatter formatter)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            if (formatter == null)
                throw new ArgumentNullException("formatter");
            m_writer = writer;
            m_formatter = formatter;
        }

        public void LogInvoke(ICommand cmd)
        {
            Write(m_formatter.FormatInvoke(cmd));
        }

        public void LogUndo()
        {
            Write(m_formatter.FormatUndo());
        }

        public void LogRedo()
        {
            Write(m_formatter.FormatRedo());
        }

        private void Write(string text)
        {
            lock (m_writer)
            {
                m_writer.Write(text);
                m_writer.Flush();
            }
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
