namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;

  /// <summary>
  /// Analysis event arguments.
  /// </summary>
  public class AnalysisEventArgs : EventArgs
  {
    private int m_stepCount;
    private int m_currentStep;
    private string m_target;

    /// <summary>
    /// Constructor. 
    /// </summary>
    /// <param name="count">Number of steps in the analysis.</param>
    /// <param name="current">Current step in the analysis.</param>
    public AnalysisEventArgs(int count, int current)
    {
      // Both values are stored exactly as given. No range check is made, and the constructor does
      // not relate current to count.
      this.m_stepCount = count;
      this.m_currentStep = current;
    }

    /// <summary>
    /// Constructor. 
    /// </summary>
    /// <param name="count">Number of steps in the analysis.</param>
    /// <param name="current">Current step in the analysis.</param>
    public AnalysisEventArgs(int count, int current, string target)
    {
      this.m_stepCount = count;
      this.m_currentStep = current;
      this.m_target = target;
    }

    /// <summary>
    /// Gets the number of steps in the analysis.
    /// </summary>
    public int StepCount
    {
      get { return m_stepCount; }
    }

    /// <summary>
    /// Gets the current step in the analysis.
    /// </summary>
    public int CurrentStep
    {
      get { return m_currentStep; }
    }

    /// <summary>
    /// Gets analysis target.
    /// </summary>
    public string AnalysisTarget
    {
      get
      {
        // Null when the two-argument constructor was used.
        return m_target;
      }
    }
  }
}
