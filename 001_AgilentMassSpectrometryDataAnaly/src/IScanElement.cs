/*
 * Read-only acquisition settings for one scan element: index, scan type, polarity, source,
 * voltages, optional dwell time, gain and delta EMV, and resolution text; the derived interface
 * adds a compound name and an ISTD flag.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public interface IScanElement
    {
        short Index { get; }
        MSScanType ScanType { get; }
        IonPolarity IonPolarity { get; }
        string IonSource { get; }
        double FragmentorVoltage { get; }
        double CollisionEnergy { get; }
        Nullable<double> DwellTime { get; }
        Nullable<double> Gain { get; }
        Nullable<double> DeltaEMV { get; }
        string Ms1Res { get; }
        string Ms2Res { get; }
    }

    public interface ISingleCompoundScanElement : IScanElement
    {
        string CompoundName { get; }
        bool IsISTD { get; }
    }
}
