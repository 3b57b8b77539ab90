// Stand-in for the enums of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis);
// members as the suite's code calls them.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Kinds of MS scan; a flag set, so that several kinds can be asked for at once.</summary>
    [Flags]
    public enum MSScanType
    {
        Unspecified = 0,
        Scan = 0x1,
        SelectedIon = 0x2,
        MRM = 0x4,
        NeutralLoss = 0x8,
        NeutralGain = 0x10,
        PrecursorIon = 0x20,
        ProductIon = 0x40,
        SingleQuad = 0x80,
        SIM = 0x100,
        MassSpectrum = Scan | ProductIon | PrecursorIon | NeutralLoss | NeutralGain | SingleQuad,
        All = 0x1ff,
    }

    /// <summary>Ion polarity of a scan.</summary>
    public enum IonPolarity
    {
        Positive,
        Negative,
        Mixed,
        Unassigned,
    }
}
