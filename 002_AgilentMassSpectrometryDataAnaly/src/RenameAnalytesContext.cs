/*
 * Declares the event-handler delegate types for analysis, background subtraction, standard
 * addition, apply-method, batch, command and method events. Handlers taking plain EventArgs carry
 * no extra data.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;

    public delegate void AnalysisEventHandler(object sender, AnalysisEventArgs e);

    public delegate void BackgroundSubtractionChangedEventHandler(object sender, EventArgs args);

    public delegate void StandardAdditionChangedEventHandler(object sender, EventArgs args);

    public delegate void ApplyMethodEventHandler(object sender, ApplyMethodEventArgs e);

    public delegate void BatchEventHandler(object sender, BatchEventArgs e);

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public delegate void MethodEventHandler(object sender, MethodEventArgs e);
}
