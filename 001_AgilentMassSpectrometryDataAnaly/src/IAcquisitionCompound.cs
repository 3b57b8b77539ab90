/*
 * Read-only view of an acquired compound: its time segment, scan type, ISTD flag, precursor and
 * product m/z values, and scan-element lookup by m/z.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public interface IAcquisitionCompound
    {
        string Name { get; }

        ITimeSegment TimeSegment { get; }

        MSScanType ScanType { get; }

        bool IsISTD { get; }

        double PrecursorIonMZ { get; }

        List<double> ProductIonMZs { get; }

        IScanElement GetScanElement(double mz);
    }
}
