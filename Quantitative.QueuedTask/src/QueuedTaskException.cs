using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// An error of the task queue that is shown to the user (queue folder in use, task being
    /// processed, ...). Serializable, so it crosses the remoting boundary to a client.
    /// </summary>
    [Serializable]
    public class QueuedTaskException : Exception
    {
        public QueuedTaskException()
        {
        }

        public QueuedTaskException(string message)
            : base(message)
        {
        }

        public QueuedTaskException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected QueuedTaskException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Thrown by a task that saw its cancel signal; the queue marks the task as canceled rather
    /// than failed.
    /// </summary>
    [Serializable]
    public class CancelSignalDetectedException : Exception
    {
        public CancelSignalDetectedException()
        {
        }

        public CancelSignalDetectedException(string message)
            : base(message)
        {
        }

        public CancelSignalDetectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected CancelSignalDetectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
