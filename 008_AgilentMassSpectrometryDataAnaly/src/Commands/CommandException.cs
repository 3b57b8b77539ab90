using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// A command failed for a reason the user can act on; the message is shown to the user.
    /// </summary>
    [Serializable]
    public class CommandException : ApplicationException
    {
        public CommandException()
        {
        }

        public CommandException(string message)
            : base(message)
        {
        }

        public CommandException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        private CommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
