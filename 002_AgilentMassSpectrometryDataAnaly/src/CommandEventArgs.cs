namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;
  using Agilent.MassSpectrometry.CommandModel.Model;

  /// <summary>
  /// Command event arguments.
  /// </summary>
  public class CommandEventArgs : EventArgs
  {
    /// <summary>
    /// Define a command member.
    /// </summary>
    private ICommand command;

    /// <summary>
    /// Initializes a new instance of the CommandEventArgs class.
    /// </summary>
    /// <param name="cmd">Command being passed back from the application context.</param>
    internal CommandEventArgs(ICommand cmd)
    {
      // The constructor is internal, so only this assembly can create these arguments. Handlers
      // can only read the command.
      command = cmd;
    }

    /// <summary>
    /// Gets command associated with an event.
    /// </summary>
    public ICommand Command
    {
      get
      {
        return command;
      }
    }
  }  // CommandEventArgs

  /// <summary>
  /// MethodEventArgs
  /// </summary>
  public class MethodEventArgs : EventArgs
  {
    MethodDataSet dataset;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="methodDataSet">Method dataset.</param>
    public MethodEventArgs(MethodDataSet methodDataSet)
    {
      // The dataset is held by reference, so handlers see any later changes made to it.
      this.dataset = methodDataSet;
    }

    /// <summary>
    /// Gets MethodDataSet property.
    /// </summary>
    public MethodDataSet MethodDataSet
    {
      get
      {
        return dataset;
      }
    }
  }

  /// <summary>
  /// ApplyMethodEventArgs class defines event arguments of sample application.
  /// </summary>
  public class ApplyMethodEventArgs : MethodEventArgs, System.Collections.Generic.IEnumerable<SampleRowId>
  {
    System.Collections.Generic.List<SampleRowId> sampleRowIds;

    public ApplyMethodEventArgs(MethodDataSet methodDataSet, System.Collections.Generic.IEnumerable<SampleRowId> rowIds) : base(methodDataSet)
    {
      // The ids are copied into a private list at construction, so later changes to the source
      // sequence do not affect these arguments. A null rowIds makes AddRange throw
      // ArgumentNullException.
      this.sampleRowIds = new System.Collections.Generic.List<SampleRowId>();
      this.sampleRowIds.AddRange(rowIds);
    }

    public int SampleCount
    {
      get
      {
        return this.sampleRowIds.Count;
      }
    }

    #region IEnumerable<SampleRowId> Members

    /// <summary>
    /// Explicit implementation, so enumeration goes through foreach or an interface cast. The list
    /// is never modified after construction, so the enumerator cannot be invalidated.
    /// </summary>
    System.Collections.Generic.IEnumerator<SampleRowId> System.Collections.Generic.IEnumerable<SampleRowId>.GetEnumerator()
    {
      return this.sampleRowIds.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.sampleRowIds.GetEnumerator();
    }

    #endregion
  }
}
