// Stand-in for the outside error reporter (Agilent.MassSpectrometry.ErrorReporting). The real one
// mails the report; there is no mail server here, so Send keeps the report in the trace log and
// says that it could not send it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Agilent.MassSpectrometry.ErrorReporting
{
    /// <summary>
    /// An error report on one exception of a program, with files to attach.
    /// </summary>
    public class ErrorReporter
    {
        private const string CatError = "[ERROR] ErrorReporter";

        private string m_notify;
        private string m_appName;
        private Exception m_exception;
        private List<string> m_attachments = new List<string>();

        /// <param name="notify">"application:address" of the one to notify.</param>
        public ErrorReporter(string notify, string appName, Exception exception)
        {
            m_notify = notify;
            m_appName = appName;
            m_exception = exception;
        }

        public string ApplicationName
        {
            get { return m_appName; }
        }

        public IList<string> Attachments
        {
            get { return m_attachments; }
        }

        public void AddAttachment(string path)
        {
            if (!String.IsNullOrEmpty(path))
                m_attachments.Add(path);
        }

        /// <summary>The text of the report.</summary>
        public string ReportText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Application: " + m_appName);
                sb.AppendLine("Time: " + DateTime.Now.ToString("u"));
                sb.AppendLine("Machine: " + Environment.MachineName);
                sb.AppendLine("Notify: " + m_notify);
                foreach (string attachment in m_attachments)
                    sb.AppendLine("Attachment: " + attachment);
                sb.AppendLine();
                sb.Append(m_exception == null ? String.Empty : m_exception.ToString());
                return sb.ToString();
            }
        }

        /// <summary>
        /// Writes the report to the trace log. No mail server is configured, so the report is not
        /// sent: returns false.
        /// </summary>
        public bool Send()
        {
            Trace.WriteLine(ReportText, CatError);
            Trace.WriteLine("The error report could not be sent: no mail server is configured.", CatError);
            Trace.Flush();
            return false;
        }
    }
}
