using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit
{
    /// <summary>
    /// An error of the library editor whose message is meant for the user.
    /// </summary>
    [Serializable]
    public class LibraryEditException : ApplicationException
    {
        public LibraryEditException()
        {
        }

        public LibraryEditException(string message)
            : base(message)
        {
        }

        public LibraryEditException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        private LibraryEditException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
