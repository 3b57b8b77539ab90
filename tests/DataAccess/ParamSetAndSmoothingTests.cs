/*
 * Covers two pieces of the quantitation code that need no sample on disk. The first is the
 * chromatogram parameter set that ParamSetBuilderFactory builds for a compound of each scan type.
 * The second is the smoothing applied to a spike of 100 in an otherwise zero chromatogram. In
 * both, a compound row is set up through SampleWriter with the data set path "/data/s.d"; no
 * sample folder is written to disk. The parameter test checks the scan filters, the retention-time
 * range and the m/z windows. The smoothing tests check the peak left at the spike, and that widths
 * outside their limits are refused.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess
{
    public class ParamSetAndSmoothingTests
    {
        // Compound: precursor (selected m/z) 300, ion 150, neutral loss 18, at 2.0 +/- 0.5 min. The
        // m/z windows are the configured 0.3 below and 0.7 above the ion.
        [Theory]
        [InlineData(ScanType.MultipleReactionMonitoring, MSScanType.MRM, MSLevel.MSMS, 150.0, 300.0)]
        [InlineData(ScanType.Scan, MSScanType.Scan, MSLevel.MS, 150.0, 300.0)]
        [InlineData(ScanType.MS2Scan, MSScanType.ProductIon, MSLevel.MSMS, 150.0, 300.0)]
        [InlineData(ScanType.ProductIonScan, MSScanType.ProductIon, MSLevel.MSMS, 150.0, 300.0)]
        [InlineData(ScanType.ParentIonScan, MSScanType.PrecursorIon, MSLevel.MSMS, 300.0, 150.0)]
        [InlineData(ScanType.PositiveNeutralLoss, MSScanType.NeutralLoss, MSLevel.MSMS, 300.0, 18.0)]
        [InlineData(ScanType.SelectedIon, MSScanType.SelectedIon, MSLevel.MS, 150.0, 0.0)]
        [InlineData(ScanType.ScanSIM, MSScanType.Scan | MSScanType.SelectedIon, MSLevel.MS, 150.0, 0.0)]
        public void ChromatogramParameterSetOfEachScanType(ScanType scanType, MSScanType scanFilter, MSLevel level,
            double includedIon, double ionOfInterest)
        {
            QuantitationDataSet ds = SampleWriter.DataSet("/data/s.d", "QQQ");
            QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, scanType, 300, 150, 2.0);
            // A gain of -18 is a neutral loss of 18, which the PositiveNeutralLoss case expects as
            // its m/z of interest.
            compound.NeutralLossGain = -18;

            IPSetExtractChrom pset = ParamSetBuilderFactory.GetInstance(compound).GetTargetCompoundChromatogramParameters(compound);

            Assert.Equal(scanFilter, pset.MSScanTypeFilter);
            Assert.Equal(level, pset.MSLevelFilter);
            Assert.Equal(IonPolarity.Positive, pset.IonPolarityFilter);
            // The retention-time range is 2.0 ± 0.5 min.
            Assert.Equal(1.5, pset.ScanRange.Start, 9);
            Assert.Equal(2.5, pset.ScanRange.End, 9);
            Assert.Equal(1, pset.IncludeMassRanges.Count);
            // For example, ion 150 gives the window 149.7 to 150.7. Parent-ion and neutral-loss
            // scans include the precursor 300 instead.
            Assert.Equal(includedIon - 0.3, pset.IncludeMassRanges[0].Start, 9);
            Assert.Equal(includedIon + 0.7, pset.IncludeMassRanges[0].End, 9);
            // Zero marks the selected-ion cases, which have no m/z-of-interest filter.
            if (ionOfInterest > 0)
            {
                Assert.Equal(ionOfInterest - 0.3, pset.MzOfInterestFilter[0].Start, 9);
            }
            else
            {
                Assert.Empty(pset.MzOfInterestFilter);
            }
        }

        // A spike of 100 in 21 points, smoothed over 7 points (Gaussian full width at half height 3):
        // what is left at the spike is the smoothing's centre weight.
        [Theory]
        [InlineData(SmoothingType.Gaussian, 31.46634)]
        [InlineData(SmoothingType.SavitzkyGolayQuadraticCubic, 33.33333)]   // 7 / 21
        [InlineData(SmoothingType.SavitzkyGolayQuarticQuintic, 56.70996)]   // 131 / 231
        [InlineData(SmoothingType.Boxcar, 14.28571)]                        // 1 / 7
        public void EachSmoothingType(SmoothingType smoothing, double centre)
        {
            QuantitationDataSet ds = SampleWriter.DataSet("/data/s.d", "QQQ");
            QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, ScanType.Scan, 0, 150, 2.0);
            // The smoothing type is stored as the enum's name.
            compound.Smoothing = smoothing.ToString();
            compound.SmoothingFunctionWidth = 7;
            compound.SmoothingGaussianWidth = 3.0;

            // Quant chromatograms are smoothed on their own arrays, others through the data access maths.
            IChromatogram quant = new QuantXYData(Spike(), true);
            IChromatogram plain = Spike();
            // Both arrays start as the same spike. Index 10 is the spike, so the value left there
            // is 100 times the centre weight; for Boxcar, 100 × 1/7 = 14.28571.
            Smoothing.SmoothChromatogramIfNeeded(compound, quant);
            Smoothing.SmoothChromatogramIfNeeded(compound, plain);

            // Compared to 4 decimal places, against the inline values in the InlineData rows
            // above.
            Assert.Equal(centre, quant.YArray[10], 4);
            Assert.Equal(centre, plain.YArray[10], 4);
        }

        [Theory]
        [InlineData(SmoothingType.SavitzkyGolayQuarticQuintic, 5, 3.0, "greater than or equal to 6")]
        [InlineData(SmoothingType.Gaussian, 7, 8.0, "Gaussian smoothing width is out of range")]
        [InlineData(SmoothingType.Boxcar, 301, 3.0, "less than or equal to 300")]
        public void SmoothingWidthsOutsideTheirLimitsAreRefused(SmoothingType smoothing, int width, double gaussianWidth, string message)
        {
            QuantitationDataSet ds = SampleWriter.DataSet("/data/s.d", "QQQ");
            QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, ScanType.Scan, 0, 150, 2.0);
            compound.Smoothing = smoothing.ToString();
            compound.SmoothingFunctionWidth = width;
            compound.SmoothingGaussianWidth = gaussianWidth;

            // The limits are checked inside SmoothChromatogramIfNeeded and refused with
            // ApplicationException. Each case is one step past its limit, for example 301 against
            // Boxcar's limit of 300.
            ApplicationException ex = Assert.Throws<ApplicationException>(() => Smoothing.SmoothChromatogramIfNeeded(compound, Spike()));
            Assert.Contains(message, ex.Message);
        }

        private static Chromatogram Spike()
        {
            // Times run from 1.0 to 2.0 min in steps of 0.05. Y is zero everywhere but 100 at
            // index 10, which is 1.5 min.
            double[] x = new double[21];
            float[] y = new float[21];
            for (int i = 0; i < 21; i++)
                x[i] = 1.0 + 0.05 * i;
            y[10] = 100;
            return new Chromatogram(x, y, "spike", ChromType.TotalIon);
        }
    }
}
