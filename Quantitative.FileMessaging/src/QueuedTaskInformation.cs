using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// State of a task file in the queue.
    /// </summary>
    public enum QueuedTaskStatus
    {
        /// <summary>All its tasks ran.</summary>
        Done,
        /// <summary>A task failed.</summary>
        Error,
        /// <summary>A task saw its cancel signal.</summary>
        Canceled,
        /// <summary>Not processed yet.</summary>
        Waiting,
        /// <summary>Being processed.</summary>
        Processing,
        /// <summary>The file or its state cannot be read.</summary>
        Unknown,
        /// <summary>Its processing was interrupted (service stopped between its tasks, or ended while
        /// processing it); it waits for the user's action or retry.</summary>
        Suspended
    }

    /// <summary>
    /// What the queue viewer shows of a task file; Path identifies it.
    /// </summary>
    [Serializable]
    public class QueuedTaskInformation
    {
        private string m_name;
        private string m_path;
        private string m_owner;
        private DateTime m_creation;
        private DateTime m_completion;
        private QueuedTaskStatus m_status;

        public QueuedTaskInformation(string name, string path, string owner,
            DateTime creation, DateTime completion, QueuedTaskStatus status)
        {
            m_name = name;
            m_path = path;
            m_owner = owner;
            m_creation = creation;
            m_completion = completion;
            m_status = status;
        }

        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Full path of the task file.
        /// </summary>
        public string Path
        {
            get { return m_path; }
        }

        public string Owner
        {
            get { return m_owner; }
        }

        public DateTime Creation
        {
            get { return m_creation; }
        }

        /// <summary>
        /// When the processing ended; DateTime.MinValue while it has not.
        /// </summary>
        public DateTime Completion
        {
            get { return m_completion; }
        }

        public QueuedTaskStatus Status
        {
            get { return m_status; }
        }

        public override bool Equals(object obj)
        {
            QueuedTaskInformation other = obj as QueuedTaskInformation;
            return other != null
                && m_name == other.m_name
                && m_path == other.m_path
                && m_owner == other.m_owner
                && m_creation == other.m_creation
                && m_completion == other.m_completion
                && m_status == other.m_status;
        }

        public override int GetHashCode()
        {
            return (m_path == null ? 0 : m_path.GetHashCode()) ^ m_status.GetHashCode();
        }
    }

    /// <summary>
    /// Told by the service when it starts and finishes processing a task file. Called on the
    /// service's thread.
    /// </summary>
    public interface IQueuedTaskEventSink
    {
        void OnTaskStart(QueuedTaskInformation info);

        /// <param name="e">null when every task succeeded.</param>
        void OnTaskFinish(QueuedTaskInformation info, Exception e);
    }
}
