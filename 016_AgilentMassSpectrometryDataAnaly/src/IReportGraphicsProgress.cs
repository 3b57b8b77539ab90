namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Told of the steps of a report graphics generation: one step per sample of the batch.
    /// </summary>
    public interface IReportGraphicsProgress
    {
        /// <summary>
        /// Called before each step.
        /// </summary>
        /// <param name="step">Index of the step, from 0.</param>
        /// <param name="stepCount">Number of steps.</param>
        /// <param name="message">What the step does.</param>
        void ReportProgress(int step, int stepCount, string message);
    }
}
