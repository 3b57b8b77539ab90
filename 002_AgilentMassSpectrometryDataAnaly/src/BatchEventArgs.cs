namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;

  /// <summary>
  /// Batch event arguments.
  /// </summary>
  public class BatchEventArgs : EventArgs
  {
    private short batchId;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">Batch id.</param>
    public BatchEventArgs(short id)
    {
      // Set once at construction. The event carries only the batch id.
      this.batchId = id;
    }

    /// <summary>
    /// Gets batch id associated with the event.
    /// </summary>
    public short BatchID
    {
      get { return batchId; }
    }
  }
}
