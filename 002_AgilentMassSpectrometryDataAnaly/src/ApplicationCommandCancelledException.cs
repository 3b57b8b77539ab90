namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Represents an exception while a command is cancelled.
  /// </summary>
  [Serializable]
  public class ApplicationCommandCancelledException : ApplicationCommandException
  {
    /// <summary>
    /// Initializes a new instance of the ApplicationCommandCancelledException class.
    /// </summary>
    public ApplicationCommandCancelledException()
        : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the ApplicationCommandCancelledException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ApplicationCommandCancelledException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ApplicationCommandCancelledException class with a specified error message and help id.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="helpId">The help id associated with the exception.</param>
    public ApplicationCommandCancelledException(string message, int helpId)
        : base(message, helpId)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ApplicationCommandCancelledException class with a specified error message
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="innerException">The exception that is the cause of the current exception. 
    /// If the innerException parameter is not a null reference, the current exception is raised 
    /// in a catch block that handles the inner exception.</param>
    public ApplicationCommandCancelledException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ApplicationCommandCancelledException class with a specified error message
    /// and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="innerException">The exception that is the cause of the current exception. 
    /// If the innerException parameter is not a null reference, the current exception is raised 
    /// in a catch block that handles the inner exception.</param>
    /// <param name="helpId">The help id associated with the exception.</param>
    public ApplicationCommandCancelledException(string message, Exception innerException, int helpId)
        : base(message, innerException, helpId)
    {
    }

    /// <summary>
    /// This deserialization constructor lets this [Serializable] exception cross serialization
    /// boundaries. It declares no fields of its own, so the base restores all state. Because it
    /// derives from ApplicationCommandException, a catch for the base type also catches
    /// cancellations. Code that must treat a cancel differently has to catch this type first.
    /// </summary>
    protected ApplicationCommandCancelledException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
  }
}
