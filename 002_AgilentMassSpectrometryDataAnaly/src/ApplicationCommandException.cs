/*
 * Defines an exception for failed application commands that carries an integer help id alongside
 * the message and an optional inner exception. The id survives serialization: GetObjectData writes
 * it under "HelpId" and the protected constructor reads it back, so both must use the same key.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Represents an error of an application command, with an optional help id.
  /// </summary>
  [Serializable]
  public class ApplicationCommandException : ApplicationException
  {
    /// <summary>
    /// Stays 0 when a constructor without a helpId is used.
    /// </summary>
    private int m_helpId;

    public ApplicationCommandException()
        : base()
    {
    }

    public ApplicationCommandException(string message)
        : base(message)
    {
    }

    public ApplicationCommandException(string message, int helpId)
        : base(message)
    {
      m_helpId = helpId;
    }

    public ApplicationCommandException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public ApplicationCommandException(string message, Exception innerException, int helpId)
        : base(message, innerException)
    {
      m_helpId = helpId;
    }

    protected ApplicationCommandException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
      // GetInt32 throws when the entry is absent, so serialized data without a HelpId entry cannot
      // be read back.
      m_helpId = info.GetInt32("HelpId");
    }

    /// <summary>
    /// The help id associated with the exception (0 when none).
    /// </summary>
    public int HelpId
    {
      get { return m_helpId; }
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("HelpId", m_helpId);
    }
  }
}
